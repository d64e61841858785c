/*
 * Uploads a file to the management web service in resumable chunks while a modal progress window
 * is shown. UploadFileAsync creates a cancellation source and a progress view model shared with
 * the window, starts UploadFile, opens the dialog, and then awaits the task so its errors reach a
 * message box. UploadFile hashes the file and lets the caller finish the BeginUploadFile request.
 * It then asks the server where to resume, sends 0.5 MB chunks from that offset, advances the bar
 * after each chunk and checks the token between steps. Its finally block sets the view model's
 * DialogResult on every exit.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    internal static class FileUploader
    {
        public static async Task UploadFileAsync(string path, System.Action<BeginUploadFileParameter> setUploadParameter)
        {
            Trace.LogEnter("FileUploader", "UploadFile", null, path);

            try
            {
                var cts = new CancellationTokenSource();
                var progressVM = new FileUploadProgressViewModel(cts);

                // Started before the modal dialog opens, so the upload runs while the dialog is
                // displayed.
                var uploadTask = UploadFile(path, setUploadParameter, progressVM, cts.Token);

                new FileUploadProgressWindow() { DataContext = progressVM }.ShowDialog(Application.Current.MainWindow);

                // Awaited after the dialog returns; exceptions thrown by UploadFile come out here
                // and go to the catch below.
                await uploadTask;
            }
            catch (System.Exception ex)
            {
                // The error is shown to the user and not rethrown, so callers continue normally
                // after a failed upload.
                GALNENIA.Common.UI.Helpers.ShowMessageBox(ex.Message, MessageBoxImage.Asterisk, MessageBoxButton.OK, MessageBoxResult.OK);
            }
        }

        private static async Task UploadFile(string path, System.Action<BeginUploadFileParameter> setUploadParameter, FileUploadProgressViewModel progressVM, CancellationToken cancellationToken)
        {
            Trace.LogEnter("FileUploader", "UploadFile", null, path);

            try
            {
                // The token is polled only between steps; hashing and a web call already under way
                // run to completion before a cancel takes effect. An early return still runs the
                // finally block.
                if (cancellationToken.IsCancellationRequested)
                    return;

                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    // The hash is computed on a separate task over the open stream; name, hash and
                    // size identify the file to the server.
                    var parameter = new BeginUploadFileParameter
                    {
                        OriginalName = Path.GetFileName(path),
                        Hash = await Task.Factory.StartNew(() => HashGenerator.CalculateHashFromStream(fileStream)),
                        Size = fileStream.Length
                    };

                    // Lets the caller add its own fields, such as file type and firmware version,
                    // before the request is sent.
                    setUploadParameter(parameter);

                    if (cancellationToken.IsCancellationRequested)
                        return;

                    // The server replies with the file id, the offset to resume from, and whether
                    // it already holds the whole file.
                    var uploadDetails = await WebServiceClient.CallAsync<BeginUploadFileParameter, BeginUploadResult>("api/ManagementConsole/BeginUploadFile", parameter);

                    if (cancellationToken.IsCancellationRequested)
                        return;

                    if (uploadDetails.IsCompleted)
                    {
                        // The server already has this content, so nothing is sent and the dialog
                        // still closes through the finally block.
                        GALNENIA.Common.UI.Helpers.ShowMessageBox(string.Format(Common.Res.FileUpload_AlreadyUploaded, uploadDetails.CompletedFileName), MessageBoxImage.Asterisk, MessageBoxButton.OK, MessageBoxResult.OK);
                        return;
                    }

                    progressVM.SetLimits(uploadDetails.StartPosition, fileStream.Length);

                    var buffer = new byte[524288];// 0.5 MB

                    // Positions the stream at the resume offset explicitly, whatever position
                    // hashing left it at.
                    fileStream.Seek(uploadDetails.StartPosition, SeekOrigin.Begin);
                    var currentPosition = uploadDetails.StartPosition;

                    while (true)
                    {
                        // ReadAsync may fill less than the buffer, and only that count is sent. A
                        // return of zero means end of file.
                        var currentBufferContentLength = await fileStream.ReadAsync(buffer, 0, buffer.Length);

                        if (currentBufferContentLength <= 0)
                            break;

                        System.TimeSpan? timeout = null;
                        // The final chunk gets a 25-minute timeout; the others use the default.
                        // For example, a 1,200,000-byte file from offset 0 is sent as 524288 bytes
                        // at 0, 524288 at 524288 and 151424 at 1048576. 1048576 + 151424 equals
                        // the length, so only that third call gets the long timeout.
                        if (currentPosition + currentBufferContentLength == fileStream.Length)
                            timeout = System.TimeSpan.FromMinutes(25);

                        // The URL carries file id, offset and length, so the server can place each
                        // chunk.
                        await WebServiceClient.CallAsync(string.Format("api/ManagementConsole/UploadFileChunk/{0}/{1}/{2}", uploadDetails.FileId, currentPosition, currentBufferContentLength),
                            new WebServiceClient.Binary(buffer, currentBufferContentLength), timeout:timeout);

                        if (cancellationToken.IsCancellationRequested)
                            return;

                        progressVM.IncreaseProgress(currentBufferContentLength);
                        currentPosition += currentBufferContentLength;
                    }
                }
            }
            finally
            {
                // Set in finally so that completion, cancellation, the already-uploaded case and
                // exceptions all report a result to the dialog.
                progressVM.DialogResult = true;
            }

        }

    }
}
