using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.DictPropUI
{
	/// <summary>
	/// Delegate for custom events
	/// </summary>
	[ComVisible(false)]   // for internal use only
	public delegate void DictPropDialogButtonPressedEventHandler(DictPropDialogButtonPressedEventArgs e);

	/// <summary>
    /// Dictation File Audio Property column names enumeration
	/// Don't change this order, otherwise the user specific property settings get lost
	/// </summary>
	internal enum DictationAudioPropertyColumn
	{
		/// <summary>
		/// Format Name
		/// </summary>
		FormatName = 0,
		/// <summary>
		/// Format Tag
		/// </summary>
		FormatTag,
		/// <summary>
		/// Avg Bytes Per Sec
		/// </summary>
		AvgBytesPerSec,
		/// <summary>
		/// Bits Per Sample
		/// </summary>
		BitsPerSample,
		/// <summary>
		/// Block Align
		/// </summary>
		BlockAlign,
		/// <summary>
		/// Channels
		/// </summary>
		Channels,
		/// <summary>
		/// Extra Bytes
		/// </summary>
		ExtraBytes,
		/// <summary>
		/// Samples Per Sec
		/// </summary>
		SamplesPerSec
	}

	/// <summary>
    /// Dictation Document Property column names enumeration
	/// Don't change this order, otherwise the user specific property settings get lost
	/// </summary>
	internal enum DictationDocumentPropertyColumn
	{
		/// <summary>
		/// Size
		/// </summary>
		Size = 0,
		/// <summary>
		/// Date Modified
		/// </summary>
		LastWriteTime
	}

	/// <summary>
    /// Dictation File Property column names enumeration
	/// Don't change this order, otherwise the user specific property settings get lost
	/// </summary>
	internal enum DictationFilePropertyColumn
	{
		/// <summary>
		/// Attributes
		/// </summary>
		Attributes = 0,
		/// <summary>
		/// Length Formatted
		/// </summary>
		LengthFormatted,
		/// <summary>
		/// Length
		/// </summary>
		Length,
		/// <summary>
		/// CreationTime
		/// </summary>
		CreationTime,
		/// <summary>
		/// Last Access Time
		/// </summary>
		LastAccessTime,
		/// <summary>
		/// Last Write Time
		/// </summary>
		LastWriteTime
	}

	/// <summary>
	/// IDictationPropertyControlUI
	/// </summary>
	[Guid("F1EA3111-9C21-42d7-8D30-C61C964976A2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDictationPropertyControlUI
	{
        /// <summary>
        /// Initialize the Dictation Property Configuration
        /// </summary>
        /// <param name="sDictationPropertyConfigurationFile">sDictationPropertyConfigurationFile</param>
        /// <param name="worklistAppType">worklistAppType</param>
        void Initialize(string sDictationPropertyConfigurationFile, WorklistAppType worklistAppType);

        /// <summary>
        /// PrepareDialogBox
        /// </summary>
        /// <param name="sDictationFileName">sDictationFileName</param>
        void PrepareDialogBox(string[] sDictationFileName);

		/// <summary>
		/// ShowDialogBox
		/// </summary>
		void ShowDialogBox();

        /// <summary>
        /// ShowDialogBox
        /// </summary>
        /// <param name="iWndHandle">iWndHandle</param>
        void ShowDialogBox(int iWndHandle);

		/// <summary>
        /// SaveDictationProperties
		/// </summary>
		void SaveDictationProperties();

    /// <summary>
    /// SaveDictationProperties
    /// </summary>
    /// <param name="saveMode">saveMode</param>
    void SaveDictationProperties(enPropertySaveMode saveMode);

		/// <summary>
		/// EditDictationProperties
		/// </summary>
		bool EditDictationProperties		
		{ 
            // Read and written through a dual COM interface, so external clients can switch
            // editing on or off as well as managed callers.
            get; 
			set;	
		}

		/// <summary>
		/// UserRole
		/// </summary>
		enWorklistUserRoleEnum Role 		
		{ 
            // The role is typed with a shared worklist enum, so it must be a value that enum
            // defines.
            get;	
			set;
		}
        
		/// <summary>
		/// StartTab
		/// </summary>
        enDictPropDialogTabIdEnum StartTab
		{
            // The value maps to a tab by its fixed number, 0 to 3, from properties to audio, so
            // COM clients passing a plain integer depend on those numbers staying unchanged.
            get;
			set;
		}

		/// <summary>
		/// the OK button
		/// If set to false the dialoge OK button will be disabled 
		/// but the  OK event will still beraised 
		/// </summary>
		bool EnableOK
		{ 
            // This property only affects the button. Closing is still reported through
            // CloseDialogBox, so a client reacting to that event must not assume the button was
            // usable.
            get; 
			set;	
		}

		/// <summary>
		/// the CANCEL button
		/// If set to false the dialoge Cancel button will be disabled 
		/// but the  OK event will still be raised 
		/// </summary>
		bool EnableCancel 
		{ 
            // The comment above mentions the OK event for this button too. Going by the interface
            // alone, the close is reported through CloseDialogBox with the pressed button in its
            // arguments.
            get; 
			set;	
		}

		/// <summary>
		/// set the visibility of the Edit field
		/// If false the edit field will be not shown in the dialog box
		/// </summary>
		bool EnableEditVisibility
		{ 
            // When false, the edit field is left out of the dialog rather than shown disabled.
            get; 
			set;	
		}

		/// <summary>
		/// enable/disable the copy to clipboard button
		/// </summary>
		bool EnableCopyToClipboard 
		{ 
            // This switches the copy to clipboard button on or off.
            get; 
			set;	
		}

        /// <summary>
        /// Property DictationPropertyConfiguration
        /// </summary>
        IDictationPropertyConfiguration DictationPropertyConfiguration
        {
            // Read-only, so callers cannot replace the configuration object through this
            // interface. It comes from the file passed to Initialize.
            get;
        }

        /// <summary>
        /// Property DictationProperty
        /// </summary>
        IDictationProperty DictationProperty
        {
            // This is a single dictation property object, while DictationProperties below holds an
            // array. PrepareDialogBox takes an array of file names, so more than one dictation can
            // be shown.
            get;
        }

        /// <summary>
        /// Property DictationProperty array
        /// </summary>
        IDictationProperty[] DictationProperties
        {
            // This array can be read but not replaced through the interface. Array contents reach
            // COM clients as a SAFEARRAY.
            get;
        }

		/// <summary>
		/// AddDictationPropertiesToNamedTab
		/// </summary>
		/// <param name="tabName"></param>
		/// <param name="names"></param>
		/// <param name="values"></param>
		void AddDictationPropertiesToNamedTab(string tabName,
			string[] names,
			string[] values);
		
	}

	/// <summary>
	/// _DDictationPropertyControlUIEvents
	/// </summary>
	[Guid("F1EA3112-9C21-42d7-8D30-C61C964976A2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DDictationPropertyControlUIEvents
	{
        /// <summary>
        /// CloseDialogBox
        /// </summary>
        /// <param name="e">e</param>
        void CloseDialogBox(DictPropDialogButtonPressedEventArgs e);
	}

	/// <summary>
	/// enDictPropDialogPressedButtonEnum
	/// </summary>
	[Guid("F1EA3105-9C21-42d7-8D30-C61C964976A2")]
	public enum enDictPropDialogPressedButtonEnum 
    {
        /// <summary>
        /// Cancel
        /// </summary>
		Cancel = 0,
        
        /// <summary>
        /// OK
        /// </summary>
		OK 
	}

	/// <summary>
	/// enDictPropDialogTabIdEnum
	/// </summary>
	[Guid("F1EA3104-9C21-42d7-8D30-C61C964976A2")]
	public enum enDictPropDialogTabIdEnum 
	{
        /// <summary>
        /// DictationPropertiesTab
        /// </summary>
		DictationPropertiesTab = 0,

        /// <summary>
        /// DictationDocumentPropertiesTab
        /// </summary>
        DictationDocumentPropertiesTab = 1,

        /// <summary>
        /// DictationFilePropertiesTab
        /// </summary>
        DictationFilePropertiesTab = 2,

        /// <summary>
        /// DictationFileAudioPropertiesTab
        /// </summary>
        DictationFileAudioPropertiesTab = 3
	}
}
