/*
 * Stores the event history of a dictation or command as rows of a DataTable inside a DataSet
 * supplied by the caller. Initialize must receive that DataSet before any data call, and
 * CreateHistoryTable adds the table under TableName with three string columns that together form
 * the primary key. Each event is written as timestamp ticks, numeric event type and description,
 * all as strings, and the readers convert them back into SEvent values. Created events are kept to
 * one row by editing the existing row in place, other types are appended, and typed reads go
 * through a DataView sorted by the event column.
 */
using System;
using System.Data;
using System.Collections;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Delivery
{
    /// <summary>
    /// This class represents a table containing information about the
    /// event history of the current item (dictation or command).
    /// </summary>

    public class HistoryTable
    {
        // DataTable column defines
        private const string DEFAULT_HISTORY_TABLENAME = "tblHistory";
        /// <summary>
        /// Defaults used until the properties change them; every method looks the table and columns
        /// up by the current property values, so these must match the names used when the table was
        /// created.
        /// </summary>
        private const string DEFAULT_HISTORY_TIMESTAMPCAPTION = "colTimeStamp";
        private const string DEFAULT_HISTORY_EVENTCAPTION = "colEvent";
        private const string DEFAULT_HISTORY_DESCRIPTIONCAPTION = "colDescription";

        /// <summary>
        /// Set only by Initialize; methods that touch the data throw ExInternalError while it is
        /// still null.
        /// </summary>
        private DataSet m_oDataSet;
        private string m_sTableName;
		private string m_sTimeStampColumnCaption;
		private string m_sEventColumnCaption;
        private string m_sDescriptionColumnCaption;

        /// <summary>
        /// Each value is stored as its integer in the event column, so nCreated is written as "4",
        /// nSent as "5" and nReceived as "6"; reordering or inserting members changes how existing
        /// rows are read.
        /// </summary>
        public enum enEventTypes
        {
            nUnknown = 0,
            nInfo,
            nError,
            nWarning,
            nCreated,
            nSent,
            nReceived,
            nLast
        }

        public struct SEvent
        {
            /// <summary>
            /// Stored as Ticks and rebuilt with new DateTime(ticks), which yields
            /// DateTimeKind.Unspecified, so the kind of the original value is not kept.
            /// </summary>
            public DateTime oTimeStamp;
            public enEventTypes oEventType;
            public string sDescription;
        }

        //-----------------------------------------------------
        // Constructor
        //-----------------------------------------------------
        public HistoryTable()
        {
            Trace.LogEnter("HistoryTable", "HistoryTable");
            m_oDataSet = null;
            m_sTableName = DEFAULT_HISTORY_TABLENAME;
            m_sTimeStampColumnCaption = DEFAULT_HISTORY_TIMESTAMPCAPTION;
            m_sEventColumnCaption = DEFAULT_HISTORY_EVENTCAPTION;
            m_sDescriptionColumnCaption = DEFAULT_HISTORY_DESCRIPTIONCAPTION;
        }

        #region Properties
        //-----------------------------------------------------
        // TableName
        //-----------------------------------------------------
        public string TableName
        {
            set
            {
                m_sTableName = value;
            }
            get
            {
                return m_sTableName;
            }
        }
        //-----------------------------------------------------
        // TimeStampColumnCaption
        //-----------------------------------------------------
		public string TimeStampColumnCaption
        {
            set
            {
                m_sTimeStampColumnCaption = value;
            }
            get
            {
                return m_sTimeStampColumnCaption;
            }
        }
        //-----------------------------------------------------
        // EventColumnCaption
        //-----------------------------------------------------
		public string EventColumnCaption
        {
            set
            {
                m_sEventColumnCaption = value;
            }
            get
            {
                return m_sEventColumnCaption;
            }
        }
        //-----------------------------------------------------
        // DescriptionColumnCaption
        //-----------------------------------------------------
        public string DescriptionColumnCaption
        {
            set
            {
                m_sDescriptionColumnCaption = value;
            }
            get
            {
                return m_sDescriptionColumnCaption;
            }
        }
        #endregion

        //-----------------------------------------------------
        // Initialize
        //-----------------------------------------------------
        public void Initialize(DataSet oDataSet)
        {
            Trace.LogEnter("HistoryTable", "Initialize");
            if (null == oDataSet)
            {
                ExInternalError exError = new ExInternalError("Initialize(): Valid DataSet must be specified.");
                Trace.LogError(exError);
                throw exError;
            }
            // Only the reference is kept, so the table is created in and read from the caller's
            // DataSet.
            m_oDataSet = oDataSet;
        }

        //-----------------------------------------------------
        // CreateHistoryTable
        //-----------------------------------------------------
        public void CreateHistoryTable()
        {
            Trace.LogEnter("HistoryTable", "CreateHistoryTable");

            if (null == m_oDataSet)
            {
                ExInternalError ex = new ExInternalError("CreateSettingsTable(): Initialize() must be called before.");
                Trace.LogError(ex);
                throw ex;
            }

            try
            {
				// All three columns hold strings, so ticks and event numbers are turned into text
				// on write and parsed back on read.
				DataTable Table = new DataTable(TableName);
				Table.Columns.Add(new DataColumn(TimeStampColumnCaption, typeof(string)));
				Table.Columns.Add(new DataColumn(EventColumnCaption, typeof(string)));
				Table.Columns.Add(new DataColumn(DescriptionColumnCaption, typeof(string)));
                
				DataColumn[] keyColumns = new DataColumn[3];
                keyColumns[0] = Table.Columns[TimeStampColumnCaption];
                keyColumns[1] = Table.Columns[EventColumnCaption];
                keyColumns[2] = Table.Columns[DescriptionColumnCaption];
                // With all three columns as the key, no two rows may share the same ticks, type
                // and description, and primary key columns do not accept null values.
                Table.PrimaryKey = keyColumns;

                // Add table to dataset
                m_oDataSet.Tables.Add(Table);

            }
            catch (Exception e)
            {
                // A second call with the same TableName fails in Tables.Add and is reported here
                // as ExInternalError.
                ExInternalError ex = new ExInternalError("CreateHistoryTable(): Creation of table has failed.", e);
                Trace.LogError(ex);
                throw ex;
            }
        }

        //-----------------------------------------------------
        // DropHistoryTable
        //-----------------------------------------------------
        public void DropHistoryTable()
        {
            Trace.LogEnter("HistoryTable", "DropHistoryTable");

            if (null == m_oDataSet)
            {
                ExInternalError ex = new ExInternalError("DropHistoryTable(): Initialize() must be called before.");
                Trace.LogError(ex);
                throw ex;
            }

            try
            {
                // Removing a name that is not in the DataSet throws, and that is wrapped below.
                m_oDataSet.Tables.Remove(TableName);
            }
            catch (Exception e)
            {
                ExInternalError ex = new ExInternalError("Dropping table has failed. Table: " + TableName, e);
                Trace.LogError(ex);
                throw ex;
            }

            return;
        }

        //-----------------------------------------------------
        // AddEvent
        //-----------------------------------------------------
        public void AddEvent(SEvent oEvent)
        {
            Trace.LogEnter("HistoryTable", "AddEvent");

            if (null == m_oDataSet)
            {
                ExInternalError ex = new ExInternalError("AddEvent(): Initialize() must be called before.");
                Trace.LogError(ex);
                throw ex;
            }

            // ADD the data. That is, ADD table, info
            bool bAdd = true;

            // This EventType can only have 1 instance of the choice
            if (oEvent.oEventType == enEventTypes.nCreated)
            {
                // EditUniqueKey decides: it updates an existing Created row in place and sets bAdd
                // false, or sets bAdd true when no such row is found or its lookup fails.
                EditUniqueKey(oEvent, ref bAdd);
            }
            else
            {
                // more than one message of same type possible, add.
                bAdd = true;
            }

            // Add if required after edit.
            if (!bAdd)
            {
                return;
            }

            try
            {
                // Tables[TableName] is null when CreateHistoryTable has not run, so NewRow throws
                // and the failure is reported as ExInternalError.
                DataRow Info = m_oDataSet.Tables[TableName].NewRow();
                // The time is stored as the decimal string of its tick count, so 1000 ticks become
                // "1000"; the type becomes its integer as text, so nWarning becomes "3".
                Info[TimeStampColumnCaption] = oEvent.oTimeStamp.Ticks.ToString();
                int t = (int)oEvent.oEventType;
                Info[EventColumnCaption] = t.ToString();
                Info[DescriptionColumnCaption] = oEvent.sDescription;

                // A row matching an existing one in ticks, type and description violates the
                // primary key here and ends up as ExInternalError.
                m_oDataSet.Tables[TableName].Rows.Add(Info);

            }
            catch (Exception e)
            {
                ExInternalError ex = new ExInternalError("AddEvent() has failed.", e);
                Trace.LogError(ex);
                throw ex;
            }
        }

        //-----------------------------------------------------
        // GetAllEvents
        //-----------------------------------------------------
        public SEvent[] GetAllEvents()
        {
            Trace.LogEnter("HistoryTable", "GetAllEvents");

            if (null == m_oDataSet)
            {
                ExInternalError ex = new ExInternalError("GetAllEvents(): Initialize() must be called before.");
                Trace.LogError(ex);
                throw ex;
            }
            
            // Unlike GetEvents, a missing table is reported here as ExNotInitialized, thrown
            // before the try so that it is not wrapped.
            DataTable oTable = m_oDataSet.Tables[TableName];
			
			if (null == oTable)
            {
                ExNotInitialized ex = new ExNotInitialized("Could not find history table: " + TableName);
                Trace.LogError(ex);
                throw ex;
            }
			
			ArrayList oArrayList = new ArrayList();
			try
            {
                // Rows come back in table order with no filtering by type.
                for (int i=0; i < oTable.Rows.Count; i++)
                {
                    SEvent eventContent = new SEvent();
                    string sEventDate = (string)oTable.Rows[i][TimeStampColumnCaption];
                    
					// Non-numeric text in the timestamp or event column makes Convert throw, and
					// that is wrapped as ExInternalError.
					eventContent.oTimeStamp = new DateTime(System.Convert.ToInt64(sEventDate));
                    int nType = System.Convert.ToInt32((string)oTable.Rows[i][EventColumnCaption]);
                    if ((nType<0)&&(nType>=(int)enEventTypes.nLast))
                    {
                        ExInternalError exx = new ExInternalError("Invalid eventtype: "+nType.ToString());
                        Trace.LogError(exx);
                        throw exx;
                    }

					eventContent.oEventType = (enEventTypes) nType;
                    eventContent.sDescription = (string)oTable.Rows[i][DescriptionColumnCaption];
                    oArrayList.Add(eventContent);
                }
            }
            catch (Exception e)
            {
                ExInternalError ex = new ExInternalError("Fetching all events has failed.", e);
                Trace.LogError(ex);
                throw ex;
            }

            // An empty table yields an empty array, not an exception.
            return oArrayList.ToArray(typeof(SEvent)) as SEvent[];
        }

        //-----------------------------------------------------
        // GetEvents
        //-----------------------------------------------------
        public SEvent[] GetEvents(enEventTypes nFilter)
        {
            Trace.LogEnter("HistoryTable", "GetEvents");

            if (null == m_oDataSet)
            {
                ExInternalError ex = new ExInternalError("GetEvents(): Initialize() must be called before.");
                Trace.LogError(ex);
                throw ex;
            }

            ArrayList oArrayList = new ArrayList();
            
            try
            {
                // A new view is built on each call, and FindRows needs Sort set to the event
                // column to search by type.
                DataView oView = m_oDataSet.DefaultViewManager.CreateDataView(m_oDataSet.Tables[TableName]); 
                oView.Sort = EventColumnCaption;                
                // The filter is matched as text, so nSent looks for rows whose event column is
                // exactly "5".
                DataRowView[] oViewRows = oView.FindRows(((int)nFilter).ToString());
                
                foreach (DataRowView dr in oViewRows)
                {
                    SEvent eventContent = new SEvent();
                    string sEventDate = (string)dr.Row[TimeStampColumnCaption];

                    eventContent.oTimeStamp = new DateTime(System.Convert.ToInt64(sEventDate));
                    int nType = System.Convert.ToInt32((string)dr.Row[EventColumnCaption]);
                    if ((nType<0)&&(nType>=(int)enEventTypes.nLast))
                    {
                        ExInternalError exx = new ExInternalError("Invalid eventtype: "+nType.ToString());
                        Trace.LogError(exx);
                        throw exx;
                    }
                    eventContent.oEventType = (enEventTypes) nType;
                    eventContent.sDescription = (string)dr.Row[DescriptionColumnCaption];
                    oArrayList.Add(eventContent);
                }
            }
            catch (Exception e)
            {
                ExInternalError ex = new ExInternalError("Fetching events has failed.", e);
                Trace.LogError(ex);
                throw ex;
            }

            // No matches give an empty array here; the typed getters below turn an empty result
            // into an exception.
            return oArrayList.ToArray(typeof(SEvent)) as SEvent[];
        }

        //-----------------------------------------------------
        // GetCreatedEvent
        //-----------------------------------------------------
        public SEvent GetCreatedEvent()
        {
            Trace.LogEnter("HistoryTable", "GetCreatedEvent");
            SEvent[] oEvents = GetEvents(HistoryTable.enEventTypes.nCreated);
            
            // Exactly one Created row is expected: none throws ExArgumentNull, and more than one
            // throws ExInternalError.
            if (oEvents.Length < 1)
            {
                ExArgumentNull ex = new ExArgumentNull("Created event not found.");
                Trace.LogError(ex);
                throw ex;
            }
            
            if (oEvents.Length > 1)
            {
                ExInternalError ex = new ExInternalError("More than 1 Created events found. Created event must be unique.");
                Trace.LogError(ex);
                throw ex;
            }
            
            return oEvents[0];
        }

        //-----------------------------------------------------
        // GetSentEvents
        //-----------------------------------------------------
        public SEvent[] GetSentEvents()
        {
            Trace.LogEnter("HistoryTable", "GetSentEvents");
            SEvent[] oEvents = GetEvents(HistoryTable.enEventTypes.nSent);
            // Unlike GetEvents, an empty result throws ExArgumentNull, so a returned array always
            // holds at least one Sent event.
            if (oEvents.Length < 1)
            {
                ExArgumentNull ex = new ExArgumentNull("Sent event not found.");
                Trace.LogError(ex);
                throw ex;
            }
            return oEvents;
        }

        //-----------------------------------------------------
        // GetReceivedEvents
        //-----------------------------------------------------
        public SEvent[] GetReceivedEvents()
        {
            Trace.LogEnter("HistoryTable", "GetReceivedEvents");
            SEvent[] oEvents = GetEvents(HistoryTable.enEventTypes.nReceived);

            // Same rule as GetSentEvents: having no Received row throws instead of returning an
            // empty array.
            if (oEvents.Length < 1)
            {
                ExArgumentNull ex = new ExArgumentNull("Received event not found.");
                Trace.LogError(ex);
                throw ex;
            }
            return oEvents;
        }

        // Get/Edit procedures
        //-----------------------------------------------------
        // GetUniqueEventIndex
        //-----------------------------------------------------
		protected int GetUniqueEventIndex (enEventTypes nEvent)
		{
            // Returns the position of a matching row within a view sorted by the event column, or
            // -1; the index only means something in a view with that same sort, which is why
            // EditUniqueKey builds one before using it.
            Trace.LogEnter("HistoryTable", "GetUniqueEventIndex");

            if (null == m_oDataSet)
            {
                ExInternalError ex = new ExInternalError("GetUniqueEventIndex(): Initialize() must be called before.");
                Trace.LogError(ex);
                throw ex;
            }

            // Fetch rows with that key
            DataView oView = m_oDataSet.DefaultViewManager.CreateDataView(m_oDataSet.Tables[TableName]); 
            oView.Sort = EventColumnCaption;

			// Return -1 if not found
			return oView.Find (((int)nEvent).ToString());
		}

        //-----------------------------------------------------
        // EditUniqueKey
        //-----------------------------------------------------
		protected void EditUniqueKey (SEvent oEvent, ref bool bAdd)
		{
            Trace.LogEnter("HistoryTable", "EditUniqueKey", "{0}", bAdd);
            
            // bAdd starts false and is set true only on the not-found and failure paths, so a
            // successful edit always suppresses the add.
            bAdd = false;
			
            try
            {
                // Retrieve the unique eventid
                int IndexFound = 0;
                // Any exception from the lookup, such as a missing table or DataSet, lands in the
                // catch below and becomes an add.
                IndexFound = GetUniqueEventIndex(oEvent.oEventType);
                
                if (IndexFound >= 0)
                    {
                    // A second view with the same sort, so IndexFound points at the same row that
                    // GetUniqueEventIndex found.
                    DataView oView = m_oDataSet.DefaultViewManager.CreateDataView(m_oDataSet.Tables[TableName]); 
                    oView.Sort = EventColumnCaption;                    

                    DataRowView oViewRow = oView[IndexFound];
                    
                    // Use indicated edit procedure
                    oViewRow.BeginEdit();
                    // Only the timestamp and description change, and the event column stays, so
                    // the row still counts as the Created event. Example: row ("100", "4", "old")
                    // edited with ticks 200 and "new" becomes ("200", "4", "new"), and no row is
                    // added.
                    oViewRow.Row[TimeStampColumnCaption] = oEvent.oTimeStamp.Ticks.ToString();
                    oViewRow.Row[DescriptionColumnCaption] = oEvent.sDescription;
                    // EndEdit commits the change to the underlying row; a key clash with another
                    // row throws here and is handled by the catch below.
                    oViewRow.EndEdit();
                }
				else
				{
					// A negative index, the -1 "not found", leads to a normal add.
					bAdd = true;
					return;
				}
            }
            catch
            {
                // Add if table not yet open
                bAdd = true;
                return;
            }

            bAdd = false;
            return;
		}
    }
}
