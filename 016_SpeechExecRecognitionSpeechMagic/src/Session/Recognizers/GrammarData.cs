namespace SpeechExec.Recognition.SpeechMagic.Session.Recognizers
{
    /// <summary>
    /// A grammar of a recognizer: its name and its file (.sgf) in the grammar folder.
    /// </summary>
    internal class GrammarData
    {
        public GrammarData(string name, string filePath)
        {
            Name = name;
            FilePath = filePath;
        }

        public string Name { get; private set; }

        public string FilePath { get; private set; }
    }
}
