namespace ValdeZa.SpeechExec.Common.Utility
{
    #region USINGS
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;
    #endregion USINGS

    #region CLASSES


    /// <summary>
    /// This class implements the static functionalities
    /// related to strings and characters in general.
    /// </summary>
    public sealed class StringHelper
    {
        /// <summary>
        /// Characters that are denied in filenames.
        /// </summary>
        public const string DeniedFileNameChars = "\\/:*?\"<>|";

        /// <summary>
        /// Substitute character for the characters denied in filenames.
        /// </summary>
        public const char DeniedCharSubstitute = '_';

        /// <summary>
        /// Characters with accent.
        /// </summary>
        private static readonly char[] m_arrCharsWithAccent = "AÁÂAÄAaáâaäaOÓÔOÖŐOoóôoöőoEÉEËeéeëIÍÎIiíîiUÚUÜŰuúuüűyNnÇçČčŘřŠšŽžŰŐűő".ToCharArray();

        /// <summary>
        /// Substitutes without accent for the characters with accent.
        /// </summary>
        private static readonly char[] m_arrCharsWithoutAccent = "AAAAÄAaaaaäaOOOOÖOOooooöooEEEËeeeëIIIIiiiiUUUÜUuuuüuyNnCcCcRrSsZzUOuo".ToCharArray();

        /// <summary>
        /// Valid DPM characters table
        /// </summary>
        private static readonly byte[] m_arrDPMValidChars = new byte[] { 0x20, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49, 0x4A, 0x4B, 0x4C, 0x4D, 0x4E, 0x4F, 0x50, 0x51, 0x52, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 0x5A, 0x61, 0x62, 0x63,
            0x64, 0x65, 0x66, 0x67, 0x68, 0x69, 0x6A, 0x6B, 0x6C, 0x6D, 0x6E, 0x6F, 0x70, 0x71, 0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7A, 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37,
            0x38, 0x39, 0x2D, 0x5F, 0x2F, 0x23, 0x2A, 0x2B, 0x40, 0x26, 0x27, 0x87, 0x85, 0x83, 0x8A, 0x82, 0x88, 0x8C, 0x93, 0x96, 0xE1, 0x8E, 0x84, 0x99, 0x94, 0x9A, 0x81, 0x8F, 0x86, 0x92, 0x91 };

        /// <summary>
        /// Derived from the above byte array, conforming ASCII7
        /// </summary>
        private static readonly string m_strDPMValidChars = "^[0-9a-zA-Z \\-_/#\\*\\+@&'.çàâèéêîôûßÄÖÜÅÆäöüåæ]*$";

        /// <summary>
        /// Binary units: each step is 1024 times the one before.
        /// </summary>
        private const decimal KiloByte = 1024m;
        private const decimal MegaByte = 1048576m;
        private const decimal GigaByte = 1073741824m;
        private const decimal TeraByte = 1099511627776m;

        /// <summary>
        /// Constructor is defined private to avoid unnecessary
        /// instantiation of this class. ( method implementation is purely static
        /// in this class )
        /// </summary>
        private StringHelper()
        {
        }

        /// <summary>
        /// Captures the first word after the current word and the non-word gap following it;
        /// apostrophes count as word characters so "don't" stays one word.
        /// </summary>
        private static Regex _nextWord = new Regex(@"[\w']*[^\w']+([\w']+)");
        /// <summary>
        /// Used at text start, where the first word itself is wanted, with leading non-word
        /// characters skipped.
        /// </summary>
        private static Regex _nextWordBegOT = new Regex(@"[^\w']*([\w']+)");
        /// <summary>
        /// Matched right to left so the last word that is followed by a gap, up to the cursor, is
        /// found first.
        /// </summary>
        private static Regex _prevWord = new Regex(@"([\w']+)[^\w']+[\w']*", RegexOptions.RightToLeft);
        /// <summary>
        /// True for any two-character window that is not two word characters in a row, that is at
        /// or beside a word border.
        /// </summary>
        private static Regex _noWord = new Regex(@"[^\w'][\w']|[\w'][^\w']|[^\w'][^\w']");

