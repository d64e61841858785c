/*
 * A single shared client reaches the back-end statistics service over .NET Remoting TCP, caches
 * the statistics definitions it offers, runs them and keeps a local copy of a user's saved
 * reports. Initialize stores the UI language as session data and calls Connect, which registers a
 * client channel once, builds the server URL, gets a proxy and fills the caches through
 * InitializeStatistics. ReInitialize unregisters the channel and runs Initialize again. The
 * saved-report methods call the server first and then update SavedReports locally, so a failed
 * remote call leaves the local copy unchanged.
 */
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.Core.Communication.Remoting;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager
{
	public sealed class StatisticsServerManager
	{
		#region Fields
		/// <summary>
		/// Created once by the static constructor and handed out through I.
		/// </summary>
		private static StatisticsServerManager m_instance;
		/// <summary>
		/// Kept so ReInitialize can unregister the same channel later.
		/// </summary>
		private TcpClientChannel m_tcpClientChannel = null;
		private IStatistics m_stat = null;
		/// <summary>
		/// Lets repeated Connect calls reuse the registered channel instead of registering a second
		/// one with the same name.
		/// </summary>
		private bool m_channelRegistered = false;
		/// <summary>
		/// Built from every array in m_allStatisticsByType, so GetStatistics can find a statistic
		/// of any type by its id.
		/// </summary>
		private Dictionary<StatisticsId, Statistics> m_allStatistics = null;//All available Statistics from the server
		/// <summary>
		/// After resetStatisticsLists every StatisticsType key holds at least an empty array, so
		/// the typed properties find their key once Connect has run.
		/// </summary>
		private Dictionary<StatisticsType, Statistics[]> m_allStatisticsByType = null;//All available Statistics by types
		private Dictionary<string, string[]> m_htColumnValues = null;//Stores the column values by column name
		/// <summary>
		/// Language data set as remoting session data before remote calls; replaced by Initialize
		/// and RunStatistics.
		/// </summary>
		private RemotingContextData m_sessData = null;
		/// <summary>
		/// True only after Initialize has completed without an exception.
		/// </summary>
		private bool m_isInitialized = false;
		#endregion

		#region Constructors
		private StatisticsServerManager()
		{
			// Cache for GetOptionalColumnDisplayName, filled on first lookup of each resource id.
			_optionalColumnsDisplayName = new Dictionary<string, string>();
		}

		static StatisticsServerManager()
		{
			m_instance = new StatisticsServerManager();
		}
		#endregion

		#region Public Properties

		public bool DictationMethodStatisticsSupported { get; private set; }

		/// <summary>
		/// This property and the three below read the type dictionary, which is null until Connect
		/// has run.
		/// </summary>
		public Statistics[] AuthorStatistics
		{
			get
			{
				return m_allStatisticsByType[StatisticsType.AUTHOR];
			}
		}

		public Statistics[] TranscriptionStatistics
		{
			get
			{
				return m_allStatisticsByType[StatisticsType.TRANSCRIPTIONIST];
			}
		}

		public Statistics[] OtherStatistics
		{
			get
			{
				return m_allStatisticsByType[StatisticsType.OTHER];
			}
		}

		public Statistics[] DictationStatistics
		{
			get
			{
				return m_allStatisticsByType[StatisticsType.DICTATION];
			}
		}

		/// <summary>
		/// Any defined StatisticsType is a key after the reset, so this returns at least an empty
		/// array.
		/// </summary>
		public Statistics[] GetDictationStatisticsListByType(StatisticsType type)
		{
			return m_allStatisticsByType[type];
		}

		public SavedReport[] SavedReports { get; private set; }

		#endregion
		#region Public Methods
		public void Initialize()
		{
			Trace.LogEnter("StatisticsManager", "Initialize()");
			try
			{
				//Create sessData with two letter ISO language names, e.g. "en-US" is converted to "en"
				m_sessData = new RemotingContextData(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);

				//Set session data
				RemotingContextData.SetSessionData(m_sessData);

				//Connect to server
				this.Connect();
				m_isInitialized = true;
			}
			catch
			{
				// Clears the flag even if an earlier call succeeded, so IsInitialized reports the
				// latest attempt; the exception is still passed on.
				m_isInitialized = false;
				throw;
			}
		}

		private void Connect()
		{
			Trace.LogEnter("StatisticsManager", "Connect()");
			if (!m_channelRegistered)
			{
				m_tcpClientChannel = new TcpClientChannel("SpExecStatisticsTcp", null);
				ChannelServices.RegisterChannel(m_tcpClientChannel, false);
				m_channelRegistered = true;
			}
			string backEndServerName = ConfigurationManager.Instance.BackEndServerName.Trim();
			// Wraps an IPv6 literal so the port colon can be told apart, e.g. "fe80::1" becomes
			// "[fe80::1]"; a name already starting with "[" is left as is.
			if (backEndServerName.Contains(":") && !backEndServerName.StartsWith("[")) backEndServerName = "[" + backEndServerName + "]";
			string url = "tcp://" + backEndServerName + ":" + ConfigurationManager.Instance.BackEndServerPort.Trim() + "/StatisticsInterface.rem";
			m_stat = null;
			m_stat = (IStatistics)Activator.GetObject(typeof(IStatistics), url);
			this.InitializeStatistics();
		}

		public void ReInitialize()
		{
			Trace.LogEnter("StatisticsManager", "ReInitialize()");
			try
			{
				//Unregister channel
				try
				{
					// Any error here is ignored, for example when no channel was ever registered,
					// so reinitialising still goes ahead.
					ChannelServices.UnregisterChannel(m_tcpClientChannel);
				}
				catch { }

				// Makes Connect register a new channel.
				m_channelRegistered = false;
				this.Initialize();
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
				throw;
			}
		}

		private void InitializeStatistics()
		{
			Trace.LogEnter("StatisticsManager", "InitializeStatistics");

			// The caches are reset before the connection check, so when the server is not
			// connected every type maps to an empty array and m_allStatistics stays empty.
			this.resetStatisticsLists();
			m_htColumnValues = new Dictionary<string, string[]>();

			if (this.IsConnected)
			{
				m_allStatisticsByType[StatisticsType.AUTHOR] = m_stat.AuthorStatistics;
				m_allStatisticsByType[StatisticsType.TRANSCRIPTIONIST] = m_stat.TranscriptionistStatistics;
				m_allStatisticsByType[StatisticsType.SPECIAL] = m_stat.SpecialStatistics;
				m_allStatisticsByType[StatisticsType.OTHER] = m_stat.OtherStatistics;
				m_allStatisticsByType[StatisticsType.DICTATION] = m_stat.DictationStatistics; // Added new Statistics type for listing Statistics for Dictations

				// Runs before the id map is filled so that DICTATION_METHODS entries are included
				// when supported.
				this.InitializeStatistics2();

				foreach (KeyValuePair<StatisticsType, Statistics[]> pair in m_allStatisticsByType)
				{
					foreach (Statistics stat in pair.Value)
					{
						// Add throws on an id already present, which makes Initialize fail if two
						// statistics share an id.
						m_allStatistics.Add(stat.Id, stat);
					}
				}
			}
		}

		private void InitializeStatistics2()
		{
			// When the cast gives null, or the call throws a RemotingException, the flag stays
			// false and DICTATION_METHODS keeps its empty array; any other exception type
			// propagates.
			var stat2 = m_stat as IStatistics2;
			this.DictationMethodStatisticsSupported = false;
			try
			{
				if (stat2 != null)
				{
					m_allStatisticsByType[StatisticsType.DICTATION_METHODS] = stat2.DictationMethodStatistics;
					this.DictationMethodStatisticsSupported = true;
				}
			}
			catch (RemotingException ex)
			{
				Trace.LogError("Remoting exception when querying m_stat2.DictationMethodStatistics! DictationMethodStatistics are now DISABLED!");
				Trace.LogError(ex.ToString());
			}
		}

		private void resetStatisticsLists()
		{
			m_allStatisticsByType = new Dictionary<StatisticsType, Statistics[]>();
			foreach (StatisticsType type in Enum.GetValues(typeof(StatisticsType)))
			{
				m_allStatisticsByType[type] = new Statistics[] { };
			}
			m_allStatistics = new Dictionary<StatisticsId, Statistics>();
		}

		public DataTable RunStatistics(Statistics stat)
		{
			Trace.LogEnter("StatisticsManager", "RunStatistics");
			DataTable outTable = null;
			try
			{
				// Returns null when the server reports that it is not connected.
				if (m_stat.IsConnected())
				{
					//Create sessData with current ui culture ISO name.
					m_sessData = new RemotingContextData(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
					this.SetClientParameters(stat);
					outTable = m_stat.RunStatistics(stat);
				}
			}
			catch
			{
				throw;
			}

			return outTable;
		}

		private void SetClientParameters(Statistics stat)
		{
			Trace.LogEnter("StatisticsManager", "SetClientParameters");
			RemotingContextData.SetSessionData(m_sessData);
			if (stat.Id == StatisticsId.List_of_documents__Nuance)
			{
				//Set current datetime info.
				DateTime dtNow = DateTime.Now;
				// Overwrites the stored time when the key exists, since Add would throw on a
				// duplicate key.
				if (stat.ClientParameters.ContainsKey(Constants.CLIENT_PARAMETERS_KEY_DATE_TIME_NOW))
				{
					stat.ClientParameters[Constants.CLIENT_PARAMETERS_KEY_DATE_TIME_NOW] = dtNow;
				}
				else
				{
					stat.ClientParameters.Add(Constants.CLIENT_PARAMETERS_KEY_DATE_TIME_NOW, dtNow);
				}
			}
			// Need to send back selected optional columns to server (which we are keeping for each Member of Worklist)
			// Do only if stat is "Work Lists Member" statistics
			if (stat.ViewType == ViewType.WorkList2 && StatisticsFrmManager.I.OptionalColumnsVisibility != null)
			{
                // A new table replaces ClientParameters, so for WorkList2 views only the
                // optional-column entry is sent.
                stat.ClientParameters = new System.Collections.Hashtable();
                stat.ClientParameters.Add(Constants.CLIENT_PARAMETERS_KEY_OPTIONAL_COLUMNS, StatisticsFrmManager.I.OptionalColumnsVisibility);
			}
		}

		public CmbItemBase[] GetColumnValues(StatisticsId statId, string columnName, bool addFilterItem)
		{
			Trace.LogEnter("StatisticsManager", "GetColumnValues");
			object[] columnValues = m_stat.GetDataByColumnName(statId, columnName);
			List<CmbItemBase> columnValueList = new List<CmbItemBase>();
			// With the filter item requested, three server values give four items, the filter item
			// first.
			if (addFilterItem)
			{
				columnValueList.Add(new CmbItemFilter());
			}
			foreach (object value in columnValues)
			{
				columnValueList.Add(new CmbItemValue(value.ToString()));
			}
			return columnValueList.ToArray();
		}

		public Statistics GetStatistics(StatisticsId statId)
		{
			Trace.LogEnter("StatisticsManager", "GetStatistics");
			// Throws KeyNotFoundException for an id the server did not list.
			return m_allStatistics[statId];
		}

		public string GetOptionalColumnDisplayName(OptionalColumn column)
		{
			Trace.LogEnter("StatisticsManager", "GetOptionalColumnDisplayName");
			// Only the first request for a resource id goes to the server. The cache is not
			// cleared by ReInitialize, so a name keeps the language of its first lookup.
			if (! _optionalColumnsDisplayName.ContainsKey(column.ResId))
			{
				_optionalColumnsDisplayName[column.ResId] = GetLocalizedString(column.ResId);
			}
			return _optionalColumnsDisplayName[column.ResId];
		}

		public ParamItem[] CloneFilters(ParamItem[] filters)
		{
			Trace.LogEnter("StatisticsManager", "CloneFilters");
			// Each element is cloned into a new array in the same order.
			ParamItem[] filtersClone = new ParamItem[filters.Length];
			int i = 0;
			foreach (ParamItem filterItem in filters)
			{
				filtersClone[i] = (ParamItem)filterItem.Clone();
				i++;
			}
			return filtersClone;
		}

		public bool TestServerSettings(string backEndServerName, string backEndServerPort)
		{
			Trace.LogEnter("StatisticsManager", String.Format("TestServerSettings {0}:{1}", backEndServerName, backEndServerPort));
			bool isConnected = true;

			string backEndServerName2 = backEndServerName;
			// Builds the URL the same way as Connect, but without trimming, and creates its own
			// proxy, so m_stat and the caches are untouched.
			if (backEndServerName2.Contains(":") && !backEndServerName2.StartsWith("[")) backEndServerName2 = "[" + backEndServerName2 + "]";
			string url = "tcp://" + backEndServerName2 + ":" + backEndServerPort + "/StatisticsInterface.rem";
			IStatistics stat = (IStatistics)Activator.GetObject(typeof(IStatistics), url);
			// Exceptions from this call are not caught here.
			if (!stat.IsConnected())
			{
				isConnected = false;
			}

			return isConnected;
		}

		public string GetLocalizedString(string resId)
		{
			Trace.LogEnter("StatisticsManager", "GetLocalizedString");
			// Uses the language of the most recent m_sessData.
			return m_stat.GetLocalizedString(resId, m_sessData.LangId);
		}

		public void RefreshSavedReports(string username, bool canThrowException)
		{
			Trace.LogEnter("StatisticsManager", "RefreshSavedReports", "{0}, {1}", username, canThrowException);
			try
			{
				RemotingContextData.SetSessionData(m_sessData);
				SavedReports = m_stat.GetSavedReports(username);
			}
			catch
			{
				// A failed refresh always leaves SavedReports null; canThrowException only decides
				// whether the caller also sees the error.
				SavedReports = null;
				if (canThrowException)
				{
					throw;
				}
			}
		}

		public void RenameSavedReport(string username, SavedReport report, string newReportName)
		{
			Trace.LogEnter("StatisticsManager", "RenameSavedReport", "{0}, {1}, {2}", username, report.Name, newReportName);
			m_stat.RenameSavedReport(username, report, newReportName);
			// Matches the cached report by name, ignoring case, and renames it in place only after
			// the server call returned.
			SavedReport x = SavedReports.FirstOrDefault(poolItem => string.Compare(poolItem.Name, report.Name, true) == 0);
			if(x != null)
			{
				x.Name = newReportName;
			}
		}

		public void SaveReport(string username, SavedReport report, bool overwrite)
		{
			Trace.LogEnter("StatisticsManager", "SaveReport", "{0}, {1}, {2}", username, report.Name, overwrite);
			m_stat.SaveReport(username, report, overwrite);
			// Needs SavedReports to be non-null, as left by a successful RefreshSavedReports.
			List<SavedReport> reportList = new List<SavedReport>(SavedReports);
			if (overwrite)
			{
				// A case-insensitive name match is updated in place and the method returns;
				// without a match the report is appended even when overwrite was requested.
				SavedReport x = reportList.FirstOrDefault(poolItem => string.Compare(poolItem.Name, report.Name, true) == 0);
				if (x != null)
				{
					x.Filters = report.Filters;
					x.StatisticsId = report.StatisticsId;
					x.StatisticsName = report.StatisticsName;
					x.VisibleColumns = report.VisibleColumns;
					return;
				}
			}
			reportList.Add(report);
			SavedReports = reportList.ToArray();
		}

		public void DeleteSavedReport(string username, SavedReport report)
		{
			Trace.LogEnter("StatisticsManager", "DeleteSavedReport", "{0}, {1}", username, report.Name);
			m_stat.DeleteSavedReport(username, report);
			// Reloads the list from the server rather than removing the entry locally; a failed
			// reload is not raised and leaves SavedReports null.
			RefreshSavedReports(username, false);
		}
		#endregion

		#region Public Consts
		public bool IsConnected
		{
			get
			{
				// False without a proxy; otherwise each read asks the server.
				if (m_stat != null)
				{
					return m_stat.IsConnected();
				}
				return false;

			}
		}

		public bool IsInitialized
		{
			get
			{
				return m_isInitialized;
			}
		}

		public static StatisticsServerManager I
		{
			get
			{
				return m_instance;
			}
		}
		#endregion

		#region Fields (private)
		private Dictionary<string, string> _optionalColumnsDisplayName;
		#endregion
	}
}
