/*
 * Runs after the controller. For HEAD requests where AzureBlobStorageControllerImpl stored the
 * encrypted length as a request property, it puts that length into the response's Content-Length;
 * other responses pass through unchanged.
 */
namespace EMS.Impl.RegionalService
{
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public class HeadHandler : DelegatingHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var response = await base.SendAsync(request, cancellationToken);

            if (request.Method == HttpMethod.Head &&
                request.Properties.ContainsKey(AzureBlobStorageControllerImpl.AzureBlobStorageControllerEncryptedFileLengthKey))
            {
                long encryptedFileLength = (long)request.Properties[AzureBlobStorageControllerImpl.AzureBlobStorageControllerEncryptedFileLengthKey];
                // Requires the response to have content, which the successful HEAD path always
                // supplies.
                response.Content.Headers.ContentLength = encryptedFileLength;
            }

            return response;
        }
    }
}
