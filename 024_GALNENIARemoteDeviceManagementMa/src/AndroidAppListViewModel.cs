/*
 * Backs the Android app list in the app editor. It shows the configuration's app-with-file table
 * through a sorted collection view, adds an app by reading a chosen APK's manifest and resources
 * and then uploading the file, and deletes the selected app through a web service call. Both add
 * and delete end by refreshing the shared configuration manager. That refresh raises Refreshed,
 * which rebuilds the view and clears the selection.
 */
using System;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.IO;
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using GALNENIA.RemoteDeviceManagement.Common;
using Microsoft.Win32;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// MVVM ViewModel for Android app list in Android app editor
    /// </summary>
    public class AndroidAppListViewModel : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AndroidAppListViewModel()
        {
            Trace.LogEnter("AndroidAppListViewModel", nameof(AndroidAppListViewModel));

            AddAppCommand = new RelayCommand(AddApp);
            // Delete is enabled only while the view has a current item; the lambda reads
            // SelectedApp at execute time, so it deletes whichever row is current when the command
            // runs.
            DeleteAppCommand = new RelayCommand(() => DeleteApp(SelectedApp), () => SelectedApp != null);

            // Until the first Refreshed event AppListView stays null; the SelectedApp getter
            // tolerates that through its null-conditional reads.
            ConfigurationPage.ConfigManager.Refreshed += Configuration_Refreshed;
        }

        private void Configuration_Refreshed()
        {
            Trace.LogEnter("AndroidAppListViewModel", nameof(Configuration_Refreshed));

            // Preserve the current sorting
            var previousSorting = AppListView?.SortDescriptions?.SingleOrDefault();

            // The previous sort property survives the rebuild, but the direction is always reset
            // to ascending. With no view yet, or a view with no sort description, the property
            // name comes back null and the list sorts by DisplayName.
            AppListView = CollectionViewSource.GetDefaultView(ConfigurationManager.ConfigDS.AndroidAppWithFile);
            AppListView.SortDescriptions.Clear();
            AppListView.SortDescriptions.Add(new SortDescription(previousSorting?.PropertyName ?? nameof(AndroidApp.DisplayName), ListSortDirection.Ascending));
            // Clearing the selection after each refresh also makes DeleteAppCommand's CanExecute
            // false until the user picks a row again.
            SelectedApp = null;
        }

        private ICollectionView _storageof_AppListView;
        public ICollectionView AppListView
        {
            get { return _storageof_AppListView; }
            set
            {
                SetValue(ref _storageof_AppListView, value, nameof(AppListView));
            }
        }

        public AndroidAppWithFileRow SelectedApp
        {
            get
            {
                // The view's items are DataRowView wrappers over the table, so the current item is
                // unwrapped to its typed row; any other item, or no current item, yields null.
                return (AppListView?.CurrentItem as DataRowView)?.Row as AndroidAppWithFileRow;
            }
            set
            {
                // Moving to null leaves the view with no current item, which is how a refresh
                // clears the selection.
                AppListView.MoveCurrentTo(value);
            }
        }

        /// <summary>
        /// Command to add a new Android app
        /// </summary>
        public RelayCommand AddAppCommand { get; private set; }

        /// <summary>
        /// Command to remove an existing Android app from the list.
        /// </summary>
        public RelayCommand DeleteAppCommand { get; private set; }

        private static async void AddApp()
        {
            Trace.LogEnter("AndroidAppListViewModel", nameof(AddApp));

            // Open file dialog to get path of application
            var openFileDialog = new OpenFileDialog()
            {
                Filter = Res.ManagementConsole_AndroidAppListViewModel_OpenFilter,
                CheckFileExists = true,
                Title = Res.ManagementConsole_AndroidAppListViewModel_OpenTitle
            };
            // ShowDialog returns a nullable bool; null is treated the same as Cancel.
            if (!(openFileDialog.ShowDialog(Application.Current.MainWindow) ?? false))
            {
                return;
            }

            Trace.LogInfo($"{openFileDialog.FileName} selected in {nameof(AddApp)}");

            // Check if the apk is valid
            var app = GetAndroidAppDetails(openFileDialog.FileName);
            // Null here covers every failure in GetAndroidAppDetails, from an unreadable archive
            // to out-of-range field lengths.
            if (app == null)
            {
                GALNENIA.Common.UI.Helpers.ShowMessageBox(Res.ManagementConsole_AndroidAppListViewModel_InvalidApp, MessageBoxImage.Error);
                return;
            }

            // The file is uploaded with type "APK" and the metadata parsed above; the refresh runs
            // only after the upload task finishes.
            await FileUploader.UploadFileAsync(openFileDialog.FileName, upload =>
            {
                upload.FileType = "APK";
                upload.AndroidApp = app;
            });

            ConfigurationPage.ConfigManager.Refresh();
        }

        private static async void DeleteApp(AndroidAppWithFileRow app)
        {
            Trace.LogEnter("AndroidAppListViewModel", nameof(DeleteApp), null, new object[] { app.Id, app.Type, app.PackageName });

            var answer = TaskWindow.Show(TaskWindows.ConfirmDeletingAndroidApp, Application.Current.MainWindow);
            // Only the exact answer "yes" deletes; any other result leaves the app in place.
            if (answer == "yes")
            {
                // The main window is covered by the progress overlay until the call ends; the
                // refresh runs only after the delete call completes without throwing.
                await WebServiceClient.CallAsync($"api/ManagementConsole/DeleteAndroidApp/{app.Id}", true).BlockMainWindow();

                ConfigurationPage.ConfigManager.Refresh();
            }
        }

        #region Helpers

        private static AndroidApp GetAndroidAppDetails(string path)
        {
            Trace.LogEnter("AndroidAppListViewModel", nameof(GetAndroidAppDetails), null, new object[] { path });

            // The wait cursor is reset in finally on every exit path, including the validation
            // null return and exceptions.
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                byte[] manifest = null;
                byte[] resources = null;

                // Both entries are copied into byte arrays while the archive is open, because the
                // reader works on raw bytes. If either entry is missing, GetEntry gives null, Open
                // throws, and the catch turns that into a null result.
                using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(File.OpenRead(path), System.IO.Compression.ZipArchiveMode.Read))
                {
                    using (var xmlStream = zip.GetEntry("AndroidManifest.xml").Open())
                    {
                        using (var ms = new MemoryStream())
                        {
                            xmlStream.CopyTo(ms);
                            manifest = ms.ToArray();
                        }
                    }

                    using (var resourceStream = zip.GetEntry("resources.arsc").Open())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            resourceStream.CopyTo(ms);
                            resources = ms.ToArray();
                        }
                    }
                }

                var reader = new Iteedee.ApkReader.ApkReader();

                var apk = reader.extractInfo(manifest, resources);

                Trace.LogInfo($"Android app package name={apk.packageName} ({apk.packageName.Length})");
                Trace.LogInfo($"Android app display name={apk.label} ({apk.label.Length})");
                Trace.LogInfo($"Android app version code={apk.versionCode} ({apk.versionCode.Length})");
                Trace.LogInfo($"Android app version name={apk.versionName} ({apk.versionName.Length})");

                // The app is accepted only if the package name and version code are each 1 to 200
                // characters and the label and version name are non-empty. The label and version
                // name have no upper limit here because they are cut to 200 below.
                if (apk.packageName.Length > 200 || apk.packageName.Length == 0 || 
                    apk.label.Length == 0 || 
                    apk.versionCode.Length > 200 || apk.versionCode.Length == 0 ||
                    apk.versionName.Length == 0)
                {
                    // error
                    return null;
                }

                // Example: a 250-character label keeps its first 200 characters. Version code text
                // "42" becomes 42L, while non-numeric text makes Convert.ToInt64 throw, so the
                // method returns null.
                return new AndroidApp
                {
                    PackageName = apk.packageName,
                    DisplayName = apk.label.Substring(0, Math.Min(200, apk.label.Length)),
                    VersionCode = Convert.ToInt64(apk.versionCode),
                    VersionName = apk.versionName.Substring(0, Math.Min(200, apk.versionName.Length))
                };
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as null, so AddApp shows its invalid-app
                // message instead of failing.
                Trace.LogException(ex);
                return null;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        #endregion

    }
}
