/*
 * Keeps the most recent To, Cc and Bcc address entries in memory and stores them as key/value rows
 * in an XML file. It also provides a one-shot timer that raises an event. MailAddressHistory holds
 * three string arrays: LoadMailHistory fills them from the file through SettingsTable,
 * AddEmailAddressList pushes a new entry to the front of one list, and SaveMailHistory writes all
 * three back as rows keyed "To0" to "Bcc4". SettingsTable wraps one DataTable of a caller-supplied
 * DataSet, with an ID column as primary key, and looks rows up through a view sorted by ID. Its
 * Initialize must be called before any other member. DeliveryTimer wraps a System.Timers.Timer
 * that fires once after its interval and then raises evHandleDeliveryTimer asynchronously.
 */
using System;
using System.Data;
using System.Timers;
using System.Collections;
using System.Windows.Forms;
using SpeechExec.Core.WinAPI;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Delivery.Exceptions;
// **************************************************************************************************************************************************************
namespace ValdeZa.SpeechExec.Delivery
{
	/// <summary>
	/// Helper class for mail address histories.
	/// </summary>
	public class MailAddressHistory
	{
		//------------------------------------------------------------------
		//	MainEmailAdresses
		//------------------------------------------------------------------

		private string				m_sMailHistoryFileFullPath;

		/// <summary>
		/// The in-memory histories, newest entry first, with at most HISTORY_LENGTH entries each;
		/// they are null until LoadMailHistory or an add fills them, and stay null when loading
		/// finds no usable file.
		/// </summary>
		string[]					slToAddresses;
		string[]					slCcAddresses;
		string[]					slBccAddresses;

		//------------------------------------------------------------------
		//	HistoryEmailAdresses
		//------------------------------------------------------------------

		String PREFIX_TO = "To";
		/// <summary>
		/// Together with PREFIX_TO these form the row IDs by appending the slot number, so "Cc"
		/// with slot 2 becomes "Cc2"; a file saved under other prefixes yields empty lists when
		/// loaded.
		/// </summary>
		String PREFIX_CC = "Cc";
		String PREFIX_BCC = "Bcc";
		/// <summary>
		/// Number of slots read and written per address type, and the cap applied when adding; with
		/// 5, the IDs run from "To0" to "To4".
		/// </summary>
		int HISTORY_LENGTH = 5;

		//==============================================================================================================================================================
		//	public enums
		//==============================================================================================================================================================

		public enum enEMailAddressType
		{
			/// <summary>
			/// Selects which of the three arrays a call reads or replaces.
			/// </summary>
			nTo,
			nCc,
			nBcc
		};

		//==============================================================================================================================================================
		//	public methods
		//==============================================================================================================================================================

		public MailAddressHistory()
		{
			Trace.LogEnter("MailAddressHistory", "MailAddressHistory");

			// The path stays empty until Initialize; with an empty path the FileInfo constructor
			// throws, LoadMailHistory ends in its catch, and the lists stay null.
			m_sMailHistoryFileFullPath = "";
			slToAddresses = null;
			slCcAddresses = null;
			slBccAddresses = null;
		}

		/// <summary>
		/// Only stores the path; no file is touched until LoadMailHistory or SaveMailHistory runs.
		/// </summary>
		public void Initialize(string sEmailHistoryFileFullPath)
		{
			Trace.LogEnter("MailAddressHistory", "Initialize", "{0}", sEmailHistoryFileFullPath);

			m_sMailHistoryFileFullPath = sEmailHistoryFileFullPath;
		}

