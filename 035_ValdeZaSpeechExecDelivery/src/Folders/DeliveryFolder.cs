/*
 * Manages a directory of delivery items, where each item is a subdirectory. Plain items are named
 * by a fresh GUID. Notification items embed an XML file name between two tags, followed by a GUID.
 * Path must be set before any create or naming method; each checks it and throws ExArgument while
 * it is empty. CreaetNotificationDirectoryName builds the full path through
 * CreateNotificationDirectoryName, and IsNotificationDirectory splits such names back into file
 * name and GUID. GetAllItemsInFolder lists the subdirectories that hold at least one file matching
 * the settings file filter. Every error is logged through Trace before it is thrown.
 */
using System;
using System.Collections;
using System.IO;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Delivery.Folders
{
	/// <summary>
	/// Base class for all delivery folders.
	/// </summary>
	public class DeliveryFolder
	{
		#region constants
		/// <summary>
		/// Notification directory names begin with this tag; the XML file name follows it directly.
		/// </summary>
		public const string NOTIFICATION_OPENING_TAG = "__SpeechExecNotification__";
		/// <summary>
		/// Closes the file name part; everything after this tag is taken as the GUID, e.g. "a.xml"
		/// and GUID g give "__SpeechExecNotification__a.xml__End_SpeechExecNotification__g".
		/// </summary>
		public const string NOTIFICATION_CLOSING_TAG = "__End_SpeechExecNotification__";

		/// <summary>
		/// Compared against a lowercased extension, so ".XML" and ".Xml" pass as well.
		/// </summary>
		public const string NOTIFICATION_EXTENSION_LOWER = (".xml");

		#endregion

		#region members

		/// <summary>
		/// Starts empty, so methods called before Path is set fail their Length check with
		/// ExArgument.
		/// </summary>
		private string		m_sPath;

		#endregion

		#region constructor


		/// <summary>
		/// Constructor.
		/// </summary>
		public DeliveryFolder()
		{
			Trace.LogEnter("DeliveryFolder", "DeliveryFolder");
			m_sPath = "";
		}

		#endregion

		#region properties

		/// <summary>
		/// Return the Path.
		/// </summary>
		public string Path 
		{
			get 
			{
				return m_sPath;
			}
			set 
			{
				m_sPath = value;
			}
		}	
		
		#endregion

		#region public functions

		#region processing items

		/// <summary>
		/// Creates a new item folder in 'Path', returns the name 
		/// and the GUID.
		/// </summary>
		/// <param name="rsGUID"><b>Ref return value</b>. Generated GUID</param>
		/// <param name="sFullDirPath"><b>Ref return value</b>. Full path of the created directory</param>
		/// <exception cref="ExArgument">If Path isn't set.</exception>
		/// <exception cref="ExInternalError">If the folder alraedy exists.</exception>
		/// <exception cref="ExIOError">Error creating directory.</exception>
		public void CreateNewItem(
			ref string	rsGUID,
			ref string sFullDirPath)
		{
			// The ref inputs are only logged; both are overwritten, and they already hold the new
			// GUID and path if directory creation later throws.
			Trace.LogEnter(
				"DeliveryFolder",
				"CreateNewItem",
				"{0}, {1}",
				new object[] {rsGUID, sFullDirPath});

			// Check input parameter.
			if (Path.Length <= 0)
			{
				ExArgument ex = new ExArgument("CreateNewItem(): Path for Outbox must be specified before.");
				Trace.LogError(ex);
				throw ex;			
			}
			
			// Get new GUID.			
			rsGUID = Guid.NewGuid().ToString();

			// Create full path.
			sFullDirPath = Path;
			// Append a \ if needed.
			if (sFullDirPath.Substring(sFullDirPath.Length-1) != @"\")
			{
				// A separator is added only when missing: "C:\Out" with GUID g gives "C:\Out\g",
				// while "C:\Out\" keeps its single backslash.
				sFullDirPath = sFullDirPath + @"\";
			}			
			sFullDirPath = sFullDirPath + rsGUID;

			// Check whether dir already exists.
			if (Directory.Exists(sFullDirPath))
			{
				// A freshly generated GUID that matches an existing directory is treated as an
				// internal error rather than reusing that directory.
				ExInternalError ex = new ExInternalError("CreateNewItem: Directory already exists although GUID is used: " + sFullDirPath);
				Trace.LogError(ex);
				throw ex;			
			}

			// Create dir.
			try 
			{
				// Any failure is wrapped in ExIOError with the original exception kept as the
				// inner exception.
				Directory.CreateDirectory(sFullDirPath);
			}
			catch (Exception ex)
			{
				ExIOError exnew = new ExIOError("CreateNewItem: Error creating directory: " + sFullDirPath, ex);
				Trace.LogError(exnew);
				throw exnew;
			}
		}

		/// <summary>
		/// Creates a new item folder in 'Path', returns the name 
		/// and the GUID.
		/// </summary>
		/// <param name="rsGUID"><b>Ref return value</b>. Generated GUID</param>
		/// <param name="sFullDirPath"><b>Ref return value</b>. Full path of the created directory</param>
		/// <param name="sNotificationXML">XML file containing the notification to be processed.
		/// Must reside in 'Path' and its extension must be '.XML'.</param>
		/// <exception cref="ExArgument">If Path or sNotificationXMLFile aren't set accordingly.</exception>
		/// <exception cref="ExInternalError">If the folder alraedy exists.</exception>
		/// <exception cref="ExIOError">Error creating directory.</exception>
		public void CreateNewNotificationItem(
			string		sNotificationXML,
			ref string	rsGUID,
			ref string	sFullDirPath)
		{
			// Generates the GUID here and leaves validation, naming and creation to the overload
			// that takes a GUID; rsGUID keeps the new value even if that overload throws.
			Trace.LogEnter(
				"DeliveryFolder",
				"CreateNewNotificationItem",
				"{0}, {1}, {2}",
				new object[] {sNotificationXML, rsGUID, sFullDirPath});

			// Check input parameter.
			if (Path.Length <= 0)
			{
				ExArgument ex = new ExArgument("CreateNewNotificationItem(): Path must be specified before.");
				Trace.LogError(ex);
				throw ex;			
			}

			// Get new GUID.			
			rsGUID = Guid.NewGuid().ToString();
			CreateNewNotificationItem(sNotificationXML, rsGUID, ref sFullDirPath);
		}

		/// <summary>
		/// Variant for a caller-supplied GUID. It doesn't check for an existing directory, and
		/// Directory.CreateDirectory succeeds when the directory is already there, so an existing
		/// item directory is reused.
		/// </summary>
		public void CreateNewNotificationItem(
			string		sNotificationXML,
			string		sGUID,
			ref string	sFullDirPath)
		{
			Trace.LogEnter(
				"DeliveryFolder",
				"CreateNewNotificationItem",
				"{0}, {1}, {2}",
				new object[] {sNotificationXML, sGUID, sFullDirPath});

			// Check input parameter.
			if (Path.Length <= 0)
			{
				ExArgument ex = new ExArgument("CreateNewNotificationItem(): Path must be specified before.");
				Trace.LogError(ex);
				throw ex;			
			}

			// Create full path.
			sFullDirPath = CreaetNotificationDirectoryName(sNotificationXML, sGUID);

			// Create dir.
			try 
			{
				// CreaetNotificationDirectoryName throws ExArgument for a non-.xml file before any
				// directory is created.
				Directory.CreateDirectory(sFullDirPath);
			}
			catch (Exception ex)
			{
				ExIOError exnew = new ExIOError("CreateNewNotificationItem: Error creating directory: " + sFullDirPath, ex);
				Trace.LogError(exnew);
				throw exnew;
			}
		}

		#endregion

		#region functions for dir / notification handling

		/// <summary>
		/// Creates notification directory name which consists of
		/// notification tag, xml filename and GUID.
		/// </summary>
		/// <param name="sNotificationXML">xmlfile</param>
		/// <param name="sGUID">GUID</param>
		public string CreaetNotificationDirectoryName(
			string		sNotificationXML,
			string		sGUID)
		{
			// Example: Path "C:\In" with "a.xml" and GUID g gives
			// "C:\In\__SpeechExecNotification__a.xml__End_SpeechExecNotification__g".
			Trace.LogEnter(
				"DeliveryFolder",
				"CreaetNotificationDirectoryName",
				"{0}, {1}",
				new object[] {sNotificationXML, sGUID});


			// Check input parameter.
			string sRet = "";
			if (Path.Length <= 0)
			{
				ExArgument ex = new ExArgument("CreateNewNotificationItem(): Path must be specified before.");
				Trace.LogError(ex);
				throw ex;			
			}

			// Filled by CreateNotificationDirectoryName, which throws ExArgument unless the file
			// has an .xml extension.
			string sDirname = "";
			// Create directory name for notification.
			CreateNotificationDirectoryName(sNotificationXML, sGUID, ref sDirname);

			// Create full path.
			sRet = Path;
			// Append a \ if needed.
			if (sRet.Substring(sRet.Length-1) != @"\")
			{
				// Same separator rule as CreateNewItem, so a trailing backslash on Path never
				// doubles.
				sRet = sRet + @"\";
			}			
			sRet = sRet + sDirname;
			
			return sRet;
		}
		#endregion

		#region functions for dir handling

		#region getting items

		/// <summary>
		/// Returns all subdirectories of 'Path', that contain
		/// one or more XML files.
		/// </summary>
		public string[]  GetAllItemsInFolder()
		{
			// Directory.GetDirectories lists only direct subdirectories; items nested deeper are
			// not found.
			Trace.LogEnter("DeliveryFolder", "GetAllItemsInFolder");

			// First get all subdirs.
			string[] asDirs = Directory.GetDirectories(Path);
			// Loop dirs and check for xml file.
			ArrayList slItems = new ArrayList();

			foreach (string sDir in asDirs)
			{
				// The existence re-check skips directories removed between listing and checking.
				if ((Directory.Exists(sDir)) && (ContainsXMLFile(sDir)))
				{
					slItems.Add(sDir);
				}
			}
			
			// Returns an empty array when no subdirectory qualifies.
			return (slItems.ToArray (typeof(string)) as string[]);
		}

		#endregion

		#region processing items

		/// <summary>
		/// Indicates if given directory is a notification directory,
		/// that it containts one of the notification tags.
		/// </summary>
		/// <param name="sDirectoryName">Directory name to be checked.</param>
		/// <param name="rbIsNotification"><b>Ref return value</b> - tells if the passed
		/// directory contains notification tags.</param>
		/// <param name="rsGUID"><b>Ref return value</b> - returns the GUID that was obtained from the directory name.
		///  Empty, if the directory is not a notification dir.</param>
		/// <param name="rsNotificationXMLFileName"><b>Ref return value</b> - returns our of the directory name the XML file name.</param>
		public void IsNotificationDirectory(
			string		sDirectoryName,
			ref bool	rbIsNotification,
			ref string	rsGUID,
			ref string	rsNotificationXMLFileName)
		{
			// Works on a bare name or a full path, since the tags are searched in the whole
			// string; all three outputs are reset first.
			Trace.LogEnter(
				"DeliveryFolder", 
				"IsNotificationDirectory",
				"{0}, {1}, {2}, {3}",
				new object[] {sDirectoryName, rbIsNotification, rsGUID, rsNotificationXMLFileName});

			// Init vars.
			rbIsNotification = false;
			rsGUID = "";
			rsNotificationXMLFileName = "";

			string sDirname = string.Copy(sDirectoryName);

			// Check for notification tags.
			int iStartTagPos = sDirname.IndexOf(NOTIFICATION_OPENING_TAG);			
			int iEndTagPos = sDirname.IndexOf(NOTIFICATION_CLOSING_TAG);
			// A missing tag, or a closing tag before the opening one, means not a notification,
			// and the outputs stay empty.
			if (iStartTagPos < 0 || iEndTagPos < 0 || iEndTagPos < iStartTagPos)
			{
				rbIsNotification = false;
				return;
			}

			// Get GUID from end of directory name.
			rsGUID = sDirname.Substring(iEndTagPos + NOTIFICATION_CLOSING_TAG.Length);

			// Get XML file name.
			sDirname = sDirname.Remove(iEndTagPos, sDirname.Length-iEndTagPos);
			// For "C:\In\__SpeechExecNotification__a.xml__End_SpeechExecNotification__g", the GUID
			// is "g". Cutting from the closing tag onward and then up to the end of the opening
			// tag leaves "a.xml".
			sDirname = sDirname.Remove(0, iStartTagPos + NOTIFICATION_OPENING_TAG.Length);
			// An empty file name between the tags throws instead of returning false; rsGUID is
			// already set at that point.
			if (sDirname.Length <= 0)
			{
				ExArgument ex = new ExArgument("No XML file mentioned in text.");
				Trace.LogError(ex);
				throw ex;
			}

			// Indicate success.
			rbIsNotification = true;
			rsNotificationXMLFileName = sDirname;
		}
		#endregion

		#region helper functions

		/// <summary>
		/// Any error listing files, such as a missing or inaccessible directory, is swallowed and
		/// yields false.
		/// </summary>
		protected bool ContainsXMLFile(string sPath)
		{
			Trace.LogEnter("DeliveryFolder", "ContainsXMLFile", "{0}", new object[] {sPath});
			string[] sa = null;
			try 
			{
				sa = Directory.GetFiles(sPath, StringConstants.SETTINGS_FILE_EXTENSION_FILTER);
			}
			catch
			{}

			return (sa != null && sa.Length > 0);
		}

		/// <summary>
		/// Creates notification directory name which consists of
		/// notification tag, xml filename and GUID.
		/// </summary>
		/// <param name="sNotificationXMLFile">XML file that is contained in this delivery object</param>
		/// <param name="sGUID">GUID</param>
		/// <param name="rsDirectoryName">Ref return value</param>
		protected void CreateNotificationDirectoryName(
			string		sNotificationXMLFile,
			string		sGUID,
			ref string	rsDirectoryName)
		{
			Trace.LogEnter(
				"DeliveryFolder",
				"CreateNotificationDirectoryName",
				"{0}, {1}, {2}",
				new object[] {sNotificationXMLFile, sGUID, rsDirectoryName});

			// Init.
			rsDirectoryName = "";

			// Check parameter.
			string ext = System.IO.Path.GetExtension(sNotificationXMLFile).ToLower();
			// Only names whose extension is .xml in any case pass, e.g. "A.XML". "a.txt" or a name
			// without an extension throws and leaves rsDirectoryName empty.
			if (sNotificationXMLFile.Length <= 0 || ext != NOTIFICATION_EXTENSION_LOWER)
			{
				ExArgument ex = new ExArgument("An XML file must be specified. File: " + sNotificationXMLFile);
				Trace.LogError(ex);
				throw ex;
			}

			// The parts are joined with no separators, so IsNotificationDirectory depends on the
			// tags to split them again.
			rsDirectoryName = NOTIFICATION_OPENING_TAG + sNotificationXMLFile + NOTIFICATION_CLOSING_TAG + sGUID;
		}

		#endregion
		#endregion
		
		#endregion
	}
}
