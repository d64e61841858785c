/*
 * Downloads an update manifest from a URL into a local directory and exposes what it describes.
 * Load reads the file into the typed dataset DSUPDSERVERCFG and sets Loaded only when the file's
 * version matches a supported config version; getUpdateRowForClientVersion then queries that
 * dataset. LoadDpm parses the raw XML through ReadManifest instead, taking the first
 * DPMVersionConfig block whose ImageType equals the device type and whose serial range contains
 * the serial. It fills BuildImageUrl, BuildVersion and ReadmeUrl and builds local filenames in the
 * download directory. Most failures are swallowed, so callers check Loaded and the returned
 * values.
 */
using System;
using System.IO;
using System.Xml;

namespace ValdeZa.SpeechExec.Updater
{
    class ServerManifest
    {
        /// <summary>
        /// Parsed XML used only by the ReadManifest path; Reset does not clear it.
        /// </summary>
        private XmlDocument m_manifest;
        /// <summary>
        /// Source URL of the most recent Load or LoadDpm; LastModTime queries it.
        /// </summary>
        private string m_url;
        private Version m_BuildVersion;
        private Version m_PatchVersion;
        private string m_BuildImageUrl;
        private string m_PatchImageUrl;
        private string m_ReadmeUrl;
        private string m_BuildLocalFilename;
        private string m_PatchLocalFilename;
        private string m_ReadmeLocalFilename;
        private string m_proxy;
        private bool m_bLoaded = false;
        /// <summary>
        /// Filled by Load. If Load never ran, or Reset cleared it, getUpdateRowForClientVersion
        /// throws on the null reference and its catch returns null.
        /// </summary>
        private DSUPDSERVERCFG m_dsUpdServerCfg;
        private DSUPDSERVERCFG.UpdaterRow m_actualUpdateRow;

        /// <summary>
        /// Load compares the first column of the first Version row with these by exact string
        /// equality.
        /// </summary>
        static string[] m_supportedConfigFileVersions = { "1.0" };

        public ServerManifest()
        {
        }

        /// <summary>
        /// Clears the loaded state and URLs, but leaves Proxy and m_manifest as they are.
        /// </summary>
        public void Reset()
        {
            m_bLoaded = false;
            m_url = "";
            m_BuildVersion = null;
            m_PatchVersion = null;
            m_BuildImageUrl = "";
            m_PatchImageUrl = "";
            m_ReadmeUrl = "";
            m_BuildLocalFilename = "";
            m_PatchLocalFilename = "";
            m_ReadmeLocalFilename = "";
            m_dsUpdServerCfg = null;
            m_actualUpdateRow = null;
        }

        public Version BuildVersion
        {
            get
            {
                return m_BuildVersion;
            }
            set
            {
                this.m_BuildVersion = value;
            }
        }

        public Version PatchVersion
        {
            get
            {
                return m_PatchVersion;
            }
            set
            {
                this.m_PatchVersion = value;
            }
        }

        public string BuildImageUrl
        {
            get
            {
                return m_BuildImageUrl;
            }
            set
            {
                this.m_BuildImageUrl = value;
            }
        }

        public string PatchImageUrl
        {
            get
            {
                return m_PatchImageUrl;
            }
            set
            {
                this.m_PatchImageUrl = value;
            }
        }

        public string ReadmeUrl
        {
            get
            {
                return m_ReadmeUrl;
            }
            set
            {
                this.m_ReadmeUrl = value;
            }
        }


        public string BuildLocalFilename
        {
            get
            {
                return m_BuildLocalFilename;
            }
            set
            {
                this.m_BuildLocalFilename = value;
            }
        }

        public string PatchLocalFilename
        {
            get
            {
                return m_PatchLocalFilename;
            }
            set
            {
                this.m_PatchLocalFilename = value;
            }
        }

        public string ReadmeLocalFilename
        {
            get
            {
                return m_ReadmeLocalFilename;
            }
            set
            {
                this.m_ReadmeLocalFilename = value;
            }
        }

        public bool Loaded
        {
            get
            {
                return m_bLoaded;
            }
            set
            {
                m_bLoaded = value;
            }
        }
        /// <summary>
        /// Asks WebFileLoader on every read rather than caching; before any load m_url is unset.
        /// </summary>
        public DateTime LastModTime
        {
            get
            {
                return WebFileLoader.GetLastModTime(m_url);
            }
        }