		/// <summary>
		/// Load the current email address history from text file into memory.
		/// </summary>
		public void LoadMailHistory()
		{
			Trace.LogEnter("MailAddressHistory", "LoadMailHistory");

			// Cleared first so that every early return below leaves all three lists null rather
			// than holding stale entries.
			slToAddresses = null;
			slCcAddresses = null;
			slBccAddresses = null;

			DataSet oDataSet = null;
			try
			{
				System.IO.FileInfo oFileInfo = new System.IO.FileInfo(m_sMailHistoryFileFullPath);
				// A missing or zero-length file counts as no history, not as an error.
				if (!(oFileInfo.Exists && oFileInfo.Length > 0))
				{
					return;
				}

				oDataSet = new DataSet();
				// ReadXml infers the tables from the file; any read or parse failure drops to the
				// catch, and the lists stay null.
				oDataSet.ReadXml(m_sMailHistoryFileFullPath);
			}
			catch
			{
				// Errors are intentionally ignored
				return;
			}

			SettingsTable oSettingsTable = new SettingsTable();
			// Wraps the loaded DataSet; the lookups below assume it holds a table and columns with
			// SettingsTable's default names.
			oSettingsTable.Initialize(oDataSet);

			ArrayList slArrayListTo = new ArrayList();
			ArrayList slArrayListCc = new ArrayList();
			ArrayList slArrayListBcc = new ArrayList();

			string s_identifier = "";
			String s_value = "";
			// Reads slots 0 to 4. A missing ID makes GetValue throw, which is treated like an
			// empty slot, and empty slots are skipped, so the list is compacted: To0="a", To1="",
			// To2="b" loads as ["a","b"].
			for (int i = 0; i < HISTORY_LENGTH; i = i + 1)
			{
				s_identifier = PREFIX_TO + i;
				try
				{
					s_value = oSettingsTable.GetValue(s_identifier);
				}
				catch
				{
					// Error are ignored
					s_value = "";
				}
				if (s_value.Length > 0)
				{
					slArrayListTo.Add(s_value);
				}
			}
			
			for (int i = 0; i < HISTORY_LENGTH; i = i + 1)
			{
				s_identifier = PREFIX_CC + i;
				try
				{
					s_value = oSettingsTable.GetValue(s_identifier);
				}
				catch
				{
					// Error are ignored
					s_value = "";
				}
				if (s_value.Length > 0)
				{
					slArrayListCc.Add(s_value);
				}
			}
			
			for (int i = 0; i < HISTORY_LENGTH; i = i + 1)
			{
				s_identifier = PREFIX_BCC + i;
				try
				{
					s_value = oSettingsTable.GetValue(s_identifier);
				}
				catch
				{
					// Error are ignored
					s_value = "";
				}
				if (s_value.Length > 0)
				{
					slArrayListBcc.Add(s_value);
				}
			}
			// The arrays end up empty, not null, when the file was read but holds no non-empty
			// entries for a type.
			slToAddresses = slArrayListTo.ToArray(typeof(string)) as string[];
			slCcAddresses = slArrayListCc.ToArray(typeof(string)) as string[];
			slBccAddresses = slArrayListBcc.ToArray(typeof(string)) as string[];
		}

		/// <summary>
		/// Save the memory based email history to a file.
		/// </summary>
		public void SaveMailHistory()
		{
			Trace.LogEnter("MailAddressHistory", "SaveMailHistory");

			DataSet oDataSet = null;
			SettingsTable oSettingsTable = null;

			try
			{
				// A fresh DataSet each time, so the written file holds only the settings table
				// filled below.
				oDataSet = new DataSet();
				oSettingsTable = new SettingsTable();
				oSettingsTable.Initialize(oDataSet);

				try
				{
					// On a new DataSet there is nothing to drop; creating the table is what lets
					// the AddValue calls below succeed.
					oSettingsTable.DropSettingsTable();
				}
				catch
				{
					// Error can be ignored
				}
				try
				{
					oSettingsTable.CreateSettingsTable();
				}
				catch
				{
					// Error can be ignored
				}

				string s_identifier = "";
				string s_value = "";

				// Always writes all five slots, padding with empty strings: ["a","b"] becomes
				// To0="a", To1="b" and To2 to To4="". A null list writes five empty values.
				for (int i = 0; i < HISTORY_LENGTH; i = i + 1)
				{
					s_identifier = PREFIX_TO + i;

					if (slToAddresses != null && slToAddresses.Length > i)
					{
						s_value = slToAddresses[i];
					}
					else
					{
						s_value = "";
					}
					oSettingsTable.AddValue(s_identifier, s_value);
				}

				for (int i = 0; i < HISTORY_LENGTH; i = i + 1)
				{
					s_identifier = PREFIX_CC + i;

					if (slCcAddresses != null && slCcAddresses.Length > i)
					{
						s_value = slCcAddresses[i];
					}
					else
					{
						s_value = "";
					}
					oSettingsTable.AddValue(s_identifier, s_value);
				}

				for (int i = 0; i < HISTORY_LENGTH; i = i + 1)
				{
					s_identifier = PREFIX_BCC + i;

					if (slBccAddresses != null && slBccAddresses.Length > i)
					{
						s_value = slBccAddresses[i];
					}
					else
					{
						s_value = "";
					}
					oSettingsTable.AddValue(s_identifier, s_value);
				}
				// Replaces the whole file. Any failure above, including a failed AddValue, is only
				// logged as a warning, and the file may then be left unwritten.
				oDataSet.WriteXml(m_sMailHistoryFileFullPath);
			}
			catch
			{
				// Errors are intentionally ignored
				Trace.LogWarning("SaveMailHistory() has failed.");
			}
		}

