/*
 * View model for an image list page. It exposes a sorted view over the ImageWithFile table of the
 * shared configuration dataset and tracks the selected image through that view's current item. It
 * offers commands to upload, delete, apply to all, and preview images. The view is rebuilt
 * whenever the configuration manager raises Refreshed, and each command that changes data ends by
 * calling Refresh, so the list reloads after the server call. Until the first refresh,
 * ImageListView is null and SelectedImage reads null.
 */
using Microsoft.Win32;
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    public class ImageListViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        public ImageListViewModel()
        {
            Trace.LogEnter("ImageListViewModel", "ImageListViewModel");

            AddImageCommand = new RelayCommand(AddImage);
            // Delete needs a selected row; applying to all also needs that row's Completed flag,
            // and the null-conditional turns an empty selection into false.
            DeleteImageCommand = new RelayCommand(
                () => DeleteImage(SelectedImage),
                () => SelectedImage != null
            );
            SetImageToAllCommand = new RelayCommand(
                () => SetImageToAll(SelectedImage),
                () => SelectedImage?.Completed == true
            );
            // Preview acts on the row view passed from the binding rather than on the selection,
            // and is enabled only for rows whose upload is Completed.
            ShowImagePreviewCommand = new RelayCommand<DataRowView>(rowView => ShowImagePreview((rowView.Row as ImageWithFileRow)), rowView => (rowView.Row as ImageWithFileRow).Completed);

            // The constructor does not build the list itself; it is filled only when the
            // configuration manager refreshes.
            ConfigurationPage.ConfigManager.Refreshed += this.Configuration_Refreshed;
        }

        private void Configuration_Refreshed()
        {
            Trace.LogEnter("ImageListViewModel", "Configuration_Refreshed");
            // Sorted by OriginalName, then by Type for equal names.
            ImageListView = CollectionViewSource.GetDefaultView(ConfigurationManager.ConfigDS.ImageWithFile);
            ImageListView.SortDescriptions.Add(new System.ComponentModel.SortDescription("OriginalName", System.ComponentModel.ListSortDirection.Ascending));
            ImageListView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Type", System.ComponentModel.ListSortDirection.Ascending));
            // Clearing the selection after each reload keeps the commands' enabled state
            // consistent with an empty selection.
            SelectedImage = null;
        }

        private System.ComponentModel.ICollectionView _storageof_ImageListView;
        public System.ComponentModel.ICollectionView ImageListView
        {
            get { return _storageof_ImageListView; }
            set { SetValue(ref _storageof_ImageListView, value); }
        }

        public ImageWithFileRow SelectedImage
        {
            // Derived from the view's current item; yields null when there is no view or the
            // current item is not a row view of this row type.
            get { return (ImageListView?.CurrentItem as DataRowView)?.Row as ImageWithFileRow; }
            set { ImageListView.MoveCurrentTo(value); }
        }

        public RelayCommand AddImageCommand { get; private set; }
        public RelayCommand DeleteImageCommand { get; private set; }
        public RelayCommand SetImageToAllCommand { get; private set; }
        public RelayCommand<DataRowView> ShowImagePreviewCommand { get; private set; }

        /// <summary>
        /// Picks the image type from the file extension and checks header bitmaps before uploading.
        /// It then refreshes the configuration so the new image appears. Cancelling the dialog or
        /// choosing an unsupported extension returns without uploading.
        /// </summary>
        private async void AddImage()
        {
            Trace.LogEnter("ImageListViewModel", "AddImage");

            var dialog = new OpenFileDialog
            {
                Filter = Res.ManagementConsole_ImageListPage_OpenFilter,
                CheckFileExists = true,
                Title = Res.ManagementConsole_ImageListPage_OpenTitle
            };

            if (dialog.ShowDialog(Application.Current.MainWindow) != true)
            {
                return;
            }

            Trace.LogInfo(dialog.FileName + " selected in AddImage");

            ImageType type;
            // Lower-casing lets ".BMP" match. Only .bmp, .jpg and .png are accepted; anything
            // else, including .jpeg, reaches the default branch.
            switch (Path.GetExtension(dialog.FileName).ToLower())
            {
                case ".bmp":
                    type = ImageType.Header;

                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    // OnLoad decodes the file during EndInit, so format and size are available
                    // immediately below.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.UriSource = new Uri(dialog.FileName, UriKind.RelativeOrAbsolute);
                    bitmap.EndInit();
                    // Header bitmaps must be Bgr32 and 200x50 pixels. Width and Height are
                    // device-independent units, so they are scaled by DPI/96. For example, an
                    // image 100 units wide at 192 DPI gives 100*192/96 = 200 pixels.
                    if ((bitmap.Format != PixelFormats.Bgr32)
                        || (Convert.ToInt32(bitmap.Width * bitmap.DpiX / 96) != 200
                            || (Convert.ToInt32(bitmap.Height * bitmap.DpiY / 96) != 50)))
                    {
                        Trace.LogInfo("invalid bitmap format in {0}", dialog.FileName);
                        MessageBox.Show(Application.Current.MainWindow, Res.DPM4WelcomeScreen_InvalidFormat, Res.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    break;
                case ".jpg":
                case ".png":
                    type = ImageType.WelcomeScreen;
                    break;
                default:
                    GALNENIA.Common.UI.Helpers.ShowMessageBox(Res.ManagementConsole_ImageListPage_ImageTypeError, MessageBoxImage.Error, MessageBoxButton.OK, MessageBoxResult.OK);
                    return;
            }


            // The callback tags the upload as an image file and sets the type chosen above before
            // it is sent.
            await FileUploader.UploadFileAsync(dialog.FileName, (upload) =>
            {
                upload.FileType = "IMG";
                upload.ImageType = type;
            });

            ConfigurationPage.ConfigManager.Refresh();
        }

        private static async void DeleteImage(ImageWithFileRow image)
        {
            Trace.LogEnter("ImageListViewModel", "DeleteImage", null, image.Id, image.Type, image.OriginalName);

            // Only the "yes" answer proceeds; any other result leaves the image untouched.
            if (TaskWindow.Show(TaskWindows.ConfirmDeletingImage, Application.Current.MainWindow) != "yes")
            {
                return;
            }

            // The main window is blocked until the server call finishes, and the refresh runs only
            // after that.
            await BlockingProgress.BlockMainWindow(WebServiceClient.CallAsync($"api/ManagementConsole/DeleteImage/{image.Id}"));

            ConfigurationPage.ConfigManager.Refresh();
        }

        private static async void SetImageToAll(ImageWithFileRow image)
        {
            Trace.LogEnter("ImageListViewModel", "SetImageToAll", null, image.Id, image.Type, image.OriginalName);

            if (TaskWindow.Show(TaskWindows.ConfirmSettingImageToAllConfig, Application.Current.MainWindow) != "yes")
            {
                return;
            }

            // The server applies this image as the welcome screen to all configurations,
            // identified by the image's Id.
            await BlockingProgress.BlockMainWindow(WebServiceClient.CallAsync($"api/ManagementConsole/SetWelcomeScreenToAll/{image.Id}"));

            ConfigurationPage.ConfigManager.Refresh();
        }

        private static void ShowImagePreview(ImageWithFileRow image)
        {
            Trace.LogEnter("ImageListViewModel", "ShowImagePreview", null, image.Id, image.Type, image.OriginalName);

            var viewModel = new ImagePreviewViewModel(image);
            // Modal; the preview view model starts its download in its own constructor, so the
            // window opens while the image is still loading.
            new ImagePreviewWindow { DataContext = viewModel }.ShowDialog(Application.Current.MainWindow);
        }
    }
}