        private const int FastIndexOfTableSize = 128;
        /// <summary>
        /// Shared skip table used only when FastIndexOf is called with threadSafe false; concurrent
        /// callers would overwrite each other's values.
        /// </summary>
        private static int[,] fastIndexOfTable = new int[FastIndexOfTableSize, FastIndexOfTableSize];

        private const string strRegex = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,10}|[0-9]{1,3})(\]?)$";


        /// <summary>
        ///  This method checks the parameter whether it is an Email address or no.
        /// </summary>
        /// <param name="inputEmail">Input string.</param>
        /// <returns> Returns with boolean value </returns>
        public static bool IsEmailFormat(string inputEmail)
        {
            // Throws on null input.
            if (Regex.IsMatch(inputEmail, strRegex))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method adds the specified postfix
        /// to the egde of the string if the string is not empty string.
        /// ( Only if the string is not empty string ) .
        /// </summary>
        /// <param name="sOrigString">[in-out] original string</param>
        /// <param name="sPostfix">[in] the postfix to adde</param>
        public static void addPostfixIfNotEmpty(ref string sOrigString, string sPostfix)
        {
            // Null and empty strings are left as they are, so no leading separator is ever added.
            if (!string.IsNullOrEmpty(sOrigString))
            {
                sOrigString += sPostfix;
            }
        }
        #region Filename conversion

        /// <summary>
        /// This method decides whether the character passed in the parameter
        /// is denied in a filename.
        /// </summary>
        /// <param name="cChar">[in] character</param>
        /// <returns>true if the char is denied, false otherwise</returns>
        public static bool isDeniedFileNameChar(char cChar)
        {
            Trace.LogEnter("StringHelper", "isDeniedFileNameChar");
            // Covers only the listed characters; control characters are not treated as denied.
            return (DeniedFileNameChars.IndexOf(cChar) != -1);
        }

        /// <summary>
        /// This method serves the same purpose as the overloaded method
        /// but it replaces the invalid characters automatically with the predefined
        /// substitute character.
        /// ( See also other overloads )
        /// </summary>
        /// <param name="sFileName">[in] the filename to be converted</param>
        /// <returns>Returns with a filename that lacks characters that are denied in filenames.</returns>
        public static string cleanFileNameString(string sFileName)
        {
            Trace.LogEnter("StringHelper", "cleanFileNameString", "{0}", sFileName);
            return cleanFileNameString(sFileName, DeniedCharSubstitute.ToString());
        }

        /// <summary>
        /// This method checks and cleans up the filename by
        /// removing invalid characters from its name.
        /// </summary>
        /// <param name="sFileName">[in] the filename to be cleaned up</param>
        /// <param name="sInvalidCharSubstitute">[in] the substitution for each invalid character</param>
        /// <returns>cleaned filename</returns>
        public static string cleanFileNameString(string sFileName, string sInvalidCharSubstitute)
        {
            Trace.LogEnter("StringHelper", "cleanFileNameString", "{0}, {1}", sFileName, sInvalidCharSubstitute);

            // Each denied character is swapped for the whole substitute, so the result can be
            // longer than the input when the substitute has several characters.
            StringBuilder strbuilder = new StringBuilder("", sFileName.Length);
            for (int i = 0; i < sFileName.Length; i++)
            {
                strbuilder.Append(isDeniedFileNameChar(sFileName[i]) ? sInvalidCharSubstitute : sFileName[i].ToString());
            }
            return strbuilder.ToString();
        }
        #endregion

        public static bool compare(string strA, string strB, bool caseInsensitive)
        {
            return (string.Compare(strA, strB, caseInsensitive) == 0);
        }

        /// <summary>
        /// Replaces characters with accent to characters without accent. Intended for filtering e.g. hungarian
        /// os chars. </summary>
        /// <param name="str">Input string.</param>
        /// <returns>Returns with converted string.</returns>
        public static string removeAccents(string str)
        {
            // Replaces one table pair at a time over the whole string; both tables must keep the
            // same length and order, index i mapping to index i.
            for (int i = 0; i < m_arrCharsWithAccent.Length; i++)
            {
                //// Execute substitution each time; slower but we can separately replace a single char with multiple ones, without invalidation.
                str = str.Replace(m_arrCharsWithAccent[i].ToString(), m_arrCharsWithoutAccent[i].ToString());
            }
            return str;
        }

        /// <summary>
        /// Accents are removed first by default.
        /// </summary>
        public static string getValidStringForDPM(string str, char? replaceInvalidWith)
        {
            return getValidStringForDPM(str, replaceInvalidWith, true);
        }

        public static string getValidStringForDPM(string str, char? replaceInvalidWith, bool removeAllAccents)
        {
            if (str != null)
            {
                // With accents removed first, an accented character that still fails the check is
                // dropped, not mapped.
                str = removeAllAccents ? removeAccents(str) : str;
                StringBuilder strbuilder = new System.Text.StringBuilder(str.Length);
                foreach (char cChar in str)
                {
                    if (testCharForDPM(cChar))
                    {
                        strbuilder.Append(cChar);
                    }
                    else if (replaceInvalidWith != null)
                    {
                        // The replacement character is appended even if it is itself not allowed.
                        strbuilder.Append(replaceInvalidWith);
                    }
                    else if (!removeAllAccents)
                    {
                        //// check for accented chars, replace those individually
                        for (int i = 0; i < m_arrCharsWithAccent.Length; i++)
                        {
                            if (m_arrCharsWithAccent[i] == cChar)
                            {
                                strbuilder.Append(m_arrCharsWithoutAccent[i]);
                                break;
                            }
                        }
                    }
                }
                return strbuilder.ToString();
            }
            return null;
        }

        /// <summary>
        /// tests if DPM can handle the character
        /// </summary>
        /// <param name="c">character to test</param>
        /// <returns>true if DPM can handle the char, false otherwise</returns>
        private static bool testCharForDPM(char c)
        {
            // The pattern allows letters, digits, space, some punctuation and a set of accented
            // letters; "." is allowed here.
            return Regex.IsMatch(c.ToString(), m_strDPMValidChars);
        }

        /// <summary>
        /// Picks the largest unit the size reaches at least once, for example 1536 gives "1.5 KB"
        /// and 500 gives "500 b".
        /// </summary>
        public static string convertToUnitString(UInt64 size)
        {
            int formatString = 1; // in which format to print it : 0 -> only value, 1-> with unit
            decimal correctValue = Convert.ToDecimal(size);
            string sSize;
            string sUnit = "B";
            // "##.##" keeps at most two decimals and drops trailing zeros, so exactly 1 MB prints
            // as "1 MB".
            string sFormat = "{0:##.##}";

            decimal calculated = correctValue / TeraByte;
            if (calculated >= 1)
            {
                sUnit = "TB";
            }
            else
            {
                calculated = correctValue / GigaByte;
                if (calculated >= 1)
                {
                    sUnit = "GB";
                }
                else
                {
                    calculated = correctValue / MegaByte;
                    if (calculated >= 1)
                    {
                        sUnit = "MB";
                    }
                    else
                    {
                        calculated = correctValue / KiloByte;
                        if (calculated >= 1)
                        {
                            sUnit = "KB";
                        }
                        else
                        {
                            calculated = correctValue;
                            sUnit = "b";
                            sFormat = "{0}";
                        }
                    }
                }
            }
            sSize = string.Format(sFormat, calculated);
            if (formatString != 0)
            {
                sSize += " " + sUnit;
            }
            return sSize;
        }

        public static string removeEndingPoints(string str)
        {
            return removeEndingChars(str, '.');
        }

        /// <summary>
        /// Cuts every repeated copy of the char from the end, for example "abc..." gives "abc";
        /// null and empty come back unchanged.
        /// </summary>
        public static string removeEndingChars(string str, char endingChar)
        {
            if ((str == null) || (str.Length == 0) || (str[str.Length - 1] != endingChar))
                return str;

            int offs = 1;
            for (int i = str.Length - 2; (i > -1); i--)
            {
                if (str[i] == endingChar)
                    offs++;
                else
                    break;
            }

            // offs counts the trailing run; a string made only of that char becomes empty.
            return str.Substring(0, str.Length - offs);
        }

        /// <summary>
        /// Removes '&' character from string.
        /// </summary>
        /// <param name="s">Text to clean up</param>
        /// <returns>Returns cleaned up text</returns>
        public static string RemoveAndCharactersFromString(string s)
        {
            Trace.LogEnter("StringHelper", "RemoveAndCharactersFromString");
            string cleanedUpText;

            if (s != null)
            {
                cleanedUpText = s.Replace("&", "");
            }
            else
            {
                // Null input gives an empty string, not null.
                cleanedUpText = "";
            }

            return cleanedUpText;
        }

        /// <summary>
        /// Checks if string is empty or only consist of whitespace characters.
        /// </summary>
        /// <param name="s">Text to check.</param>
        /// <returns>Returns true is string is empty.</returns>
        public static bool IsStringNotEmptyButConsistsOfWhiteSpaceCharsOnly(string s)
        {
            Trace.LogEnter("StringHelper", "IsStringNotEmptyButConsistsOfWhiteSpaceCharsOnly");
            // False for null and empty; true only for one or more whitespace characters.
            return (!string.IsNullOrEmpty(s)) && (s.Trim() == string.Empty);
        }

        /// <summary>
        /// This function search 'toFind' in 'findIn' from the 'startPos' to the end
        /// </summary>
        /// <param name="findIn">String that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <param name="startPos">Start pos</param>
        /// <returns>If finds 'toFind' in 'findIn' then returns with the index, elsewhere -1</returns>
        public static int IndexOf(string findIn, string toFind, int startPos)
        {
            // Searches to the last index of findIn.
            return IndexOf(ref findIn, ref toFind, startPos, findIn.Length - 1);
        }

        /// <summary>
        /// This function search 'toFind' in 'findIn' from the 'startPos' to the end
        /// </summary>
        /// <param name="findIn">String that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <param name="startPos">Start pos</param>
        /// <returns>If finds 'toFind' in 'findIn' then returns with the index, elsewhere -1</returns>
        public static int IndexOf(ref string findIn, string toFind, int startPos)
        {
            return IndexOf(ref findIn, ref toFind, startPos, findIn.Length - 1);
        }

        /// <summary>
        /// This function search 'toFind' in 'findIn' from the 'startPos' to the end
        /// </summary>
        /// <param name="findIn">String that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <param name="startPos">Start pos</param>
        /// <returns>If finds 'toFind' in 'findIn' then returns with the index, elsewhere -1</returns>
        public static int IndexOf(ref string findIn, ref string toFind, int startPos)
        {
            return IndexOf(ref findIn, ref toFind, startPos, findIn.Length - 1);
        }

        /// <summary>
        /// This function search 'toFind' in 'findIn' from the 'startPos' to the 'endPos'
        /// </summary>
        /// <param name="findIn">String that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <param name="startPos">Start pos</param>
        /// <param name="endPos">End pos</param>
        /// <returns>If finds 'toFind' in 'findIn' then returns with the index, elsewhere -1</returns>
        public static int IndexOf(ref string findIn, string toFind, int startPos, int endPos)
        {
            return IndexOf(ref findIn, ref toFind, startPos, endPos);
        }

        /// <summary>
        /// This function search 'toFind' in 'findIn' from the 'startPos' to the 'endPos'
        /// </summary>
        /// <param name="findIn">String that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <param name="startPos">Start pos</param>
        /// <param name="endPos">End pos</param>
        /// <returns>If finds 'toFind' in 'findIn' then returns with the index, elsewhere -1</returns>
        public static int IndexOf(ref string findIn, ref string toFind, int startPos, int endPos)
        {
            // Moves the end bound back so that a match can still fit; the loop stops when i equals
            // endPos, which is the last start that is not tried.
            endPos = endPos - (toFind.Length - 2);
            if (startPos > endPos)
            {
                return -1;
            }
            // Uses != rather than <, so bounds must be set so that endPos is reached exactly.
            for (int i = startPos; i != endPos; i++)
            {
                int j = 0;
                // A partial match running past the end of findIn throws IndexOutOfRange instead of
                // giving -1.
                while (findIn[i + j] == toFind[j])
                {
                    j++;
                    if (j == toFind.Length)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// This code search a string in list. Find order ignore case.
        /// </summary>
        /// <param name="findIn">List of string that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <returns>If finds returns with index, else -1</returns>
        public static int IndexOf(List<string> findIn, string toFind)
        {
            for (int i = 0; i < findIn.Count; i++)
            {
                if (string.Compare(findIn[i], toFind, true) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// This code search a string in string array. Find order ignore case.
        /// </summary>
        /// <param name="findIn">List of string that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <returns>If finds returns with index, else -1</returns>
        public static int IndexOf(string[] findIn, string toFind)
        {
            for (int i = 0; i < findIn.Length; i++)
            {
                if (string.Compare(findIn[i], toFind, true) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// This code search a string in list. Find order ignore case.
        /// </summary>
        /// <param name="findIn">List of string that need to be scanned</param>
        /// <param name="toFind">The string need to be find</param>
        /// <returns>If finds returns with index, else -1</returns>
        public static int IndexOfPath(List<string> findIn, string toFind)
        {
            // Null list or null search string gives -1; both sides are trimmed and compared
            // case-insensitively.
            if ((findIn != null) && (toFind != null))
            {
                toFind = toFind.Trim();
                string s = "";

                for (int i = 0; i < findIn.Count; i++)
                {
                    s = findIn[i];
                    if (s != null)
                    {
                        s = s.Trim();
                        if (string.Compare(s, toFind, true) == 0)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Very fast search algorithm to find the indexof the search string in the string to be searched.
        /// It first calculates the next possible index where the word can match in a lookup table that skips indexes for
        /// the portions of the word that are definitely invalid for matching.
        /// A new skip table is allocated for each call.
        /// </summary>
        /// <param name="findIn">The string that need to be searched in</param>
        /// <param name="toFind">The string that needs to be found</param>
        /// <param name="startPos">The index to start search from</param>
        /// <param name="endPos">The index at which search should end </param>
        /// <returns>Index of the key if found, -1 if not found</returns>
        public static int FastIndexOf(ref string findIn, ref string toFind, int startPos, int endPos)
        {
            return FastIndexOf(ref findIn, ref toFind, startPos, endPos, true);
        }

        /// <summary>
        /// Very fast search algorithm to find the indexof the search string in the string to be searched.
        /// It first calculates the next possible index where the word can match in a lookup table that skips indexes for
        /// the portions of the word that are definitely invalid for matching.
        /// The skip table is newly allocated if threadSafe is true, otherwise the cached table is used.
        /// </summary>
        /// <param name="findIn">The string that need to be searched in</param>
        /// <param name="toFind">The string that needs to be found</param>
        /// <param name="startPos">The index to start search from</param>
        /// <param name="endPos">The index at which search should end </param>
        /// <param name="threadSafe">Indicates whether a new skip table is allocated instead of using the cached one</param>
        /// <returns>Index of the key if found, -1 if not found</returns>
        public static int FastIndexOf(ref string findIn, ref string toFind, int startPos, int endPos, bool threadSafe)
        {
            // A start position at or after the end position gives -1 without searching.
            if (string.IsNullOrEmpty(findIn) || string.IsNullOrEmpty(toFind) || (startPos >= endPos))
            {
                return -1;
            }

            // A one-character search falls back to the plain search.
            if (toFind.Length == 1)
            {
                return IndexOf(ref findIn, ref toFind, startPos, endPos);
            }

            // Only character codes below 128 take part in skipping; other characters advance one
            // position.
            int table_size = FastIndexOfTableSize; //number of unique characters in an ascii string - used for calculating skip index values
            int[,] searchSkipTable;
            if (threadSafe)
            {
                searchSkipTable = new int[table_size, table_size]; //allocate a new table
            }
            else
            {
                searchSkipTable = fastIndexOfTable; //use the cached table, super_fast.
            }

            int last_index = toFind.Length - 1;
            // Skip distances are based on the pattern length; a pair that is not in the pattern
            // skips past the whole pattern.
            int get_inner_skip_count = toFind.Length + 1;
            int get_outer_skip_count = toFind.Length + 2;
            for (int i = 0; i < table_size; i++)
            {
                for (int j = 0; j < table_size; j++)
                {
                    searchSkipTable[i, j] = get_outer_skip_count;
                }
            }

            char ch;
            //start building skip table.
            for (int k = 0; k < table_size; k++) //to bump up the count for all chars in the test string.
            {
                // Pairs that end with the first pattern character may start a match one position
                // later, so they skip less.
                ch = toFind[0];
                if (ch < table_size)
                {
                    searchSkipTable[k, ch] = get_inner_skip_count;
                }
            }

            char ch2;
            for (int k = 0; k < last_index; k++)
            {
                ch = toFind[k];
                ch2 = toFind[k + 1];

                if (ch < table_size && ch2 < table_size)
                {
                    // Later pairs write over earlier ones, so a pair's skip is taken from where it
                    // last occurs in the pattern.
                    searchSkipTable[ch, ch2] = toFind.Length - k; //index count for each character from the end of the string ( first wins ).
                }
            }

            //last character of the string is always common - so. assign it to any character.
            if (last_index > 0)
            {
                ch = toFind[last_index];
                if (ch < table_size)
                {
                    for (int l = 0; l < table_size; l++)
                    {
                        // Any pair starting with the last pattern character moves only one
                        // position, so overlapping matches are not missed.
                        searchSkipTable[ch, l] = 1;
                    }
                }
            }

            int next_index_to_check;
            int s_k;

            //s_k is the start index. as in s_k, s_k++ ...s_k+m-1
            //s_k+1,s_k+2...s_k+m
            //s_k+2...
            next_index_to_check = endPos - last_index - 1;
            for (s_k = startPos; s_k <= next_index_to_check; )
            {
                bool bFound = true;
                for (int i = 0; i < toFind.Length; i++)
                {
                    if (toFind[i] != findIn[s_k + i])
                    {
                        bFound = false;
                        break;
                    }
                }
                if (bFound)
                {
                    return s_k;
                }

                // Looks at the two characters just past the current window to choose the next
                // start.
                if (s_k + get_inner_skip_count >= findIn.Length)
                {
                    s_k++;
                    continue;
                }
                ch = findIn[s_k + toFind.Length];
                ch2 = findIn[s_k + get_inner_skip_count]; //last_index+1+s_k

                if (ch < table_size && ch2 < table_size)
                {
                    s_k += searchSkipTable[ch, ch2]; //calculate the next start index from the skip tables value
                }
                else
                {
                    s_k++;
                }
            }
            return -1; //match not found.
        }

        /// <summary>
        /// This function check the ipaddress in IPV4 format. If the ip address valid return with true,
        /// else return with the false.
        /// </summary>
        /// <param name="ipAddress">Parameter of the function</param>
        /// <returns>Result of the condition if the parameter is correct</returns>
        public static bool IsIPAddressValid(string ipAddress)
        {
            string[] ips = ipAddress.Split('.');
            if (ips.Length != 4)
            {
                return false;
            }

            int n;

            foreach (string ip in ips)
            {
                // int.TryParse accepts a leading sign and surrounding white space, so " 1" and
                // "+1" count as valid parts.
                if (!int.TryParse(ip, out n))
                {
                    return false;
                }

                if ((n < 0) || (n > 255))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Whether the cursor stands on a word's beginning,
        /// or in a "space" after or before a word.
        /// </summary>
        /// <returns>Returns True if the cursor is at the begin/end of a word, False otherwise</returns>
        public static bool IsTheCursorAtWordsBorder(string inputText, int cursorPos)
        {
            // Both text edges count as a border.
            if (cursorPos == 0 || cursorPos == inputText.Length)
                return true;

            // CRLF is shortened to one char, so cursorPos is taken to count a line break as one
            // position.
            inputText = inputText.Replace("\r\n", "\r");
            if (cursorPos >= inputText.Length)
            {
                return true;
            }
            // Checks the two chars on either side of the cursor.
            return _noWord.Match(inputText, cursorPos - 1, 2).Success;
        }

        /// <summary>
        /// Searches the next word (or the current one if cursorPos
        /// is at the begin of a word) and marks it.
        /// </summary>
        public static void SelectNextWord(string inputText, int cursorPos, out int selStart, out int selLength)
        {
            Trace.LogEnter("StringHelper", "MarkNextWord");
            // Moves back one position so that a word starting right at the cursor is caught by the
            // pattern that needs a gap before the word.
            int pos = cursorPos;
            bool justTheBeginning = (pos == 0);
            if (pos != 0)
                pos--;
            string restText = (pos >= inputText.Length) ? "" : inputText.Substring(pos);

            Match nextWordMatch =
                (justTheBeginning) ? _nextWordBegOT.Match(restText)
                : _nextWord.Match(restText);
            if (nextWordMatch.Success)
            {
                Group grp = nextWordMatch.Groups[1];
                selStart = grp.Index + pos;
                selLength = grp.Value.Length;
            }
            else
            {
                // With no word found, the selection collapses to the end of the text.
                selStart = inputText.Length;
                selLength = 0;
            }
        }

        /// <summary>
        /// Selects the content of the previous word.
        /// </summary>
        public static void SelectPreviousWord(string inputText, int cursorPos, out int selStart, out int selLength)
        {
            Trace.LogEnter("StringHelper", "MarkPreviousWord");
            int pos = cursorPos + 1;
            // A cursor at or past the end adds a space, so that the last word is followed by a gap
            // and can match.
            string restText = (inputText.Length < pos) ? (inputText + " ") : inputText.Substring(0, pos);
            Match prevWordMatch = _prevWord.Match(restText);
            if (prevWordMatch.Success)
            {
                Group grp = prevWordMatch.Groups[1];
                selStart = grp.Index;
                selLength = grp.Value.Length;
            }
            else
            {
                // With no word found, the selection collapses to the start of the text.
                selStart = 0;
                selLength = 0;
            }
        }

        /// <summary>
        /// Merges two string lists ( with ignoring case or comparing them with considering case ) .
        /// </summary>
        /// <param name="a">First string sequence</param>
        /// <param name="b">Second string sequence</param>
        /// <param name="separator">separator between strings of sequences</param>
        /// <param name="ignoreCase">ignore case or not</param>
        public static List<string> MergeStringLists(string a, string b, string separator, bool ignoreCase)
        {
            string[] listA = null, listB = null;

            if (!String.IsNullOrEmpty(a))
                listA = a.Split(new string[] { separator }, StringSplitOptions.None);
            if (!String.IsNullOrEmpty(b))
                listB = b.Split(new string[] { separator }, StringSplitOptions.None);

            return MergeStringLists(listA, listB, ignoreCase);
        }

        /// <summary>
        /// This function marges two string arrays. If there are equal items it is only
        /// add once ( from the first array ). Second parameter is ignore case or not.
        /// </summary>
        /// <param name="listA">First array</param>
        /// <param name="listB">Second array</param>
        /// <param name="ignoreCase">The two array is merged with considering case if this parameter is false, ignoring elsewhere</param>
        /// <returns>The merged array's reference</returns>
        public static List<string> MergeStringLists(string[] listA, string[] listB, bool ignoreCase)
        {
            List<string> retList = new List<string>();
            if (listA != null)
                retList.AddRange(listA);
            if (listB != null)
                retList.AddRange(listB);

            // The result keeps first-seen order; a later duplicate is dropped and nulls are
            // skipped. The check is quadratic in the item count.
            List<string> retList2 = new List<string>();
            bool added = false;
            foreach (string str in retList)
            {
                if (str == null)
                    continue;

                added = false;
                foreach (string str2 in retList2)
                {
                    if (str2 == null)
                        continue;

                    if (String.Compare(str, str2, ignoreCase) == 0)
                    {
                        added = true;
                        break;
                    }
                }
                if (added == false)
                    retList2.Add(str);
            }

            return retList2;
        }

        /// <summary>
        /// This function concatenate array items to a string, and separate the items with
        /// separator that received with parameter. The parameter is char.
        /// </summary>
        /// <param name="stringArray">String array</param>
        /// <param name="separator">Separator char</param>
        public static string ConcatenateArray(string[] stringArray, char separator)
        {
            return ConcatenateArray(stringArray, separator.ToString());
        }

        /// <summary>
        /// This function concatenate array items to a string, and separate the items with
        /// separator that received with parameter.
        /// </summary>
        /// <param name="stringArray">String array</param>
        /// <param name="separator">Separator string</param>
        public static string ConcatenateArray(string[] stringArray, string separator)
        {
            string retString = string.Empty;

            if ((stringArray == null) || (stringArray.Length == 0))
            {
                return retString;
            }

            foreach (string item in stringArray)
            {
                // An empty first item adds no separator, so ["", "a"] with "," gives "a" and not
                // ",a".
                addPostfixIfNotEmpty(ref retString, separator);
                retString += item;
            }

            return retString;
        }

        /// <summary>
        /// Creates a padded counter string that has a min. number of digits, but can have more.
        /// counterWidth = 2; counterValue = 1 -> "01"
        /// counterWidth = 2; counterValue = 100 -> "100"
        /// </summary>
        /// <param name="counterWidth">min. width (number of digits) of the counter</param>
        /// <param name="counterValue">value to convert to outer string</param>
        /// <returns>padded counter string</returns>
        public static string GeneratePaddedCounterString(int counterWidth, int counterValue)
        {
            Trace.LogEnter("StringHelper", "GeneratePaddedCounterString", "counterWidth = {0}, counterValue = {1}", counterWidth, counterValue);
            string innerString = NumberHelper.intToInnerString(counterValue);
            // The counter is padded on the left to at least counterWidth digits and never cut.
            return innerString.PadLeft(Math.Max(innerString.Length, counterWidth), '0');
        }

        public static string ToFormattedText(string plainText)
        {
            // Line breaks are replaced before spaces so that the inserted markup is not split.
            return plainText.Replace(System.Environment.NewLine, "<br/>").Replace(" ", "&nbsp;");
        }

        public static string GetHexString(byte[] bt)
        {
            string s = string.Empty;

            for (int i = 0; i < bt.Length; i++)
            {
                byte b = bt[i];
                int n, n1, n2;
                n = (int)b;
                n1 = n & 0x0f;
                // Upper nibble first, capital letters, no separators; 0x3F gives "3F".
                n2 = (n >> 4) & 0x0f;

                if (n2 > 9)
                    s += ((char)(n2 - 10 + (int)'A')).ToString();
                else
                    s += n2.ToString();
                if (n1 > 9)
                    s += ((char)(n1 - 10 + (int)'A')).ToString();
                else
                    s += n1.ToString();
            }

            return s;
        }
    }

    #endregion CLASSES
}