		/// <summary>
		/// Changes only the in-memory list; SaveMailHistory must be called to persist it, and
		/// obHasChanged tells the caller whether that is needed. An entry already present, compared
		/// ignoring case, leaves the list and its order unchanged and returns false.
		/// </summary>
		public void AddEmailAddressList(enEMailAddressType nAddressType, string sAddressList, out bool obHasChanged)
		{
			Trace.LogEnter("MailAddressHistory", "AddEmailAddressList", "{0}", sAddressList);

			ArrayList slEmailHistory = new ArrayList();
			
			obHasChanged = false;

			// Works on a separate list, so the stored array is replaced only once the new list is
			// complete.
			slEmailHistory = ReadCurrentHistory(nAddressType);
			if (ItemAlreadyInHistory(slEmailHistory, sAddressList))
			{
				return;
			}
			AddItemToHistory(ref slEmailHistory, sAddressList);
			RefreshInternalHistoryList(nAddressType, slEmailHistory);
			
			obHasChanged = true;
		}

		/// <summary>
		/// Returns the stored array itself, which is null before loading or after a failed load,
		/// and may be empty.
		/// </summary>
		public string[] GetEmailAddressHistory(enEMailAddressType nAddressType)
		{
			Trace.LogEnter("MailAddressHistory", "GetEmailAddressHistory");

			if (nAddressType == enEMailAddressType.nTo)
			{
				return slToAddresses;
			}
			else if (nAddressType == enEMailAddressType.nCc)
			{
				return slCcAddresses;
			}
			else if (nAddressType == enEMailAddressType.nBcc)
			{
				return slBccAddresses;
			}
			else
			{
				return null;
			}
		}

		//==============================================================================================================================================================
		//	protected methods
		//==============================================================================================================================================================

		protected ArrayList ReadCurrentHistory(enEMailAddressType nAddressType)
		{
			Trace.LogEnter("MailAddressHistory", "ReadCurrentHistory");

			// Copies at most HISTORY_LENGTH non-empty entries of the chosen array into a new list;
			// a null array yields an empty list.
			ArrayList slEmailHistory = new ArrayList();

			int i = 0;
			int j = 0;
			int k = 0;
			string s_value = "";

			if (nAddressType == enEMailAddressType.nTo)
			{
				for (i = 0; i < HISTORY_LENGTH; i = i + 1)
				{
					if (slToAddresses != null && i < slToAddresses.Length)
					{
						s_value = slToAddresses[i];
					}
					else
					{
						s_value = "";
					}
					if (s_value.Length > 0)
					{
						slEmailHistory.Add(s_value);
					}
				} // For i
			}
			else if (nAddressType == enEMailAddressType.nCc)
			{
				for (j = 0; j < HISTORY_LENGTH; j = j + 1)
				{
					if (slCcAddresses != null && j < slCcAddresses.Length)
					{
						s_value = slCcAddresses[j];
					}
					else
					{
						s_value = "";
					}
					if (s_value.Length > 0)
					{
						slEmailHistory.Add(s_value);
					}
				} // For j
			}
			else if (nAddressType == enEMailAddressType.nBcc)
			{
				for (k = 0; k < HISTORY_LENGTH; k = k + 1)
				{
					if (slBccAddresses != null && k < slBccAddresses.Length)
					{
						s_value = slBccAddresses[k];
					}
					else
					{
						s_value = "";
					}
					if (s_value.Length > 0)
					{
						slEmailHistory.Add(s_value);
					}
				} // For k
			}

			return slEmailHistory;
		}

		// Checks whether the item is already in the history.
		// If the item already exists a true will be returned.
		protected bool ItemAlreadyInHistory(ArrayList alEmailHistory, string sAddressList)
		{
			Trace.LogEnter("MailAddressHistory", "ItemAlreadyInHistory", "{0}", sAddressList);

			// A null history counts as no match.
			if (alEmailHistory == null)
			{
				return false;
			}
    
			int i;
			bool b_alreadyRefered = false;
			for (i = 0; i < alEmailHistory.Count; i = i + 1)
			{
				// Both sides are lower-cased, so "A@x" and "a@x" count as the same entry.
				if (alEmailHistory[i].ToString().ToLower() == sAddressList.ToLower())
				{
					b_alreadyRefered = true;
					break;
				}
			} //for i
			return b_alreadyRefered;
		}

