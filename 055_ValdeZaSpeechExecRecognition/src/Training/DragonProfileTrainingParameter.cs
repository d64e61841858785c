/*
 * Bundles the inputs for one training run. The coordinator hands the whole object to the performer
 * it creates and itself uses only DictationPath, for file names in error messages.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Recognition.Dragon;

namespace ValdeZa.SpeechExec.Recognition.Training
{
    public class DragonProfileTrainingParameter
    {
        public Form Form { get; set; }

        public IDpmAccessor DpmAccessor { get; set; }

        public String DictationPath { get; set; }

        public DragonProfile DragonProfile { get; set; }

        public IWorklistFunctionality WorklistFunctionality { get; set; }

        public String Password { get; set; }
    }
}
