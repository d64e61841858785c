#region UsingDirectives

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using SubSystems.TE;
using ValdeZa.SpeechExec.Recognition.WordProcessing;

#endregion

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// Helper class for bookmark operations.
    /// </summary>
    public class BookmarkHelper
    {
        #region Private constants

        /// <summary>
        /// IDX element whose Start and End attributes give one recognized word's position; each one
        /// found is appended to the word list in document order.
        /// </summary>
        private const string WORD = "WRD";

        private const string WORDSTART = "Start";

        private const string WORDEND = "End";

        private const string WORD_ID = "WRD_Id";

        private const string WORDINP = "INP";

        private const string WORDOUT = "OUT";

        /// <summary>
        /// Bookmark name carries the word's start and length, e.g. a word with Start "1.20" and End
        /// "1.85" gives "position_120_65".
        /// </summary>
        private const string BM_FORMAT = "position_{0}_{1}";

        #endregion

        #region Private members

        /// <summary>
        /// Static yet reassigned by every constructor, so all instances share the last array
        /// assigned.
        /// </summary>
        private static string[] _newlineArray;

        /// <summary>
        /// Running character position in the TER document where the next bookmark goes; it is never
        /// reset here, so a reused instance continues from where the previous fill stopped unless
        /// CurrentColumn is set.
        /// </summary>
        private int _currentColumn;

        private SubSystems.TE.Tern _tern;

        private List<BookmarkItem> _recognizedWords = new List<BookmarkItem>();

        #endregion

        #region Constructor

        /// <summary>
        /// Ctor.
        /// </summary>
        public BookmarkHelper(SubSystems.TE.Tern tern)
        {
            Trace.LogEnter("BookmarkHelper", "BookmarkHelper");

            TernManager.SetLicenseKey();

            _tern = tern;

            _newlineArray = new[] { System.Environment.NewLine };
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        public BookmarkHelper() : this(new SubSystems.TE.Tern())
        {
        }

        #endregion

        #region TER methods

        private void Save(string documentFilePath)
        {
            Trace.LogEnter("BookmarkHelper", "Save");
            _tern.SaveTerFile(documentFilePath);
        }

        private void Load(string documentFilePath)
        {
            Trace.LogEnter("BookmarkHelper", "Load");
            _tern.ReadTerFile(documentFilePath);
        }

        private void WriteBookmark(int start, int length)
        {
            Trace.LogEnter("BookmarkHelper", "WriteBookmark");
            // The bookmark is placed at _currentColumn, so that counter must already match the
            // text length before this word.
            _tern.SetTerCursorPos(_currentColumn, -1, true);
            _tern.TerInsertBookmark(-1, 0, String.Format(BM_FORMAT, start, length));
        }

        #endregion

        #region Bookmark methods

        /// <summary>
        /// Fills actual document with bookmarks.
        /// </summary>
        /// <param name="idxFileName">Name of the IDX file.</param>
        /// <param name="documentFilePath">File path to the document.</param>
        /// <exception cref="BookmarkInsertionException">For errors that happen during inserting bookmarks into the document.</exception>
        public virtual void FillActualDocumentWithBookmarks(string idxFileName, string documentFilePath)
        {
            Trace.LogEnter("BookmarkHelper",
                "FillActualDocumentWithBookmarks", 
                "idxFileName: {0}, documentFilePath: {1}",
                new object[]
                {
                    idxFileName,
                    documentFilePath
                });

            Load(documentFilePath);

            FillActualDocumentWithBookmarks(idxFileName);

            // Save the file back to the same path it was loaded from
            Save(documentFilePath);
            try
            {
                // Removes the ".BU" file next to the saved document; a failure to delete is
                // swallowed so the bookmarks already saved are kept.
                File.Delete(Path.ChangeExtension(documentFilePath, ".BU"));
            }
            catch
            {
                // ignored
            }
        }

        public virtual BookmarkFillResult FillActualDocumentWithBookmarks(string idxFileName)
        {
            Trace.LogEnter("BookmarkHelper", "FillActualDocumentWithBookmarks", "idxFileName: {0}", new object[] {idxFileName});

            BookmarkFillResult result = new BookmarkFillResult();

            try
            {
                XmlDocument idxXmlDocument = new XmlDocument();
                idxXmlDocument.XmlResolver = null;
                idxXmlDocument.Load(idxFileName);

                // Open a stream to read through the whole IDX file
                using (var reader = new XmlNodeReader(idxXmlDocument))
                {
                    // Index 0 is reserved by the null added next, so a WRD_Id of n refers to the
                    // n-th WRD element counted from 1; removing that placeholder would shift every
                    // lookup by one.
                    _recognizedWords.Clear();

                    // Add the empty node, which is needed since at the first WRD element a bookmark could appear
                    _recognizedWords.Add(null);

                    // Iterate through the stream (through the IDX file)
                    while (!reader.EOF)
                    {
                        reader.Read();

                        if (reader.NodeType == XmlNodeType.Element && reader.Name == WORD)
                        {
                            // Dots are stripped before parsing, so "12.34" becomes 1234; a missing
                            // Start or End attribute throws here and is wrapped as a
                            // BookmarkInsertionException.
                            string start = reader.GetAttribute(WORDSTART).Replace(".", string.Empty);
                            string end = reader.GetAttribute(WORDEND).Replace(".", string.Empty);

                            int startNo = int.Parse(start);
                            int endNo = int.Parse(end);

                            // Save current WRD's data and use it later when CurrentId = WRD_Id
                            _recognizedWords.Add(new BookmarkItem(start, (endNo - startNo).ToString()));
                        }
                    }
                }

                // Step on an XPath expression, which is a path to where the bookmark could occure.
                // We can ignore the namespaces, since all of the element's names we are using are unique
                XPathNavigator nav = idxXmlDocument.CreateNavigator();

                // Move to the ROOT node
                nav.MoveToRoot();

                // Move to IDX node
                nav.MoveToFirstChild();

                // Move to IDX/RECO node
                nav.MoveToFirstChild();

                // Move to IDX/RECO/FRAGMENT node
                nav.MoveToFirstChild();

                // Iterate on FRAGMENT's sibling TRNs
                do
                {
                    // Check all possible element types
                    string elementType = nav.Name;

                    switch (elementType)
                    {
                        case "TRN":
                            // Descent into the TRN element
                            bool descended = nav.MoveToFirstChild();

                            // If false then the TRN has no WRD or has no INP
                            if (nav.Name == WORDINP)
                            {
                                // Move to first WRD inside INP
                                nav.MoveToFirstChild();

                                // Get where the text starts at the moment
                                string currentId = nav.GetAttribute(WORD_ID, string.Empty);
                                // A WRD_Id of 0 or a non-numeric id fails here, as index 0 is null
                                // and int.Parse rejects it.
                                int start = _recognizedWords[int.Parse(currentId)].Start;
                                int length = _recognizedWords[int.Parse(currentId)].Length;

                                // The bookmark spans from the first word's start over the summed
                                // lengths of every WRD in the INP, e.g. lengths 30 and 45 give 75.
                                while (nav.MoveToNext())
                                {
                                    // Get where the text starts at the moment
                                    currentId = nav.GetAttribute(WORD_ID, string.Empty);

                                    // <TRN Id = "i"/> means i-th WRD (nav.AttributeId = i)
                                    length += _recognizedWords[int.Parse(currentId)].Length;
                                }

                                // Move out of INP
                                nav.MoveToParent();

                                // Move to TRN/OUT which must follow the TRN/INP
                                // If TRN/OUT follows
                                if (nav.MoveToNext() && nav.Name == WORDOUT)
                                {
                                    // Only a TRN with both INP and a following OUT gets a
                                    // bookmark, and the column then advances by the OUT text
                                    // length.
                                    WriteBookmark(start, length);

                                    // Insert bookmark has to stay on the position
                                    _currentColumn = _currentColumn + nav.Value.Length;
                                }
                            }

                            // Move out of TRN
                            if (descended)
                            {
                                nav.MoveToParent();
                            }
                            // Only the TRN case falls through to the MoveToNext at the loop
                            // bottom; the continue in every other case jumps to that same
                            // condition, so both paths advance to the next sibling.
                            break;

                        case "SPC":
                        case "TAB":
                            _currentColumn++;
                            continue;

                        case "NL":
                            _currentColumn++;
                            continue;

                        case "NP":
                            // A paragraph break counts as two columns.
                            _currentColumn = _currentColumn + 2;
                            continue;

                        case "REF":
                            {
                                // Get where the text starts at the moment
                                var currentId = nav.GetAttribute(WORD_ID, string.Empty);
                                var item = _recognizedWords[int.Parse(currentId)];
                                var moved = nav.MoveToFirstChild();
                                // Placed before advancing, so the bookmark marks the start of the
                                // REF text.
                                WriteBookmark(item.Start, item.Length);
                                _currentColumn += nav.Value.Length;
                                if (moved)
                                {
                                    nav.MoveToParent();
                                }
                            }
                            continue;

                        case "AP" /* Apply node */:
                        case "NOSPEECH":
                            var text = nav.Value;
                            _currentColumn += text.Length;

                            if (elementType == "NOSPEECH")
                            {
                                // Set only once a NOSPEECH element is met, and never cleared
                                // afterwards, so it stays true to the end of the fill.
                                result.IsNOSPEECHPresentInIDX = elementType == "NOSPEECH";
                            }

                            var searchStart = 0;
                            int nlCount = 0;

                            // When the text contains NewLine characters (\r\n in IDX) then
                            // _currentColumn will be incremented with 1 by TER, but we count it with 2.
                            // So we need to adjust the _currentColumn with nlCount.
                            while ((searchStart = text.IndexOf("\r\n", searchStart)) > -1)
                            {
                                nlCount++;

                                // Go forward 2 characters in search - use 2 because when the 
                                // searched string begins with the last position of the previous searched
                                // string, it will not be caught.
                                searchStart = searchStart + 2;
                            }

                            // Example: text "a\r\nb" adds 4 to the column, and one CRLF found
                            // takes 1 away, giving 3.
                            _currentColumn = _currentColumn - nlCount;
                            continue;
                    }
                } while (nav.MoveToNext());
            }
            catch (Exception exc)
            {
                // Any failure, including a missing IDX file, bad XML or an unknown word id,
                // surfaces as this single exception type with the original as inner exception.
                throw new BookmarkInsertionException(
                    "Error occured during inserting bookmarks.",
                    "TODO: Resources.RecognitionUIErrorStrings.ERROR_DURING_INSERTING_BOOKMARKS",
                    exc);
            }

            return result;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current column.
        /// </summary>
        /// <value>Current column</value>
        public int CurrentColumn
        {
            get { return _currentColumn; }
            set { _currentColumn = value; }
        }
        #endregion
    }
}