        public string Proxy
        {
            get
            {
                return this.m_proxy;
            }
            set
            {
                this.m_proxy = value;
            }
        }

        public DSUPDSERVERCFG.UpdaterRow ActualUpdateRow
        {
            get
            {
                return m_actualUpdateRow;
            }
            set
            {
                this.m_actualUpdateRow = value;
            }
        }

        public void Load(string url, string downloadDirectory)
        {
            m_bLoaded = false;
            if (!Directory.Exists(downloadDirectory))
            {
                try
                {
                    Directory.CreateDirectory(downloadDirectory);
                }
                catch
                {
                    // If the directory cannot be created, Loaded stays false and nothing is
                    // downloaded.
                    return;
                }
            }

            m_url = url;

            string manifestLocalFilename = downloadDirectory + Path.GetFileName(new Uri(m_url).LocalPath);

            // This call and the Uri parse above sit outside the try, so anything they throw
            // reaches the caller.
            WebFileLoader.UpdateFileSync(m_url, manifestLocalFilename, Proxy);

            try
            {
                m_dsUpdServerCfg = new DSUPDSERVERCFG();
                m_dsUpdServerCfg.ReadXml(manifestLocalFilename, System.Data.XmlReadMode.IgnoreSchema);

                // An empty Version table throws here, and the catch leaves Loaded false.
                string sConfigVersion = m_dsUpdServerCfg.Version.Rows[0].ItemArray[0] as string;

                foreach (string supportedConfigFileVersion in m_supportedConfigFileVersions)
                {
                    if (sConfigVersion == supportedConfigFileVersion)
                    {
                        m_bLoaded = true;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null on any exception, including the case where no dataset has been loaded.
        /// </summary>
        public DSUPDSERVERCFG.UpdaterRow getUpdateRowForClientVersion(string clientVersion)
        {
            try
            {
                return m_dsUpdServerCfg.FindUpdateByClientVersion(clientVersion);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads Min and Max from SerialRange elements among the block's children; if several
        /// exist, the last values win. A Max of "-1" or "0" means there is no upper bound. With Min
        /// 1000 and Max 0, serial 5000 is in range; with Max 2000 it is not. A missing Min leaves
        /// "", which makes Convert.ToInt64 throw, and a non-numeric serial does the same, so both
        /// return false.
        /// </summary>
        private bool IsSerialInRange(XmlNodeList configList, string strSerial)
        {
            string strSerialMin = "";
            string strSerialMax = "";
            try
            {
                foreach (XmlNode xmlConfigChild in configList)
                {
                    if (xmlConfigChild.Name == "SerialRange")
                    {
                        foreach (XmlNode xmlSerialChild in xmlConfigChild.ChildNodes)
                        {
                            if (xmlSerialChild.Name == "Min")
                                strSerialMin = xmlSerialChild.InnerText;
                            if (xmlSerialChild.Name == "Max")
                                strSerialMax = xmlSerialChild.InnerText;
                        }
                    }
                }

                long serial = Convert.ToInt64(strSerial);
                long serialMin = Convert.ToInt64(strSerialMin);
                if (serial < serialMin)
                    return false;
                else if ((strSerialMax != "-1") && (strSerialMax != "0"))
                {
                    long serialMax = Convert.ToInt64(strSerialMax);
                    if (serial > serialMax)
                        return false;
                }
                return true;
            }
            catch (Exception)
            {
            }

            return (false);
        }

        /// <summary>
        /// Clears all three outputs first, then keeps the last occurrence of each element. An
        /// element that is absent stays "".
        /// </summary>
        private void ReadImageData(XmlNodeList configList, ref string strVersion, ref string strBuildImageUrl, ref string strReadmeUrl)
        {
            strBuildImageUrl = "";
            strReadmeUrl = "";
            strVersion = "";
            try
            {
                foreach (XmlNode xmlConfigChild in configList)
                {
                    if (xmlConfigChild.Name == "ImageVersion")
                        strVersion = xmlConfigChild.InnerText;

                    if (xmlConfigChild.Name == "ImageUrl")
                        strBuildImageUrl = xmlConfigChild.InnerText;

                    if (xmlConfigChild.Name == "ReadmeUrl")
                        strReadmeUrl = xmlConfigChild.InnerText;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only when a matching block was found and its version parsed. On every
        /// failure it sets BuildImageUrl and ReadmeUrl to "" and BuildVersion to 0.0.0.0.
        /// </summary>
        private bool ReadManifest(string strFilename, string deviceType, string strSerial)
        {
            try
            {
                this.m_manifest = new XmlDocument();
                try
                {
                    this.m_manifest.Load(strFilename);
                }
                catch (Exception)
                {
                    BuildImageUrl = "";
                    this.m_BuildVersion = new Version("0.0.0.0");
                    ReadmeUrl = "";
                    return (false);
                }
                string strBuildUrl = "";
                string strNewReadmeUrl = "";
                string strNewVersion = "";
                XmlNodeList xmlNodeList;
                // SelectSingleNode returns null when the root element is absent, and the resulting
                // exception is caught by the outer catch.
                xmlNodeList = m_manifest.SelectSingleNode("//SoftwareUpdater1.0").ChildNodes;
                bool bExit = false;
                foreach (XmlNode xmlChild in xmlNodeList)
                {
                    if (xmlChild.Name == "DPMVersionConfig")
                    {
                        XmlNodeList xmlConfigNodeList = xmlChild.ChildNodes;
                        foreach (XmlNode xmlConfigChild in xmlConfigNodeList)
                        {
                            // Thanks to short-circuiting, the serial range is checked only after
                            // the ImageType text matches. The check scans the whole block, not
                            // only nodes after ImageType.
                            if ((xmlConfigChild.Name == "ImageType") && (deviceType == xmlConfigChild.InnerText) && IsSerialInRange(xmlConfigNodeList, strSerial))
                            {
                                ReadImageData(xmlConfigNodeList, ref strNewVersion, ref strBuildUrl, ref strNewReadmeUrl);
                                // bExit stops the outer loop as well, so the first matching block
                                // in document order wins.
                                bExit = true;
                                break;
                            }
                        }
                    }
                    if (bExit == true)
                        break;
                }
                BuildImageUrl = strBuildUrl;
                if (BuildImageUrl != null)
                    BuildImageUrl = BuildImageUrl.TrimEnd();
                // When no block matched, strNewVersion is still "", and new Version("") throws.
                // That sends control to the catch and the method returns false.
                m_BuildVersion = new Version(strNewVersion);
                
                ReadmeUrl = strNewReadmeUrl;
                if (ReadmeUrl != null)
                    ReadmeUrl = ReadmeUrl.TrimEnd();

                return (true);
            }
            catch (Exception)
            {
                BuildImageUrl = "";
                this.m_BuildVersion = new Version("0.0.0.0");
                ReadmeUrl = "";
            }
            return (false);
        }

        /// <summary>
        /// Unlike Load, a failure to create the directory is not caught here and propagates.
        /// </summary>
        public void LoadDpm(string url, string downloadDirectory, string deviceType, string strSerial)
        {
            if (!Directory.Exists(downloadDirectory))
            {
                Directory.CreateDirectory(downloadDirectory);
            }

            m_PatchVersion = new Version("0.0.0.0");
            m_bLoaded = false;

            m_url = url;

            string manifestLocalFilename = downloadDirectory + Path.GetFileName(new Uri(m_url).LocalPath);

            WebFileLoader.UpdateFileSync(m_url, manifestLocalFilename, Proxy);

            try
            {
                // A false result returns early with Loaded still false.
                if (!ReadManifest(manifestLocalFilename, deviceType, strSerial))
                    return;

                // Local names are set only for non-empty URLs, so an empty URL keeps the previous
                // BuildLocalFilename or ReadmeLocalFilename. PatchLocalFilename is never touched.
                if ((BuildImageUrl != null) && (BuildImageUrl.Length > 0))
                    this.m_BuildLocalFilename = downloadDirectory + Path.GetFileName(new Uri(this.BuildImageUrl).LocalPath);

                if ((ReadmeUrl != null) && (ReadmeUrl.Length > 0))
                    this.m_ReadmeLocalFilename = downloadDirectory + Path.GetFileName(new Uri(this.ReadmeUrl).LocalPath);
            }
            catch (Exception)
            {
                BuildImageUrl = "";
                this.m_BuildVersion = new Version("0.0.0.0");
            }
            // Runs after the catch too, so Loaded is true even when a URL failed to parse; check
            // BuildImageUrl before using it.
            m_bLoaded = true;
        }
    }
}
