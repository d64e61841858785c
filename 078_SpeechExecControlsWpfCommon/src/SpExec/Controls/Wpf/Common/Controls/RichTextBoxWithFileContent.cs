using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SpExec.Controls.Wpf.Common.Controls
{
    /// <summary>A rich text box that shows the RTF text bound to FileContent (plain text if it is no RTF).</summary>
    public class RichTextBoxWithFileContent : RichTextBox
    {
        public static readonly DependencyProperty FileContentProperty =
            DependencyProperty.Register(nameof(FileContent), typeof(string), typeof(RichTextBoxWithFileContent),
                new PropertyMetadata(null, (d, e) => ((RichTextBoxWithFileContent)d).Show((string)e.NewValue)));

        public string FileContent
        {
            get => (string)GetValue(FileContentProperty);
            set => SetValue(FileContentProperty, value);
        }

        private void Show(string content)
        {
            Document = new FlowDocument();
            if (string.IsNullOrEmpty(content)) return;
            var range = new TextRange(Document.ContentStart, Document.ContentEnd);
            if (content.TrimStart().StartsWith(@"{\rtf"))
            {
                using (var stream = new MemoryStream(Encoding.Default.GetBytes(content))) range.Load(stream, DataFormats.Rtf);
            }
            else
            {
                range.Text = content;
            }
        }
    }
}
