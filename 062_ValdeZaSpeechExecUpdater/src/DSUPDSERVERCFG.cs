using System.Data;

namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// The update server's manifest: a Version table (config file version) and one Updater row per
	/// client version that can be updated.
	/// </summary>
	public class DSUPDSERVERCFG : DataSet
	{
		public DSUPDSERVERCFG()
		{
			DataSetName = "SoftwareUpdater";
			DataTable oVersion = Tables.Add("Version");
			oVersion.Columns.Add("Version", typeof(string));
			DataTable oUpdater = Tables.Add("Updater");
			oUpdater.Columns.Add("ClientVersion", typeof(string));
			oUpdater.Columns.Add("ReqSpaceMB", typeof(string));
			oUpdater.Columns.Add("ReadmeURL", typeof(string));
			oUpdater.Columns.Add("ImageURL", typeof(string));
		}

		public DataTable Version
		{
			get { return Tables["Version"]; }
		}

		/// <summary>
		/// The Updater row for the client version, or null.
		/// </summary>
		public UpdaterRow FindUpdateByClientVersion(string clientVersion)
		{
			foreach (DataRow oRow in Tables["Updater"].Rows)
			{
				if ((oRow["ClientVersion"] as string) == clientVersion)
					return new UpdaterRow(oRow);
			}
			return null;
		}

		public class UpdaterRow
		{
			private readonly DataRow m_oRow;

			internal UpdaterRow(DataRow oRow)
			{
				m_oRow = oRow;
			}

			public string ReqSpaceMB
			{
				get { return m_oRow["ReqSpaceMB"] as string ?? ""; }
			}

			public string ReadmeURL
			{
				get { return m_oRow["ReadmeURL"] as string ?? ""; }
			}

			/// <summary>
			/// The installer to download for this client version.
			/// </summary>
			public string ImageURL
			{
				get { return m_oRow["ImageURL"] as string ?? ""; }
			}
		}
	}
}
