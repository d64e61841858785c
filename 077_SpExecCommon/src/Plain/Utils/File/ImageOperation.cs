using System.Drawing;

namespace SpExec.Plain.Utils.File
{
    /// <summary>Reads image files, such as the icons of the recorder's custom buttons.</summary>
    public class ImageOperation
    {
        public virtual Image FromFile(string fileName)
        {
            return Image.FromFile(fileName);
        }
    }
}
