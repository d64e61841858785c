/*
 * Ties the dictation settings object to a per-user configuration file and exposes its values as
 * plain properties. The constructor resolves the local user SpeechExec directory, creates it, and
 * fixes the file name inside it. It then obtains the settings object from ObjectFactory. Open
 * loads the file into that object, and Save writes it back. The accessors only forward to the
 * settings object, so a changed value reaches disk only when Save is called. A load failure is
 * logged and swallowed, leaving defaults in place. A save failure is logged and rethrown to the
 * caller.
 */
using System;
using System.Drawing;

using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Settings
{
    internal class DictationConfigStorage
    {
        //----------------------------------------------------------------------
        string m_strConfigFile;
        /// <summary>
        /// Shared settings object; every accessor below reads and writes through it.
        /// </summary>
        DictationSettings m_dictSettings;

        //----------------------------------------------------------------------
        public DictationConfigStorage()
        {
            Trace.LogEnter("DictationConfigStorage", "DictationConfigStorage");
            // Get appropriate SpeechExec config file:
            // Open file from AppData user Directory
            string strFullConfigDirectory = DirectoryHelper.getLocalUserSpeechExecDirectory(true);
            // The directory is created before the file name is built, so a later Save has a folder
            // to write into.
            DirectoryHelper.createDirectory(strFullConfigDirectory);
            // The file name is appended directly to the directory string as returned, with no
            // separator added here.
            m_strConfigFile = strFullConfigDirectory + @"ExecDictation.config";

            // Create observed object
            m_dictSettings = ObjectFactory.GetInstance<DictationSettings>(true);
        }

        //----------------------------------------------------------------------
        public string File
        {
            get { return m_strConfigFile; }
        }

        //----------------------------------------------------------------------
        public void Open()
        {
            Trace.LogEnter("DictationConfigStorage", "Open");
            // Open and Save both reject an empty file name before touching the settings object.
            if (m_strConfigFile.Length == 0)
                throw new ExArgument("Invalid filename - file empty");

            // Any exception is logged as "File not found", whatever its real cause, and is not
            // rethrown. The settings object keeps its default items.
            try
            {
                m_dictSettings.initFromFile(m_strConfigFile);
            }
            catch
            {
                Trace.LogError(String.Format("File not found {0}", m_strConfigFile));
            }
        }

        //----------------------------------------------------------------------
        public void Save()
        {
            Trace.LogEnter("DictationConfigStorage", "Save");
            // Save runs the same empty-name check as Open.
            if (m_strConfigFile.Length == 0)
                throw new ExArgument("Invalid filename - file empty");
            // Make sure the file is not readonly
            DirectoryHelper.clearReadOnlyFileAttributeSafe(m_strConfigFile);
            // The read-only attribute is cleared first so the write is not refused. A failure is
            // then rethrown, unlike in Open.
            try
            {
                m_dictSettings.saveToFile(m_strConfigFile);
            }
            catch
            {
                Trace.LogError(@"failed to save " + m_strConfigFile);
                throw;
            }
        }

        //----------------------------------------------------------------------
        //
        //  MemStorage - Accessors:
        //
        //----------------------------------------------------------------------
        public int Volume  // Audio volume
        {
            // Volume, Tone, PlaybackSpeed and ChannelMode pass values through unchanged, with no
            // range checks here.
            get { return m_dictSettings.Audio_Volume; }
            set { m_dictSettings.Audio_Volume = value; }

        }
        //----------------------------------------------------------------------
        public int Tone        // Audio tone
        {
            set { m_dictSettings.Audio_Tone = value; }

            get { return m_dictSettings.Audio_Tone; }

        }
        //----------------------------------------------------------------------
        public int PlaybackSpeed // Audio speed
        {
            set { m_dictSettings.Audio_PlaybackSpeed = value; }

            get { return m_dictSettings.Audio_PlaybackSpeed; }
        }
        //----------------------------------------------------------------------
        public int ChannelMode // Stereo Channel Mode
        {
            set { m_dictSettings.Audio_StereoChannelMode = value; }

            get { return m_dictSettings.Audio_StereoChannelMode; }
        }
        //----------------------------------------------------------------------
        public Point WindowPosition    // Windows position
        {
            set
            {
                // The two coordinates are stored as separate integer items, X first and then Y.
                m_dictSettings.Window_X_Position = value.X;
                m_dictSettings.Window_Y_Position = value.Y;
            }
            get
            {
                // A new Point is built on each read, so changing the returned value does not
                // change the stored settings.
                return new Point(
                    m_dictSettings.Window_X_Position,
                    m_dictSettings.Window_Y_Position);
            }
        }
    }
}
