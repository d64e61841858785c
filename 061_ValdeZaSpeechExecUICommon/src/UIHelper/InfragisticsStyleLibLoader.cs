/*
 * Loads Infragistics application style libraries that are embedded as manifest resources in an
 * assembly into the StyleManager, each under its own alias. The single-argument overload loads two
 * libraries in a fixed order, each looked up by file name. The parameterless method applies this
 * to the assembly that holds this code.
 */
using System;
using System.IO;
using System.Reflection;
using Infragistics.Win.AppStyling;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// static class for loading infragistics style library (isl)  once in the correct assembly
    /// </summary>
    public sealed class InfragisticsStyleLibLoader
    {
        #region consts
        /// <summary>
        /// File names are matched as substrings of resource names, so a namespace prefix on the
        /// embedded name does not prevent a match.
        /// </summary>
        private const string INFRAGISTICS_STYLELIB_FILENAME = "SEE_Infrag_StyleLib.isl";
        private const string INFRAGISTICS_NEWSTYLELIB_FILENAME = "SE_Common_Infrag_StyleLib.isl";
        /// <summary>
        /// Aliases passed to StyleManager.Load, one for each library above.
        /// </summary>
        private const string INFRAGISTICS_SEE_EM_STYLELIB_ALIAS = "SEE_EM";
        private const string INFRAGISTICS_SE_COMMON_STYLELIB_ALIAS = "NEWSTYLESET";
        #endregion

        #region public methods

        /// <summary>
        /// Parses assembly for infragistics style library and load it
        /// </summary>
        /// <param name="containerAssembly">assembly containing infragistics library</param>
        public static void tryLoadInfragisticsStyleLibrary(
            Assembly containerAssembly)
        {
            tryLoadInfragisticsStyleLibrary(
                containerAssembly,
                INFRAGISTICS_STYLELIB_FILENAME,
                INFRAGISTICS_SEE_EM_STYLELIB_ALIAS);
            tryLoadInfragisticsStyleLibrary(
                containerAssembly,
                INFRAGISTICS_NEWSTYLELIB_FILENAME,
                INFRAGISTICS_SE_COMMON_STYLELIB_ALIAS);
            
        }

        public static void tryLoadInfragisticsStyleLibrary(
            Assembly containerAssembly, string sInfragisticsStyleLibResourceName, string sInfragisticsStyleLibAlias)
        {
            // Every resource whose name contains the file name is loaded, so several matches load
            // several times; no match loads nothing and raises no error.
            foreach (string name in containerAssembly.GetManifestResourceNames())
            {
                if (name.Contains(sInfragisticsStyleLibResourceName))
                {
                    Stream resourceStream =
                        containerAssembly.GetManifestResourceStream(name);

                    // A null stream is skipped instead of being passed to StyleManager.
                    if (resourceStream != null)
                        StyleManager.Load(resourceStream, false, sInfragisticsStyleLibAlias);
                }
            }
        }
        #endregion
        #region executing assembly
        /// <summary>
        /// Parses current executing assembly for infragistics style library and load it
        /// </summary>
        public static void tryLoadInfragisticsStyleLibraryFromExecutingAssembly()
        {
            // GetExecutingAssembly returns the assembly containing this class, not the calling
            // application.
            tryLoadInfragisticsStyleLibrary(
                 Assembly.GetExecutingAssembly());
        }

        #endregion
    }
}
