/*
 * Builds another destination path by putting an underscore and a zero-padded counter before the
 * file extension, so a copy or move can try a new name when the plain one is taken. The copy/move
 * performer asks for counters from 2 upward for as long as a file with the same name but different
 * content sits at the destination.
 */
using System;
using System.IO;

using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Enterprise.Router.TaskExecution
{
    /// <summary>
    /// A class representing an FileNameGenerator.
    /// </summary>
    internal class FileNameGenerator
    {
        internal const int FILE_NAME_COUNTER_MIN = 2;
        /// <summary>
        /// The caller's loop runs only while its counter is below this value, so 999 is the highest
        /// counter it requests.
        /// </summary>
        internal const int FILE_NAME_COUNTER_MAX = 1000;
        internal const int FILE_NAME_COUNTER_CHARACTERS_WIDTH = 3;
        internal const string FILE_NAME_COUNTER_SEPARATOR = "_";

        /// <summary>
        /// The FileNameGenerator constructor.
        /// </summary>
        public FileNameGenerator()
        {
            Trace.LogEnter(nameof(FileNameGenerator), nameof(FileNameGenerator));
        }

        internal virtual string GetNewFileName(string originalFilePath, int counter)
        {
            Trace.LogEnter(nameof(FileNameGenerator), nameof(GetNewFileName),
                "{0}, {1}", originalFilePath, counter);

            string destFileDirectory = Path.GetDirectoryName(originalFilePath);
            string destFileNameWOE = Path.GetFileNameWithoutExtension(originalFilePath);
            string destFileNewCounter = GeneratePaddedCounterString(FILE_NAME_COUNTER_CHARACTERS_WIDTH, counter);
            string destFileExtension = Path.GetExtension(originalFilePath);

            // For example, "C:\in\a.dss" with counter 2 becomes "C:\in\a_002.dss".
            string actualDestFilePath = Path.Combine(destFileDirectory, destFileNameWOE);
            actualDestFilePath += FILE_NAME_COUNTER_SEPARATOR;
            actualDestFilePath += destFileNewCounter;
            actualDestFilePath += destFileExtension;

            return actualDestFilePath;
        }

        private static string GeneratePaddedCounterString(int iCounterWidth, int iCounterValue)
        {
            Trace.LogEnter(nameof(FileNameGenerator), nameof(GeneratePaddedCounterString),
                "{0}, {1}", iCounterWidth, iCounterValue);

            string sCounterValue = NumberHelper.intToInnerString(iCounterValue);
            // The width is only a minimum: shorter strings get leading zeros, and longer ones are
            // left as they are.
            return sCounterValue.PadLeft(Math.Max(sCounterValue.Length, iCounterWidth), '0');
        }
    }
}
