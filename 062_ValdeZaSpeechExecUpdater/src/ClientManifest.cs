using System;
using System.Xml;

namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// This class is used by the updater to filter out the url from the xml file..
	/// </summary>
	internal class ClientManifest
	{
		private XmlDocument m_manifest;
		private string m_ManifestUrl;
		private Version m_BuildVersion;
		private Version m_PatchVersion;
		private string m_Filename;
		private bool m_bIsDpmManifest;
		private string m_DpmSerialNumber;
		/// <summary>
		/// Class constructor. 
		/// </summary>
		public ClientManifest()
		{
			m_bIsDpmManifest = false;
		}

		public Version BuildVersion
		{
			get
			{
				return m_BuildVersion;
			}
			set
			{
				m_BuildVersion = value;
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
				m_PatchVersion = value;
			}
		}
		public bool IsDpmManifest
		{
			get
			{
				return m_bIsDpmManifest;
			}
			set
			{
				m_bIsDpmManifest = value;
			}
		}
		public string DpmSerialNumber
		{
			get
			{
				return m_DpmSerialNumber;
			}
			set
			{
				m_DpmSerialNumber = value;
			}
		}

		/// <summary>
		/// Loads the manifest from an xml file.
		/// </summary>
		/// <param name="strFilename">The filename of the xml.</param>
		public void Load1(string strFilename)
		{
			m_bIsDpmManifest = false;
			m_Filename = "";
			m_manifest = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			m_manifest.XmlResolver = null;
			m_manifest.Load(strFilename);

			// Only the first element of each name is read. If one is absent, indexing gives null
			// and InnerText throws.
			m_ManifestUrl  = m_manifest.GetElementsByTagName("ManifestUrl")[0].InnerText;
			// To remove spaces at the end of url.
			m_ManifestUrl = m_ManifestUrl.TrimEnd(null);
			string strVer =m_manifest.GetElementsByTagName("BuildVersion")[0].InnerText;
			m_BuildVersion = new Version(strVer);
			strVer =m_manifest.GetElementsByTagName("PatchVersion")[0].InnerText;
			m_PatchVersion = new Version(strVer);
			m_Filename = strFilename;
		}

		/// <summary>
		/// Loads the manifest from an xml file.
		/// </summary>
		/// <param name="strFilename">The filename of the xml.</param>
		public void Load(string strFilename)
		{
			try
			{
				m_bIsDpmManifest = false;
				m_Filename = "";
				XmlDocument xmldoc = new XmlDocument();
				xmldoc.XmlResolver = null;
				try
				{
					xmldoc.Load(strFilename);
				}
				catch(Exception e)
				{
					// Any load failure, including malformed XML, is reported as a missing file,
					// with the cause kept as the inner exception.
					throw new ConfigFileMissingException("Config file '" + strFilename + "' is missing.",e);
				}
				// If there is no SoftwareUpdater1.0 element, the node is null and the loop below
				// throws.
				XmlNode oXmlNode = xmldoc.SelectSingleNode("//SoftwareUpdater1.0");
				foreach (XmlNode Node in oXmlNode.ChildNodes)
				{
					// Sections are applied in document order, so the last one decides
					// IsDpmManifest and ManifestUrl.
					if(Node.Name == "AppVersionConfig")
					{
						m_bIsDpmManifest = false;
						foreach(XmlNode Child in Node.ChildNodes)
						{
							if(Child.Name == "ManifestUrl")
							{
								// The URL is kept as written, without trimming.
								m_ManifestUrl = Child.InnerText;
								continue;
							}
							if(Child.Name == "BuildVersion")
							{
								m_BuildVersion = new Version(Child.InnerText);
								continue;
							}
							if(Child.Name == "PatchVersion")
							{
								m_PatchVersion = new Version(Child.InnerText);
								continue;
							}
						}
					}
					// This section sets only the URL. Build and patch versions keep any values set
					// earlier.
					if(Node.Name == "DPMVersionConfig")
					{
						m_bIsDpmManifest = true;
						foreach(XmlNode Child in Node.ChildNodes)
						{
							if(Child.Name == "ManifestUrl")
							{
								m_ManifestUrl = Child.InnerText;
								continue;
							}
						}
					}
				}
				// Filename is set only after parsing finishes, so it stays empty when loading
				// fails.
				m_Filename = strFilename;
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Name of the manifest file
		/// </summary>
		public string Filename
		{
			get
			{
				return m_Filename;
			}
		}
		/// <summary>
		/// Url where the updates exists.
		/// </summary>
		public string ManifestUrl
		{
			get
			{
				return m_ManifestUrl;
			}
		}
	}
}