		// Adds the new address to the list of existing ones.
		protected void AddItemToHistory(ref ArrayList alEmailHistory, string sAddressList)
		{
			Trace.LogEnter("MailAddressHistory", "AddItemToHistory", "{0}", sAddressList);

			// The newest entry goes to index 0, and trimming from the end drops the oldest:
			// [a,b,c,d,e] plus f gives [f,a,b,c,d].
			alEmailHistory.Insert(0, sAddressList);

			while (alEmailHistory.Count > HISTORY_LENGTH)
			{
				alEmailHistory.RemoveAt(alEmailHistory.Count - 1);
			}
		}

		protected void RefreshInternalHistoryList(enEMailAddressType nAddressType, ArrayList alEmailHistoryNew)
		{
			Trace.LogEnter("MailAddressHistory", "RefreshInternalHistoryList");

			switch (nAddressType)
			{
			case enEMailAddressType.nTo:
				slToAddresses = null;
				// Replaces the stored array with a new one built from the list; arrays handed out
				// earlier by GetEmailAddressHistory keep their old contents.
				slToAddresses = alEmailHistoryNew.ToArray(typeof(string)) as string[];
				break;
			case enEMailAddressType.nCc:
				slCcAddresses = null;
				slCcAddresses = alEmailHistoryNew.ToArray(typeof(string)) as string[];
				break;
			case enEMailAddressType.nBcc:
				slBccAddresses = null;
				slBccAddresses = alEmailHistoryNew.ToArray(typeof(string)) as string[];
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Helper class for .INI-file-like tables which are stored in a DataSet.
	/// </summary>
	public class SettingsTable
	{
		/// <summary>
		/// Default names for the table and its two string columns, used unless the properties are
		/// changed before use.
		/// </summary>
		const string DEFAULT_SETTINGS_TABLENAME				= "tblSettings";
		const string DEFAULT_SETTINGS_IDCOLUMNCAPTION		= "colID";
		const string DEFAULT_SETTINGS_VALUECOLUMNCAPTION	= "colVALUE";

		DataSet		m_oDataSet;
		string		m_sTableName;
		string		m_sIdColumnCaption;
		string		m_sValueColumnCaption;

		public SettingsTable()
		{
			Trace.LogEnter("SettingsTable", "SettingsTable");

			m_oDataSet = null;
			m_sTableName = DEFAULT_SETTINGS_TABLENAME;
			m_sIdColumnCaption = DEFAULT_SETTINGS_IDCOLUMNCAPTION;
			m_sValueColumnCaption = DEFAULT_SETTINGS_VALUECOLUMNCAPTION;
		}

		/// <summary>
		/// This and the two caption properties are read on every operation, so changing them after
		/// the table exists points later calls at a different table or column.
		/// </summary>
		public string TableName
		{
			get
			{
				return m_sTableName;
			}
			set
			{
				m_sTableName = value;
			}
		}

		public string IdColumnCaption
		{
			get
			{
				return m_sIdColumnCaption;
			}
			set
			{
				m_sIdColumnCaption = value;
			}
		}

		public string ValueColumnCaption
		{
			get
			{
				return m_sValueColumnCaption;
			}
			set
			{
				m_sValueColumnCaption = value;
			}
		}

		public void Initialize(DataSet oDataSet)
		{
			Trace.LogEnter("SettingsTable", "Initialize");

			// Every other method checks the stored DataSet and throws ExInternalError if
			// Initialize has not run.
			if (oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("Initialize(): Valid DataSet must be specified.");
				Trace.LogError(oEx);
				throw oEx;
			}
			m_oDataSet = oDataSet;
		}

		// Create the table "settings". If the table is already existent an exception will be thrown.
		public void CreateSettingsTable()
		{
			Trace.LogEnter("SettingsTable", "CreateSettingsTable");

			if (m_oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("CreateSettingsTable(): Initialize() must be called before.");
				Trace.LogError(oEx);
				throw oEx;
			}

			try
			{
				// The table will be generated
				DataTable oDataTable = new DataTable(TableName);

				// adding the columns
				oDataTable.Columns.Add(new DataColumn(IdColumnCaption, typeof(string)));
				oDataTable.Columns.Add(new DataColumn(ValueColumnCaption, typeof(string)));

				// The ID column is the primary key, so adding a second row with the same ID fails
				// with a constraint error, which AddValue reports as ExInternalError.
				DataColumn[] aColumns = new DataColumn[1] { oDataTable.Columns[IdColumnCaption] };
				oDataTable.PrimaryKey = aColumns;
				// Adding fails if the DataSet already holds a table with this name; that error is
				// wrapped in ExInternalError.
				m_oDataSet.Tables.Add(oDataTable);
			}
			catch (Exception e)
			{
				ExInternalError oEx = new ExInternalError("CreateSettingsTable(): Creation of table has failed.", e);
				Trace.LogError(oEx);
				throw oEx;
			}
		}

		// Drop the table "settings".
		public void DropSettingsTable()
		{
			Trace.LogEnter("SettingsTable", "DropSettingsTable");

			if (m_oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("DropSettingsTable(): Initialize() must be called before.");
				Trace.LogError(oEx);
				throw oEx;
			}
			
			try
			{
				// A missing table is not an error; other failures are logged and not rethrown.
				if (m_oDataSet.Tables.Contains(TableName))
				{
					m_oDataSet.Tables.Remove(TableName);
				}
			}
			catch (Exception e)
			{
				Trace.LogError(e);
			}
		}

		public void AddValue(string sId, string sValue)
		{
			Trace.LogEnter("SettingsTable", "AddValue", "{0}, {1}", sId, sValue);

			if (m_oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("AddValue(): Initialize() must be called before.");
				Trace.LogError(oEx);
				throw oEx;
			}

			try 
			{
				// now add the value
				DataRow oDataRow = m_oDataSet.Tables[TableName].NewRow();
				oDataRow[IdColumnCaption] = sId;
				oDataRow[ValueColumnCaption] = sValue;
				// Rows.Add enforces the primary key here. If the table was never created or
				// loaded, Tables[TableName] is null, and the failure is wrapped below.
				m_oDataSet.Tables[TableName].Rows.Add(oDataRow);
			}
			catch (Exception e)
			{
				ExInternalError oEx = new ExInternalError("AddValue() has failed.", e);
				Trace.LogError(oEx);
				throw oEx;
			}
		}

		public string GetValue(string sId)
		{
			Trace.LogEnter("SettingsTable", "GetValue", "{0}", sId);

			if (m_oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("GetValue(): Initialize() must be called before.");
				Trace.LogError(oEx);
				throw oEx;
			}

			int nIndex = 0;
			String sValue = "";

			try 
			{
				// GetIndex throws ExArgument for an unknown ID; it is caught below and rethrown as
				// ExInternalError, which LoadMailHistory treats as an empty slot.
				nIndex = GetIndex(sId);
	
				// A new view with the same sort as in GetIndex, so the position it returned
				// addresses the same row here.
				DataView oDataView = m_oDataSet.DefaultViewManager.CreateDataView(m_oDataSet.Tables[TableName]);
				oDataView.Sort = IdColumnCaption;
				// ToString turns a DBNull value into an empty string.
				sValue = oDataView[nIndex].Row[ValueColumnCaption].ToString();

			}
			catch (Exception e)
			{
				ExInternalError oEx = new ExInternalError("GetValue() has failed.", e);
				Trace.LogError(oEx);
				throw oEx;
			}
			return sValue;
		}

		public void EditValue(string sId, string sNewValue)
		{
			Trace.LogEnter("SettingsTable", "EditValue", "{0}, {1}", sId, sNewValue);

			if (m_oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("EditValue(): Initialize() must be called before.");
				Trace.LogError(oEx);
				throw oEx;
			}

			int nIndex = 0;

			try 
			{
				nIndex = GetIndex(sId);

				DataView oDataView = m_oDataSet.DefaultViewManager.CreateDataView(m_oDataSet.Tables[TableName]);
				oDataView.Sort = IdColumnCaption;
				// Same ID-to-position lookup as GetValue; the edit changes the row in place in the
				// DataSet.
				DataRowView oDataRowView = oDataView[nIndex];
				oDataRowView.BeginEdit();
				oDataRowView.Row[ValueColumnCaption] = sNewValue;
				oDataRowView.EndEdit();
			}
			catch (Exception e)
			{
				ExInternalError oEx = new ExInternalError("GetValue() has failed.", e);
				Trace.LogError(oEx);
				throw oEx;
			}
		}

		public void DeleteValue(string sId)
		{
			Trace.LogEnter("SettingsTable", "DeleteValue", "{0}", sId);

			if (m_oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("DeleteValue(): Initialize() must be called before.");
				Trace.LogError(oEx);
				throw oEx;
			}

			int nIndex = 0;

			try 
			{
				nIndex = GetIndex(sId);

				DataView oDataView = m_oDataSet.DefaultViewManager.CreateDataView(m_oDataSet.Tables[TableName]);
				oDataView.Sort = IdColumnCaption;
				// Deletes the row found by ID through the sorted view; an unknown ID ends in
				// ExInternalError.
				oDataView[nIndex].Delete();
			}
			catch (Exception e)
			{
				ExInternalError oEx = new ExInternalError("AddValue() has failed.", e);
				Trace.LogError(oEx);
				throw oEx;
			}
		}

		//=================================================================
		//	protected methods
		//=================================================================

		protected int GetIndex(string sId)
		{
			Trace.LogEnter("SettingsTable", "GetIndex", "{0}", sId);

			if (m_oDataSet == null)
			{
				ExInternalError oEx = new ExInternalError("EditValue(): Initialize() must be called before.");
				Trace.LogError(oEx);
				throw oEx;
			}

			DataView oDataView = m_oDataSet.DefaultViewManager.CreateDataView(m_oDataSet.Tables[TableName]);
			oDataView.Sort = IdColumnCaption;
			// Find searches on the sort key, the ID column, and returns the row's position in the
			// sorted view, or -1 when no row has that ID.
			int nIndex = oDataView.Find(sId);
			if (nIndex < 0)
			{
				ExArgument oEx = new ExArgument("GetIndex(): Identifider not found: " + sId);
				Trace.LogError(oEx);
				throw oEx;
			}
			return nIndex;
		}
	}

	/// <summary>
	/// This helper class implements a timer for delivery operations.
	/// </summary>
	public class DeliveryTimer
	{
		System.Timers.Timer		m_oTimer;

		public DeliveryTimer()
		{
			Trace.LogEnter("DeliveryTimer", "DeliveryTimer");

			m_oTimer = new System.Timers.Timer();
		}

		/// <summary>
		/// In milliseconds; a value set before Initialize is overwritten there.
		/// </summary>
		public double Interval
		{
			get
			{
				return m_oTimer.Interval;
			}
			set
			{
				m_oTimer.Interval = value;
			}
		}

		public void Initialize()
		{
			Trace.LogEnter("DeliveryTimer", "Initialize");

			// Sets the interval to 10 seconds; AutoReset false makes each Start fire the event at
			// most once.
			m_oTimer.Interval = 10 * 1000;
			m_oTimer.Enabled = false;
			m_oTimer.AutoReset = false;
			// Each call adds another subscription, so a second Initialize makes one elapse run the
			// handler twice.
			m_oTimer.Elapsed += new ElapsedEventHandler(OnStateTimer);
		}

		// Start the internal timer
		public void Start()
		{
			Trace.LogEnter("DeliveryTimer", "Start");
			m_oTimer.Enabled = true;
			m_oTimer.Start();
		}

		// Stop the internal timer
		public void Stop()
		{
			Trace.LogEnter("DeliveryTimer", "Stop");

			// Stopping before the interval elapses cancels the pending event.
			m_oTimer.Stop();
			m_oTimer.Enabled = false;
		}

		//---------------------------------------------------------------------
		//	Events
		//---------------------------------------------------------------------

		public delegate void HandleDeliveryTimer(DeliveryTimer oTimer);
		/// <summary>
		/// Raised once per elapsed interval, after the timer has already been stopped.
		/// </summary>
		public event HandleDeliveryTimer evHandleDeliveryTimer;

		void OnStateTimer(object source, ElapsedEventArgs e)
		{
			Trace.LogEnter("DeliveryTimer", "OnStateTimer");

			// Keeps the timer disabled until Start is called again.
			Stop();
			
			// BeginInvoke runs the subscriber on a thread-pool thread and returns at once, so the
			// timer callback does not wait for it. Elapsed also runs on a pool thread, since no
			// SynchronizingObject is set, so handlers never run on the thread that called Start.
			evHandleDeliveryTimer.BeginInvoke(this, null, null);
		}
	}
} // End of namespace
