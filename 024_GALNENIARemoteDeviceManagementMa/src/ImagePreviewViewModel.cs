/*
 * Backs an image preview window. The constructor shows a downloading message, hides the image, and
 * starts fetching the file by its FileId without awaiting it. When decoding succeeds, the decoded
 * bitmap is published and the two visibilities are swapped. When decoding fails, an error is shown
 * and the downloading message stays visible. The downloaded stream is disposed in every case.
 */
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class ImagePreviewViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        private ImageWithFileRow _Image;

        private System.Windows.Media.ImageSource _storageof_ImageSource;
        private System.Windows.Visibility _storageof_DownloadingMessageVisibility;
        private System.Windows.Visibility _storageof_ImageVisibility;

        public ImagePreviewViewModel(ImageWithFileRow image)
        {
            _Image = image;
            DownloadingMessageVisibility = Visibility.Visible;
            ImageVisibility = Visibility.Hidden;
            // Not awaited, so the constructor returns at once and the bindings update later as the
            // properties change.
            DownloadImageAsync(_Image.FileId);
        }

        public int Id { get { return _Image.Id; } }
        public string FileName { get { return _Image.OriginalName; } }
        public ImageSource ImageSource
        {
            get => _storageof_ImageSource;
            private set => SetValue(ref _storageof_ImageSource, value);
        }
        public Visibility DownloadingMessageVisibility
        {
            get => _storageof_DownloadingMessageVisibility;
            set => SetValue(ref _storageof_DownloadingMessageVisibility, value);
        }
        public Visibility ImageVisibility
        {
            get => _storageof_ImageVisibility;
            set => SetValue(ref _storageof_ImageVisibility, value);
        }

        private async Task DownloadImageAsync(int fileId)
        {
            // This call sits outside the try, so only failures while decoding the returned content
            // reach the catch below.
            var file = await WebServiceClient.CallAsync<WebServiceClient.FileResult>($"api/UpdaterClient/DownloadFile/img/{fileId}");
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = file.Content;
                // OnLoad reads the whole stream during EndInit, which is what allows the stream to
                // be disposed in the finally block.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                // A frozen bitmap is immutable and can be used from any thread.
                if (image.CanFreeze)
                {
                    image.Freeze();
                }
                ImageSource = image;
                DownloadingMessageVisibility = Visibility.Hidden;
                ImageVisibility = Visibility.Visible;
            }
            catch (System.Exception ex)
            {
                Globals.ShowError(ex);
            }
            finally
            {
                // The null-conditionals cover a missing result or missing content.
                file?.Content?.Dispose();
            }
        }
    }
}
