using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using SpExec.Common.Profiles.Delivery;
using ValdeZa.SpeechExec.Delivery;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Worklist.Forms;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Sends dictations by e-mail or FTP through 035's delivery plug-ins. A dictation to send becomes an item of the
    /// user's Outbox folder (a folder of its own holding the dictation's files, its delivery settings beside it in
    /// "&lt;item&gt;.delivery": the plug-in, the profile and the message the plug-in sends). An item is transmitted at
    /// once; one that fails stays in the Outbox until "Send now" (<see cref="start"/>) runs the Outbox again. A sent
    /// item moves to the Sent items folder. The settings side (which profile, which contents, whether sending on
    /// finish is on) is in DeliveryController.Settings.cs.
    /// </summary>
    internal sealed partial class DeliveryController
    {
        /// <summary>The file beside an Outbox item that keeps how the item is to be sent.</summary>
        internal const string ITEM_SETTINGS_EXTENSION = ".delivery";

        private static DeliveryController m_I;

        private readonly string m_outboxPath;
        private readonly string m_sentItemsPath;
        private readonly string m_addressHistoryFile;
        private readonly Dictionary<string, DeliveryProfileBase> m_profiles = new Dictionary<string, DeliveryProfileBase>(StringComparer.OrdinalIgnoreCase);
        private volatile bool m_running;
        private volatile bool m_stopRequested;
        private Thread m_transferThread;

        /// <summary>A delivery that works on the given Outbox and Sent items folders.</summary>
        internal DeliveryController(string outboxPath, string sentItemsPath, string addressHistoryFile)
        {
            Trace.LogEnter(nameof(DeliveryController), ".ctor", "{0}, {1}", outboxPath, sentItemsPath);
            m_outboxPath = outboxPath;
            m_sentItemsPath = sentItemsPath;
            m_addressHistoryFile = addressHistoryFile ?? "";
        }

        /// <summary>The worklist's delivery; null before initialize and after deinitialize.</summary>
        internal static DeliveryController I => m_I;

        internal string OutboxPath => m_outboxPath;

        internal string SentItemsPath => m_sentItemsPath;

        /// <summary>Whether a run over the Outbox ("Send now") is going on.</summary>
        internal bool IsDeliveryRunning => m_running;

        /// <summary>Raised (on the sending thread) when an item was sent or failed; the grid of the mail folders refreshes.</summary>
        internal event EventHandler OutboxChanged;

        /// <summary>Asks a running Outbox run to stop after the item it is sending.</summary>
        internal void requestStop()
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(requestStop));
            m_stopRequested = true;
        }

        /// <summary>The profiles items may name (the user's e-mail and FTP profiles), by name.</summary>
        internal void setProfiles(IEnumerable<DeliveryProfileBase> profiles)
        {
            lock (m_profiles)
            {
                m_profiles.Clear();
                foreach (DeliveryProfileBase profile in profiles.Where(p => p != null && !string.IsNullOrEmpty(p.CollectionKey)))
                {
                    m_profiles[profile.CollectionKey] = profile;
                }
            }
        }

        private DeliveryProfileBase findProfile(string name)
        {
            lock (m_profiles)
            {
                DeliveryProfileBase profile;
                return m_profiles.TryGetValue(name ?? "", out profile) ? profile : null;
            }
        }

        #region plug-ins

        /// <summary>The delivery plug-in that handles a profile (as DeliveryUIHelper maps them); "" for none.</summary>
        internal static string getPluginID(DeliveryProfileBase profile)
        {
            MAPIProfile mapiProfile = profile as MAPIProfile;
            if (mapiProfile != null)
            {
                return mapiProfile.EMailProtocolType != EMailProtocolTypeEnum.SimpleMAPI ? "PlugInSMAPI" : "PlugInMAPI";
            }
            if (profile is FTPProfile)
            {
                return "PlugInFTP";
            }
            if (profile is SMTPProfile)
            {
                return "PlugInPOPSMTP";
            }
            if (profile is LotusNotesProfile)
            {
                return "PlugInNotes";
            }
            if (profile is GroupWiseProfile)
            {
                return "PlugInGroupwise";
            }
            return "";
        }

        private DeliveryPlugIn createPlugIn(string pluginID)
        {
            DeliveryPlugIn plugIn;
            switch (pluginID)
            {
                case "PlugInPOPSMTP": plugIn = new POPSMTPPlugIn(); break;
                case "PlugInMAPI": plugIn = new MAPIPlugIn(); break;
                case "PlugInSMAPI": plugIn = new SMAPIPlugIn(); break;
                case "PlugInFTP": plugIn = new FTPPlugIn(); break;
                case "PlugInNotes": plugIn = new NotesPlugIn(); break;
                case "PlugInGroupwise": plugIn = new GroupWisePlugIn(); break;
                default: throw new ArgumentException("No delivery plug-in: " + pluginID);
            }
            plugIn.Initialize(pluginID, m_addressHistoryFile);
            return plugIn;
        }

        /// <summary>The plug-in of a profile with the profile's settings applied.</summary>
        private DeliveryPlugIn createPlugIn(DeliveryProfileBase profile)
        {
            DeliveryPlugIn plugIn = createPlugIn(getPluginID(profile));
            if (!string.IsNullOrEmpty(profile.SpecialSettingString))
            {
                plugIn.ApplyXMLSettingsString(profile.SpecialSettingString);
            }
            return plugIn;
        }

        #endregion

        #region sending

        /// <summary>
        /// Sends dictations (each with its side files) in one message through a profile: puts them into a new
        /// Outbox item, completes the message (the contents' recipients, subject and text; the plug-in's send dialog
        /// where the contents lack something or <paramref name="alwaysDisplayDialog"/> asks for it) and transmits
        /// it. False when the user cancelled the dialog; a failed transmission throws, its item staying in the Outbox.
        /// </summary>
        internal bool deliverDictations(DeliveryProfileBase profile, string[] dictFiles, string contentsXML, bool alwaysDisplayDialog, IWin32Window owner)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(deliverDictations), "{0}, {1}", profile?.CollectionKey, dictFiles?.Length);
            if (profile == null)
            {
                throw new ArgumentNullException(nameof(profile));
            }
            string itemPath = queueItem(profile, dictFiles, contentsXML, alwaysDisplayDialog, false, owner);
            if (itemPath == null)
            {
                return false;
            }
            transmitItem(itemPath);
            return true;
        }

        /// <summary>
        /// Sends a notification about a dictation (its XML file; with the dictation files where
        /// <paramref name="attachFiles"/>) to the addresses given, through an e-mail profile.
        /// </summary>
        internal bool deliverNotification(DeliveryProfileBase profile, string dictXmlFile, string[] toAddresses, bool attachFiles, IWin32Window owner)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(deliverNotification), "{0}, {1}", profile?.CollectionKey, dictXmlFile);
            if (toAddresses == null || toAddresses.Length == 0)
            {
                return false;
            }
            // The notification names the dictation's XML file; "complete" notifications carry the dictation too.
            string dictFile = dictXmlFile.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? dictXmlFile.Substring(0, dictXmlFile.Length - 4) : dictXmlFile;
            string[] files = attachFiles && File.Exists(dictFile) ? new[] { dictFile } : new string[0];
            string itemPath = queueItem(profile, files, null, false, true, owner, toAddresses, dictXmlFile);
            if (itemPath == null)
            {
                return false;
            }
            transmitItem(itemPath);
            return true;
        }

        private string queueItem(DeliveryProfileBase profile, string[] dictFiles, string contentsXML, bool alwaysDisplayDialog, bool notification,
            IWin32Window owner, string[] toAddresses = null, string notificationXmlFile = null)
        {
            DeliveryPlugIn plugIn = createPlugIn(profile);
            string guid = Guid.NewGuid().ToString();
            Directory.CreateDirectory(m_outboxPath);
            string itemPath = Path.Combine(m_outboxPath, guid);
            Directory.CreateDirectory(itemPath);
            try
            {
                foreach (string dictFile in dictFiles ?? new string[0])
                {
                    foreach (string file in DictationFilesOf(dictFile))
                    {
                        File.Copy(file, Path.Combine(itemPath, Path.GetFileName(file)), true);
                    }
                }

                TemplateClass template = plugIn.CreateTemplate(guid, itemPath);
                if (!string.IsNullOrEmpty(contentsXML))
                {
                    template.ApplySettingsAsXML(contentsXML, false);
                    template.GUID = guid;
                    template.ItemPath = itemPath;
                    template.AttachmentPath = itemPath;
                }
                if (dictFiles != null && dictFiles.Length > 0)
                {
                    template.DictationFile = Path.Combine(itemPath, Path.GetFileName(dictFiles[0]));
                }
                MailTemplateClass mail = template as MailTemplateClass;
                if (notification && mail != null)
                {
                    template.MessageType = enMsgTypes.nNotification;
                    template.DictationFile = notificationXmlFile;
                    mail.To = toAddresses;
                }
                if (alwaysDisplayDialog)
                {
                    template.ShowSendMsgDialog = TemplateClass.enShowSendDialog.nAlways;
                }
                else if (template.ShowSendMsgDialog == TemplateClass.enShowSendDialog.nAlways)
                {
                    template.ShowSendMsgDialog = TemplateClass.enShowSendDialog.nAuto;
                }

                string settingsXML = "";
                bool aborted = false;
                template.ApplySettingsAndCreateXML(owner, ref settingsXML, ref aborted);
                if (aborted)
                {
                    Directory.Delete(itemPath, true);
                    return null;
                }

                new XDocument(new XElement("Delivery",
                    new XAttribute("PlugInId", getPluginID(profile)),
                    new XAttribute("Profile", profile.CollectionKey ?? ""),
                    new XAttribute("Created", DateTime.Now.ToString("o")),
                    new XElement("Settings", settingsXML))).Save(itemPath + ITEM_SETTINGS_EXTENSION);
                return itemPath;
            }
            catch
            {
                try { Directory.Delete(itemPath, true); } catch (IOException) { }
                throw;
            }
        }

        /// <summary>The dictation file and the files that belong to it (same name, other extension: its XML, its document).</summary>
        private static IEnumerable<string> DictationFilesOf(string dictFile)
        {
            yield return dictFile;
            string dir = Path.GetDirectoryName(Path.GetFullPath(dictFile));
            string name = Path.GetFileName(dictFile);
            foreach (string side in Directory.GetFiles(dir, name + ".*"))
            {
                yield return side;
            }
        }

        /// <summary>Transmits one Outbox item with the plug-in and settings kept beside it, then moves it to Sent items.</summary>
        private void transmitItem(string itemPath)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(transmitItem), "{0}", itemPath);
            XElement item = XDocument.Load(itemPath + ITEM_SETTINGS_EXTENSION).Root;
            string pluginID = (string)item.Attribute("PlugInId");
            DeliveryProfileBase profile = findProfile((string)item.Attribute("Profile"));
            DeliveryPlugIn plugIn = profile != null && getPluginID(profile) == pluginID ? createPlugIn(profile) : createPlugIn(pluginID);
            try
            {
                plugIn.PrepareTransmitItems(true);
                try
                {
                    plugIn.Transmit(itemPath, (string)item.Element("Settings"));
                }
                finally
                {
                    plugIn.EndTransmitItems();
                }
                moveToSentItems(itemPath);
            }
            finally
            {
                OutboxChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void moveToSentItems(string itemPath)
        {
            string name = Path.GetFileName(itemPath);
            if (string.IsNullOrEmpty(m_sentItemsPath))
            {
                Directory.Delete(itemPath, true);
                File.Delete(itemPath + ITEM_SETTINGS_EXTENSION);
                return;
            }
            Directory.CreateDirectory(m_sentItemsPath);
            string target = Path.Combine(m_sentItemsPath, name);
            Directory.Move(itemPath, target);
            File.Move(itemPath + ITEM_SETTINGS_EXTENSION, target + ITEM_SETTINGS_EXTENSION);
        }

        /// <summary>The items waiting in the Outbox (their folders), oldest first.</summary>
        internal string[] OutboxItems
        {
            get
            {
                if (string.IsNullOrEmpty(m_outboxPath) || !Directory.Exists(m_outboxPath))
                {
                    return new string[0];
                }
                return Directory.GetDirectories(m_outboxPath)
                    .Where(d => File.Exists(d + ITEM_SETTINGS_EXTENSION))
                    .OrderBy(d => File.GetLastWriteTimeUtc(d + ITEM_SETTINGS_EXTENSION))
                    .ToArray();
            }
        }

        /// <summary>"Send now": sends the Outbox's waiting items on a thread of its own; items that fail stay.</summary>
        internal void start()
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(start));
            lock (this)
            {
                if (m_running)
                {
                    return;
                }
                m_running = true;
                m_stopRequested = false;
                m_transferThread = new Thread(runOutbox) { IsBackground = true, Name = "Delivery" };
                m_transferThread.Start();
            }
        }

        /// <summary>Waits for a running "Send now" to end; false when it did not within the time.</summary>
        internal bool waitForRunEnd(int millisecondsTimeout)
        {
            Thread thread = m_transferThread;
            return thread == null || thread.Join(millisecondsTimeout);
        }

        private void runOutbox()
        {
            try
            {
                foreach (string itemPath in OutboxItems)
                {
                    if (m_stopRequested)
                    {
                        break;
                    }
                    try
                    {
                        transmitItem(itemPath);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                }
            }
            finally
            {
                m_running = false;
            }
        }

        #endregion

        #region dialogs and checks

        /// <summary>
        /// The system check's delivery lines: for each profile whether its plug-in connects (a send prepared and
        /// ended), as <see cref="LogItem"/>s added to <paramref name="logItems"/>.
        /// </summary>
        internal void TestPlugins(ArrayList logItems)
        {
            Trace.LogEnter(nameof(DeliveryController), nameof(TestPlugins));
            List<DeliveryProfileBase> profiles;
            lock (m_profiles)
            {
                profiles = m_profiles.Values.ToList();
            }
            foreach (DeliveryProfileBase profile in profiles)
            {
                LogItem logItem = new LogItem { ItemName = profile.CollectionKey, ItemDescription = getPluginID(profile) };
                try
                {
                    DeliveryPlugIn plugIn = createPlugIn(profile);
                    plugIn.PrepareTransmitItems(true);
                    plugIn.EndTransmitItems();
                    logItem.Succeeded = true;
                    logItem.Result = "OK";
                }
                catch (Exception ex)
                {
                    logItem.Succeeded = false;
                    logItem.Result = ex.Message;
                }
                logItems.Add(logItem);
            }
        }

        #endregion
    }
}
