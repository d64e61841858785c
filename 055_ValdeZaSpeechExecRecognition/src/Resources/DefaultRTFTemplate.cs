/*
 * Writes the default RTF template out to a given path, but only when no file exists there yet. The
 * template is embedded as a manifest resource in the executing assembly. The target directory is
 * created first if needed. Any failure while creating or copying is caught and ignored, so the
 * caller gets no error and may find no file.
 */
using System;
using System.IO;
using System.Reflection;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Recognition.Resources
{
    public sealed class DefaultRTFTemplate
    {
        public const string DefaultRTFTemplateFileName = "DefaultTemplate.rtf";

        public static void CreateNewDefaultRTFTemplateFile(string filePath)
        {
            // Trimming happens before the existence check, so the check, the directory lookup and
            // the file creation all use the same cleaned path.
            filePath = filePath.Trim();
            if (DirectoryHelper.CommonFastFileExists(filePath, FileExistsCheckMethod.FileExists) == false)
            {
                try
                {
                    string directory = Path.GetDirectoryName(filePath);
                    if (Directory.Exists(directory) == false)
                    {
                        Directory.CreateDirectory(directory);
                    }

                    // The resource name is the namespace of the Strings type plus
                    // ".DefaultTemplate.rtf", so the embedded file must sit under that namespace
                    // in the assembly.
                    string resourceAssemblyName = typeof(ValdeZa.SpeechExec.Recognition.Resources.Strings).Namespace;
                    using (StreamWriter writer = File.CreateText(filePath))
                    {
                        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceAssemblyName + "." + DefaultRTFTemplateFileName);
                        StreamReader reader = new StreamReader(stream);

                        // The whole resource is read as text in one go and written to the newly
                        // created file.
                        writer.Write(reader.ReadToEnd());
                        writer.Flush();
                        reader.Close();
                        stream.Close();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
