/*
 * Maps each enStrings value to the resource entry of the same name, so the enum member names must
 * match the keys in the embedded resources.
 */
using System.Resources;

namespace ValdeZa.SpeechExec.Updater.Resources
{
	/// <summary>
	/// The updater's texts (UpdaterResource.resx), looked up by their enStrings name.
	/// </summary>
	internal static class UpdaterResource
	{
		internal enum enStrings
		{
			TITLE_SPEECHEXEC,
			ERRMSG_FAILED_TO_CONNECT,
			ERRMSG_PROXY_NOT_FOUND,
			ERRMSG_NOT_ENOUGH_DISKSPACE,
			ERRMSG_INVALID_REQ_DISK_SPACE_FORMAT,
			ERRMSG_DOWNLOAD_FAILED,
			ERRMSG_INVALID_ASSEMBLY,
			RESULT_NO_UPDATE_AVAILABLE
		}

		private static readonly ResourceManager m_ResourceManager =
			new ResourceManager("ValdeZa.SpeechExec.Updater.Resources.UpdaterResource", typeof(UpdaterResource).Assembly);

		internal static string GetString(enStrings id)
		{
			// A missing entry falls back to the enum name itself, e.g. ERRMSG_DOWNLOAD_FAILED,
			// instead of null.
			return m_ResourceManager.GetString(id.ToString()) ?? id.ToString();
		}
	}
}
