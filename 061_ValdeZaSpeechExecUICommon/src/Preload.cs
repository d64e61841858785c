/*
 * Creates and disposes a preferences form at once, so the assemblies its types need are loaded
 * before first real use.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.UICommon
{
	[ComVisible(false)]
	public sealed class Preload
	{
		private Preload()
		{
			Trace.LogEnter("Preload", "Preload");
		}

		public static void preloadAssemblies()
		{

			Trace.LogEnter("Preload", "preloadAssemblies");

			using (new FrmPreferences(true))
			{}
			
		}
	}
}
