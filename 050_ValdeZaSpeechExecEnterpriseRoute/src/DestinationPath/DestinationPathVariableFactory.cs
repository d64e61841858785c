using System;
using System.Collections.Generic;
using System.Text;

using ValdeZa.SpeechExec.Shared;

using ValdeZa.SpeechExec.DictController;

using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;


using ValdeZa.SpeechExec.Enterprise.Router.Common.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Resources;
using ValdeZa.SpeechExec.Enterprise.Router.Settings;
using ValdeZa.SpeechExec.Enterprise.Router.DateTimeFormat;

using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Enterprise.Router.DestinationPath
{
    public class DestinationPathVariableFactory
    {
        #region constants
        /// <summary>
        /// Pseudo dictation property variables are generated in pair with standard dictation properties. A pseudo dictation property
        /// variable's value is explored from the original dictation property by extracting a part of the value string. 
        /// E.g. "DictationDate" is a DateDateTime dictation property, so pseudo dictation property variable "DictationDate_Year" contains
        /// "2010".
        /// </summary>
        public const string DICT_PROP_ID_POSTFIX_YEAR = "_Year";
        public const string DICT_PROP_ID_POSTFIX_MONTH = "_Month";
        public const string DICT_PROP_ID_POSTFIX_DAY = "_Day";
        public const string DICT_PROP_ID_POSTFIX_HOUR = "_Hour";
        public const string DEFAULT_PSEUDO_DICT_PROP_YEAR_FORMAT = "yyyy";
        public const string DEFAULT_PSEUDO_DICT_PROP_MONTH_FORMAT = "MM";
        public const string DEFAULT_PSEUDO_DICT_PROP_DAY_FORMAT = "dd";
        public const string DEFAULT_PSEUDO_DICT_PROP_HOUR_FORMAT = "HH";

        /// <summary>
        /// Property IDs that are never offered as variables, whatever their type. They are matched
        /// with List.Contains, so case and spelling must match exactly.
        /// </summary>
        public static readonly List<string> NotAllowedDictPropIDs = new List<string>
		{
			"DictationPosition",
			"TranscriptionPosition",
			"Delivery",
			"DictationHistory",
			"RecognitionPosition",
			"CorrectionPosition",
			"QueuedForRecognition",
			"QueuedForRecognitionBy",
			"SRInformation",
			"AuthorDocumentFilePosition",
			"TransDocumentFilePosition",
			"IsSrDictation",
			"SRDictation",
			"IsQueuedForRecognition",
			"RecordedWith",
			"WordAnalyzingDone",
			"ReadOnlySimpleEditStrings"
		};

        /// <summary>
        /// Only properties of these types become variables; any other type is skipped without an
        /// error.
        /// </summary>
        public static readonly List<enBasicTypes> AllowedDictPropTypes = new List<enBasicTypes>
		{
			enBasicTypes.STRING,
			enBasicTypes.FILE,
			enBasicTypes.DOCUMENT,
			enBasicTypes.DATE,
			enBasicTypes.DATETIME
		};
        #endregion

        #region private variables
    	/// <summary>
    	/// Obtained from ObjectFactory and used only by the constructor to read the configuration
    	/// file.
    	/// </summary>
    	private DestinationPathVariableFactoryHelper _helper;
        private static DestinationPathVariableFactory _instance = null;

        /// <summary>
        /// Property descriptions loaded at construction; GetDestinationPathVariables loops over
        /// this array, so it must be set before that call.
        /// </summary>
        private IDictationPropertyInformation[] _dictPropInfos;
        /// <summary>
        /// Built in the constructor; VariableCollection rebuilds it only if it is null.
        /// </summary>
        private DestinationPathVariableCollection _variableCollection;
        #endregion

        #region constructors
        public DestinationPathVariableFactory(string dictPropConfigFilePath)
        {
            Trace.LogEnter("DestinationPathVariableFactory", "DestinationPathVariableFactory", "{0}", dictPropConfigFilePath);

            // Order matters here: the helper reads the file, and the resulting array must be in
            // place before the collection is built from it.
            _helper = ObjectFactory.GetInstance<DestinationPathVariableFactoryHelper>(true);

            _dictPropInfos = _helper.InitDictPropConfig(dictPropConfigFilePath);

    		_variableCollection = this.GetDestinationPathVariables();
        }
        #endregion

        #region internal methods
        internal static void Initialize(String dictPropConfigFilePath)
        {
            Trace.LogEnter("DestinationPathVariableFactory", "Initialize", "{0}", dictPropConfigFilePath);
            _instance = new DestinationPathVariableFactory(dictPropConfigFilePath);
        }
        #endregion

        #region public methods
        public DestinationPathVariableCollection GetDestinationPathVariables()
        {
            Trace.LogEnter("DestinationPathVariableFactory", "GetDestinationPathVariables");

			DestinationPathVariableCollection destinationPathVariables = new DestinationPathVariableCollection();

			// A copy of the date/time settings, read once and used for every date variable in this
			// pass.
			DateTimeFormatSettings dateTimeFormatSettings = DateTimeFormatManager.I.GetSettingsClone();

    		List<DestinationPathVariable> pseudoPropVariables = null;

            foreach (IDictationPropertyInformation dictPropInfo in _dictPropInfos)
            {
                // Null entries are skipped. A property becomes a variable only if its ID is not
                // banned and its type is allowed.
                if (dictPropInfo != null && !NotAllowedDictPropIDs.Contains(dictPropInfo.PropertyIdentifier))
    			{
					if (AllowedDictPropTypes.Contains(dictPropInfo.Type))
					{
						// Date types get a format from GetFormatForDateOrDateTimeTypeVariable plus
						// pseudo variables; the other three allowed types get an empty format and
						// no pseudo variables.
						if (dictPropInfo.Type == enBasicTypes.DATE || dictPropInfo.Type == enBasicTypes.DATETIME)
						{
    						string variableFormat = GetFormatForDateOrDateTimeTypeVariable(dateTimeFormatSettings, dictPropInfo.Type);

							destinationPathVariables.Add(new DestinationPathVariable(dictPropInfo.PropertyIdentifier,
																					 variableFormat,
																					 dictPropInfo.DisplayName,
																					 dictPropInfo.Type));

							//dictation property variable which is date or date-time type has also pseudo variables - year, month, day and, for date-time, hour
							pseudoPropVariables = GetPseudoPropVariables(dictPropInfo);

							// Adds the pseudo variable list: three entries for a date property,
							// four for a date-time property.
							destinationPathVariables.Add(pseudoPropVariables);
						
						}
						else
						{
							destinationPathVariables.Add(new DestinationPathVariable(dictPropInfo.PropertyIdentifier, "", dictPropInfo.DisplayName, dictPropInfo.Type));
						}
					}
    			}
            }

            return destinationPathVariables;
		}

    	public void RefreshDateAndDateTimeTypeDestinationPathVariables()
    	{
            Trace.LogEnter("DestinationPathVariableFactory", "RefreshDateAndDateTimeTypeDestinationPathVariables");

			// Reading through VariableCollection rebuilds a null field first. The two null checks
			// make the method return quietly instead of throwing.
			DestinationPathVariableCollection destinationPathVariables = this.VariableCollection;

    		if(destinationPathVariables == null)
    			return;

    		DateTimeFormatSettings dateTimeFormatSettings = DateTimeFormatManager.I.GetSettingsClone();

    		if(dateTimeFormatSettings == null)
    			return;

			// Only Format is changed on existing entries, so the collection itself is not changed
			// while it is being walked.
			foreach(KeyValuePair<string, DestinationPathVariable> kvp in destinationPathVariables)
			{
				if(kvp.Value.Type == enBasicTypes.DATE || kvp.Value.Type == enBasicTypes.DATETIME)
				{
					// Pseudo variables keep their fixed yyyy, MM, dd or HH format; only the main
					// date variables follow the date/time settings.
					if (!IsPseudoVariable(kvp.Value))
					{
						string variableFormat = GetFormatForDateOrDateTimeTypeVariable(dateTimeFormatSettings, kvp.Value.Type);

						kvp.Value.Format = variableFormat;
					}
				}

			}
        }
        #endregion

        #region private methods
        private List<DestinationPathVariable> GetPseudoPropVariables(IDictationPropertyInformation dictPropInfo)
		{
            // A null description gives null. Example: a DATE property "DictationDate" with the
            // display name "Dictation date" gives "DictationDate_Year", "DictationDate_Month" and
            // "DictationDate_Day". Each has the base identifier "DictationDate", the format
            // "yyyy", "MM" or "dd", and a display name such as "Dictation date (Year)" with the
            // word taken from localized resources.
            Trace.LogEnter("DestinationPathVariableFactory", "GetPseudoPropVariables");
			if(dictPropInfo == null)
				return null;

			List<DestinationPathVariable> variableList = new List<DestinationPathVariable>()
			{
				new DestinationPathVariable(string.Format("{0}{1}", dictPropInfo.PropertyIdentifier, DICT_PROP_ID_POSTFIX_YEAR), dictPropInfo.PropertyIdentifier, DEFAULT_PSEUDO_DICT_PROP_YEAR_FORMAT, String.Format("{0} ({1})", dictPropInfo.DisplayName, SessionResourceManager.I.GetString(RouterCommonStringIDs.TEXT_YEAR)), dictPropInfo.Type),
				new DestinationPathVariable(string.Format("{0}{1}", dictPropInfo.PropertyIdentifier, DICT_PROP_ID_POSTFIX_MONTH), dictPropInfo.PropertyIdentifier, DEFAULT_PSEUDO_DICT_PROP_MONTH_FORMAT, String.Format("{0} ({1})", dictPropInfo.DisplayName, SessionResourceManager.I.GetString(RouterCommonStringIDs.TEXT_MONTH)), dictPropInfo.Type),
				new DestinationPathVariable(string.Format("{0}{1}", dictPropInfo.PropertyIdentifier, DICT_PROP_ID_POSTFIX_DAY), dictPropInfo.PropertyIdentifier, DEFAULT_PSEUDO_DICT_PROP_DAY_FORMAT, String.Format("{0} ({1})", dictPropInfo.DisplayName, SessionResourceManager.I.GetString(RouterCommonStringIDs.TEXT_DAY)), dictPropInfo.Type)
			};

			// Only date-time properties also get an hour variable, named after the property plus
			// "_Hour" and formatted "HH".
			if(dictPropInfo.Type == enBasicTypes.DATETIME)
			{
				variableList.Add(new DestinationPathVariable(string.Format("{0}{1}", dictPropInfo.PropertyIdentifier, DICT_PROP_ID_POSTFIX_HOUR), dictPropInfo.PropertyIdentifier, DEFAULT_PSEUDO_DICT_PROP_HOUR_FORMAT, String.Format("{0} ({1})", dictPropInfo.DisplayName, SessionResourceManager.I.GetString(RouterCommonStringIDs.TEXT_HOUR)), dictPropInfo.Type));
			}

			return variableList;

		}

        private bool IsPseudoVariable(DestinationPathVariable variable)
        {
            Trace.LogEnter("DestinationPathVariableFactory", "IsPseudoVariable");
    		// A variable counts as pseudo when its name, with one leading and one trailing "%"
    		// removed, differs from its base property identifier. For example,
    		// "%DictationDate_Year%" becomes "DictationDate_Year", which is not "DictationDate",
    		// so it is pseudo. A variable named "%DictationDate%" whose base identifier is
    		// "DictationDate" is not pseudo. A null variable counts as not pseudo.
    		if (variable == null)
    			return false;

    		const string postfix = "%";

    		//remove config file prefix/postfix to obtain variable name
    		string variableName = variable.VariableName;
    		if (variableName.StartsWith(postfix))
    		{
    			variableName = variableName.Remove(0, postfix.Length);
    		}
    		if (variableName.EndsWith(postfix))
    		{
    			variableName = variableName.Substring(0, variableName.Length - postfix.Length);
    		}

			return (variableName != variable.BasePropertyIdentifier);
		}

    	private string GetFormatForDateOrDateTimeTypeVariable(DateTimeFormatSettings dateTimeFormatSettings, enBasicTypes variableType)
    	{
            Trace.LogEnter("DestinationPathVariableFactory", "GetFormatForDateOrDateTimeTypeVariable");
			// A date variable uses DateFormat alone; a date-time variable adds the separator and
			// TimeFormat. With DateFormat "yyyy-MM-dd", separator "_" and TimeFormat "HH-mm", a
			// DATE gets "yyyy-MM-dd" and a DATETIME gets "yyyy-MM-dd_HH-mm".
			string dateTimeFormat = dateTimeFormatSettings.DateFormat;
    		if (variableType == enBasicTypes.DATETIME)
    		{
    			dateTimeFormat += dateTimeFormatSettings.DateTimeSeparator + dateTimeFormatSettings.TimeFormat;
    		}

			return dateTimeFormat;
    	}
        #endregion

        #region public properties
        public static DestinationPathVariableFactory I
        {
            get
            {
                // Throws until Initialize has been called, with an English message plus a
                // localized message taken from resources.
                if (_instance == null)
                {
                    throw new InvalidDictPropXmlException("Call DestinationPathVariableFactory.Initialize() method before using the instance!", 
                        SessionResourceManager.I.GetString(RouterCommonStringIDs.ErrorNoDictPropConfigFile));
                }
                return _instance;
            }
        }

        internal DestinationPathVariableCollection VariableCollection
        {
            get
            {
                // Builds the collection on first access if the field is null; the constructor
                // normally fills it already.
                if (_variableCollection == null)
                    _variableCollection = GetDestinationPathVariables();
                return _variableCollection;
            }
        }
        #endregion
    }
}
