/*
 * Keeps one file logger per task id and writes task messages to it. Whether file logging is on,
 * and the log directory, come from the persisted settings. The single instance is built on first
 * use of I, and its constructor runs the settings migration before reading those two values.
 * InitTaskLog must run for a task before LogTask writes anything, and DeInitTaskLog closes and
 * drops that logger. Dictionary access and settings changes happen under one static lock object.
 */
using System;
using System.Collections.Generic;

using ValdeZa.SpeechExec.Enterprise.Router.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Internal.SELogging;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.Router.Settings;


namespace ValdeZa.SpeechExec.Enterprise.Router.TaskLogging
{
    internal sealed class LogManager : ILogManager
    {
        #region Members

        private static LogManager m_instance;
        private static object m_lockSync = new object();

        private LogSettings m_logSettings;
        /// <summary>
        /// Maps TaskId to its Logger. An entry exists only for tasks whose log file could be opened
        /// while file logging was enabled.
        /// </summary>
        private Dictionary<long, Logger> m_htLoggers;

        #endregion

        #region Constructor

        // Standard (default) initialization of the LogManager object
        private LogManager()
            : base()
        {
            Trace.LogEnter( "LogManager", "LogManager" );

            // Initializing Logger hashtable
            m_htLoggers = new Dictionary<long, Logger>();

            // Initializing LogSettings object
            m_logSettings = new LogSettings();
            // LoadSettings runs MigrateOldUserSettingsIfNeeded first, so migrated values are in
            // place before FileLogEnabled and FileLogDirectoryPath are read.
            LoadSettings();
        }



        #endregion

        #region Destructor

        ~LogManager()
        {
            // Persisting current log settings
            SaveSettings();
        }

        #endregion

        #region Private methods


        private void LoadSettings()
        {
            lock (m_lockSync)
            {
                // Obtaining log settings
                Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();

                m_logSettings.FileLoggingEnabled = Properties.Settings.Default.FileLogEnabled;
                m_logSettings.FileLogDirectoryPath = Properties.Settings.Default.FileLogDirectoryPath;
            }
        }



        /// <summary>
        /// Writes the two values back and calls Save. That Save also persists any other change made
        /// on Settings.Default, such as the Updated flag set by the migration.
        /// </summary>
        private void SaveSettings()
        {
            lock (m_lockSync)
            {
                // Persisting log settings
                Properties.Settings.Default.FileLogEnabled = m_logSettings.FileLoggingEnabled;
                Properties.Settings.Default.FileLogDirectoryPath = m_logSettings.FileLogDirectoryPath;

                Properties.Settings.Default.Save();
            }
        }

        #endregion

        #region ILogManager implementation

        public void LogTask( ITask task, string message )
        {
            LogTask( task, message, null );
        }



        /// <summary>
        /// Writes the message, then for an exception its message, each non-empty inner exception
        /// message from outer to inner, and finally the outer stack trace. A task without a logger
        /// is only traced, so calls before InitTaskLog or after DeInitTaskLog are dropped.
        /// </summary>
        internal void LogTask( ITask task, string message, Exception ex )
        {
            Trace.LogEnter( "LogManager", "LogTask" );

            lock (m_lockSync)
            {
                // Checking whether logger that belongs to concrete task is available...
                if (m_htLoggers.ContainsKey( task.TaskId ))
                {
                    // ... and if yes, we call its method to log messages
		            Logger logger = m_htLoggers[task.TaskId];
                    if( logger != null )
                    {
                        logger.LogUsage( message );
                        if( ex != null )
                        {
                            logger.LogUsage( ex.Message );
                            for( Exception nextException = ex.InnerException; nextException != null; nextException = nextException.InnerException )
                            {
                                if( nextException.Message != null && nextException.Message != "" )
                                {
                                    logger.LogUsage( nextException.Message );
                                }
                            }

                            logger.LogUsage( ex.StackTrace );
                        }
                    }
                }
                else
                {
                    // If no the call is simply ignored but traced.
                    Trace.LogEnter( "LogManager", "LogTask - Error occured during accessing the task's logger object!" );
                }
            }
        }

        #endregion

        #region Implement Internal methods (not declared in the ILogManager interface)

        internal void InitTaskLog( ITask task )
        {
            Trace.LogEnter( "LogManager", "InitTaskLog" );

            lock (m_lockSync)
            {
                // Checking whether file logging is enabled...
                string path = "";
                System.IO.FileStream fs = null;

				// The file is named after the task id; for example, task 42 gives 42.log in the
				// log directory. Opening it with OpenOrCreate and closing it again checks that it
				// is writable. On failure no logger is registered and the error is traced once
				// here, rather than on every later message.
				try
				{
					// ... and if yes...
					if ( m_logSettings.FileLoggingEnabled )
					{
						// Composing filename
						path = DirectoryHelper.addMissingBackslash( m_logSettings.FileLogDirectoryPath ) + task.TaskId.ToString() + ".log";

						// Check if the path is writeable to avoid a huge amount if warning messages
						fs = new System.IO.FileStream( path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite );
						fs.Close();
						fs = null;

						// ...create new logger domain if necessary
						if ( !m_htLoggers.ContainsKey( task.TaskId ) )
						{
							// An existing logger for the task is kept, so a second InitTaskLog for
							// the same task adds nothing.
							Logger currLogger = new Logger( path );
							m_htLoggers.Add( task.TaskId, currLogger );
						}
					}
				}
				catch (Exception)
				{
					// If an exception is thrown while creating task log file and/or logger object, the exception is traced but silenced.
			        Trace.LogError("Couldn't create log file for task with filename '" + path + "'!", null);
				}
                finally
                {
					if ( fs != null )
					{
						try
						{
							fs.Close();
						}
						catch
						{
						}
					}
                }
			}
        }



        internal void DeInitTaskLog( ITask task )
        {
            Trace.LogEnter( "LogManager", "DeInitTaskLog" );

            lock (m_lockSync)
            {
                // Checking whether logger belonging to specified task exists...
                if (m_htLoggers.ContainsKey( task.TaskId ))
                {
                    // then we close it
                    m_htLoggers[task.TaskId].DeInitLogger();
                    m_htLoggers.Remove( task.TaskId );
                }
            }
        }



        /// <summary>
        /// The clone keeps later changes by the caller out of the live settings, and the new values
        /// are saved right away.
        /// </summary>
        internal void ApplyLogSettings( LogSettings logSettings )
        {
            Trace.LogEnter( "LogManager", "ApplyLogSettings" );

            lock (m_lockSync)
            {
                // Applying (<=> copying) provided log settings
                m_logSettings = logSettings.Clone();

				SaveSettings();
			}
        }



        /// <summary>
        /// Returns a copy, so callers can edit it and hand it back through ApplyLogSettings without
        /// touching the live settings.
        /// </summary>
        internal LogSettings GetSettingsClone()
        {
            Trace.LogEnter( "LogManager", "GetSettingsClone" );

            if (m_logSettings != null)
                return m_logSettings.Clone();
            return null;
        }


        #endregion

        #region Properties

        /// <summary>
        /// Created on first access; the constructor also runs the migration and loads the settings.
        /// </summary>
        internal static LogManager I
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LogManager();
                }
                return m_instance;
            }
        }

        #endregion
    }
}
