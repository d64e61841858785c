using System.Linq;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>What the worklist's drag and drop controllers share: the files a drop carries, without the
    /// special instructions (they travel with their dictation).</summary>
    internal abstract class DragDropController
    {
        /// <summary>The files of a drop (Explorer's or the worklist's own), null when it carries none.</summary>
        internal static string[] getDroppedFileNames(DataObject dataObject)
        {
            if (dataObject == null || !dataObject.GetDataPresent(DataFormats.FileDrop))
            {
                return null;
            }
            return dataObject.GetData(DataFormats.FileDrop) as string[];
        }

        protected static string[] excludeSpecialInstructionFiles(string[] fileNames)
        {
            return (fileNames ?? new string[0]).Where(f => !DictContWrapper.isSpecInstrFile(f)).ToArray();
        }
    }
}
