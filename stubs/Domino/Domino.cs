// Stand-in for the Lotus Notes/Domino COM objects (Interop.Domino): no Notes client is installed here, so
// NotesSession.Initialize refuses the logon and a session never opens a database. The other objects are the
// interfaces the delivery calls.
using System;
using System.Runtime.InteropServices;

namespace Domino
{
    public enum EMBED_TYPE { EMBED_ATTACHMENT = 1454 }

    public enum IT_TYPE { RICHTEXT = 1 }

    public class NotesSession
    {
        /// <summary>The error of a refused logon (no Notes ID or client to log on with).</summary>
        public const int E_NOTES_LOGON_REFUSED = unchecked((int)0x80004005);

        /// <summary>Refuses: no Notes client is installed on this machine.</summary>
        public void Initialize(string password)
        {
            throw new COMException("The Notes logon was refused: no Notes client is installed on this machine.", E_NOTES_LOGON_REFUSED);
        }

        public NotesDbDirectory GetDbDirectory(string server) => throw NotInitialized();

        public Array AddressBooks => throw NotInitialized();

        private COMException NotInitialized()
        {
            return new COMException("The Notes session is not initialized.", E_NOTES_LOGON_REFUSED);
        }
    }

    public interface NotesDbDirectory
    {
        NotesDatabase OpenMailDatabase();
    }

    public interface NotesDatabase
    {
        void Open();
        NotesView GetView(string name);
        NotesForm GetForm(string name);
        NotesDocument CreateDocument();
        NotesDocument GetDocumentByID(string noteId);
    }

    public interface NotesForm
    {
    }

    public interface NotesView
    {
        NotesViewEntryCollection AllEntries { get; }
        NotesDocument GetFirstDocument();
        NotesDocument GetNextDocument(NotesDocument document);
    }

    public interface NotesViewEntryCollection
    {
        int Count { get; }
    }

    public interface NotesDocument
    {
        string NoteID { get; }
        bool HasEmbedded { get; }
        bool SaveMessageOnSend { get; set; }
        NotesItem AppendItemValue(string name, object value);
        object GetItemValue(string name);
        NotesItem GetFirstItem(string name);
        NotesRichTextItem CreateRichTextItem(string name);
        void Send(bool attachForm, ref object recipients);
        bool Remove(bool force);
    }

    public interface NotesItem
    {
        IT_TYPE type { get; }
    }

    public interface NotesRichTextItem : NotesItem
    {
        object EmbeddedObjects { get; }
        void AppendText(string text);
        void AddNewLine(int count, bool newParagraph);
        NotesEmbeddedObject EmbedObject(EMBED_TYPE type, string className, string source, string name);
        string GetFormattedText(bool stripTabs, int lineLength);
    }

    public interface NotesEmbeddedObject
    {
        string Name { get; }
        void ExtractFile(string path);
    }
}
