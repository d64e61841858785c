    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.IO;
    using System.Collections.Generic;

    using ValdeZa.SpeechExec.Common.Utility;

    namespace ValdeZa.SpeechExec.Worklist.Helpers.Login
    {
        /// <summary>
        /// Summary description for LoginInformation.
        /// </summary>
        internal sealed class LoginInformation
        {
            internal static void Create()
            {
                Trace.LogEnter("LoginInformation", "Create");
                m_instance = new LoginInformation();
            }

            // Use this public method to store login information
            internal void StoreLoginInformation(String username, String password)
            {
                Trace.LogEnter("LoginInformation", "StoreLoginInformation");
                // Lower-casing makes the stored login case-insensitive for the user name but still
                // case-sensitive for the password.
                String usernameLowercase = username.ToLower();

                byte[] hash = CreateHash(usernameLowercase, password);

                //see if login information already stored in m_hashList
                // (Don't store duplicate)
                if (!IsLoginInformationStored(usernameLowercase, password))
                {
                    // store login information if not already stored
                    m_hashList.Add(hash);
                }
            }

            // Use this public method to determine whether the user name
            // and password were previously stored
            internal bool IsLoginInformationStored(String username, String password)
            {
                Trace.LogEnter("LoginInformation", "IsLoginInformationStored");
                // A null user name throws here, before any comparison.
                byte[] tmpHash = CreateHash(username.ToLower(), password);

                // A linear scan over all stored hashes, for example ten stored logins cost ten
                // HMAC-length comparisons.
                foreach (byte[] arrayHash in m_hashList)
                {
                    if (BuffersEqual(tmpHash, arrayHash) == true)
                    {
                        return true;
                    }
                }
                return false;
            }

            // Use this public method to load user name and password from a file
            // formerly stored by calling the Save method.
            internal void Load(String filename)
            {
                try
                {
                    Trace.LogEnter("LoginInformation", string.Format("Load filename={0}", filename));
                    // An empty name or an absent file is thrown and caught below, so it has the
                    // same result as a corrupt file: an empty list.
                    if ((filename == "") || (!File.Exists(filename)))
                    {
                        throw new ArgumentNullException("The file is not exist.");
                    }

                    // Create an instance of StreamReader to read from a file.
                    using (StreamReader streamReader = new StreamReader(filename))
                    {
                        // The list is cleared only after the file opens, so an open failure still
                        // reaches the catch, which clears it too.
                        m_hashList.Clear();
                        string line;

                        while ((line = streamReader.ReadLine()) != null)
                        {
                            // Using Convert.FromBase64String() method to convert a string from
                            // Base64 to the hash bytes
                            byte[] tmpHash = Convert.FromBase64String(line);

                            //Add into the list.
                            m_hashList.Add(tmpHash);
                        }
                    }

                    return;
                }
                catch
                {
                    // All errors are swallowed; the caller cannot tell an empty file from a failed
                    // load.
                    m_hashList.Clear();
                    return;
                }
            }

            // Use this public method to save user name and password to a file. Use
            // the Load method to retrieve the values previously saved.
            internal void Save(String filename)
            {
                try
                {
                    Trace.LogEnter("LoginInformation", string.Format("Save filename={0}", filename));
                    if (filename == "")
                    {
                        throw new ArgumentNullException("The path of the file name is empty.");
                    }

                    // Create an instance of StreamWriter to write text to a file.
                    StreamWriter streamWriter = new StreamWriter(filename);

                    foreach (byte[] hash in m_hashList)
                    {
                        // using Convert.ToBase64String() method to convert the hash bytes
                        // to Base64.
                        streamWriter.WriteLine(Convert.ToBase64String(hash));
                    }
                    // close the file.
                    streamWriter.Close();

                    return;
                }
                catch
                {
                    // Errors are swallowed silently, so a failed save leaves no trace besides the
                    // entry log.
                    return;
                }
            }

            #region private methods

            /// <summary>
            ///  create a hash form username an password 
            /// </summary>
            /// <param name="username">The user name used as data.</param>
            /// <param name="password">The password used as key.</param>
            /// <returns>The HMACSHA1 hash.</returns>
            private byte[] CreateHash(string username, string password)
            {
                Trace.LogEnter("LoginInformation", "CreateHash");

                // The password is the HMAC key and the user name the message, so neither appears
                // in the stored 20-byte SHA-1 output.
                HMACSHA1 myhmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(password));

                return myhmacsha1.ComputeHash(Encoding.UTF8.GetBytes(username));
            }

            // compare two buffers and return true if identical
            private static bool BuffersEqual(byte[] a1, byte[] a2)
            {
                Trace.LogEnter("LoginInformation", "BuffersEqual");

                // Only list entries reach this check, and Load adds only decoded arrays, so null
                // entries do not arise from the shown code.
                if ((a1 == null) || (a2 == null))
                {
                    throw new ArgumentNullException("null parm.");
                }

                // Different lengths can only come from a hand-edited file, since every hash made
                // here is 20 bytes.
                if (a1.Length != a2.Length)
                {
                    return false;
                }

                for (int i = 0; i < a1.Length; i++)
                {
                    // Returns at the first differing byte.
                    if (a1[i] != a2[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            #endregion



            // Singleton
            public static LoginInformation I
            {
                get { return m_instance; }
                set { m_instance = value; }
            }

            public const string TEMP_STORAGE_FILENAME = "temp_storage";

            public static string TEMP_STORAGE_PATH
            {
                get
                {
                    // The separator is added only when missing, so the folder value works with or
                    // without a trailing backslash.
                    return DirectoryHelper.addMissingBackslash(DirectoryHelper.LOCAL_USER_PREF_FOLDER) + TEMP_STORAGE_FILENAME;
                }
            }


            #region Attributes

            //list of stored login hashes
            private List<byte[]> m_hashList = new List<byte[]>();

            private static LoginInformation m_instance;

            #endregion

        }
    }
