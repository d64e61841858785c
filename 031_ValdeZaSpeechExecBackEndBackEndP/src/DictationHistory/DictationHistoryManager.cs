/*
 * Keeps a record of dictation history entries, both inside each dictation's own property text and
 * in a per-session XML file on disk. A history is a DSDictationHistory dataset with one DictHist
 * row per entry and DetDict name/value rows under it, stored as Base64 text of the dataset XML.
 * AddDictationInformation appends an entry to a dictation's history, merges every entry of that
 * history into the session dataset m_ds, enqueues them on m_queue and rewrites the session file.
 * Dequeue removes an entry from the queue, from m_ds and from the file. Files left by earlier
 * sessions are loaded at construction into m_packageQueue, which callers walk with
 * HasMoreHistoryPackage, GetCurrentPackage and DeleteCurrentPackage.
 */
namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory
{
using System;
using System.IO;
using System.Collections;
using System.Data;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.Utility;
using DictationHistory = ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.Exceptions;


	internal sealed class DictationHistoryManager
	{
		/// <summary>
		/// Names this instance's own session file from the construction time with the pattern
		/// DictHist_yyyyMMdd_hhmmss.xml and creates the history directory if it is missing. Only
		/// then does it load older files, because LoadSavedHistoryPackages needs the new file name
		/// in order to skip it.
		/// </summary>
		public DictationHistoryManager(IHistoryPathStrategy dictHistoryPathStrategy)
		{
			Trace.LogEnter( "DictationHistoryManager", "DictationHistoryManager" );
			this.m_queue = new Queue();
			// Queue.Synchronized makes each single Enqueue, Dequeue, Peek and Count call on the
			// wrapped queue thread-safe; the same is done for m_packageQueue below.
			this.m_queue = Queue.Synchronized(this.m_queue);

			DateTime now = DateTime.Now;
            string xmlFileName = "DictHist_" + now.ToString("yyyyMMdd_hhmmss") + ".xml";
			
			this.m_dictHistoryDirectoryPath = dictHistoryPathStrategy.HistoryFilesPath;
            this.m_dictHistoryFilePath = Path.Combine(this.m_dictHistoryDirectoryPath,xmlFileName);
			if(!ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.directoryExists(m_dictHistoryDirectoryPath))
				ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.createDirectory(m_dictHistoryDirectoryPath);

			this.m_ds = new DSDictationHistory();

			this.m_packageQueue = new Queue();
			this.m_packageQueue = Queue.Synchronized(this.m_packageQueue);

			LoadSavedHistoryPackages();
		}

		/// <summary>
		/// Turns each file DirectoryHelper returns for the "xml" extension, other than this
		/// session's file, into a package on m_packageQueue. A listing error is logged and ends the
		/// scan. A file that can't be read or decoded is skipped and left on disk. A file that
		/// decodes to zero entries is deleted.
		/// </summary>
		private void LoadSavedHistoryPackages()
		{
			Trace.LogEnter("DictationHistoryManager", "LoadSavedHistoryPackages");
			string[] fileNames = null;
			try
			{
				fileNames = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.GetFilesInDirectory(this.m_dictHistoryDirectoryPath, "xml");
			}
			catch(Exception Ex)
			{
				Trace.LogError( Ex );
			}
			if(fileNames == null || fileNames.Length == 0)
				return;

			foreach(string fileName in fileNames)
			{
				// The case-insensitive compare keeps the file this instance writes to from ever
				// being queued as an old package.
				if(fileName.ToLower() != m_dictHistoryFilePath.ToLower())
				{
					try 
					{
						DictationHistoryPackage package = LoadStoredDictationHistories(fileName);
						if(package.DictationInformations.Length > 0)
							m_packageQueue.Enqueue(package);
						else
						{
							try
							{
								File.Delete(fileName);
							}							
							catch
							{
							}
						}
					}
					catch
					{
					}
				}
			}
		}

		internal bool HasMoreHistoryPackage()
		{
			Trace.LogEnter("DictationHistoryManager", "HasMoreHistoryPackage");
			return (m_packageQueue.Count > 0);
		}

		/// <summary>
		/// Peek on an empty queue throws InvalidOperationException, so call HasMoreHistoryPackage
		/// first.
		/// </summary>
		internal DictationHistoryPackage GetCurrentPackage()
		{
			Trace.LogEnter("DictationHistoryManager", "GetCurrentPackage");
			return m_packageQueue.Peek() as DictationHistoryPackage;
		}

		/// <summary>
		/// Removes the front package and deletes its file. On an empty queue nothing happens. A
		/// failed delete is ignored, so the file stays on disk and a later instance will load it
		/// again.
		/// </summary>
		internal void DeleteCurrentPackage()
		{
			Trace.LogEnter("DictationHistoryManager", "DeleteCurrentPackage");
			if(m_packageQueue.Count > 0)
			{
				DictationHistoryPackage package = m_packageQueue.Dequeue() as DictationHistoryPackage;
				try
				{
					File.Delete(package.FileName);
				}
				catch(System.Exception)
				{
				}				
			}
		}

		/// <summary>
		/// Overwrites the session file with the whole of m_ds, as Base64 text of its XML;
		/// FileMode.Create truncates any earlier contents. Any I/O error is swallowed, so callers
		/// get no sign of a failed save. The lock keeps the write from interleaving with changes to
		/// m_ds made under the same lock.
		/// </summary>
		internal void SaveDictationHistories()
		{
			Trace.LogEnter("DictationHistoryManager", "SaveDictationHistories");

			lock(this.m_objDSModificationLockObject)
			{
				StreamWriter FileWriter = null;
				FileStream filestream = null;
				try
				{
					if (!Directory.Exists(Path.GetDirectoryName(m_dictHistoryFilePath)))
					{
						Directory.CreateDirectory(Path.GetDirectoryName(m_dictHistoryFilePath));
					}
					
					filestream = File.Open(m_dictHistoryFilePath, FileMode.Create, FileAccess.ReadWrite);
					FileWriter = new StreamWriter(filestream);
					FileWriter.Write(this.EncryptDictationHistory(this.m_ds));
				}
				catch(System.Exception)
				{
				}
				finally
				{
					if(FileWriter != null)
					{
						FileWriter.Close();
						filestream.Close();
					}
				}
			}
		}

		/// <summary>
		/// Reads one history file into a package holding one DictationInformation per DictHist row.
		/// A missing file, or any read or decode failure, surfaces as
		/// InvalidDictationHistoryFileException carrying the path.
		/// </summary>
		private DictationHistoryPackage LoadStoredDictationHistories(string histFilePath) 
		{
			Trace.LogEnter("DictationHistoryManager", "LoadStoredDictationHistories", "{0}", histFilePath);

			lock(this.m_objHistoryFileReadLockObject)
			{
				DSDictationHistory ds = null;
				if(File.Exists(histFilePath))
				{
					StreamReader FileReader = null;
					try
					{
						FileReader = new StreamReader(histFilePath);
						ds = this.DecryptDictationHistory(FileReader.ReadToEnd());
					}
					catch(Exception)
					{
                        throw new InvalidDictationHistoryFileException("The specified Dictation History xml file is invalid.", histFilePath);
					}
					finally
					{
						if(FileReader != null)
							FileReader.Close();
					}
				}
				else
                    throw new InvalidDictationHistoryFileException("The specified Dictation History xml file is missing.", histFilePath);

				DictationInformation[] dictInfos = GetDictationInfos(ds);
                return new DictationHistoryPackage(histFilePath, dictInfos);
			}
		}

		/// <summary>
		/// Reverses EncryptDictationHistory: Base64-decodes the text and reads the bytes as dataset
		/// XML, ignoring any schema. Invalid Base64 throws FormatException, which each caller in
		/// this class catches.
		/// </summary>
		private DSDictationHistory DecryptDictationHistory(string dictHistory)
		{
			Trace.LogEnter("DictationHistoryManager", "DecryptDictationHistory", "{0}", dictHistory);

			MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(dictHistory));
			
			DSDictationHistory ds = new DSDictationHistory();
			ds.ReadXml(ms, XmlReadMode.IgnoreSchema);
			return ds;
		}

		/// <summary>
		/// Writes the dataset as XML without schema into memory and returns the bytes
		/// Base64-encoded. This text is both the session file's content and the value stored in
		/// IDictationProperty.DictationHistory.
		/// </summary>
		private string EncryptDictationHistory(DSDictationHistory dsDictHistory)
		{
			Trace.LogEnter("DictationHistoryManager", "EncryptDictationHistory");

			MemoryStream ms = new MemoryStream();
			dsDictHistory.WriteXml(ms, XmlWriteMode.IgnoreSchema);
			ms.Flush();

			return System.Convert.ToBase64String(ms.ToArray());
		}

		/// <summary>
		/// Builds one entry from its name/value detail rows. Names are matched exactly and
		/// case-sensitively, unknown names are ignored, and if a name repeats the last row wins.
		/// Properties with no row keep the defaults below: Guid.Empty ids, zero numbers, null or
		/// empty strings, DateTime.MinValue for the download date, and the current time for
		/// BeginTime and EndTime.
		/// </summary>
		private DictationInformation GetDictationInformation(DSDictationHistory.DetDictRow[] rows)
		{
			Trace.LogEnter("DictationHistoryManager", "GetDictationInformation");

			DateTime beginTime = DateTime.Now;
			string computerName = null;
			string custom1 = null;
			string custom2 = null;
			string custom3 = null;
			string custom4 = null;
			string custom5 = null;
			string department = null;
			Guid dictationId = Guid.Empty;
			int dictationLength = 0;
			DateTime endTime = DateTime.Now;
			string fileName = null;
			int onlineTime = 0;
			int prio = 0;
			int state = 0;
			string userName = null;
			string workType = null;
			byte roleId = 0;
			Guid uniqueId = Guid.Empty;

			string AuthorName=String.Empty;
			string TranscriptionistName=String.Empty;
			string LastUserName=String.Empty;
			string Comments=String.Empty;
			DateTime DpmDownloadDate=DateTime.MinValue;
			int DictationType=0;
			string DictationSubType=null;

			foreach (DSDictationHistory.DetDictRow row in rows)
			{
				// Each name here must match the one written by AddDictationInformationToDS; for
				// example, ComputerName is stored as "Workstation" and WorkType as "Worktype".
				if(row.PropName == "UniqueId")
					uniqueId = new Guid(row.PropVal);
				else if(row.PropName == "BeginTime")
					beginTime = ValdeZa.SpeechExec.Common.Utility.DateHelper.innerDateTimeStringToDateTime(row.PropVal);
				else if(row.PropName == "Workstation")
					computerName = row.PropVal;
				else if(row.PropName == "Custom1")
					custom1 = row.PropVal;
				else if(row.PropName == "Custom2")
					custom2 = row.PropVal;
				else if(row.PropName == "Custom3")
					custom3 = row.PropVal;
				else if(row.PropName == "Custom4")
					custom4 = row.PropVal;
				else if(row.PropName == "Custom5")
					custom5 = row.PropVal;
				else if(row.PropName == "Department")
					department = row.PropVal;
				else if(row.PropName == "DictationId")
					dictationId = new Guid(row.PropVal);
				else if(row.PropName == "DictationLength")
					dictationLength = ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(row.PropVal);
				else if(row.PropName == "EndTime")
					endTime = ValdeZa.SpeechExec.Common.Utility.DateHelper.innerDateTimeStringToDateTime(row.PropVal);
				else if(row.PropName == "FileName")
					fileName = row.PropVal;
				else if(row.PropName == "OnlineTime")
					onlineTime = ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(row.PropVal);
				else if(row.PropName == "Priority")
					prio = ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(row.PropVal);
				else if(row.PropName == "State")
					state = ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(row.PropVal);
				else if(row.PropName == "UserName")
					userName = row.PropVal;
				else if(row.PropName == "Worktype")
					workType = row.PropVal;
				else if(row.PropName == "RoleId")
					roleId = (byte)ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(row.PropVal);
				else if(row.PropName == "Author" )
					AuthorName=(System.String)row.PropVal;
				else if(row.PropName == "Transcriptionist")
					TranscriptionistName=(System.String)row.PropVal;
				else if(row.PropName == "LastUserName" )
					LastUserName=(System.String)row.PropVal;
				else if(row.PropName == "Comments" )
					Comments=(System.String)row.PropVal;
				else if(row.PropName == "DPMDownloadDate")
					DpmDownloadDate=ValdeZa.SpeechExec.Common.Utility.DateHelper.innerDateTimeStringToDateTime(row.PropVal);
				else if(row.PropName == "DictationType" )
					DictationType=(System.Int32)ValdeZa.SpeechExec.Common.Utility.NumberHelper.innerStringToInt(row.PropVal);
				else if(row.PropName == "DictationSubType" )
					DictationSubType=(System.String)row.PropVal;

			}
			return new DictationInformation(uniqueId, dictationId, userName, AuthorName, TranscriptionistName, LastUserName, beginTime, endTime, onlineTime, roleId, computerName, state, fileName, department, workType, dictationLength, prio, custom1, custom2, custom3, custom4, custom5, Comments, DpmDownloadDate, DictationType, DictationSubType);
		}

		/// <summary>
		/// Appends dictInfo to the history carried by dictProp and writes the updated Base64 text
		/// back into dictProp. An empty history, or one that fails to decode, starts a fresh
		/// dataset, so an unreadable history is replaced rather than extended. Every entry in the
		/// resulting history, not only the new one, is then merged into m_ds by UniqueId, the
		/// session file is rewritten, and the full list is returned.
		/// </summary>
		private DictationInformation[] AddDictInfoToXml(DictationHistory.IDictationProperty dictProp, DictationInformation dictInfo)
		{
			Trace.LogEnter("DictationHistoryManager", "AddDictInfoToXml");

			DSDictationHistory ds = null;

			if(dictProp != null && dictProp.DictationHistory != "") 
			{
				try 
				{
					ds = this.DecryptDictationHistory(dictProp.DictationHistory);
				} 
				catch(Exception) 
				{
					// Must be wrong format. Ignore as new dictHist will be stored
					ds = new DSDictationHistory();
				}
			} 
			else
				ds = new DSDictationHistory();

			this.AddDictationInformationToDS(dictInfo,ds);

			dictProp.DictationHistory = this.EncryptDictationHistory(ds);

			DictationInformation[] dictInfos = GetDictationInfos(ds);

			// update DictationHistory queue
			this.AddDictationInfosToDS(dictInfos,m_ds);

			// store DictationHistory queue
			this.SaveDictationHistories();

			return dictInfos;
		}

		/// <summary>
		/// Adds each entry to ds unless a UniqueId detail row with the same GUID text already
		/// exists, so repeated calls with the same history add no duplicates. Guid.ToString() gives
		/// the same "D" format that AddDictationInformationToDS writes, which lets the text match
		/// succeed. The lock is taken per entry, and a failing query is logged and that entry
		/// skipped.
		/// </summary>
		private void AddDictationInfosToDS(DictationInformation[] dictInfos,DSDictationHistory ds)
		{
			Trace.LogEnter("DictationHistoryManager", "AddDictationInfosToDS");

			foreach (DictationInformation di in dictInfos)
			{
				lock(this.m_objDSModificationLockObject)
				{
					try 
					{
						DSDictationHistory.DetDictRow[] rows = (DSDictationHistory.DetDictRow[])ds.DetDict.Select("PropName = 'UniqueId' AND PropVal = '" + di.UniqueId.ToString() + "'");
						if(rows.Length == 0)
							AddDictationInformationToDS(di,ds);						
					} 
					catch(Exception Ex) 
					{
						Trace.LogError(Ex);
					}
				}
			}				
		}

		/// <summary>
		/// Deletes the whole DictHist row of each entry whose UniqueId matches, together with all
		/// of that row's detail rows. AcceptChanges then drops the deleted rows from the tables, so
		/// the next WriteXml leaves them out.
		/// </summary>
		private void RemoveDictationInformationFromDS(DictationInformation dictInfo, DSDictationHistory ds)
		{
			Trace.LogEnter("DictationHistoryManager", "RemoveDictationInformationFromDS");
			DSDictationHistory.DetDictRow[] rows = (DSDictationHistory.DetDictRow[])ds.DetDict.Select("PropName = 'UniqueId' AND PropVal = '" + dictInfo.UniqueId.ToString() + "'");
			foreach(DSDictationHistory.DetDictRow dictRow in rows)
			{
				DSDictationHistory.DictHistRow parentRow = dictRow.DictHistRow;
				DSDictationHistory.DetDictRow[] childRows = parentRow.GetDetDictRows();
				foreach(DSDictationHistory.DetDictRow childRow in childRows)
				{
					childRow.Delete();
				}
				parentRow.Delete();
			}
			ds.AcceptChanges();
		}

		/// <summary>
		/// Adds a DictHist row whose HistId is one more than the last row's: 1 for an empty table,
		/// and 8 when the last HistId is 7. It then adds one DetDict row per property. Property
		/// names must stay in step with GetDictationInformation. FileName, UserName and WorkType
		/// are dereferenced with ToString(), so they must not be null here.
		/// </summary>
		private void AddDictationInformationToDS(DictationInformation dictInfo, DSDictationHistory ds)
		{
			Trace.LogEnter("DictationHistoryManager", "AddDictationInformationToDS");
			int tblHistId = 0;
			if(ds.DictHist.Rows.Count > 0)
				tblHistId = ds.DictHist[ds.DictHist.Rows.Count - 1].HistId;
			tblHistId++;
			DSDictationHistory.DictHistRow histRow = ds.DictHist.AddDictHistRow(tblHistId);

			ds.DetDict.AddDetDictRow("UniqueId", dictInfo.UniqueId.ToString("D", System.Globalization.CultureInfo.InvariantCulture.NumberFormat), histRow);
			ds.DetDict.AddDetDictRow("BeginTime", ValdeZa.SpeechExec.Common.Utility.DateHelper.dateTimeToInnerString(dictInfo.BeginTime), histRow); 
			ds.DetDict.AddDetDictRow("Workstation", dictInfo.ComputerName, histRow); 
			ds.DetDict.AddDetDictRow("Custom1", dictInfo.Custom1, histRow); 
			ds.DetDict.AddDetDictRow("Custom2", dictInfo.Custom2, histRow); 
			ds.DetDict.AddDetDictRow("Custom3", dictInfo.Custom3, histRow); 
			ds.DetDict.AddDetDictRow("Custom4", dictInfo.Custom4, histRow); 
			ds.DetDict.AddDetDictRow("Custom5", dictInfo.Custom5, histRow); 
			ds.DetDict.AddDetDictRow("Department", dictInfo.Department, histRow); 
			ds.DetDict.AddDetDictRow("DictationId", dictInfo.DictationId.ToString("D", System.Globalization.CultureInfo.InvariantCulture.NumberFormat), histRow); 
			ds.DetDict.AddDetDictRow("DictationLength", ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(dictInfo.DictationLength), histRow); 
			ds.DetDict.AddDetDictRow("EndTime", ValdeZa.SpeechExec.Common.Utility.DateHelper.dateTimeToInnerString(dictInfo.EndTime), histRow); 
			ds.DetDict.AddDetDictRow("FileName", dictInfo.FileName.ToString(), histRow); 
			ds.DetDict.AddDetDictRow("OnlineTime", ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(dictInfo.OnlineTime), histRow); 
			ds.DetDict.AddDetDictRow("Priority", ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(dictInfo.Priority), histRow); 
			ds.DetDict.AddDetDictRow("State", ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(dictInfo.State), histRow); 
			ds.DetDict.AddDetDictRow("UserName", dictInfo.UserName.ToString(), histRow); 
			ds.DetDict.AddDetDictRow("Worktype", dictInfo.WorkType.ToString(), histRow); 
			ds.DetDict.AddDetDictRow("RoleId", dictInfo.RoleId.ToString(), histRow); 

			ds.DetDict.AddDetDictRow("Author", dictInfo.AuthorName, histRow); 
			ds.DetDict.AddDetDictRow("Transcriptionist", dictInfo.TranscriptionistName, histRow); 
			ds.DetDict.AddDetDictRow("LastUserName", dictInfo.LastUserName, histRow); 
			ds.DetDict.AddDetDictRow("Comments", dictInfo.Comments, histRow); 
			ds.DetDict.AddDetDictRow("DPMDownloadDate", ValdeZa.SpeechExec.Common.Utility.DateHelper.dateTimeToInnerString(dictInfo.DpmDownloadDate), histRow); 
			ds.DetDict.AddDetDictRow("DictationType", ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(dictInfo.DictationType), histRow); 
			ds.DetDict.AddDetDictRow("DictationSubType", dictInfo.DictationSubType, histRow); 

		}

		/// <summary>
		/// Returns one entry per DictHist row, in table order; an empty dataset yields an empty
		/// array.
		/// </summary>
		private DictationInformation[] GetDictationInfos(DSDictationHistory ds)
		{
			Trace.LogEnter("DictationHistoryManager", "GetDictationInfos");

			DictationInformation[] dictInfos = new DictationInformation[ds.DictHist.Rows.Count];
			for(int i = 0; i < dictInfos.Length; i++)
			{
				DSDictationHistory.DetDictRow[] rows = ds.DictHist[i].GetDetDictRows();
				dictInfos[i] = this.GetDictationInformation(rows);
			}
			return dictInfos;
		}


		#region Methods and Members moved from DictationHistoryManager

		/// <summary>
		/// Entries pending for this session, mirrored in m_ds and in the session file.
		/// </summary>
		private Queue m_queue;

		// ds for cmicro compatible
		private DSDictationHistory m_ds;
		/// <summary>
		/// Full path of this session's file, fixed at construction and skipped when loading old
		/// packages.
		/// </summary>
		private readonly string m_dictHistoryFilePath;

		private readonly string m_dictHistoryDirectoryPath;

		/// <summary>
		/// Guards changes to m_ds and the save that writes it out.
		/// </summary>
		private object m_objDSModificationLockObject = new object();
		/// <summary>
		/// Serialises reads of history files.
		/// </summary>
		private object m_objHistoryFileReadLockObject = new object();

		// used for appending partial history
		private Queue m_packageQueue;

		/// <summary>
		/// Records dictInfo in dictProp's history, then enqueues each entry of that history that
		/// m_queue doesn't already contain, as judged by Queue.Contains.
		/// </summary>
		internal void AddDictationInformation(DictationHistory.IDictationProperty dictProp, DictationInformation dictInfo)
		{
			Trace.LogEnter("DictationHistoryManager", "AddDictationInformation");

			foreach (DictationInformation di in this.AddDictInfoToXml(dictProp,dictInfo))
			{
				if(!this.m_queue.Contains(di))
					this.m_queue.Enqueue(di);
			}
		}

		/// <summary>
		/// Decodes dictProp's history without changing anything. A null property, empty text or
		/// undecodable text yields an empty array.
		/// </summary>
		internal DictationInformation[] GetDictationInformation(DictationHistory.IDictationProperty dictProp)
		{
			Trace.LogEnter("DictationHistoryManager", "GetDictationInformation");

			DSDictationHistory ds = null;

			if(dictProp != null && dictProp.DictationHistory != "") 
			{
				try 
				{
					ds = this.DecryptDictationHistory(dictProp.DictationHistory);
				} 
				catch(Exception) 
				{
					// Must be wrong format. Ignore as new dictHist will be stored
					ds = new DSDictationHistory();
				}
			}
			else
				ds = new DSDictationHistory();

			return GetDictationInfos(ds);
		}

		internal int Count
		{
			get
			{
				return m_queue.Count;
			}
		}

		/// <summary>
		/// Throws InvalidOperationException on an empty queue; check Count first.
		/// </summary>
		internal DictationInformation Peek()
		{
			Trace.LogEnter( "DictationHistoryManager", "Peek" );
			return m_queue.Peek() as DictationInformation;
		}

		/// <summary>
		/// Takes the front entry, removes its rows from m_ds under the lock, and rewrites the
		/// session file, so the removed entry is dropped from the file as well. On an empty queue
		/// Dequeue throws before anything else changes.
		/// </summary>
		internal DictationInformation Dequeue()
		{
			Trace.LogEnter( "DictationHistoryManager", "Dequeue" );

			DictationInformation dictInfo = m_queue.Dequeue() as DictationInformation;

			lock(this.m_objDSModificationLockObject)
			{
				RemoveDictationInformationFromDS(dictInfo,this.m_ds);
			}

			// store DictationHistory queue
			this.SaveDictationHistories();

			return dictInfo;
		}

		#endregion Methods and Members moved from DictationHistoryManager
	}
}
