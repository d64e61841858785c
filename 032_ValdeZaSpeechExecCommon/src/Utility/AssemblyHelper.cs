/*
 * Loads assemblies from explicit file paths. LoadAssembly looks for a named file first in the
 * application base directory and then beside the executing assembly, and returns null when neither
 * location holds it. LoadResourceFromSpeechExecCommonDirectory turns a full satellite-resource
 * assembly name into a culture subfolder and a versioned file name under the common directory. It
 * records every name it could not load in a shared static collection, so later calls for that name
 * return null at once without touching the disk.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Resources;
using System.Globalization;

namespace ValdeZa.SpeechExec.Common.Utility
{
    public static class AssemblyHelper
    {
        /// <summary>
        /// Full assembly names already found missing or unloadable. It is checked before any path
        /// work and is only ever added to, so a failed name stays failed for the life of the
        /// process.
        /// </summary>
        private static StringCollection m_collTriedAssemblies = new StringCollection();
        public static Assembly LoadAssembly(string name)
        {
            Trace.LogEnter("AssemblyHelper", "LoadAssembly", "{0}", name);

            Assembly oAssembly = null;

            // load assembly from application directory
            String sAssemblyLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            // Only existence is checked here. If a file is present but cannot be loaded, the
            // exception from Assembly.LoadFrom is not caught and reaches the caller.
            if (File.Exists(sAssemblyLocation))
            {
                oAssembly = Assembly.LoadFrom(sAssemblyLocation);
            }

            if (oAssembly != null)
            {
                return oAssembly;
            }

            // assembly has not been loaded from application directory
            Trace.LogError("Failed to load Assembly " + sAssemblyLocation, null);

            // load assembly from SpeechExec executable directory
            String sExecutablePath = DirectoryHelper.getDirectory(Assembly.GetExecutingAssembly().Location);
            sAssemblyLocation = Path.Combine(sExecutablePath, name);
            if (File.Exists(sAssemblyLocation))
            {
                oAssembly = Assembly.LoadFrom(sAssemblyLocation);
            }

            if (oAssembly != null)
            {
                Trace.Log("... but successfully loaded from " + sAssemblyLocation);
                return oAssembly;
            }

            // assembly has not been loaded from application executable path
            Trace.LogError("Failed to load Assembly " + sAssemblyLocation, null);

            // Finally, return assembly back, resulting in NULL
            return oAssembly;
        }

        public static Assembly LoadResourceFromSpeechExecCommonDirectory(String assemblyName)
        {
            Trace.LogEnter("AssemblyHelper", "LoadResourceFromSpeechExecCommonDirectory", "{0}", assemblyName);
            CultureInfo cultureInfo = CultureInfoManager.CurrentSpeechExecCultureInfo;
            // Neutral English resources are never looked up on disk, so null is returned before
            // the tried-names collection is consulted.
            if (cultureInfo.Name == "en")
            {
                return null;
            }
            // check whether problematic assembly/resource has been validated before
            if (m_collTriedAssemblies.Contains(assemblyName))
            {
                return null;
            }
           
            Assembly oReturnAssembly = null;
            string sDllPath = "";
            try
            {
                string shortAssemblyName = tryTransformToShortAssemblyName(assemblyName);
                // Only names whose short form starts with the product prefix and ends in resources
                // are resolved. Any other name returns null without being recorded.
                if (shortAssemblyName.StartsWith("GALNENIA.SpeechExec") && shortAssemblyName.EndsWith("resources"))
                {
                    // PropertyControls resources are excluded before any path is built and are not
                    // recorded as tried.
                    if (assemblyName.StartsWith("GALNENIA.SpeechExec.PropertyControls"))
                    {
                        return null;
                    }
                    string sCommonDirPath = DirectoryHelper.getSpeechExecCommonDirectory(true);
                    //assembly name contains culture
                    int idx = assemblyName.IndexOf("Culture", 0, assemblyName.Length);
                    string sCurlang = "";
                    // When the current culture name is empty, the two characters after Culture= in
                    // the full name pick the folder; for example, Culture=de gives de\. Otherwise
                    // the current culture name is used.
                    if (cultureInfo.Name.Length == 0)
                    {

                        sCurlang = assemblyName.Substring(idx + 8, 2) + "\\";

                    }
                    else
                    {
                        sCurlang = cultureInfo.Name + "\\";
                    }
                    //version string of the assembly passed to this function 
                    idx = assemblyName.IndexOf("Version", 0, assemblyName.Length);
                    string sAssemblyVersion = assemblyName.Substring(idx + 8, 10);
                    int dotIndexfirst = sAssemblyVersion.IndexOf('.');
                    string sAssemblybuildpart = sAssemblyVersion.Substring(dotIndexfirst + 1, sAssemblyVersion.IndexOf('.', dotIndexfirst + 1) - (dotIndexfirst + 1));
                    sAssemblyVersion = sAssemblyVersion.Substring(0, sAssemblyVersion.IndexOf('.'));
                    sAssemblybuildpart = sAssemblybuildpart.PadLeft(3, '0');
                    sAssemblyVersion = sAssemblyVersion + "." + sAssemblybuildpart;
                    sDllPath = Path.Combine(Path.Combine(sCommonDirPath, sCurlang), shortAssemblyName + "." + sAssemblyVersion + ".dll");
                    // If the attribute-based existence check reports no file, the name is recorded
                    // at once, so the next request skips all path building.
                    if (DirectoryHelper.CommonFastFileExists(sDllPath, FileExistsCheckMethod.GetAttributes))
                    {
                        oReturnAssembly = Assembly.LoadFrom(sDllPath);
                    }
                    else
                    {
                        m_collTriedAssemblies.Add(assemblyName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception before a successful load, whether from parsing or from LoadFrom,
                // also records the name so it is not tried again.
                if (oReturnAssembly == null)
                {
                    m_collTriedAssemblies.Add(assemblyName);

                    Trace.LogDebug("AssemblyHelper.LoadResourceFromSpeechExecCommonDirectory: " + ex.Message);
                }
                else
                {
                    Trace.LogError(ex);
                }
            }

            return oReturnAssembly;
        }

        private static String tryTransformToShortAssemblyName(String assemblyName)
        {
            Trace.LogEnter("AssemblyHelper", "tryTransformToShortAssemblyName", "{0}", assemblyName);

            int intPositionOfCommaInAssemblyName = -1;
            try
            {
                // A null name is treated as empty, so no comma is found and the null itself is
                // returned unchanged.
                intPositionOfCommaInAssemblyName = (assemblyName ?? String.Empty).IndexOf(',');
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }
            if (intPositionOfCommaInAssemblyName > -1)
            {
                return assemblyName.Substring(0, intPositionOfCommaInAssemblyName);
            }
            return assemblyName;
        }
    }
}
