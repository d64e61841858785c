/*
 * Persists the router's task list as a BinaryFormatter-serialized Task array in the storage file
 * named by AppSettings, and turns byte arrays from callers back into tasks. LoadTasks() reads the
 * configured file. Failing that, it tries a file of the storage name beside the entry assembly and
 * moves it into place, and it returns an empty array when neither loads. SaveTasks writes a temp
 * file and swaps it in, and both file paths retry transient failures with a growing delay. The
 * single instance is created eagerly and reached through I.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using ValdeZa.SpeechExec.Core.Exceptions;

using ValdeZa.SpeechExec.Enterprise.Router.Settings;


using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Serializing;

using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;




using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Enterprise.Router.Storage
{
	internal sealed class TaskStoreManager
	{
		#region Members

		private static TaskStoreManager m_instance = new TaskStoreManager();
		/// <summary>
		/// Used only by the private LoadTasks; the other methods create their own formatter on each
		/// call.
		/// </summary>
		private IFormatter m_binFormatter;

		#endregion

		#region Constructor

		/// <summary>
        /// Constructor
        /// </summary>
		private TaskStoreManager() : base()
		{
			Trace.LogEnter( "TaskStoreManager", "TaskStoreManager" );

			// Getting a BinaryFormatter component...
			m_binFormatter = new BinaryFormatter();
		}

		#endregion

		#region Private/Internal Methods

		/// <summary>
		/// Serializes the whole array into memory and returns its bytes, in the same format
		/// SaveTasks writes to disk.
		/// </summary>
		internal byte[] SerializeTasks( Task[] tasks )
		{
			Trace.LogEnter( "TaskStoreManager", "SerializeTasks" );

			Trace.Log( "TaskStoreManager.GetSerializedTaskInfo" );
			MemoryStream memStm = new MemoryStream();

			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize( memStm, tasks );
			return memStm.ToArray();
		}

		/// <summary>
		/// A payload of some other type yields null through the as cast rather than an error. Only
		/// a failing Deserialize is wrapped in InvalidTaskException, carrying an English and a
		/// localized message.
		/// </summary>
		internal Task[] DeSerializeTasks( byte[] arBytes )
		{
			Trace.LogEnter( "TaskStoreManager", "DeSerializeTasks" );
			Trace.Log( "TaskStoreManager.GetSerializedTaskInfo" );
			MemoryStream memStr = new MemoryStream( arBytes );

			IFormatter formatter = new BinaryFormatter();
			try
			{
				return formatter.Deserialize( memStr ) as Task[];
			}
			catch (Exception ex)
			{
				Trace.LogError( ex );
				throw new ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.InvalidTaskException( Resources.SessionResourceManager.I.GetString( Common.Resources.RouterCommonStringIDs.ERROR_TASK_COULD_NOT_BE_DESERIALIZED, "en" ), Resources.SessionResourceManager.I.GetString( Common.Resources.RouterCommonStringIDs.ERROR_TASK_COULD_NOT_BE_DESERIALIZED ) );
			}
		}


        /// <summary>
        /// A single task goes through TaskSerializer rather than BinaryFormatter. Any failure is
        /// rethrown as InvalidTaskException carrying the original exception's message.
        /// </summary>
        internal ITask DeSerializeTask( byte[] taskInBytes )
        {
			Trace.LogEnter("TaskStoreManager", "DeSerializeTask");

            try
            {
                return TaskSerializer.DeserializeTask(taskInBytes);
			}
			catch ( Exception ex )
			{
				Trace.LogError( ex );
				throw new ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.InvalidTaskException( ex.Message, Resources.SessionResourceManager.I.GetString( Common.Resources.RouterCommonStringIDs.ERROR_TASK_COULD_NOT_BE_DESERIALIZED ) );
			}
		}

		/// <summary>
		/// Retries only when DirectoryHelper.isRetryableException accepts the error; anything else
		/// is rethrown at once.
		/// </summary>
		private Task[] LoadTasks( string filePath )
		{
			Trace.LogEnter( "TaskStoreManager", "LoadTasks", "{0}", filePath );
			Trace.Log( string.Format( "TaskStoreManager.LoadTasks({0})", filePath ) );

			FileStream stream = null;

			int retryCount = 0;
			int waitTime = 50;
			while( true )
			{
				try
				{
					stream = new FileStream(filePath, FileMode.Open);
					Task[] loadedTasks = m_binFormatter.Deserialize(stream) as Task[];
					if( loadedTasks != null )
					{
						return loadedTasks;
					}
					throw new SerializationException( $"TaskStoreManager.LoadTasks: file '{filePath}' does not contain a task list." );
				}
				catch (Exception ex)
				{
					if( !DirectoryHelper.isRetryableException( ex ) )
					{
						throw;
					}

					++retryCount;
					Trace.LogError( $"TaskStoreManager.LoadTasks - {retryCount}. retry", null );

					System.Threading.Thread.Sleep( waitTime );
					// The delay grows by 10% with truncation: 50, 55, 60, 66, 72 ms and so on. The
					// count check follows the sleep, so the 21st failure still sleeps before the
					// exception is rethrown, giving 21 attempts in all.
					waitTime = (int)(waitTime * 1.1f);

					if( retryCount > 20 )
					{
						Trace.LogError( $"TaskStoreManager.LoadTasks: file read failed after {retryCount} retries! The file may be corrupted.", null );
						throw;
					}
				}
				finally
				{
					// Runs after every attempt, including the successful return, so the file is
					// not held open between retries.
					if( stream != null)
					{
						try
						{
							stream.Close();
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// A missing or unreadable file does not throw here; the problem is logged and the result
		/// is then an empty array.
		/// </summary>
		internal Task[] LoadTasks()
		{
			Trace.LogEnter( "TaskStoreManager", "LoadTasks" );
			Trace.Log( "TaskStoreManager.LoadTasks" );

			string filePath = AppSettings.I.StorageFilePath;
			bool success = false;
			Task[] loadedTasks = new Task[0];

			if ( File.Exists( filePath ) )
			{
                try
                {
					loadedTasks = LoadTasks( filePath );
					success = true;
                }
                catch (Exception ex2)
                {
                    Trace.Log($"TaskStoreManager.LoadTasks - Task storage file '{filePath}' load failed.");
                    Trace.LogError(ex2);
                    // A timestamped copy of the unreadable file is written next to the storage
                    // path for inspection, and the original stays in place; a failing copy is
                    // ignored.
                    try
                    {
                        DateTime date = DateTime.Now;
                        string destinationFilePath = AppSettings.I.StorageFilePath + "_" + date.ToString("yyyyMMdd_HHmmssfff");
                        File.Copy(filePath, destinationFilePath);
                    }
                    catch (Exception)
                    {
                    }
                }
			}
			else
			{
				Trace.Log( $"TaskStoreManager.LoadTasks - Task storage file '{filePath}' does not exist." );
			}

			if ( !success )
			{
				// The fallback is a file named StorageFileName in the entry assembly's folder.
				// When it loads, it is moved to the configured path so later runs find it there.
				string storageFilePath = DirectoryHelper.addMissingBackslash( Path.GetDirectoryName( System.Reflection.Assembly.GetEntryAssembly().Location ) ) + AppSettings.StorageFileName;

                if (File.Exists(storageFilePath))
                {
                    try
                    {
						loadedTasks = LoadTasks( storageFilePath );
						success = true;

						// move the file
						File.Move( storageFilePath, filePath );
					}
                    catch (Exception ex2)
                    {
                        Trace.Log($"TaskStoreManager.LoadTasks - Old task storage file '{storageFilePath}' load failed.");
                        Trace.LogError(ex2);
                        try
                        {
                            DateTime date = DateTime.Now;
                            string destinationFilePath = AppSettings.I.StorageFilePath + "_" + date.ToString("yyyyMMdd_HHmmssfff");
                            File.Copy(storageFilePath, destinationFilePath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    Trace.Log($"TaskStoreManager.LoadTasks - Old task storage file '{storageFilePath}' does not exist.");
                }
            }

            if (!success)
            {
                Trace.Log("Task-list storage file doesn't exist, or corrupted. No task information could be loaded.");
            }

			return loadedTasks;
		}

		/// <summary>
		/// Serializes to the storage path plus .tmp and swaps that in only after its stream is
		/// closed, so a failed write leaves the existing storage file as it was.
		/// </summary>
		internal void SaveTasks( Task[] tasks )
		{
			Trace.LogEnter( "TaskStoreManager", "SaveTasks" );

			Trace.Log( "TaskStoreManager.SaveTasks" );
			FileStream stream = null;

			int retryCount = 0;
			int waitTime = 50;
			while( true )
			{
				try
                {
					string storageFilePath = AppSettings.I.StorageFilePath;
					string tempFilePath = storageFilePath + ".tmp";
					stream = new FileStream(tempFilePath, FileMode.Create);

					IFormatter formatter = new BinaryFormatter();
					formatter.Serialize(stream, tasks);
					stream.Close();
					stream = null;
					// File.Replace needs an existing target, so the first save moves the temp file
					// instead. Passing null means no backup of the replaced file is kept.
					if( File.Exists( storageFilePath ) )
					{
						File.Replace( tempFilePath, storageFilePath, null );
					}
					else
					{
						File.Move( tempFilePath, storageFilePath );
					}
					break;
				}
				catch (Exception ex)
				{
					// Same retry rule and delay growth as LoadTasks. Each retry rewrites the temp
					// file from scratch because FileMode.Create truncates it.
					if ( !DirectoryHelper.isRetryableException( ex ) )
					{
						throw;
					}

					++retryCount;
					Trace.LogError( $"TaskStoreManager.SaveTasks - {retryCount}. retry",null );
					
					System.Threading.Thread.Sleep( waitTime );
					waitTime = (int)(waitTime * 1.1f);

					if( retryCount > 20 )
					{
						Trace.LogError( $"TaskStoreManager.SaveTasks: file write failed after {retryCount} retries!", null );
						throw;
					}
				}
				finally
				{
					if (stream != null)
					{
						try
						{
							stream.Close();
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		#endregion

		#region Properties

		internal static TaskStoreManager I
		{
			get
			{
				return m_instance;
			}
		}

		#endregion
	}
}
