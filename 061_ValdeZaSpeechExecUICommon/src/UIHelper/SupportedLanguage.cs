/*
 * Keeps the set of UI languages the program knows and the subset installed on disk, and builds
 * display names and CultureInfo objects for them. Each language is keyed by SupportedLanguageEnum,
 * and its lowercase abbreviation serves both as a culture name and as the name of a subfolder
 * under the installation path. A language counts as installed when that subfolder exists.
 * LanguageSettingsHelper keeps the installed list in a lazily created single instance that
 * Initialize rebuilds, while its static methods work without an instance. SupportedLanguage
 * captures one language's culture and display name at construction through those static methods,
 * and sorts by display name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Resources;



namespace ValdeZa.SpeechExec.UICommon.UIHelper
{

    #region LanguageSettingsHelper class

    /// <summary>
    /// LanguageSettingsHelper class provides implementation of <see cref="LanguageSettingsHelper"/> class.
    /// </summary>
    public class LanguageSettingsHelper
    {
        /// <summary>
        /// Enum-to-abbreviation map, built on first use by SupportedLanguageAbbreviations and
        /// rebuilt whenever it is null or empty.
        /// </summary>
        private static System.Collections.Generic.Dictionary<SupportedLanguageEnum, string> m_SupportedLanguageAbbreviations;

        private static CultureInfo[] m_supportedLanguages;

        private static LanguageSettingsHelper m_Inst; // one and only instance

        /// <summary>
        /// The following define holds the list of installed languages.
        /// </summary>
        private SupportedLanguage[] m_installedLanguages = null;

        /// <summary>
        /// Constructor
        /// </summary>
        private LanguageSettingsHelper()
        {
            // Building the instance scans the installation folder at once, so the installed list
            // reflects the disk at the moment of construction.
            Trace.LogEnter(GetType().Name, GetType().Name);

            InitializeInstance();

            return;
        }

        /// <summary>
        /// Initializes the LanguageSettingsHelper instance.
        /// </summary>
        private void InitializeInstance()
        {
            Trace.LogEnter(GetType().Name, MethodBase.GetCurrentMethod().Name);

            CreateListOfInstalledLanguages();

            return;
        }

        /// <summary>
        /// Deinitializes the LanguageSettingsHelper instance.
        /// </summary>
        private void DeinitializeInstance()
        {
            Trace.LogEnter(GetType().Name, MethodBase.GetCurrentMethod().Name);

            // After this the instance holds no list until a new instance is created.
            m_installedLanguages = null;

            return;
        }

        /// <summary>
        /// Creates a list of installed languages.
        /// </summary>
        private void CreateListOfInstalledLanguages()
        {
            Trace.LogEnter(GetType().Name, MethodBase.GetCurrentMethod().Name);

            // Starts empty, so a missing installation path, an absent folder or an early exception
            // leaves an empty array rather than null.
            List<SupportedLanguage> tmpInstalledLanguages = new List<SupportedLanguage>();

            try
            {
                SupportedLanguage languageStruct = null;
                string abbreviation = "";
                // A null CommonInstance yields a null path through the null-conditional access,
                // and the whitespace test below treats that like a missing setting.
                string dictationMateInstallDirectory = CommonRegistrySettings.CommonInstance?.InstallationPath;

                if (!string.IsNullOrWhiteSpace(dictationMateInstallDirectory))
                {
                    Trace.LogC(dictationMateInstallDirectory, MethodBase.GetCurrentMethod().Name);

                    // The trailing backslash is removed for the existence test and added back when
                    // a language folder is appended, e.g. "Base\" becomes "Base" and then
                    // "Base\de".
                    string sDictationMateInstallDirectory = DirectoryHelper.removeExistingBackslashFromEnd(dictationMateInstallDirectory);

                    if (DirectoryHelper.directoryExists(sDictationMateInstallDirectory))
                    {
                        Trace.LogC(sDictationMateInstallDirectory + " exists.", MethodBase.GetCurrentMethod().Name);

                        // Iterates every key, including Default; Default is dropped by the
                        // empty-abbreviation test and is added separately at position 0 after the
                        // sort.
                        foreach (SupportedLanguageEnum language in SupportedLanguageAbbreviations.Keys)
                        {
                            abbreviation = SupportedLanguageAbbreviations[language];

                            if (!string.IsNullOrEmpty(abbreviation) &&
                                DirectoryHelper.directoryExists(
                                            DirectoryHelper.addMissingBackslash(sDictationMateInstallDirectory) +
                                            abbreviation
                                            )
                                )
                            {
                                // A language whose SupportedLanguage cannot be built is skipped
                                // without logging, and the scan continues with the remaining
                                // languages.
                                try
                                {
                                    languageStruct = new SupportedLanguage(language);

                                    tmpInstalledLanguages.Add(languageStruct);
                                }
                                catch { }
                            }
                        }

                        // sort list of supported languages

                        tmpInstalledLanguages.Sort();

                        // add value for 'default' at the first position

                        tmpInstalledLanguages.Insert(0, new SupportedLanguage(SupportedLanguageEnum.Default));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from a directory test ends the scan; languages collected up to that
                // point are kept, unsorted and without the Default entry.
                Trace.LogError(ex);
            }

            // The list is converted even after an error, so m_installedLanguages holds whatever
            // was gathered.
            m_installedLanguages = ((tmpInstalledLanguages == null) ? null : (tmpInstalledLanguages.ToArray()));

            return;
        }

        /// <summary>
        /// Gets a string array with a list of installed languages.
        /// </summary>
        public string[] GetDisplayNamesOfInstalledLanguages(bool withDefault)
        {
            Trace.LogEnter(GetType().Name, MethodBase.GetCurrentMethod().Name);

            try
            {
                if (m_installedLanguages == null)
                    return null;

                List<string> tmpInstalledLanguages = new List<string>();

                // Index 0 is taken to be the Default entry, so withDefault false starts at 1; e.g.
                // [<Default>, Deutsch, English] gives Deutsch and English.
                for (int i = (withDefault ? 0 : 1); i < m_installedLanguages.Length; i++)
                {
                    if (m_installedLanguages[i] != null)
                    {
                        tmpInstalledLanguages.Add(m_installedLanguages[i].DisplayName);
                    }
                }

                // An empty result is returned as null, as is a call made while the list is null.
                return ((tmpInstalledLanguages.Count > 0) ? tmpInstalledLanguages.ToArray() : null);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Gets the CultureInfo object that corresponds to the enumerated value provided (en, de, nl, etc.)
        /// </summary>
        /// <param name="language">Enumeration value corresponding to a supported language.</param>
        /// <returns>A <see cref="CultureInfo"/> object that corresponds to the language provided, or NULL if not found/error.</returns>
        public static CultureInfo GetLanguageInformation(SupportedLanguageEnum language)
        {
            Trace.LogEnter("LanguageSettingsHelper", MethodBase.GetCurrentMethod().Name);

            try
            {
                // Default resolves to the culture named by the registry UI language; other values
                // use their abbreviation as the culture name.
                if (language == SupportedLanguageEnum.Default)
                {
                    return new CultureInfo(CommonRegistrySettings.CommonInstance.UILanguage);
                }
                else
                {
                    return new CultureInfo(SupportedLanguageAbbreviations[language]);
                }

            }
            catch (Exception ex)
            {
                // An unknown enum value, an unrecognized culture name or a missing registry
                // instance ends up here, and the method returns null.
                Trace.LogError(ex);
            }
            
            return null;

        }


        public static string GetDisplayNameOfLanguage(SupportedLanguageEnum language)
        {
            Trace.LogEnter("LanguageSettingsHelper", MethodBase.GetCurrentMethod().Name);

            try
            {
                if (language == SupportedLanguageEnum.Default)
                {
                    string displayName = "";

                    string sDefault = UICommonStrings.TEXT_DEFAULT;

                    // Admin applications, or a Default culture that cannot be resolved, show only
                    // the bracketed default text; otherwise the native name is appended in
                    // parentheses.
                    if (AppType.I.IsAdmin || LanguageSettingsHelper.GetLanguageInformation(SupportedLanguageEnum.Default) == null)
                        displayName = "<" + sDefault + ">";
                    else
                    {
                        string sNativeName = LanguageSettingsHelper.GetLanguageInformation(SupportedLanguageEnum.Default).NativeName;
                        // Upper-cases the first letter using the current culture's rules, e.g.
                        // français becomes Français, giving <X (Français)> where X is the
                        // TEXT_DEFAULT string.
                        string sFirstLetUpperCase = sNativeName.Substring(0, 1).ToUpper();
                        sNativeName = sNativeName.Remove(0, 1).Insert(0, sFirstLetUpperCase);
                        displayName = "<" + sDefault + " (" + sNativeName + ")>";
                    }

                    return displayName;
                }
                else
                {
                    // Applies the same capitalization to a specific language; a key missing from
                    // the map or an empty native name throws, and the method then returns an empty
                    // string.
                    string sNativeName = new CultureInfo(SupportedLanguageAbbreviations[language]).NativeName;
                    string sFirstLetUpperCase = sNativeName.Substring(0, 1).ToUpper();
                    return sNativeName.Remove(0, 1).Insert(0, sFirstLetUpperCase); ;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return "";
        }


        public static CultureInfo[] GetAllLanguagesForPackage(LanguagePackageEnum package)
        {
            Trace.LogEnter("LanguageSettingsHelper", MethodBase.GetCurrentMethod().Name);

            // Western yields six cultures, English plus German, French, Spanish, Dutch and Czech;
            // every other package value yields English plus Swedish, Finnish, Norwegian and
            // Danish. Nothing is caught here, so a culture that cannot be created propagates to
            // the caller.
            if (package == LanguagePackageEnum.Western)
            {
                return new CultureInfo[] { new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.English]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.German]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.French]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.Spanish]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.Dutch]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.Czech]) };
            }
            else
            {
                return new CultureInfo[] { new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.English]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.Swedish]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.Finnish]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.Norwegian]), new CultureInfo(SupportedLanguageAbbreviations[SupportedLanguageEnum.Danish]) };
            }
        }

        public static System.Collections.Generic.Dictionary<SupportedLanguageEnum, string> SupportedLanguageAbbreviations
        {
            get
            {
                // Built on first access; the abbreviations serve both as folder names in the
                // installation scan and as culture names for CultureInfo.
                if ((m_SupportedLanguageAbbreviations == null) || (m_SupportedLanguageAbbreviations.Count <= 0))
                {
                    // WARNING-WARNING-WARNING-WARNING-WARNING
                    // The abbreviations provided below are case-sensitive, and MUST be all lowercase.
                    // If this is defined differently (in the registry, for example), then every installation will need to be updated to match.
                    // WARNING-WARNING-WARNING-WARNING-WARNING
                    m_SupportedLanguageAbbreviations = new System.Collections.Generic.Dictionary<SupportedLanguageEnum, string>(11);
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Default, String.Empty);     // Used for creating a new profile from the current system locale language.
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.English, "en");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.German, "de");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.French, "fr");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Spanish, "es");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Dutch, "nl");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Czech, "cs");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Swedish, "sv");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Finnish, "fi");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Norwegian, "no");
                    m_SupportedLanguageAbbreviations.Add(SupportedLanguageEnum.Danish, "da");
                }
                return m_SupportedLanguageAbbreviations;
            }
        }


        /// <summary>
        /// Gets the complete list of languages supported by this version of software.
        /// </summary>
        /// <returns>An array of <see cref="SupportedLanguage"/> objects sorted by display name, or NULL on error.</returns>
        public static SupportedLanguage[] GetSupportedLanguages(bool withDefault)
        {
            Trace.LogEnter("LanguageSettingsHelper", MethodBase.GetCurrentMethod().Name);

            try
            {
                // Lists all ten languages whether or not they are installed; Default is kept out
                // of the sort and placed first only when requested.
                List<SupportedLanguage> tmpInstalledLanguages = new List<SupportedLanguage>();

                // initialize list with supported languages
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.English));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.German));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.French));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.Spanish));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.Dutch));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.Czech));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.Swedish));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.Finnish));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.Norwegian));
                tmpInstalledLanguages.Add(new SupportedLanguage(SupportedLanguageEnum.Danish));

                // sort list of supported languages
                tmpInstalledLanguages.Sort();

                // add value for 'default' at the first position
                if (withDefault)
                    tmpInstalledLanguages.Insert(0, new SupportedLanguage(SupportedLanguageEnum.Default));


                // The list always holds at least ten entries here, so null comes only from the
                // catch below.
                return ((tmpInstalledLanguages.Count > 0) ? tmpInstalledLanguages.ToArray() : null);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Gets a list of supported languages' names.
        /// </summary>
        /// <returns></returns>
        public static string[] GetDisplayNamesOfSupportedLanguages(bool withDefault)
        {
            Trace.LogEnter("LanguageSettingsHelper", MethodBase.GetCurrentMethod().Name);

            try
            {
                // If GetSupportedLanguages returns null, reading Length throws and the catch
                // returns null.
                SupportedLanguage[] supportedLanguagesList = GetSupportedLanguages(withDefault);
                string[] displayNamesList = new string[supportedLanguagesList.Length];

                for (int i = 0; i < supportedLanguagesList.Length; i++)
                {
                    // Names are copied by position, so a null entry would leave a null name in the
                    // same slot.
                    if (supportedLanguagesList[i] != null)
                        displayNamesList[i] = supportedLanguagesList[i].DisplayName;
                }

                return (((displayNamesList == null) || (displayNamesList.Length == 0)) ? null : displayNamesList);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Initializes this class.
        /// </summary>
        /// <exception cref="System.Exception">Thrown when initialisation fails.</exception>
        public static void Initialize()
        {
            Trace.LogEnter("LanguageSettingsHelper", MethodBase.GetCurrentMethod().Name);

            try
            {
                // Any existing instance is discarded first, so calling Initialize again rescans
                // the installation folder.
                Deinitialize();

                if (m_Inst == null)
                    m_Inst = new LanguageSettingsHelper();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);

                throw ex;
            }

            return;
        }

        /// <summary>
        /// Deinitializes this class.
        /// </summary>
        public static void Deinitialize()
        {
            Trace.LogEnter("LanguageSettingsHelper", MethodBase.GetCurrentMethod().Name);

            try
            {
                if (m_Inst != null)
                {
                    m_Inst.DeinitializeInstance();
                    m_Inst = null;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            return;
        }

        public static LanguageSettingsHelper I
        {
            get
            {
                // Creates the instance on demand, so callers do not need to call Initialize first.
                if (m_Inst == null)
                    Initialize();

                return m_Inst;
            }
        }

        public SupportedLanguage[] InstalledLanguages
        {
            // Returns a shallow copy: callers can reorder or replace entries without touching the
            // internal array, but the SupportedLanguage objects are shared.
            get { return m_installedLanguages.Clone() as SupportedLanguage[]; }
        }

    }
    #endregion LanguageSettingsHelper class

    #region SupportedLanguage class
    /// <summary>
    /// SupportedLanguage class passes a language settings with comparable interface
    /// </summary>
    public class SupportedLanguage : IComparable<SupportedLanguage>
    {
        private SupportedLanguageEnum m_id;

        private CultureInfo m_cultureInfo;

        private string m_displayName = "";

        /// <summary>
        /// Culture and display name are computed once here, so a later change to the registry UI
        /// language does not affect an existing object; the culture may be null and the name empty
        /// if the lookup failed.
        /// </summary>
        public SupportedLanguage(SupportedLanguageEnum id)
        {
            m_id = id;
            m_cultureInfo = LanguageSettingsHelper.GetLanguageInformation(id);
            m_displayName = LanguageSettingsHelper.GetDisplayNameOfLanguage(id);

            return;
        }

        public SupportedLanguageEnum ID
        {
            get { return m_id; }
        }

        /// <summary>
        /// Gets the name that should be shown in the user interfaces (e.g. <default> (English), English, Deutsch, Français, Español, Nederlands, Český).
        /// </summary>
        public string DisplayName
        {
            get { return m_displayName; }
        }

        /// <summary>
        /// Gets the <see cref="CultureInfo"/> object of the language. This object has culture info about how to display languages, dates, and times, specific to that culture.
        /// </summary>
        public CultureInfo CultureInfo
        {
            get { return m_cultureInfo; }
        }

        #region IComparable<SupportedLanguage> Members
        /// <summary>
        /// Implementation of IComparable. Call this to sort a collection of <see cref="SupportedLanguage"/> object instances.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(SupportedLanguage other)
        {
            // Any instance sorts after null; otherwise display names are compared with the current
            // culture's string rules, which sets the order that Sort produces in the helper.
            if (other == null)
                return 1;
            else
                return this.DisplayName.CompareTo(other.DisplayName);
        }
        #endregion
    }
    #endregion SupportedLanguage class
}
