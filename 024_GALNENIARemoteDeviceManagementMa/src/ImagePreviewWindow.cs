using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>Shows an image of the image library (ImagePreviewViewModel downloads it from the server).</summary>
    public class ImagePreviewWindow : GALNENIA.Common.UI.WindowBase
    {
        public ImagePreviewWindow()
        {
            Width = 520;
            Height = 420;
            SetBinding(TitleProperty, new Binding("FileName"));

            var image = new Image { Stretch = Stretch.Uniform, Margin = new Thickness(8) };
            image.SetBinding(Image.SourceProperty, new Binding("ImageSource"));
            image.SetBinding(VisibilityProperty, new Binding("ImageVisibility"));

            var downloading = new TextBlock { Text = Res.ImagePreviewWindow_DownloadingMessage, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            downloading.SetBinding(VisibilityProperty, new Binding("DownloadingMessageVisibility"));

            var grid = new Grid();
            grid.Children.Add(image);
            grid.Children.Add(downloading);
            Content = grid;
        }
    }
}
