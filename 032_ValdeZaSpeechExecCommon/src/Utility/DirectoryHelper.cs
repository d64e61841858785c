using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Microsoft.Win32;

using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility.Exceptions;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Shared;

using ValdeZa.SpeechExec.Core.Threading;
using System.Linq;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Core.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Summary description for DirectoryHelper.
	/// </summary>
	public sealed class DirectoryHelper
	{
		public const int MAX_FILE_OPERATION_RETRIES = 20;
		public const int FILE_OPERATION_RETRY_WAIT_MILLISEC = 50;
		#region Custom exception details data structures

		private static List<RetryableExceptionDetails> _retryableExceptionDetails = null;

		/// <summary>
		/// One line of the custom retryable-exceptions file, in the form
		/// "TypeFullName;HResult;Win32Code". For example, "System.IO.IOException;-2147024864;"
		/// matches that type and HRESULT with any Win32 code.
		/// </summary>
		private class RetryableExceptionDetails
		{
			public string ExceptionTypeName { get; private set; }
			public string HResult { get; private set; }
			public string Win32ErrorCode { get; private set; }

			private RetryableExceptionDetails()
			{
			}

			public static RetryableExceptionDetails CreateNewRetryableExceptionDetails(string exceptionDetailsString)
			{
				if (!string.IsNullOrEmpty(exceptionDetailsString))
				{
					// A line needs at least three fields, so the trailing separator is required
					// even when the Win32 field is empty. Any extra fields are ignored.
					string[] exceptionDetailsArray = exceptionDetailsString.Split(';');
					
					if (exceptionDetailsArray.Length >= 3 &&
						exceptionDetailsArray[0] != string.Empty &&
						exceptionDetailsArray[1] != string.Empty)
					{
						return new RetryableExceptionDetails
						{
							ExceptionTypeName = exceptionDetailsArray[0],
							HResult = exceptionDetailsArray[1],
							Win32ErrorCode = exceptionDetailsArray[2] == string.Empty ? null : exceptionDetailsArray[2]
						};
					}
				}
				return null;
			}

			public bool IsEquivalentToException(System.Exception exception)
			{
				// The type name must match exactly, ignoring case. A derived exception type does
				// not match its base type's entry.
				if (string.Compare(exception.GetType().FullName, this.ExceptionTypeName, true) == 0)
				{
					if (this.HResult == Marshal.GetHRForException(exception).ToString())
					{
						if (this.Win32ErrorCode != null)
						{
							// Compared against the thread's current last Win32 error, not a stored
							// one. Any call made between the failure and this check can change the
							// value.
							return this.Win32ErrorCode == MarshalGetLastWin32Error().ToString();
						}
						return true;
					}
				}
				return false;
			}
		}
		#endregion
        #region constants
        /// <summary>
        /// prefix for author directory
        /// </summary>
        public const string AUTHOR_FOLDER_PREFIX = "a_";
        /// <summary>
        /// prefix for transcriptonist directory
        /// </summary>
        public const string TRAN_FOLDER_PREFIX = "t_";
        public const string DOUBLE_BACKSLASH = "\\";
        public const int VERSION_USERPREF_IF_NOT_EXISTS = -1;
        public const string FORMAT_FILE_NAME_ID = "0000000000";

        private const int ERROR_SHARING_VIOLATION = 32;
        private const int ERROR_ALREADY_EXISTS = 183;
        private const int MAX_PATH = 248;
        private const int MAX_LOG_INDENTATION_LENGTH = 41;

        #region SpeechExec/MyDictations directories directories
        public const string SPEECHEXEC_DIR = @"Zentevik Speech\SpeechExec";
        public const string MYDICTATIONS_DIR = @"SpeechExec";
        public const string AUTH_FINISH_DIR = @"A_Finish";
        public const string AUTH_SUSPENDED_DIR = @"A_Suspended";
        public const string AUTH_ARCHIVE_DIR = @"A_Archive";
        public const string AUTH_CONFIDENTIAL_DIR = @"A_Confidential";
        public const string AUTH_MYTRANS_DIR = @"A_Mytrans";
        public const string TRAN_ARCHIVE_DIR = @"T_Archive";
        public const string TRAN_PENDING_DIR = @"T_Pending";
        public const string TRAN_SUSPENDED_DIR = @"T_Suspended";
		public const string DELIVERY_DIR = @"delivery";
		public const string TRANSCRIBE_FINISHED_DIR = "T_Finished";
        public const string LOCAL_WORK_DIR = @"LocalWork";
        public const string BACKUP_DIR = @"Backup";
        public const string OUTBOX_DIR = @"Outbox";
        public const string INBOX_DIR = @"Inbox";
        public const string SENTITEMS_DIR = @"SentItems";
        public const string ADAPTATION_DIR = @"Adaptation";
        #endregion
        #region infrastructure directories

        private const string GALNENIA_COMMON_DIR = @"Zentevik Speech Shared\Components";
		private const string SPEECHEXEC_COMMON_DIR = @"Zentevik Speech Shared\Components\SpeechExec";

		public const string TEMP_DIR = @"Temp";
		public const string LOCALUSERPREF_DIR = @"LocalPrefs";
		public const string CONFIG_CACHE_DIR = @"ConfigCache";
		public const string TEMP_PREFIX = "~";

		// variables replacement constants
		public const string HttpPrefix = "http://";
		public const string HttpsPrefix = "https://";

		#endregion

		#endregion constants

		#region static methods
		#region file existence, checking and manipulation methods
		#region methods respecting file read-only attribute status
		/// <summary>
		/// fastly returns file attributes
		/// </summary>
		/// <param name="sFileName">Full qualified file path</param>
		/// <returns>FileAttributes</returns>
		public static FileAttributes getFileAttributes( string sFileName )
		{
			Trace.LogEnter("DirectoryHelper", "getFileAttributes", "{0}", sFileName);
			return getFileAttributes(sFileName, false);			
		}

		/// <summary>
		/// Fast getFileAttributes with option of retrying when a retryable exception is encountered.
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="bWithRetry"></param>
		/// <returns></returns>
		public static FileAttributes getFileAttributes(string sFileName, bool bWithRetry)
		{
			Trace.LogEnter("DirectoryHelper", "getFileAttributes", "{0}, {1}", sFileName, bWithRetry);
			int retryCount = 0;

			while (true)
			{
				try
				{
					return System.IO.File.GetAttributes(sFileName);
				}
				catch (System.Exception ex)
				{
					// Without bWithRetry, even a retryable exception is thrown on the first
					// attempt.
					if (!bWithRetry || !isRetryableException(ex))
						throw;
					
					++retryCount;
					if (retryCount < DirectoryHelper.MAX_FILE_OPERATION_RETRIES)
					{
						Trace.LogWarning(String.Format("DirectoryHelper.getFileAttributes - {0}. retry!", retryCount));
						System.Threading.Thread.Sleep(DirectoryHelper.FILE_OPERATION_RETRY_WAIT_MILLISEC);
					}
					else
						throw; // when retried more times - than throw the exception
				}
			}
		}

		/// <summary>
		/// Get file attributes and make file checks counting the unexpected empty attributes returned
		/// The GetAttributes seems to return empty or directory for files in the local file system.
		/// For other general optimization reasons can be used the .NET File/Directory methods 
		/// (accessing for files also the directory).
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="checkMethod">Enums.FileExistsCheckMethod - default is GetAttributes user can change to direct .NET if needed </param>
		/// <returns></returns>
		public static bool CommonFastFileExists(string sFileName, FileExistsCheckMethod checkMethod = 
			FileExistsCheckMethod.GetAttributes)
		{ 
			Trace.LogEnter("DirectoryHelper", "CommonFastFileExists", "{0}", sFileName);
			bool fileCheck = false;
			if (string.IsNullOrWhiteSpace(sFileName))
			{
				return fileCheck;
			}
			try
			{
				if (checkMethod == FileExistsCheckMethod.GetAttributes)
				{
					// This uses the overload without retry, so a transient sharing or network
					// error reads as "file does not exist".
					fileCheck = ((getFileAttributes(sFileName) & FileAttributes.Directory) == 0);
				}
				else
				{
					fileCheck = File.Exists(sFileName);
				}
			}
			catch (Exception) 
			{
				fileCheck = false;
			}
			return fileCheck;
		}
        
        public static bool isRetryableException(System.Exception ex)
		{
			// Read before any other call, because the trace and marshal calls below can overwrite
			// the thread's last Win32 error. The value then no longer belongs to the failed
			// operation.
			int win32ErrorCode = DirectoryHelper.MarshalGetLastWin32Error();
			
			Trace.LogEnter("DirectoryHelper", "isRetryableException");

			if (ex == null)
				return false;

			try
			{
				// Check the custom retryable exception conditions.
				if (_retryableExceptionDetails.Any(details => details.IsEquivalentToException(ex)))
					return true;

				// Check exception types and hresults.
				IOException ioex = ex as IOException;

				if (ioex != null)
				{
					// The HRESULT is the signed 32-bit value carried by the exception, so the
					// values below are negative. A custom entry's HResult field must be written in
					// the same signed decimal form to match.
					int hResult = Marshal.GetHRForException(ioex);

					if (hResult == -2146232800 ||	// Network Path Not Found
						hResult == -2147467259 ||	// File not accessible, or network related
						hResult == -2147208938 ||	// Network failure
						hResult == -2147024832 ||	// Sharing violation
						hResult == -2147024864)		// Lock violation
					{
						return true;
					}
					else if (win32ErrorCode == DirectoryHelper.ERROR_SHARING_VIOLATION ||
								win32ErrorCode == DirectoryHelper.ERROR_ALREADY_EXISTS)
					{
						logExceptionDetails(ioex, hResult, win32ErrorCode, "");
						return true;
					}
					else
					{
						logUnretryableIOExceptionDetails(ioex);
					}
				}

				// Access-denied errors are always retried. Every caller therefore waits through
				// its full retry budget before a real permission problem surfaces.
				if (ex is UnauthorizedAccessException)
					return true;

				return false;
			}
			#region exceptions thrown
			catch( System.Exception )
			{
				return false;
			}
			#endregion
		}
		private static int MarshalGetLastWin32Error()
		{
			return Marshal.GetLastWin32Error();
		}

		private static void logExceptionDetails(Exception exception, int hResult, int win32ErrorCode, string logIndentation)
		{
			if (logIndentation == null)
				logIndentation = "";

			Trace.LogError(logIndentation + "Exception details:", exception);
			Trace.LogError(logIndentation + "HResult:" + hResult.ToString(), null);
			Trace.LogError(logIndentation + "Win32 error code:" + win32ErrorCode.ToString(), null);
		}

		private static void logUnretryableIOExceptionDetails(IOException ioException)
		{
			Trace.LogError("*** Unretryable IO exception encountered ***", null);
			logExceptionDetailsRecurseOnInnerEx(ioException, "");
		}

		private static void logExceptionDetailsRecurseOnInnerEx(Exception exception, string logIndentation)
		{
			try
			{
				int hResult = Marshal.GetHRForException(exception);
				int win32ErrorCode = DirectoryHelper.MarshalGetLastWin32Error();

				if (logIndentation == null)
					logIndentation = "";
				
				logExceptionDetails(exception, hResult, win32ErrorCode, logIndentation);

				if (exception.InnerException != null)
				{
					if (logIndentation.Length < MAX_LOG_INDENTATION_LENGTH)
					{
						logExceptionDetailsRecurseOnInnerEx(exception.InnerException, logIndentation + "    ");
					}
					else
					{
						Trace.Log("logExceptionDetailsRecurseOnInnerEx: Skipping further exception recursion.");
					}
				}
			}
			catch { }
		}

		///<summary>
		///deletes a file, do not throw an exception when error
		///should be used for temporary files (not for dss files)
		///</summary>
		///<param name="sFileName"></param>
		public static void deleteFileSafe(string sFileName)
		{
			try
			{
				deleteFile(sFileName);
			}
			catch { }
		}

		/// <summary>
		/// Deletes a file, clears the read only flag before
		/// may be used for non-temp-files as dss-files
		/// </summary>
		public static void deleteFile(string sFileName, uint retryMaxAttempts = MAX_FILE_OPERATION_RETRIES, uint retryWaitDurationMillisec = FILE_OPERATION_RETRY_WAIT_MILLISEC)
		{
			Trace.LogEnter("DirectoryHelper", "deleteFile", "{0}", sFileName);
			clearReadOnlyFileAttributeSafe(sFileName);

			int retryCount = 0;

			while (true)
			{
				try
				{
					System.IO.File.Delete(sFileName);
				}
				catch (System.Exception ex)
				{
					if (!isRetryableException(ex))
						throw;
					
					++retryCount;
					
					// retryMaxAttempts counts attempts, not retries. With the default 20, the
					// delete runs at most 20 times, with 19 waits in between.
					if (retryCount < retryMaxAttempts)
					{
						Trace.LogWarning(String.Format("DirectoryHelper.deleteFile - {0}. retry!", retryCount));
						System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(retryWaitDurationMillisec));
					}
					else
						throw; // when retried more times - than throw the exception
					// continue restarts the attempt. break below is reached only when File.Delete
					// returned without throwing.
					continue;
				}

				break; //! sucessful attempt
			}
		}

		///<summary>
		///removes the read only flag of a file, do not throw an exception when error
		///</summary>
		public static void clearReadOnlyFileAttributeSafe(string sFileName)
		{
			Trace.LogEnter("DirectoryHelper", "clearReadOnlyFileAttributeSafe", "{0}", sFileName);
			try
			{
				clearReadOnlyFileAttribute(sFileName);
			}
			catch (Exception) { }
		}
		///<summary>
		///removes the read only flag of a file, if the file exists
		///</summary>
		public static bool clearReadOnlyFileAttribute(string sFileName)
		{
			Trace.LogEnter("DirectoryHelper", "clearReadOnlyFileAttribute", "{0}", sFileName);
			// Removed the separate exception handling or check, as a more generic retry on IOException handles the SharingViolation exception.
			if (!CommonFastFileExists(sFileName))
				return false;

			FileAttributes fileAttrs = getFileAttributes(sFileName, true);

			bool isReadOnly = ((fileAttrs & System.IO.FileAttributes.ReadOnly) != 0);
			if (isReadOnly)
			{
				// Subtraction is equivalent to clearing the bit only because the branch above
				// proved the bit is set.
				fileAttrs -= System.IO.FileAttributes.ReadOnly;
				setFileAttributes(sFileName, fileAttrs);
			}

			return isReadOnly;
		}

		/// <summary>
		/// For file write/replace/move operations, it is desirable that the destination file is not unexpectedly
		/// holding a lock/handle (probably unlikely, but still possible).
		/// A retry when an IOException indicates a reasonable 'SharingViolation' on the destination file.
		/// </summary>
		/// <param name="sFileName">The path of the destination file.</param>
		/// <param name="fileAttrs">The desired file attributes.</param>
		/// <param name="retryMaxAttempts">(Optional) Maximum retries when encountering retryable exceptions (including IOExceptions with SharingViolation)</param>
		/// <param name="retryWaitDurationMillisec">(Optional) Time to wait before retrying the operation.</param>
		public static void setFileAttributes(
			string sFileName,
			System.IO.FileAttributes fileAttrs,
			uint retryMaxAttempts = MAX_FILE_OPERATION_RETRIES,
			uint retryWaitDurationMillisec = FILE_OPERATION_RETRY_WAIT_MILLISEC)
		{
			Trace.LogEnter("DirectoryHelper", "setFileAttributes", "{0}", sFileName);
			int retryCount = 0;

			while (true)
			{
				try
				{
					System.IO.File.SetAttributes(sFileName, fileAttrs);
				}
				catch (System.Exception ex)
				{
					if (!isRetryableException(ex))
						throw;
					
					++retryCount;
					
					if (retryCount < retryMaxAttempts)
					{
						Trace.LogWarning(String.Format("DirectoryHelper.setFileAttributes - {0}. retry!", retryCount));
						System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(retryWaitDurationMillisec));
					}
					else
						throw; // when retried more times - than throw the exception
					continue;
				}

				break; //! sucessful attempt
			}
		}
		#endregion


		#region objects in filesystem

		/// <summary>
		/// Collections for system varables
		/// </summary>
		private static SystemVariable[] m_arrFolderVariable = null;
		public static SystemVariable[] FolderVariables 
		{
			get { return m_arrFolderVariable; }
			set { m_arrFolderVariable = value; }
		}
		
		public static string USER_ROOT_FOLDER { [DebuggerStepThrough] get { return getLocalUserSpeechExecDirectory( true ); } }
        //! v10.1 compatibility
		public static string USER_MYDICTATIONS_ROOT_FOLDER { [DebuggerStepThrough] get { return addMissingBackslash(addMissingBackslash( Environment.GetFolderPath( Environment.SpecialFolder.Personal ) ) + MYDICTATIONS_DIR ); } }
		public static string LOCAL_USER_PREF_FOLDER { get { return addMissingBackslash( USER_ROOT_FOLDER + LOCALUSERPREF_DIR ); } } 
		public static string CONFIG_CACHE_FOLDER { get { return addMissingBackslash(USER_ROOT_FOLDER + CONFIG_CACHE_DIR); } }
		public static string PRODUCT_INFO_FOLDER { get { return addMissingBackslash(USER_ROOT_FOLDER + "ProductInfo"); } }

        /// <summary>
        /// the root shared SpeechExec directory
        /// </summary>
        public static readonly string USER_LOCAL_SR_FOLDER = Path.Combine(getLocalUserSpeechExecDirectory(true), "SR");
        /// <summary>
        /// the shared SR Templates folder
        /// </summary>
        public static readonly string USER_LOCAL_SR_TEMPLATES_FOLDER = Path.Combine(USER_LOCAL_SR_FOLDER, "Templates");
        /// <summary>
        /// the shared SR profiles backup folder
        /// </summary>
        public static readonly string USER_LOCAL_SR_PROFILE_BACKUP_FOLDER = Path.Combine(USER_LOCAL_SR_FOLDER, "ProfileBackup");
        /// <summary>
        /// the shared All Users SpeechExec folder 
        /// </summary>
        public static readonly string ALLUSERS_LOCAL_SPEECHEXEC_FOLDER = Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), SPEECHEXEC_DIR);
        /// <summary>
        /// the shared All Users SpeechExec SR folder
        /// </summary>
        public static readonly string ALLUSERS_LOCAL_SR_FOLDER_FOLDER = Path.Combine(ALLUSERS_LOCAL_SPEECHEXEC_FOLDER, "SR");
        /// <summary>
        /// the shared All Users profiles backup folder
        /// </summary>
        public static readonly string ALLUSERS_LOCAL_SR_PROFILE_BACKUP_FOLDER = Path.Combine(ALLUSERS_LOCAL_SR_FOLDER_FOLDER, "ProfileBackup");

		/// <summary>
		/// temporary directory shared by all speechexec client instances
		/// created in the run of a speechexec instance, cleaned by speechexec services
		/// only transcriptionist can read/create the temp files here
		/// </summary>
		public static readonly string SRTempDirectoryPath = Path.Combine(getTempDirectoryWithLongPath(),
			@"speechexec\sr_temp\");

		/// <summary>
		/// audio temporary directory shared by all speechexec client instances
		/// created in the run of a speechexec instance, cleaned by speechexec services
		/// only transcriptionist can read/create the temp files here
		/// </summary>
		public static readonly string SRAudioTempDirectoryPath =
			Path.Combine(SRTempDirectoryPath, @"audio\");
        
		/// <summary>
		/// source backup directory path
		/// </summary>
		public static readonly string SRTempBackupDirectoryPath = Path.Combine(getTempDirectoryWithLongPath(),
			@"speechexec\sr_bkp\");

		/// <summary>
		/// temporary directory used by SpeechExec.SFMigration.Helper
		/// will only contain M4a files in compatibility mode
		/// </summary>
		public static readonly string M4aConversionTempPath = Path.Combine( getTempDirectoryWithLongPath(), @"speechexec\m4a_conversion" );

		private static StringCollection m_collExecutableFileExtensions = new StringCollection();

		/// <summary>
		/// The static readonly fields above run before this body, and USER_LOCAL_SR_FOLDER already
		/// calls getLocalUserSpeechExecDirectory, which creates and deletes a probe file. Until
		/// line 728 runs, _retryableExceptionDetails is null, so isRetryableException throws inside
		/// its own try and returns false. No file operation made during type initialisation is
		/// therefore retried.
		/// </summary>
		static DirectoryHelper()
		{
			m_collExecutableFileExtensions.AddRange(new string[]{ "xsd","xslt",
																 "0xe",
																 "73k",
																 "89k",
																 "a6p",
																 "ac",
																 "acc",
																 "acr",
																 "action",
																 "actm",
																 "ahk",
																 "air",
																 "apk",
																 "app",
																 "application",
																 "arscript",
																 "as",
																 "asb",
																 "awk",
																 "azw2",
																 "bat",
																 "beam",
																 "bin",
																 "btm",
																 "cel",
																 "celx",
																 "chm",
																 "cof",
																 "com",
																 "crt",
																 "cmd",
																 "command",
																 "cpl",
																 "csh",
																 "dek",
																 "dld",
																 "dll",
																 "dmc",
																 "docm",
																 "dotm", 
																 "dxl",
																 "ear",
																 "ebm",
																 "ebs",
																 "ebs2",
																 "ecf",
																 "eham",
																 "elf",
																 "es",
																 "ex4",
																 "exe",
																 "exopc",
																 "ezs",
																 "fas",
																 "fky",
																 "fpi",
																 "frs",
																 "fxp",
																 "gadget",
																 "gs",
																 "ham",
																 "hms",
																 "hpf",
																 "hta",
																 "iim",
																 "inf",
																 "inf1",
																 "ins",
																 "inx",
																 "ipa",
																 "ipf",
																 "isp",
																 "isu",
																 "jar",
																 "job",
																 "js",
																 "jse",
																 "jsx",
																 "key",
																 "kix",
																 "ksh",
																 "lnk",
																 "lo",
																 "ls",
																 "mam",
																 "mcr",
																 "mel",
																 "mpx",
																 "mrc",
																 "ms",
																 "msc",
																 "msh",
																 "msh1",
																 "msh2",
																 "mshxml",
																 "msh1xml",
																 "msh2xml",
																 "msi",
																 "msp",
																 "mst",
																 "mxe",
																 "nexe",
																 "obs",
																 "ore",
																 "osx",
																 "otm",
																 "out",
																 "paf",
																 "pex",
																 "pif",
																 "plx",
																 "potm",
																 "ppam",
																 "ppsm",
																 "pptm",
																 "prc",
																 "prg",
																 "ps1",
																 "ps1xml",
																 "ps2",
																 "ps2xml",
																 "psc1",
																 "psc2",
																 "pvd",
																 "pwc",
																 "pyc",
																 "pyo",
																 "qpx",
																 "rbx",
																 "reg",
																 "rgs",
																 "rox",
																 "rpj",
																 "run",
																 "s2a",
																 "sbs",
																 "sca",
																 "scar",
																 "scb",
																 "scf",
																 "scr",
																 "script",
																 "sct",
																 "shb",
																 "shs",
																 "sldm",
																 "smm",
																 "spr",
																 "tcp",
																 "thm",
																 "tlb",
																 "tms",
																 "u3p",
																 "udf",
																 "upx",
																 "url",
																 "vb",
																 "vbe",
																 "vbs",
																 "vbscript",
																 "vlx",
																 "vpm",
																 "wcm",
																 "widget",
																 "wiz",
																 "wpk",
																 "wpm",
																 "workflow",
																 "ws",
																 "wsc",
																 "wsh",
																 "wsf",
																 "xap",
																 "xbap",
																 "xlam",
																 "xlm",
																 "xlsm",
																 "xltm",
																 "xqt",
																 "xys",
																 "zl9"});
			// Created empty here and filled only by InitializeCustomRetryableExceptions. An empty
			// list makes isRetryableException fall back to the built-in HRESULT and Win32 checks
			// alone.
			_retryableExceptionDetails = new List<RetryableExceptionDetails>();
		}
		#endregion
		
		#endregion
		
		#region local user speechexec folder functions
		/// <summary>
		/// delete temporarily created delivery subdirs which older then them the ParameterSystemService-Lifetime setting, this is a cleanup function for system client side crash etc.
		/// path: UserDocument/SpeechExec/A_Temp/delivery/&lt;deliveryid&gt;
		/// or in v10.1: /UserDocument/SpeechExec/Backup/Delivery/&lt;deliveryid&gt;
		/// </summary>
		/// <returns>true on all success</returns>
		public static bool deleteTempDeliverySubDirs( enWorklistUserRoleEnum role, TimeSpan olderThan )
		{
			Trace.LogEnter("DirectoryHelper", "deleteTempDeliverySubDirs", "{0}", olderThan);
			try
			{
				bool retVal = true;
				
				// v10.1 compatibility: v10.1 has considered <UserDocument/SpeechExec/Backup/Delivery> as root 
				string deliveryDir = getTempDeliveryDir(role, false);

				// An empty result means the delivery folder does not exist, in which case nothing
				// is deleted and the result is true.
				if ( !string.IsNullOrEmpty( deliveryDir ) )
				{
					// dir prefixed with guid, so only read these
					string[] deliveryCommunicationFolders = Directory.GetDirectories( deliveryDir );
					// set deletation threshold
					DateTime deleteBefore = DateTime.Now - olderThan;

					foreach ( string tmpFolderPath in deliveryCommunicationFolders )
					{
						try
						{
							DirectoryInfo tmpFolderInfo = new DirectoryInfo( tmpFolderPath );

							if ( tmpFolderInfo.CreationTime < deleteBefore )
								// delete content and the folder itself, contents can be read only!
								deleteDirectory( tmpFolderPath, true );
						}
#pragma warning disable 0168
						catch (Exception ex)
						{
							retVal = false;
						}
#pragma warning restore 0168
					}
				}
				return retVal;
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
				return false;
			}
		}
		/// <summary>
		/// get temporarily created delivery directory, create if needed and requested
		/// </summary>
		/// <param name="create">Create if not exists</param>
		/// <returns>root/SpeechExec/a_Temp/delivery</returns>
		public static string getTempDeliveryDir(enWorklistUserRoleEnum role, bool create )
		{
			Trace.LogEnter("DirectoryHelper", "getTempDeliveryDir", "{0}", create);
			//!Note: In schema v10.1, the deliver folder is /UserDocument/SpeechExec/Backup/Delivery
			string deliveryDir = Path.Combine( new UserFolderHelper(false).TEMP_FOLDER(
				(role == enWorklistUserRoleEnum.Author ? AUTHOR_FOLDER_PREFIX : TRAN_FOLDER_PREFIX) ), DirectoryHelper.DELIVERY_DIR );
			
			if ( create && !directoryExists( deliveryDir ) )
				createDirectory( deliveryDir );

			// Returns "" rather than a path that does not exist, so callers must check for an
			// empty result.
			if ( !directoryExists( deliveryDir ) )
				return "";

			return deliveryDir;
		}
		/// <summary>
		/// Create a new subfolder in the deliveries folder which will be exclusively used for storing all message deliveries needed for an extra sync process type like push and pull
		/// Only the distribution services should be able to create separate folders for each user's process. Otherwise a created subfolder in the temp delivery folder is not trustworthy
		/// and canceled or not fully processed deliveries cannot be deleted! v10.1 compatibility - store this in the old own backup folder
		/// </summary>
		/// <returns></returns>
		public static string createTempDeliverySubDir( enWorklistUserRoleEnum role )
		{
			Trace.LogEnter("DirectoryHelper", "createTempDeliverySubDir");
			string deliveryDir = getTempDeliveryDir(role, true );
			// A new GUID per call gives each sync process its own folder, which
			// deleteTempDeliverySubDirs later removes by age.
			deliveryDir = Path.Combine (deliveryDir, Guid.NewGuid().ToString() );

			if ( !directoryExists(deliveryDir) )
				createDirectory( deliveryDir );

			return deliveryDir;
		}
		#endregion
		/// <summary>
		/// Initialize the Retryable Exceptions lists from the custom exception file.
		/// Developers can add a custom exception file for better handling of handled retryable exceptions.
		/// </summary>
		/// <param name="retryableExceptionsFile"></param>
		internal static void InitializeCustomRetryableExceptions(string retryableExceptionsFile)
		{
			Trace.LogEnter("DirectoryHelper", "InitializeCustomRetryableExceptions", "{0}", retryableExceptionsFile);
			
			// Each call replaces the whole custom list. A missing file leaves it empty rather than
			// keeping earlier entries.
			_retryableExceptionDetails.Clear();

			if (DirectoryHelper.CommonFastFileExists(retryableExceptionsFile))
			{
				foreach (string exceptionDetailsString in File.ReadAllLines(retryableExceptionsFile))
				{
					// Malformed or blank lines return null and are skipped silently.
					RetryableExceptionDetails exceptionDetails = RetryableExceptionDetails.CreateNewRetryableExceptionDetails(exceptionDetailsString);
					if (exceptionDetails != null)
						_retryableExceptionDetails.Add(exceptionDetails);
				}
			}
		}

		public static void validateUNCPathWithEx(string sPath)
		{
			Trace.LogEnter("DirectoryHelper", "validateUNCPathWithEx", "{0}", sPath);
			validateUNCPathWithEx(sPath, null);
		}

		public static void validateUNCPathWithEx(string sPath, SystemVariable[] variables)
		{
			Trace.LogEnter("DirectoryHelper", "validateUNCPathWithEx", "{0}", sPath);
			// Without variables the path is lowercased before validation. With variables,
			// resolvePath lowercases it and substitutes the values, so the thrown exceptions carry
			// the transformed path, not the caller's text.
			string sPathToValidate = (variables == null) ? sPath.ToLower().Trim() : resolvePath(sPath.Trim(), variables);

			try
			{
				// check whether variables are resolved
				if (variables != null)
					foreach (SystemVariable var in variables)
						if (sPathToValidate.Contains(var.ID.ToLower()))
							throw new ExURIInvalidBase(sPathToValidate);

				// exceptions thrown do not require logging, as explicit exception handling is taking place further above in the call stack
				if (sPathToValidate.Length == 0)
					throw new ExURIEmpty();

				// Backslash and colon are not in the list, so drive letters and UNC separators
				// pass. A forward slash is rejected on Windows.
				int index = sPathToValidate.IndexOfAny(S_INVALID_FILENAME_CHARACTERS);
				if (index != -1)
					throw new ExURIInvalidChar(sPathToValidate, sPathToValidate[index], index);

				// The Uri constructor throws UriFormatException for relative or malformed paths.
				// The null comparison itself never succeeds.
				if (new Uri(sPathToValidate) == null)
					throw new ExURIInvalidBase(sPathToValidate);

				if (new FileInfo(sPathToValidate) == null)
					throw new ExURIInvalidBase(sPathToValidate);

				// Compared against 248, the directory-name limit, not the 260-character file path
				// limit. A 248-character path is rejected.
				if (sPathToValidate.Length >= MAX_PATH)
					throw new PathTooLongException("Path or name is longer than the system-defined maximum length.");
			}
			catch (PathTooLongException ptle)
			{
				throw new DirectoryValidationException("Path or name is longer than the system-defined maximum length.", CommonErrorStrings.ERROR_PATH_OR_NAME_IS_TOO_LONG, ptle);
			}
			//there are InvalidPathChars in the Path class but we don't use it because PathTooLong is also included in ArgumentException
			catch (ArgumentException)
			{
				throw new ExURIInvalidBase(sPathToValidate);
			}            
			// v10.1 has some unexpected errors: IndexOutOfRangeException if length of path is 0
			catch (IndexOutOfRangeException)
			{
				throw new ExURIInvalidBase(sPathToValidate);
			}
			catch (System.UriFormatException ex)
			{
				string s = ex.Message;
				// The mapping depends on English exception message text. Under another UI
				// language, both checks fail and the original UriFormatException is rethrown.
				if (s.IndexOf("The format of the URI could not be determined.") != -1)
					throw new ExURIInvalidBase(sPathToValidate);
				if (s.IndexOf("The hostname could not be parsed.") != -1)
					throw new ExURIHostnameCannotBeDetermined(sPathToValidate);
				throw;
			}
		}

		public static bool validateUNCPath(string sPath)
		{
			Trace.LogEnter("DirectoryHelper", "validateUNCPath", "{0}", sPath);
			return validateUNCPath(sPath, null);
		}

		public static bool validateUNCPath(string sPath, SystemVariable[] variables)
		{
			Trace.LogEnter("DirectoryHelper", "validateUNCPath", "{0}", sPath);
			try
			{
				// Wraps validateUNCPathWithEx: empty input and every validation exception become
				// false.
				if (string.IsNullOrWhiteSpace(sPath))
				{
					return false;
				}
				validateUNCPathWithEx(sPath, variables);
			}
			catch (Exception)
			{ 
				return false;
			}
			return true;
		}

		public static IEnumerable<string> ReadLines(string filePath)
		{
			return ReadLines(filePath, null);
		}

		/// <summary>
		/// reads the lines of a file lazily, opening the file with retries on retryable exceptions
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="readEncoding">UTF8 if not given</param>
		/// <returns></returns>
		public static IEnumerable<string> ReadLines(string filePath, Encoding readEncoding = null)
		{
			Trace.LogEnter("DirectoryHelper", "ReadLines", "filePath: {0}", filePath);
			readEncoding = readEncoding ?? Encoding.UTF8;

			// Because this is an iterator, nothing here runs, including opening the file and its
			// retries, until the caller first enumerates. FileShare.ReadWrite lets the file be
			// read while another process still writes it.
			FileStream fileStream = new TaskHelper().DoActionWithRetry<FileStream>(
				() => new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 4096, FileOptions.SequentialScan),
				"", false, LogWhen.None, isRetryableException);

			// The stream stays open until enumeration finishes or the enumerator is disposed, so a
			// partly consumed foreach must still complete or be disposed to release the file.
			using (fileStream)
			{
				using (StreamReader reader = new StreamReader(fileStream, readEncoding))
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						yield return line;
					}
				}
			}
		}

		#region members for validateUNCPath
		private static readonly char[] S_INVALID_FILENAME_CHARACTERS = new char[] 
		{
			// '/' is the directory separator where '\\' is not (Mono on Unix), and valid there.
			'*', '?', '"', '<', '>', '|', Path.DirectorySeparatorChar == '\\' ? '/' : '|'
		};
        private enum FileTimeAttribEnum
        {
            CREATION_TIME = 0,
            LAST_WRITE_TIME = 1,
            LAST_WRITE_TIME_UTC = 2,
		}
		#endregion members for validateUNCPath
		#region directory functions
        
        private static string getLocalUserApplicationDataDirectory( bool withBackslash )
        {
            Trace.LogEnter("DirectoryHelper", "getLocalUserApplicationDataDirectory", "{0}", withBackslash);
            return System.Environment.GetFolderPath( System.Environment.SpecialFolder.ApplicationData ) + 
				( withBackslash ? string.Format( "{0}", @"\" ): string.Empty );
        }

		/// <summary>
		/// Migrates the user directories for v>=9 and v<9. Tries to copy the directory from old to new location in case of
		/// an upgrade from 8.4 to 9.0 or '-compatibility' mode use for v9.0.
		/// If 'older than 8.4' is detected we cannot do much anyway, might also possible to use this for a more 
		/// generic migration later on, but then we must take care of overwriting existing files
		/// </summary>
		public static void migrateOldUserDirectories()
		{
			Trace.LogEnter("DirectoryHelper", "migrateOldUserDirectories");
			// if old folder, returns path without "C:\\Documents and Settings\\..."
			string oldDir = getOldLocalUserSpeechExecDirectory( true );
			
			// do we have an old dir?, this check will not create a dir, because it is checking the old path 
			// don't copy if we haven't an old dir, avoid safecreation exception
			if ( !directoryExists (oldDir) )
				return;
			
			// new-token is an environment variable referencing now "C:\\Users"
			string newDir = getLocalUserSpeechExecDirectoryPath();

			// if it exists we can leave
			if (directoryExists(newDir))
				return;

			try
			{
				createDirectory(newDir);
			}
			catch (Exception e)
			{
				Trace.LogError("Unable to create new local user config dir: " + newDir + Environment.NewLine + e.Message);
				// we don't need to copy directory if we can't create it
				return; 
			}			
			
			try
			{
				copyDirectoryContent(oldDir, newDir);
			}
			catch (Exception e)
			{
				Trace.LogError( "Unable to copy old\tlocal user config dir contents to new local user config dir: " + newDir + Environment.NewLine + e.Message );
			}
		}
        
		public static string getLocalUserSpeechExecDirectoryPath()
		{
			Trace.LogEnter("DirectoryHelper", "getLocalUserSpeechExecDirectoryPath");
			return addMissingBackslash( getLocalUserApplicationDataDirectory (true) + SPEECHEXEC_DIR );
		}

		/// <summary>
		/// get local user specified directory
		/// </summary>
		/// <param name="withBackslash"></param>
		/// <returns></returns>
		public static string getLocalUserSpeechExecDirectory(bool withBackslash)
		{
            Trace.LogEnter("DirectoryHelper", "getLocalUserSpeechExecDirectory", "{0}", withBackslash);

			string dir = getLocalUserSpeechExecDirectoryPath();

			// The primary directory is always returned with a trailing backslash. withBackslash
			// only affects the TEMP fallback path.
			if (!directoryWritable( dir ))
			{
				Trace.LogError( "DirectoryHelper.getLocalUserSpeechExecDirectory: Default root directory: " + dir + "is not available.");
				// This uses the TEMP environment variable, not GetTempPath. directoryWritable
				// creates the fallback directory if it is missing.
				dir = getTempDirectory () + SPEECHEXEC_DIR + ( withBackslash ? @"\" : string.Empty );
				Trace.LogError("Using new root: " + dir);
			}
			
			// if we can't provide a usable root directory go on with ExPathNotFound error generation
			if ( !directoryWritable( dir ) )
			{
				throw new ExPathNotFound( "Cannot create/use SpeechExec root directory " + dir, dir );
			}

			return dir;
		}
		
        /// <summary>
        /// only needed for DirectoryHelper.migrateOldUserDirectories()
        /// </summary>
        /// <param name="withBackslash"></param>
        /// <returns></returns>
		public static string getOldLocalUserSpeechExecDirectory(bool withBackslash)
		{
            Trace.LogEnter("DirectoryHelper", "getOldLocalUserSpeechExecDirectory", "{0}", withBackslash);
			return addMissingBackslash( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ) ) + SPEECHEXEC_DIR + ( withBackslash ? @"\" : string.Empty );
		}

        public static string getSpeechExecCommonDirectory(bool withBackslash)
        {
            Trace.LogEnter("DirectoryHelper", "getSpeechExecCommonDirectory", "{0}", withBackslash);
			return addMissingBackslash( Environment.GetFolderPath( Environment.SpecialFolder.CommonProgramFiles ) ) + SPEECHEXEC_COMMON_DIR + ( withBackslash ? @"\" : string.Empty );
        }
        
        public static string getSpeechExecAppDirectoryForActualLanguage()
		{
			Trace.LogEnter("DirectoryHelper", "getSpeechExecAppDirectoryForActualLanguage");
			return addMissingBackslash( addMissingBackslash( getApplicationDirectory() ) + CultureInfoManager.CurrentSpeechExecCultureInfo.Name );
		}
		
		public static string getGALNENIACommonDirectory(bool withBackslash)
		{
			Trace.LogEnter("DirectoryHelper", "getGALNENIACommonDirectory", "{0}", withBackslash);
			return addMissingBackslash( Environment.GetFolderPath( Environment.SpecialFolder.CommonProgramFiles ) ) + GALNENIA_COMMON_DIR + ( withBackslash ? @"\" : string.Empty );
		}
		
		public static string getTempDirectoryWithLongPath()
		{
			// Expands 8.3 short names, which Path.GetTempPath may return, so stored paths compare
			// equal to long-form paths.
			return addMissingBackslash( APIHelper.GetLongPathName( Path.GetTempPath() ) );
		}

		/// <summary>
		/// get Windows Temp Directory
		/// </summary>
		/// <returns></returns>
		public static string getTempDirectory()
		{
			// Relies on the TEMP variable, which may differ from getTempDirectoryWithLongPath. A
			// missing variable makes addMissingBackslash throw on null.
			return addMissingBackslash( Environment.GetEnvironmentVariable( "TEMP" ) );
		}

		/// <summary>
		/// add missing backslash at the end of a string
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string addMissingBackslash(string s)
		{
            Trace.LogEnter("DirectoryHelper", "addMissingBackslash", "{0}", s);
			// Throws on null. A plain path gets one backslash: "C:\a" becomes "C:\a\", and "C:\a\"
			// is returned unchanged.
			if (!s.EndsWith(@"\"))
				s += @"\";

			return s;
		}
		/// <summary>
		/// remove existing backslash at the end of a string
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string removeExistingBackslashFromEnd(string s)
		{
			Trace.LogEnter("DirectoryHelper", "removeExistingBackslashFromEnd", "{0}", s);
			if (s != null && s.EndsWith(@"\"))
				s = s.Remove(s.Length-1);

			return s;
		}

		/// <summary>
		/// throws exception in case of failure
		/// </summary>
		/// <returns></returns>
		public static string getTemporaryFileNameWithPath()
		{
            Trace.LogEnter("DirectoryHelper", "getTemporaryFileNameWithPath");
			return getTempDirectory() + getTemporaryFileName();
		}

		/// <summary>
		/// Get a unique file name without path
		/// </summary>
		/// <returns></returns>
		public static string getTemporaryFileName()
		{
			Trace.LogEnter("DirectoryHelper", "getTemporaryFileName");
			// Unique per call through the GUID. The tick count only helps order names. Example:
			// "~123456_" followed by 32 hex digits.
			return TEMP_PREFIX + 
				Environment.TickCount.ToString() + "_" +
				Guid.NewGuid().ToString("N");
        }

        public static void createDirectory(String dirPath)
		{
			Directory.CreateDirectory(dirPath);
        }

        public static void createDirectorySafe(String dirPath)
        {
            if (string.IsNullOrWhiteSpace(dirPath))
			{
				return;
			}
            try
			{ 
                // Blank paths and every creation error are ignored, so callers cannot tell whether
                // the directory exists afterwards.
                Directory.CreateDirectory(dirPath);
			}
            catch { }
        }
		public static void createFile(string filePath)
		{
			// The returned stream is closed at once, so the file is left empty and unlocked. An
			// existing file is truncated.
			File.Create(filePath).Close();
		}

		/// <summary>
		/// checks whether a file is well formed
		/// </summary>
		/// <param name="dirPath"></param>
		/// <returns></returns>
		public static bool isPathWellFormed(string dirPath)
		{
			Trace.LogEnter("DirectoryHelper", "isPathWellFormed", "{0}", dirPath);
			if (string.IsNullOrWhiteSpace(dirPath))
			{
				return false;
			}

			Uri isValid = null;
			try
			{
				// Any absolute URI or rooted path passes, including http addresses. Relative paths
				// throw and give false.
				isValid = new Uri(dirPath);
			}
			catch (UriFormatException)
			{
				return false;
			}

			return (isValid != null);
        }

        public static string[] findFiles( String dir, int[] idsInFileName )
		{
			Trace.LogEnter("DirectoryHelper", "findFiles", "{0}", dir);
			string searchPattern = "";

			// Each ID is padded to ten digits and followed by an underscore. IDs { 42, 7 } give
			// the pattern "0000000042_0000000007_*".
			for (int i = 0; i < idsInFileName.Length; i++)
				searchPattern += idsInFileName[i].ToString( FORMAT_FILE_NAME_ID ) + "_";

			searchPattern += "*";

			return Directory.GetFiles(dir, searchPattern);
		}

		public static string[] findFiles(String dir, string prefix, int[] idsInFileName)
		{
			Trace.LogEnter("DirectoryHelper", "findFiles", "{0}, {1}", dir, prefix);
			string searchPattern = prefix;

			// The prefix must be non-empty. An underscore is added only if the prefix does not
			// already end with one.
			if (prefix.Substring(prefix.Length - 1, 1) != "_")
				searchPattern += "_";

			for (int i = 0; i < idsInFileName.Length; i++)
				searchPattern += idsInFileName[i].ToString( FORMAT_FILE_NAME_ID ) + "_";

			searchPattern += "*";

			return Directory.GetFiles(dir, searchPattern);
		}

		public static string[] findFiles(String dir, string searchPattern)
		{
			Trace.LogEnter("DirectoryHelper", "findFiles", "{0}, {1}", dir, searchPattern);
			return Directory.GetFiles(dir, searchPattern);
		}

		public static string getFileExtension(string fileName, bool withPeriod)
		{
			Trace.LogEnter("DirectoryHelper", "getFileExtension", "{0}, {1}", fileName, withPeriod);
			// Names shorter than three characters never have an extension here. For example, "a.b"
			// gives "b", but "ab" gives "".
			if (string.IsNullOrWhiteSpace(fileName) || fileName.Length<3)
			{
				return "";
			}
			string extension = Path.GetExtension(fileName);
			if( !string.IsNullOrWhiteSpace( extension ) )
			{
				if( !withPeriod )
					return extension.Remove( 0, 1 );
				else
					return extension;
			}
			return "";
		}

		public static string addPrefixToFile(string path, string prefix)
		{
			Trace.LogEnter("DirectoryHelper", "addPrefixToFile", "{0}, {1}", path, prefix);
			// With no backslash, idx is -1 and the prefix goes at the very start of the string.
			int idx = path.LastIndexOf("\\");
			return path.Insert(idx + 1, prefix);
		}

		public static string replaceFileExtension(string fileName, string newExtension, bool forceAdd)
		{
			Trace.LogEnter("DirectoryHelper", "replaceFileExtension", "{0}, {1}, {2}", fileName, newExtension, forceAdd);
			string extension = getFileExtension(fileName, false);
			if (extension.Length > 0)
			{
				// Every occurrence of ".ext" in the whole path is replaced, not just the final
				// one. For example, "x.ds2\y.ds2" has both occurrences changed.
				return fileName.Replace("." + extension, "." + newExtension);
			}
			else
			{
				if (forceAdd)
				{
					return fileName + "." + newExtension;
				}
				else
				{
					return fileName;
				}
			}
		}

		public static string getDirectory( string sFileName )
		{
			Trace.LogEnter("DirectoryHelper", "getDirectory", "{0}", sFileName);
			return getDirectory( sFileName, false );
		}

		public static string getDirectory( string sFileName, bool bWithTerminatingBackslash)
		{
			Trace.LogEnter("DirectoryHelper", "getDirectory", "{0}, {1}", sFileName, bWithTerminatingBackslash);
			// Relative paths are resolved against the current directory by FileInfo.
			FileInfo fileInfo = new FileInfo( sFileName );
			string result="";

			if ( fileInfo.Directory != null )
				result = fileInfo.Directory.FullName;
			else
				result = fileInfo.FullName;

			if ( bWithTerminatingBackslash ) result = addMissingBackslash( result );
			else if(!result.EndsWith(":\\")) result = result.TrimEnd( new char[] {'\\'} );

			return result;
		}

		public static bool directoryExists(string aFilePath)
		{
			// Throws on null. Blank input is treated as "does not exist" rather than as the
			// current directory.
			aFilePath = aFilePath.Trim();
			if( aFilePath == "" )
				return false;

			aFilePath = addMissingBackslash( aFilePath );

			return Directory.Exists( aFilePath );
		}

		/// <summary>
		///	checks if directory can be accessed within the default 1000ms timeout
		/// </summary>
		/// <param name="aFilePath"></param>
		/// <returns></returns>
		public static bool directoryExistsWithTimeout(string aFilePath)
		{
			aFilePath = aFilePath.Trim();
			if(aFilePath == "")
				return false;

			aFilePath = addMissingBackslash(aFilePath);
			// The existence probe is limited to 1000 ms, so an unreachable network share reports
			// false instead of blocking.
			return ObjectFactory.GetInstance<CoreIOOperation>(true).DirectoryExists(aFilePath, 1000);
		}

		/// <summary>
		///	checks if directory can be accessed within the given param timeout
		/// </summary>
		/// <param name="aFilePath"></param>
		/// <param name="timeout"></param>
		/// <returns></returns>
		public static bool directoryExistsWithTimeout(string aFilePath, int timeout)
		{
			aFilePath = aFilePath.Trim();
			if(aFilePath == "")
				return false;

			aFilePath = addMissingBackslash( aFilePath );
			return ObjectFactory.GetInstance<CoreIOOperation>(true).DirectoryExists(aFilePath, timeout);
		}


		/// <summary>
		/// Determines if directory is writable
		/// True if directory is writable, false otherwise
		/// If directory does not exist, don't create it
		/// </summary>
		/// <param name="sPathSpec"></param>
		/// <returns></returns>
		public static bool directoryWritable( string sPathSpec )
		{
			// A missing directory is created, so this call has the side effect of leaving an empty
			// directory behind even when the probe file then cannot be written.
			if( string.IsNullOrEmpty( sPathSpec ) ) return false;

			if( !DirectoryHelper.directoryExists( sPathSpec ) )
			{
				try
				{
					DirectoryHelper.createDirectory( sPathSpec );
				}
				catch( Exception )
				{
					return false;
				}
			}

			FileStream fileStream = null;
			// Writability is proven by creating a uniquely named file in the directory. The
			// finally block deletes it whether or not creation succeeded.
			string tempFileName = addMissingBackslash( sPathSpec ) + getTemporaryFileName();

			fileStream = null;
			try
			{
				fileStream = System.IO.File.Create( tempFileName );
			}
			catch( Exception )
			{
				return false;
			}
			finally
			{
				if( fileStream != null )
					fileStream.Close();

				DirectoryHelper.deleteFileSafe( tempFileName );
			}

			return true;
		}

		public static string getDefaultDirectoryNameForFolderTypeAndRole(FolderType folderType, enWorklistUserRoleEnum role)
		{
			Trace.LogEnter("DirectoryHelper", "getDefaultDirectoryNameForFolderTypeAndRole");
			try
			{
				// FolderType is compared by ID, not by reference.
				if( folderType == null )
					return "";

				string prefix="";
				if (role == enWorklistUserRoleEnum.Author)
					prefix = AUTHOR_FOLDER_PREFIX;
				else if (role == enWorklistUserRoleEnum.Transcriptionist)
					prefix = TRAN_FOLDER_PREFIX;
				else
					return "";

				// Backup has no role prefix. Only author and transcriptionist roles produce a
				// name; any other role yields "".
				if( folderType.ID == FolderType.BACKUP_FOLDER.ID )
					return BACKUP_DIR ;
				if( folderType.ID == FolderType.INBOX_FOLDER.ID )
					return prefix + INBOX_DIR ;
				if( folderType.ID == FolderType.OUTBOX_FOLDER.ID )
					return prefix + OUTBOX_DIR ;
				if( folderType.ID == FolderType.LOCAL_WORK_FOLDER.ID )
					return prefix + LOCAL_WORK_DIR;
				if( folderType.ID == FolderType.SENT_FOLDER.ID )
					return prefix + SENTITEMS_DIR;
				if( folderType.ID == FolderType.TEMP_FOLDER.ID )
					return prefix + TEMP_DIR;
				if( folderType.ID == FolderType.AUTH_ARCHIVE_FOLDER.ID )
					return AUTH_ARCHIVE_DIR;
				if( folderType.ID == FolderType.AUTH_FINISH_FOLDER.ID )
					return AUTH_FINISH_DIR;
				if( folderType.ID == FolderType.AUTH_SUSPENDED_FOLDER.ID )
					return AUTH_SUSPENDED_DIR;
				if( folderType.ID == FolderType.TRAN_ARCHIVE_FOLDER.ID )
					return TRAN_ARCHIVE_DIR;
				if( folderType.ID == FolderType.TRANSCRIBE_FINISHED_FOLDER.ID )
					return TRANSCRIBE_FINISHED_DIR;
				if( folderType.ID == FolderType.TRAN_PENDING_FOLDER.ID )
					return AUTH_FINISH_DIR;
				if( folderType.ID == FolderType.TRAN_SUSPENDED_FOLDER.ID )
					return TRAN_SUSPENDED_DIR;

				return "";
			}
			catch( Exception ex )
			{
				Trace.LogError( ex );
			}
			return "";
		}


		public static long fileLength(string aFilePath)
		{
			Trace.LogEnter("DirectoryHelper", "fileLength", "{0}", aFilePath);
			// check using .Net - check against unexpected empty attributes
			if (CommonFastFileExists(aFilePath))
			{
				return new FileInfo(aFilePath).Length;
			}
			else
			{
				return 0;
			}
		}

		public static void deleteFilesFromDirectory(string dirPath, bool readonlyFilesToo, uint retryMaxAttempts = MAX_FILE_OPERATION_RETRIES, uint retryWaitDurationMillisec = FILE_OPERATION_RETRY_WAIT_MILLISEC)
		{
			if (string.IsNullOrWhiteSpace(dirPath))
			{
				return;
			}
			
			// Throws DirectoryNotFoundException for a missing directory. Stops at the first file
			// that cannot be deleted after its retries.
			string[] filesToDelete = Directory.GetFiles(dirPath);
			if (filesToDelete == null) return;
			foreach (string f in filesToDelete)
			{
				if (readonlyFilesToo)
				{
					clearReadOnlyFileAttribute(f);
				}
				deleteFile(f, retryMaxAttempts, retryWaitDurationMillisec);
			}
		}

		public static void deleteDirectoriesFromDirectory(string dirPath)
		{
			Trace.LogEnter("DirectoryHelper", "deleteDirectoriesFromDirectory", "{0}", dirPath);
			string[] directoriesToDelete = Directory.GetDirectories(dirPath);
			if (directoriesToDelete == null) return;
			foreach (string d in directoriesToDelete)
			{
				Directory.Delete(d, true);
			}
		}

		public static void deleteAllFromDirectory(string dirPath)
		{
			Trace.LogEnter("DirectoryHelper", "deleteAllFromDirectory", "{0}", dirPath);
			deleteFilesFromDirectory(dirPath, true);
			deleteDirectoriesFromDirectory(dirPath);
		}

		public static void deleteDirectory(string aDirPath)
		{
			Trace.LogEnter("DirectoryHelper", "deleteDirectory", "{0}", aDirPath);
			try
			{
				Directory.Delete(aDirPath, true);
			}
			catch ( System.IO.DirectoryNotFoundException ex)
			{
				Trace.LogC( "Dir not found ex: " + aDirPath, "deleteDirectory");
				Trace.LogC( string.Format( "Exception: {0}", ex ), "deleteDirectory");
			}
		}
		
		/// <summary>
		/// Note: This method will never throw a DirectoryNotFoundException exception, because it will log this kind of exception.
		/// So please use this method only when you do not expect this exception to be thrown.
		/// </summary>
		/// <param name="aDirPath"></param>
		/// <param name="readOnlyFilesToo"></param>
		public static void deleteDirectorySafe(string aDirPath, bool readOnlyFilesToo)
		{
			Trace.LogEnter("DirectoryHelper", "deleteDirectorySafe", "{0}, {1}", aDirPath, readOnlyFilesToo);
			try
			{
				deleteDirectory(aDirPath, readOnlyFilesToo);
			}
			catch (Exception ex)
			{
				Trace.LogC("Dir not found ex: " + aDirPath, "deleteDirectorySafe");
				Trace.LogC(string.Format("Exception: {0}", ex), "deleteDirectorySafe");
			}
		}
		
		/// <summary>
		/// Note: This method will only throw DirectoryNotFoundException if the directory to be deleted itself
		/// does not exist, otherwise it will log the exception and return. 
		/// </summary>
		/// <param name="aDirPath"></param>
		/// <param name="readOnlyFilesToo"></param>
		public static void deleteDirectory(string aDirPath, bool readOnlyFilesToo, uint retryMaxAttempts = MAX_FILE_OPERATION_RETRIES, uint retryWaitDurationMillisec = FILE_OPERATION_RETRY_WAIT_MILLISEC)
		{
			Trace.LogEnter("DirectoryHelper", "deleteDirectory", "{0}, {1}", aDirPath, readOnlyFilesToo);
			if (string.IsNullOrWhiteSpace(aDirPath))
			{
				return;
			}

			try
			{
				// Files are deleted first through deleteFile so that read-only files are cleared
				// and locks are retried. Only the top level is handled this way; read-only files
				// in subfolders are left to Directory.Delete.
				if (readOnlyFilesToo)
				{
					deleteFilesFromDirectory(aDirPath, readOnlyFilesToo, retryMaxAttempts, retryWaitDurationMillisec);
				}
				Directory.Delete(aDirPath, true);
			}
			catch (System.IO.DirectoryNotFoundException ex)
			{
				Trace.LogC("Dir not found ex: " + aDirPath, "deleteDirectory");
				Trace.LogC(string.Format("Exception: {0}", ex), "deleteDirectory");
			}
		}

		public static void deleteAllFromDirectoryRecursive(string dirPath)
		{
			if (string.IsNullOrWhiteSpace(dirPath))
			{
				return;
			}

			deleteFilesFromDirectory(dirPath, true);
			string[] subDirectories = Directory.GetDirectories(dirPath);
			if (subDirectories == null) return;
			foreach (string d in subDirectories)
			{
				deleteDirectoryRecursive(d);
			}
		}

		public static void deleteDirectoryWithContent(string dirPath)
		{
			Trace.LogEnter("DirectoryHelper", "deleteDirectoryWithContent", "{0}", dirPath);
			if ((dirPath == null) ||
				(dirPath.Length == 0) ||
				(!directoryExists(dirPath)))
				return;

			// Up to 10 attempts with 25 ms between them, about a quarter second. The exception
			// from the tenth attempt is thrown.
			for (int i = 0; i < 10; i++)
			{
				try
				{
					// Contents are removed bottom-up, clearing read-only flags, before the folder
					// itself is deleted.
					deleteAllFromDirectoryRecursive(dirPath);
					deleteDirectory(dirPath);
				}
				catch (Exception ex)
				{
					if (i == 9)
					{
						throw ex;
					}
					System.Threading.Thread.Sleep(25);
					continue; //! retry again
				}
				break; //! sucessful attempt
			}
		}

		/// <summary>
		/// Moves a source directory to a destination. 
		/// Uses a 10-times-retry method with 25 ms delay.
		/// </summary>
		/// <param name="oldPath">The source directory.</param>
		/// <param name="newPath">
		/// The destination path - must be on the same drive as the source path,
		/// it does not create the parent directories - they must already exist,
		/// it must not yet exist.
		/// </param>
		public static void renameDirectory(string oldPath, string newPath)
		{
			Trace.LogEnter("DirectoryHelper", "renameDirectory", "{0}, {1}", oldPath, newPath);
			// An invalid or missing source returns silently without moving anything.
			if ((oldPath == null) ||
				(oldPath.Length == 0) ||
				(!directoryExists(oldPath)) ||
				(newPath == null) ||
				(newPath.Length == 0))
				return;

			// Same 10 × 25 ms budget as deleteDirectoryWithContent. Every exception is retried,
			// not only retryable ones.
			for (int i = 0; i < 10; i++)
			{
				try
				{
					Directory.Move(oldPath, newPath);
				}
				catch (Exception ex)
				{
					if (i == 9)
					{
						throw ex;
					}
					System.Threading.Thread.Sleep(25);
					continue; //! retry again
				}
				break; //! sucessful attempt
			}
		}

		public static string getLastDirectory(string aFilePath)
		{
			Trace.LogEnter("DirectoryHelper", "getLastDirectory", "{0}", aFilePath);
			if (aFilePath.EndsWith(@"\"))
			{
				aFilePath = aFilePath.Remove(aFilePath.Length - 1, 1);
			}
			int idx = aFilePath.LastIndexOf(@"\");
			// A backslash at index 0 is not treated as a separator, so "\x" is returned whole.
			if (idx > 0)
			{
				return aFilePath.Substring(idx + 1);
			}
			else
			{
				return aFilePath;
			}
		}

		public static string getFileName(string filePath)
		{
			Trace.LogEnter("DirectoryHelper", "getFileName", "{0}", filePath);
			int idx = filePath.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });
			if (idx == -1)
			{
				return filePath;
			}
			else
			{
				return filePath.Substring(idx + 1);
			}
		}

		public static string getFileName(string filePath, bool withExtension)
		{
			Trace.LogEnter("DirectoryHelper", "getFileName", "{0}, {1}", filePath, withExtension);
			string fileName = getFileName(filePath);

			if (withExtension)
			{
				return fileName;
			}
			else
			{
				int idx = fileName.LastIndexOf(".");
				if (idx == -1)
				{
					return fileName;
				}
				else
				{
					return fileName.Substring(0, idx);
				}
			}
		}

		public static string getFileNameWithoutExtension(string filePath)
		{
			Trace.LogEnter("DirectoryHelper", "getFileNameWithoutExtension", "{0}", filePath);
			string fileName = getFileName(filePath);
			int idx = fileName.LastIndexOf(".");
			if (idx == -1)
			{
				return fileName;
			}
			else
			{
				return fileName.Substring(0, idx);
			}
		}

		public static string getFullFileNameWithoutExtension(string filePath)
		{
			Trace.LogEnter("DirectoryHelper", "getFullFileNameWithoutExtension", "{0}", filePath);
			string result = getDirectory(filePath, true);
			string fileName = getFileNameWithoutExtension(filePath);
			return result + fileName;
		}

		public static long getFileLength(string filePath)
		{
			Trace.LogEnter("DirectoryHelper", "getFileLength", "{0}", filePath);
			// Unlike fileLength, this throws for a missing file.
			return ( new FileInfo(filePath) ).Length;
		}

		public static string[] getFilesInDirectory(string dirPath)
		{
			Trace.LogEnter("DirectoryHelper", "getFilesInDirectory", "{0}", dirPath);
			return Directory.GetFiles(dirPath); 
		}

		public static string[] GetFilesInDirectory( string directoryPath, string fileExtension )
		{
			Trace.LogEnter("DirectoryHelper", "GetFilesInDirectory", "{0}, {1}",  directoryPath, fileExtension);
			fileExtension = fileExtension.ToLower();

			string[] result = Directory.GetFiles( directoryPath, "*." + fileExtension );

			// A three-letter wildcard extension also matches longer extensions beginning with the
			// same letters, so "*.dss" can return "x.dss1". The EndsWith filter keeps only exact
			// extension matches.
			if( fileExtension.Length == 3 )  //preven wrong DS1... will be found by "ds"
			{
				List<string> files = new List<string>();

				foreach( string fileName in result )
					if( fileName.ToLower().EndsWith( fileExtension ) )
						files.Add( fileName );

				return files.ToArray();
			}

			return result;
		}

		public static string getDirectoryName(string filePath)
		{
			Trace.LogEnter("DirectoryHelper", "getDirectoryName", "{0}", filePath);
			int idx = filePath.LastIndexOf(@"\");
			if (idx == -1)
			{
				return filePath;
			}
			else
			{
				return filePath.Substring(0,idx);
			}
		}

		public static string getLastDirectoryName(string dirPath)
		{
			Trace.LogEnter("DirectoryHelper", "getLastDirectoryName", "{0}", dirPath);
			if (dirPath.EndsWith(@"\") || dirPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				dirPath = dirPath.Substring(0, dirPath.Length - 1);
			}
			int idx = dirPath.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });
			if( idx == -1)
			{
				return dirPath;
			}
			else
			{
				return dirPath.Substring(idx + 1);
			}
		}

		public static long GetDirectorySize( string dir )
		{
			Trace.LogEnter("DirectoryHelper", "GetDirectorySize", "{0}", dir);
			return GetDirectorySize( dir, null );
		}

		public static long GetDirectorySize( string dir, List<string> excludeFilesWithExtension )
		{
			Trace.LogEnter("DirectoryHelper", "GetDirectorySize", "{0}", dir);
			// Recursion goes into every subdirectory. Excluded extensions are compared with the
			// leading dot, as FileInfo.Extension returns it, for example ".tmp".
			if( string.IsNullOrEmpty( dir ) )
				return 0;

			long size = 0;
			string[] subDirs = Directory.GetDirectories( dir );

			if( subDirs != null )
			{
				foreach( string subDir in subDirs )
				{
					size += GetDirectorySize( subDir, excludeFilesWithExtension );
				}
			}

			string[] files = Directory.GetFiles( dir, "*.*" );
			if( files != null )
			{
				foreach( string file in files )
				{
					if( !string.IsNullOrEmpty( file ) )
					{
						FileInfo fileInfo = new FileInfo( file );
						if( fileInfo != null )
						{
							if( excludeFilesWithExtension == null || StringHelper.IndexOf( excludeFilesWithExtension, fileInfo.Extension ) == -1 )
								size += fileInfo.Length;
						}
					}
				}
			}

			return size;
		}

		/// <summary>
		/// copies fileA to fileB, resets the read only flag if necessary
		/// </summary>
		/// <param name="sourceFileName"></param>
		/// <param name="destFileName"></param>
		public static void copyFileWithReadOnlyClear(string sourceFileName, string destFileName)
		{
			Trace.LogEnter("DirectoryHelper", "copyFileWithReadOnlyClear", "{0}, {1}", sourceFileName, destFileName);
			copyFile(sourceFileName, destFileName, true, true);
		}

		/// <summary>
		/// copies fileA to fileB, 
		/// </summary>
		/// <param name="sourceFileName"></param>
		/// <param name="destFileName"></param>
		public static void copyFile(string sourceFileName, string destFileName)
		{
			Trace.LogEnter("DirectoryHelper", "copyFile", "{0}, {1}", sourceFileName, destFileName);
			copyFile(sourceFileName, destFileName, true, false);
		}

		/// <summary>
		/// copies fileA to fileB over existing fileB
		/// </summary>
		/// <param name="sourceFileName"></param>
		/// <param name="destFileName"></param>
		public static void copyFile(string sourceFileName, string destFileName, bool bOverwriteDestination)
		{
			Trace.LogEnter("DirectoryHelper", "copyFile", "{0}, {1}, {2}", sourceFileName, destFileName, bOverwriteDestination);
			copyFile(sourceFileName, destFileName, bOverwriteDestination, false);
		}

		/// <summary>
		/// copies fileA to fileB over existing fileB
		/// </summary>
		/// <param name="sourceFileName"></param>
		/// <param name="destFileName"></param>
		private static void copyFile(string sourceFileName, string destFileName, bool bOverwriteDestination, bool bClearROFlag)
		{
			Trace.LogEnter("DirectoryHelper", "copyFile", "{0}, {1}, {2}, {3}", sourceFileName, destFileName, bOverwriteDestination, bClearROFlag);
			if (bClearROFlag)
			{
				clearReadOnlyFileAttribute(destFileName);
			}

			int retryCount = 0;

			while (true)
			{
				try
				{
					System.IO.File.Copy(sourceFileName, destFileName, bOverwriteDestination);
				}
				catch (System.Exception ex)
				{
					if (!isRetryableException(ex))
						throw;

					++retryCount;

					// A fixed limit of 20 attempts applies here; copyFile has no parameters to
					// change it.
					if (retryCount < DirectoryHelper.MAX_FILE_OPERATION_RETRIES)
					{
						Trace.LogWarning(String.Format("DirectoryHelper.copyFile - {0}. retry!", retryCount));
						System.Threading.Thread.Sleep(DirectoryHelper.FILE_OPERATION_RETRY_WAIT_MILLISEC);
					}
					else
						throw; // when retried more times - than throw the exception
					continue;
				}

				break; //! sucessful attempt
			}

			if (bClearROFlag)
				DirectoryHelper.clearReadOnlyFileAttribute(destFileName);
		}

		/// <summary>
		/// moves fileA to fileB
		/// </summary>
		/// <param name="sourceFileName"></param>
		/// <param name="destFileName"></param>
		public static void moveFile(string sourceFileName, string destFileName)
		{
			Trace.LogEnter("DirectoryHelper", "moveFile", "{0}, {1}", sourceFileName, destFileName);
			// patch for moving files with same path but different character case
			if (sourceFileName.ToLower().Trim() == destFileName.ToLower().Trim())
				return;

			// remove destination file, otherwise exception will be thrown
			if (CommonFastFileExists(destFileName))
			{
				deleteFile(destFileName);
			}

			// define retry loop values
			int retryCount = 0;

			while (true)
			{
				try
				{
					System.IO.File.Move(sourceFileName, destFileName);
				}
				catch (System.Exception ex)
				{
					if (!isRetryableException(ex))
						throw;

					++retryCount;

					if (retryCount < DirectoryHelper.MAX_FILE_OPERATION_RETRIES)
					{
						Trace.LogWarning(String.Format("DirectoryHelper.moveFile - {0}. retry!", retryCount));
						System.Threading.Thread.Sleep(DirectoryHelper.FILE_OPERATION_RETRY_WAIT_MILLISEC);
					}
					else
						throw; // when retried more times - than throw the exception
					continue;
				}

				break; //! successful attempt
			}


			// force this attribute off
			clearReadOnlyFileAttribute(destFileName);
		}

		public static void replaceFile(string sourceFileName, string destinationFileName, string destinationBackupFileName)
		{
			// The manager is disposed even when the replace throws.
			using (FileReplaceManager frm = new FileReplaceManager())
			{
				frm.ReplaceFileWithFallback(sourceFileName, destinationFileName, destinationBackupFileName);
			}
		}

		/// <param name="xmlFileName">Full path of the file which would be saved.</param>
		/// <param name="writeXml">Action writing the content of the file.</param>
		public static void WriteXMLFile(string xmlFileName, Action writeXml)
		{
			Trace.LogEnter("DictationPropertiesXMLFile", "WriteXMLFile");

			// An empty file name skips the write entirely without an error. A null name still
			// enters the loop.
			if( xmlFileName != String.Empty )
			{
				// This loop has its own limits. It allows up to 21 retries (22 attempts), and the
				// wait grows by 10% each time with truncation to int: 50, 55, 60, 66, 72, 79 ms
				// and so on.
				int retryCount = 0;
				int retryWaitMillisec = DirectoryHelper.FILE_OPERATION_RETRY_WAIT_MILLISEC;
				while (true)
				{
					try
					{
						if (string.Compare(
							Path.GetFileNameWithoutExtension(xmlFileName), "TORDALOR_Throw_IOException.ds2", true) == 0)
						{
							// This exception is thrown deliberately for testing custom retryable exception feature.
							throw new System.IO.IOException("Test custom retryable exception.", unchecked((int)0xEFFFFFFF));
						}

						// The read-only flag is cleared on every attempt, because writeXml may
						// open the file for writing.
						DirectoryHelper.clearReadOnlyFileAttributeSafe(xmlFileName);

						writeXml();
					}
					catch (System.Exception ex)
					{
						if (!isRetryableException(ex))
							throw;

						++retryCount;

						Trace.LogError(String.Format("DictationPropertiesXMLFile.WriteXMLFile - {0}. retry", retryCount), null);
						Thread.Sleep(retryWaitMillisec);
						// Wait longer with each retry
						retryWaitMillisec = (int)(retryWaitMillisec * 1.1F);

						// The check comes after the sleep, so even the failing last attempt waits
						// once more before rethrowing.
						if (retryCount > DirectoryHelper.MAX_FILE_OPERATION_RETRIES)
						{
							Trace.LogError(String.Format("DictationPropertiesXMLFile.WriteXMLFile: file write failed after {0} retries!", retryCount), null);
							throw;	// when retried more times - than throw the exception
						}
						continue;
					}
				
					break; //! successful attempt
				}
			}
		}

		/// <summary>
		/// changes the file attributes to readonly
		/// checks if the attribute not already set
		/// </summary>
		/// <param name="sFileName"></param>
		public static void setReadOnlyFileAttribute(string sFileName)
		{
			Trace.LogEnter("DirectoryHelper", "setReadOnlyFileAttribute", "{0}", sFileName);
			// Removed the separate exception handling or check, as a more generic retry on IOException handles the SharingViolation exception.
			if (!CommonFastFileExists(sFileName))
				return;

			FileAttributes fileAttrs = getFileAttributes(sFileName, true);

			// Test for readonly attribute and change it to readonly
			if ((fileAttrs & System.IO.FileAttributes.ReadOnly) == 0)
			{
				fileAttrs |= System.IO.FileAttributes.ReadOnly;
				setFileAttributes(sFileName, fileAttrs);
			}
		}

		public static void setReadOnlyFileAttributeSafe(string sFileName)
		{
			Trace.LogEnter("DirectoryHelper", "setReadOnlyFileAttributeSafe", "{0}", sFileName);
			try
			{
				setReadOnlyFileAttribute(sFileName);
			}
			catch (Exception) { }
		}

		public static bool isFileReadOnly(string sFileName)
		{
			Trace.LogEnter("DirectoryHelper", "isFileReadOnly", "{0}", sFileName);
			FileAttributes currentFileAttributes;
			return isFileReadOnly(sFileName, out currentFileAttributes);
		}

		public static bool isFileReadOnly(string sFileName, out FileAttributes currentAttributes)
		{
			Trace.LogEnter("DirectoryHelper", "isFileReadOnly", "{0}", sFileName);
			// Removed the separate exception handling or check, as a more generic retry on IOException handles the SharingViolation exception.
			FileAttributes fileAttrs = getFileAttributes(sFileName);

			currentAttributes = fileAttrs;

			return ((fileAttrs & System.IO.FileAttributes.ReadOnly) != 0);
		}

		/// <summary>
		/// get Modification Date of file
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static DateTime GetLastWriteTime(string fileName)
		{
			Trace.LogEnter("DirectoryHelper", "GetLastWriteTime", "{0}", fileName);
			return File.GetLastWriteTime(fileName);
		}
		#region set file time attribute
        /// <summary>
        /// All three time setters share the same retry policy as the other file operations, with 20
        /// attempts 50 ms apart.
        /// </summary>
        private static void setFileTimeAttrib(
            DirectoryHelper.FileTimeAttribEnum attribType, 
            string fileName, 
            DateTime time 
            )
        {
            Trace.LogEnter("DirectoryHelper", "setFileTimeAttrib", "{0}, {1}", fileName, time);
            int retryCount = 0;

            while (true)
            {
                try
                {
                    switch (attribType)
                    {
                        case FileTimeAttribEnum.CREATION_TIME:
                            File.SetCreationTime(fileName, time);
                            break;
                        case FileTimeAttribEnum.LAST_WRITE_TIME:
                            File.SetLastWriteTime( fileName, time );
                            break;
                        case FileTimeAttribEnum.LAST_WRITE_TIME_UTC:
                            File.SetLastWriteTimeUtc( fileName, time );
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    if (!isRetryableException(ex))
                        throw;

                    ++retryCount;

                    if (retryCount < DirectoryHelper.MAX_FILE_OPERATION_RETRIES)
                    {
                        Trace.LogWarning(String.Format("DirectoryHelper.setFileTimeAttrib - {0}. retry!", retryCount));
                        System.Threading.Thread.Sleep(DirectoryHelper.FILE_OPERATION_RETRY_WAIT_MILLISEC);
                    }
                    else
                        throw; // when retried more times - than throw the exception
                    continue;
                }

                break; //! sucessful attempt
            }
        }

		/// <summary>
		/// set Modification Date of file (local time)
		/// </summary>
		public static void SetLastWriteTime(string fileName, DateTime time)
		{
			Trace.LogEnter("DirectoryHelper", "SetLastWriteTime", "{0}, {1}", fileName, time);
            setFileTimeAttrib( FileTimeAttribEnum.LAST_WRITE_TIME, fileName, time );
		}

		/// <summary>
		/// set Modification Date of file (UTC)
		/// </summary>
		public static void SetLastWriteTimeUTC(string fileName, DateTime time)
		{
			Trace.LogEnter("DirectoryHelper", "SetLastWriteTimeUTC", "{0}, {1}", fileName, time);
            setFileTimeAttrib( FileTimeAttribEnum.LAST_WRITE_TIME_UTC, fileName, time );
		}

		/// <summary>
		/// set creation time of file (local time)
		/// </summary>
		public static void SetCreationTime(string fileName, DateTime time)
		{
			Trace.LogEnter("DirectoryHelper", "SetCreationTime", "{0}, {1}", fileName, time);
			setFileTimeAttrib(FileTimeAttribEnum.CREATION_TIME, fileName, time);
		}
		#endregion
        #region copy directory

		public static void copyDirectory( string sourceDirectory, string destinationDirectory)
		{
			copyDirectory(sourceDirectory, destinationDirectory, false);
		}

		public static void copyDirectory( string sourceDirectory, string destinationDirectory, bool ignoreFileCopyError )
		{
			Trace.LogEnter("DirectoryHelper", "copyDirectory", "{0}, {1}", sourceDirectory, destinationDirectory);
			// check if destinationDirectory ends with \ - delete the last \ in this case
			if( destinationDirectory.LastIndexOf( @"\" ) == destinationDirectory.Length - 1 )
				destinationDirectory = destinationDirectory.Substring( 0, destinationDirectory.Length - 1 );

			// check if sourceDirectory ends with \ - delete the last \ in this case
			int i = sourceDirectory.LastIndexOf( @"\" );
			if( i == sourceDirectory.Length - 1 )
			{
				sourceDirectory = sourceDirectory.Substring( 0, sourceDirectory.Length - 1 );
				i = sourceDirectory.LastIndexOf( @"\" );
			}

			// The source folder itself is recreated under the destination. Copying "C:\a\src" into
			// "D:\dst" produces "D:\dst\src\…".
			string newDestinationDirectory = sourceDirectory.Substring( i + 1 );
			newDestinationDirectory = DirectoryHelper.addMissingBackslash( destinationDirectory ) + newDestinationDirectory;
			DirectoryHelper.createDirectory( newDestinationDirectory );

			DirectoryInfo dirInfo = new DirectoryInfo( sourceDirectory );
            FileInfo[] filesInfo = dirInfo.GetFiles();
            for ( int j = 0; j < filesInfo.Length; j++ )
            {
                try { copyFileWithReadOnlyClear( DirectoryHelper.addMissingBackslash( sourceDirectory ) + filesInfo[ j ].Name, DirectoryHelper.addMissingBackslash( newDestinationDirectory ) + filesInfo[ j ].Name ); }
				catch { if( !ignoreFileCopyError ) throw; }
            }
			
            DirectoryInfo[] dirsInfo = dirInfo.GetDirectories();
			for ( int j = 0; j < dirsInfo.Length; j++ )
			{
				copyDirectory( DirectoryHelper.addMissingBackslash( sourceDirectory ) + dirsInfo[ j ].Name, newDestinationDirectory, ignoreFileCopyError );
			}
		}

		public static void copyDirectoryContent( string sourceDirectory, string destinationDirectory )
		{
			copyDirectoryContent( sourceDirectory, destinationDirectory, false );
		}

		public static void copyDirectoryContent( string sourceDirectory, string destinationDirectory, bool ignoreFileCopyError)
		{
			Trace.LogEnter("DirectoryHelper", "copyDirectoryContent", "{0}, {1}", sourceDirectory, destinationDirectory);
			//check if destinationDirectory ends with \ - delete the last \ in this case
			if(destinationDirectory.LastIndexOf(@"\") == destinationDirectory.Length - 1)
				destinationDirectory = destinationDirectory.Substring(0, destinationDirectory.Length - 1);
			
			//check if sourceDirectory ends with \ - delete the last \ in this case
			int i = sourceDirectory.LastIndexOf(@"\");
			if(i == sourceDirectory.Length - 1)
			{
				sourceDirectory = sourceDirectory.Substring(0, sourceDirectory.Length - 1);
				i = sourceDirectory.LastIndexOf(@"\");
			}

			// Unlike copyDirectory, files land directly in destinationDirectory, which must
			// already exist. Subfolders are copied with their names.
			DirectoryInfo dirInfo = new DirectoryInfo( sourceDirectory );
            FileInfo[] filesInfo = dirInfo.GetFiles();
            for ( int j = 0; j < filesInfo.Length; j++ )
            {
                try { copyFileWithReadOnlyClear( DirectoryHelper.addMissingBackslash( sourceDirectory ) + filesInfo[ j ].Name, DirectoryHelper.addMissingBackslash( destinationDirectory ) + filesInfo[ j ].Name ); }
				catch { if( !ignoreFileCopyError ) throw; }
            }
			
            DirectoryInfo[] dirsInfo = dirInfo.GetDirectories();
			for ( int j = 0; j < dirsInfo.Length; j++ )
			{
				copyDirectory( DirectoryHelper.addMissingBackslash( sourceDirectory ) + dirsInfo[ j ].Name, destinationDirectory, ignoreFileCopyError );
			}
		}

		public static void copyDirectoryContent( string sourceDirectory, string destinationDirectory, List<string> excludeFilesWithExtension )
		{
			Trace.LogEnter("DirectoryHelper", "copyDirectoryContent", "{0}, {1}", sourceDirectory, destinationDirectory);
			string[] dirs = System.IO.Directory.GetDirectories( sourceDirectory );
			if( dirs != null )
			{
				foreach( string dir in dirs )
				{
					string dirName = getLastDirectoryName( dir );
					string newDestDir = Path.Combine( destinationDirectory, dirName );
					// This overload creates each destination subfolder and skips files whose
					// extension, including the dot, is in the exclude list.
					Directory.CreateDirectory( newDestDir );
					copyDirectoryContent( dir, newDestDir, excludeFilesWithExtension );
				}
			}
			string[] files = System.IO.Directory.GetFiles( sourceDirectory, "*.*" );
			if( files != null )
			{
				foreach( string file in files )
				{
					if( !string.IsNullOrEmpty( file ) )
					{
						if( excludeFilesWithExtension == null || StringHelper.IndexOf( excludeFilesWithExtension, Path.GetExtension( file ) ) == -1 )
						{
							string destFilePath = Path.Combine( destinationDirectory, Path.GetFileName( file ) );
							// This overwrites existing files but does not clear read-only flags,
							// so a read-only target can make the copy fail.
							copyFile( file, destFilePath );
						}
					}
				}
			}
		}
		#endregion
		public static string getApplicationDirectory()
		{
			Trace.LogEnter("DirectoryHelper", "getApplicationDirectory");
			return System.AppDomain.CurrentDomain.BaseDirectory;
		}

		///<summary>
		///used only in RecognitionService!
		///</summary>
		///<param name="dictationFilePath">Path of the dictation file</param>
		///<returns>
		///tru if it is dragon... of nuance dictation file
		///</returns>
		public static bool IsDragonDictation(string dictationFilePath)
		{
			Trace.LogEnter("DirectoryHelper", "IsDragonDictation", "{0}", dictationFilePath);
			// Throws when the path is null. The comparison is case-insensitive through
			// lowercasing.
			if( Path.GetExtension(dictationFilePath).ToLower() == ".dra" )
			{
				return true;
			}
			return false;
		}

		public static bool HasStandardDssDictationExtension(string dictationFilePath)
		{
			return Path.GetExtension(dictationFilePath).ToLower() == ".dss";
		}

        public static bool HasDs2DictationExtension(string dictationFilePath)
        {
            return Path.GetExtension(dictationFilePath).ToLower() == ".ds2";
        }

		/// <summary>
		/// returns true if the given path is located on the transcriptionist's local hard disk
		/// </summary>
        [ResourceConsumption(ResourceScope.Machine)]
		public static bool IsOnLocalDrive(string path)
		{
			Trace.LogEnter("DirectoryHelper", "IsOnLocalDrive", "{0}", path);
			return ObjectFactory.GetInstance<CoreIOOperation>(true).IsOnLocalDrive(path);
		}

		/// <summary>
		/// checks if the given file has an executable extension
		/// </summary>
		/// <param name="sFullFileName"></param>
		/// <returns></returns>
		public static bool isFileExecutable( string sFullFileName )
		{
			Trace.LogEnter("DirectoryHelper", "isFileExecutable", "{0}", sFullFileName);
            if (sFullFileName == null) return false;
			// Goes through getFileExtension, so names shorter than three characters are never
			// reported as executable.
			return isFileExtensionExecutable( getFileExtension( sFullFileName, false ) );			
		}

		public static bool isPathAccessible( string sPath )
		{
			Trace.LogEnter("DirectoryHelper", "isPathAccessible", "{0}", sPath);
			if( string.IsNullOrEmpty( sPath ) )
				return false;

			DirectoryInfo directoryInfo = new DirectoryInfo( sPath );

			try 
			{
				// Reading Attributes forces an access check. An unreachable or denied path throws
				// here and reports false.
				FileAttributes attr = directoryInfo.Attributes;
			}
			catch (Exception) 
			{
				return false;
			}
            return directoryInfo.Exists;
        }
        
        public static bool isFileAccessible(string sFilePath)
		{
			Trace.LogEnter("DirectoryHelper", "isFileAccessible", "{0}", sFilePath);
			if(!CommonFastFileExists(sFilePath))
                return false;
			FileStream fs=null;
			try
			{
				// Opening for read without a FileShare argument also fails when another process
				// has the file open for writing.
				fs=new FileStream( sFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read );
			}
			catch(Exception ex)
			{
				Trace.LogError( ex );
				return false;
			}
			finally
			{
				if(fs!=null)
					fs.Close();
			}
			return true;
		}
        /// <summary>
        /// does not check for file existence, it is just takes a check for a specific extension - this list is the short list of executable files
        /// </summary>
        /// <param name="sFileExtension"></param>
        /// <returns></returns>
		public static bool isFileExtensionExecutable( string sFileExtension )
		{
			Trace.LogEnter("DirectoryHelper", "isFileExtensionExecutable", "{0}", sFileExtension);
			// The comparison is made without the dot and in lowercase: "EXE" matches, but ".exe"
			// does not.
			return ( sFileExtension != null ) && m_collExecutableFileExtensions.Contains( sFileExtension.ToLower() );
		}

		public static string createExportJobFileName( string exportFilePath, string fileName )
		{
			Trace.LogEnter("DirectoryHelper", "createExportJobFileName", "{0}, {1}", exportFilePath, fileName);
			return getFileNameWithoutExtension( exportFilePath ) + "_" + fileName ;
		}

		public static bool dirCompareByPath( string dir1 ,string dir2 )
		{
			Trace.LogEnter("DirectoryHelper", "dirCompareByPath", "{0}, {1}", dir1, dir2);
			// Case-insensitive, and a trailing backslash does not matter. No normalisation happens
			// otherwise, so "C:\a\..\b" differs from "C:\b".
			return addMissingBackslash( dir1 ).ToLower() == addMissingBackslash( dir2 ).ToLower();
		}

		private static readonly int BIG_FILE_COMPARE = 512 * 1024; 
		private static readonly int BUFF_SIZE_COMPARE = 4 * 1024; 

		public static bool fileCompareByContentRandomly( string file1, string file2 )
		{
			Trace.LogEnter("DirectoryHelper", "fileCompareByContentRandomly", "{0}, {1}", file1, file2);
			
			long lFileLength1 = new FileInfo(file1).Length;
			long lFileLength2 = new FileInfo(file2).Length;

			if( lFileLength1 != lFileLength2 ) return false;
			// Equal lengths are checked first. Two empty files are equal.
			if( lFileLength1 == 0 ) return true;

			Random rand = new Random();
			int irand = 0;

			using( FileStream fs1 = new FileStream(file1, System.IO.FileMode.Open, System.IO.FileAccess.Read) )
			{
				using( FileStream fs2 = new FileStream(file2, System.IO.FileMode.Open, System.IO.FileAccess.Read) )
				{
					do
					{
						// Each step skips 8192 to 12287 bytes and compares one byte at the new
						// position. Reaching the end is reported as "equal", so true here only
						// means that no difference was found in the sample.
						irand = rand.Next( BUFF_SIZE_COMPARE ) + BUFF_SIZE_COMPARE * 2;

						if( fs1.Position + irand < lFileLength1 )
							fs1.Seek( irand, System.IO.SeekOrigin.Current );
						else
							return true;

						if( fs2.Position + irand < lFileLength2 )
							fs2.Seek( irand, System.IO.SeekOrigin.Current );
						else
							return true;
					}
					while( fs1.ReadByte() == fs2.ReadByte() );

					return false;
				}
			}
		}

		public static bool fileCompareByContent( string file1, string file2, bool useRandomFirstIfBigFile )
		{
			Trace.LogEnter("DirectoryHelper", "fileCompareByContent", "{0}, {1}, {2}", file1, file2, useRandomFirstIfBigFile);
			long lFileLength1 = new FileInfo(file1).Length;
			long lFileLength2 = new FileInfo(file2).Length;

			if( lFileLength1 != lFileLength2 ) return false;
			// The sampled check is only a fast rejection. When it passes, the full byte-by-byte
			// comparison below still runs.
			if( useRandomFirstIfBigFile && lFileLength1 > BIG_FILE_COMPARE )
				if( !fileCompareByContentRandomly( file1, file2 ) ) return false;

			// Reduce nasty hidden timestamp of ds standard/zero files at bytes 534-545 
			bool bIsDss = Path.GetExtension( file1 ).ToLower() == ".dss" || Path.GetExtension( file1 ).ToLower() == ".ds2" ;

			if( lFileLength1 == 0 ) return true;

			int i, ir1, ir2;
			int nTimeStampRede=0;
			using( FileStream fs1 = new FileStream( file1, System.IO.FileMode.Open, System.IO.FileAccess.Read ) )
			{
				using( FileStream fs2 = new FileStream( file2, System.IO.FileMode.Open, System.IO.FileAccess.Read ) )
				{
					i = 0;
					nTimeStampRede=0;
					byte[] buff1 = new byte[BUFF_SIZE_COMPARE];
					byte[] buff2 = new byte[BUFF_SIZE_COMPARE];
					while( true )
					{
						ir1 = fs1.Read( buff1, 0, BUFF_SIZE_COMPARE );
						ir2 = fs2.Read( buff2, 0, BUFF_SIZE_COMPARE );

						// Reads from local files normally fill the buffer, so unequal counts are
						// treated as a difference rather than read again.
						if( ir1 != ir2 ) return false;
						if( ir1 == 0 ) return true;

						for( int j = 0; j < ir1; j++ )
						{		
							// i is the absolute offset of the buffer start, so the ignored range
							// is found correctly across buffer boundaries.
							nTimeStampRede=i+j;
							if( !bIsDss || nTimeStampRede < 534 || nTimeStampRede > 545 )
								if( buff1[j] != buff2[j] ) return false;
						}
						i += ir1;
					}
				}
			}
		}

		/// <summary>
		/// uses default list of system variables
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string resolvePath(string path)
		{
			Trace.LogEnter("DirectoryHelper", "resolvePath", "{0}", path);
			return resolvePath( path, m_arrFolderVariable );
		}

		public static string resolvePath(string path, SystemVariable[] variables)
		{
			Trace.LogEnter("DirectoryHelper", "resolvePath", "{0}", path);
			// Without variables, the path is returned unchanged and not lowercased.
			if (variables == null)
				return path;
			// The whole path is lowercased first, while the substituted values keep their own
			// case. For example, "%HOME%\Docs" with a Path variable %home% = "D:\User" becomes
			// "D:\User\docs".
			path = path.ToLower();
			foreach (SystemVariable var in variables)
			{
				// String variables are replaced anywhere in the path, in list order, so a value
				// may contain a later variable's ID that is then replaced too.
				if (var.Type == VariableType.String && path.Contains(var.ID.ToLower()))
					path = path.Replace(var.ID.ToLower(), var.Value);
				else
					if (var.Type == VariableType.Path && path.StartsWith(var.ID.ToLower()))
				{
					if (string.IsNullOrEmpty(var.Value))
						return "";

					// skip possible back slashes
					string s = path.Substring(var.ID.Length).TrimStart(new char[] { '\\' });
					path = addMissingBackslash(var.Value) + s;
				}
			}

			return path;
		}

		/// <summary>
		/// fills enterpriste file system variables
		/// </summary>
		/// <param name="sysDefFile"></param>
		/// <param name="userName"></param>
		public static SystemVariable[] FillEnterpriseVariableList(string sysDefFile, string userName)
		{
			Trace.LogEnter("DirectoryHelper", "FillEnterpriseVariableList", "{0}, {1}", sysDefFile, userName);

			if (string.IsNullOrWhiteSpace(sysDefFile))
			{
				return new SystemVariable[0];
			}
			// Only the first value of the setting is used, read for the author role regardless of
			// the user's role.
			StringCollection settingValue = SettingsXMLHelper.GetSettingValue(sysDefFile, 
				SettingIDs.Enterprise_System_Variables.ID, enWorklistUserRoleEnum.Author);

			if (settingValue != null && settingValue.Count > 0)
			{
				string enterPriseVariables = settingValue[0];
				return GetSystemVariablesForUserFromSettingValue(userName, enterPriseVariables);
			}
			else
			{
				return new SystemVariable[0];
			}
		}

        public static SystemVariable[] GetSystemVariablesForUserFromSettingValue(string userName, string settingValue)
        {
            if (!string.IsNullOrWhiteSpace(settingValue))
            {
                VariableList variablesList;
                try
                {
                    variablesList = new VariableList();

                    // Never true, because whitespace-only values were excluded above, so
                    // InitializeDefaults is not reached from here.
                    if (string.IsNullOrEmpty(settingValue))
                    {
                        variablesList.InitializeDefaults();
                    }
                    else
                    {
                        variablesList.fromBase64(settingValue);
                    }

                    // we need to fetch LOCAL_WORK_DIR still before user is even logged in and cannot provide his settings.
                    // use the user name based on client profile and set the USERNAME variable manually.
                    // later, after user is logged in and his own settings can be used, the USERNAME variable will be
                    // replaced by -to the user's own login name.
                    if (!string.IsNullOrEmpty(userName))
                    {
                        // Each name is replaced at the same index so that list order is preserved,
                        // because resolvePath applies variables in order.
                        foreach (string varName in new string[] { "%USERNAME%", "%LOGON_USERNAME%" })
                        {
                            int index = variablesList.IndexOf(varName);
                            if (index != -1)
                            {
                                variablesList.RemoveAt(index); 
                                variablesList.Add(new SystemVariable(varName, VariableType.String, userName), index); 
                            }
                        }
                    }
                    return variablesList.ToArray();
                }
                catch (System.Exception ex)
                {
                    // Decoding errors are logged and rethrown, so a corrupt setting fails the
                    // caller instead of yielding an empty list.
                    Trace.LogError(ex);
                    throw;
                }
            }
            return new SystemVariable[0];
        }

		/// <summary>
		/// fills enterpriste file system variables
		/// </summary>
		/// <param name="sysDefFile"></param>
		/// <param name="userName"></param>
		public static void InitializeEnterpriseVariableList(string sysDefFile, string userName)
		{
			Trace.LogEnter("DirectoryHelper", "InitializeEnterpriseVariableList", "{0}, {1}", sysDefFile, userName);
			FolderVariables = FillEnterpriseVariableList(sysDefFile, userName);
		}

		/// <summary>
		/// creates a directory within the given timeout
		/// </summary>
        /// <param name="path"></param>
        /// <param name="timeOutMillisec"></param>
		/// <returns></returns>
		public static bool createDirectoryWithTimeOut(string path, int timeOutMillisec = 1000)
		{
			Trace.LogEnter("DirectoryHelper", "createDirectoryWithTimeOut", "{0}, {1}", path, timeOutMillisec);
			return ObjectFactory.GetInstance<CoreIOOperation>(true).DirectoryCreateWithTimeOut(path, timeOutMillisec);
		}

		public static ServiceUrlValidationResult ValidateServiceUrl(string url)
		{
			Trace.LogEnter("DirectoryHelper", "ValidateServiceUrl");
			if (string.IsNullOrEmpty(url) || string.IsNullOrWhiteSpace(url))
			{
				return ServiceUrlValidationResult.Empty;
			}
			//allowed protocol, HTTP or HTTPS, must start from beginning of string
			if (!url.StartsWith(HttpPrefix) && !url.StartsWith(HttpsPrefix))
			{
				return ServiceUrlValidationResult.WrongProtocol;
			}

			else if ((url.StartsWith(HttpPrefix) && url.Length == HttpPrefix.Length)
				|| (url.StartsWith(HttpsPrefix) && url.Length == HttpsPrefix.Length))
			{
				return ServiceUrlValidationResult.MissingDomain;
			}
			// whitespaces not allowed
			else if (url.Any(y => char.IsWhiteSpace(y)))
			{
				return ServiceUrlValidationResult.HasWhitespaces;
			}

			return ServiceUrlValidationResult.Valid;

		}

		/// <summary>
		/// Directory.Delete without recursion needs the folder to be empty, which the file deletion
		/// and recursion above ensure.
		/// </summary>
		private static void deleteDirectoryRecursive(string dirPath)
		{
			deleteFilesFromDirectory(dirPath, true);
			string[] subDirectories = Directory.GetDirectories(dirPath);
			if (subDirectories == null) return;
			foreach (string d in subDirectories)
			{
				deleteDirectoryRecursive(d);
			}
			Directory.Delete(dirPath);
		}

		#endregion directory functions
		#endregion static methods
	}
}
