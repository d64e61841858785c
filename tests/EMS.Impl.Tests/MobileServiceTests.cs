/*
 * Runs the mobile service in a local web host on a fixed port, over a fresh SEE root and a private
 * accounts file, and drives it through raw HTTP and a SOAP channel. xUnit builds the MobileService
 * fixture once for the test class and shares it among all tests. Its constructor sets the
 * process-wide app type and registry settings before building the SEE root and host, and Dispose
 * tears them down in reverse. Send and Login wrap the two transports. The tests cover the health
 * probe, login refusals, chunked upload and ranged download through the blob-style endpoint, and
 * the seven-day device limit, which is checked in-process on a Defender whose private fields are
 * set by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using EMS.Impl;
using EMS.Impl.Authentication;
using EMS.Impl.Exceptions;
using EMS.Impl.Helpers;
using EMS.Impl.RegionalService;
using SELive.SELiveBroker.Service;
using SELive.SELiveBroker.Service.Faults;
using SELive.Service.Logic.Controllers;
using SpeechExec.Tests.Shared;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace EMS.Impl.Tests
{
    /// <summary>
    /// The mobile service 001 in the IIS stand-in on 127.0.0.1 over an SEE root made for the account
    /// the tests run under; the domain stand-in knows that account with the password "secret". No
    /// licence is installed on a License Server, so every login ends at the EMS licence check.
    /// </summary>
    public sealed class MobileService : IDisposable
    {
        public const string Password = "secret";
        public readonly ServiceSeeRoot SeeRoot;
        public readonly WebAppHost Host;
        /// <summary>
        /// A GUID in the name gives each fixture its own accounts file, so separate runs never
        /// share accounts; Dispose deletes it.
        /// </summary>
        public readonly string Accounts = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".accounts");

        public MobileService()
        {
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.PRO, true, true, false);
            CommonRegistrySettings.initialize(false, WorklistAppType.PRO, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            SeeRoot = new ServiceSeeRoot();
            // The variable is set in this process before SetAccount runs. The same path is also
            // handed to the host's environment below, so the test and the service work from one
            // accounts file.
            Environment.SetEnvironmentVariable("ACTIVEDIRECTORY_STANDIN_ACCOUNTS", Accounts);
            ActiveDirectory.Domain.SetAccount(SeeRoot.UserName, Password);
            // The first dictionary passes the SEE root folder to the web app as its SEERoot
            // setting. The port is fixed, so two fixtures cannot run at once on one machine.
            Host = new WebAppHost("001_EMS", 22420, new Dictionary<string, string> { { "SEERoot", SeeRoot.Folder } },
                new Dictionary<string, string> { { "ACTIVEDIRECTORY_STANDIN_ACCOUNTS", Accounts } });
        }

        public void Dispose()
        {
            // The host is stopped before the SEE root is removed, because the running service
            // works in that folder.
            Host.Dispose();
            SeeRoot.Dispose();
            File.Delete(Accounts);
        }
    }

    public class MobileServiceTests : IClassFixture<MobileService>
    {
        private readonly MobileService _Service;

        public MobileServiceTests(MobileService service)
        {
            _Service = service;
        }

        /// <summary>
        /// Each call creates its own HttpClient and blocks on Result. A non-null body becomes raw
        /// ByteArrayContent with no content type, and a range goes into the x-ms-range header that
        /// the download endpoint reads. The response is returned undisposed so callers can still
        /// read its content.
        /// </summary>
        private HttpResponseMessage Send(HttpMethod method, string path, byte[] body = null, string range = null)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, _Service.Host.Address + path);
                if (body != null)
                    request.Content = new ByteArrayContent(body);
                if (range != null)
                    request.Headers.Add("x-ms-range", range);
                return client.SendAsync(request).Result;
            }
        }

        private FaultException<AuthenticationFault> Login(string email, string password)
        {
            // Opens a BasicHttpBinding channel to SELiveBroker.svc and expects the subscription
            // call to fail with an AuthenticationFault, which is returned for inspection. A
            // successful call, or any other exception type, fails the test inside Assert.Throws.
            var factory = new ChannelFactory<ISELiveBroker>(new BasicHttpBinding(), _Service.Host.Address + "SELiveBroker.svc");
            try
            {
                return Assert.Throws<FaultException<AuthenticationFault>>(() => factory.CreateChannel().GetAssociatedSubscriptionList(email, password, 0, "6.0"));
            }
            finally
            {
                // Abort in finally releases the factory without a graceful close, whatever state
                // the fault left the channel in.
                factory.Abort();
            }
        }

        [Fact]
        public void TheHealthProbeAnswers()
        {
            // An empty array, not null, so Send still attaches a zero-length content to the POST.
            HttpResponseMessage response = Send(HttpMethod.Post, "health", new byte[0]);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("Mobile service alive", response.Content.ReadAsStringAsync().Result);
            Assert.Equal("TORDALOR-Enterprise-Mobile-Service/6.0", response.Headers.Server.ToString());
        }

        [Fact]
        public void AWrongPasswordIsRefused_AndAValidUserMeetsTheEmsLicenceCheck()
        {
            // A wrong password and an unknown user both give a fault with no code. This is how
            // they are told apart from the licence refusal, which carries one.
            Assert.Null(Login(_Service.SeeRoot.UserName, "wrong").Detail.AuthenticationFaultCode);
            Assert.Null(Login("nobody", MobileService.Password).Detail.AuthenticationFaultCode);

            // The domain's form of the name is cleaned to the SpeechExec user name.
            var refused = Login("DOMAIN\\" + _Service.SeeRoot.UserName.ToUpperInvariant(), MobileService.Password);
            // Reaching the licence code proves that the upper-cased, domain-qualified name matched
            // the account and passed the password check.
            Assert.Equal(AuthenticationErrors.EMSLicenseAuthenticationFailed.ToString(), refused.Detail.AuthenticationFaultCode);
        }

        [Fact]
        public void AnUploadInChunksAndADownloadInChunksGoThroughTheBlobStorage()
        {
            // 70,000 bytes following the pattern i*7 truncated to a byte. The cipher is therefore
            // split into blocks at offsets 0, 30000 and 60000, and later read in ranges of 25,000.
            byte[] dictation = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();
            string transferId = Guid.NewGuid().ToString();
            var helper = new DictationFileNameHelper();
            // The chunk directory is created before any block is sent, because the endpoint keeps
            // the blocks and the block list under it.
            Directory.CreateDirectory(helper.GetDictationChunkFileDir(transferId));
            string original = Path.Combine(_Service.SeeRoot.Folder, "dictation.wav");
            File.WriteAllBytes(original, dictation);

            // The client encrypts with the session key of its login and sends the chunks as blocks.
            string encrypted = original + ".client";
            FileChunkHelper.EncryptFileAndGetLength(original, encrypted);
            byte[] cipher = File.ReadAllBytes(encrypted);
            var blocks = new List<string>();
            for (int offset = 0, n = 0; offset < cipher.Length; offset += 30000, n++)
            {
                // Block IDs are the Base64 of "block0", "block1" and so on. Base64 can hold '+',
                // '/' and '=', so the ID is escaped before it goes into the query.
                string blockId = Convert.ToBase64String(Encoding.ASCII.GetBytes("block" + n));
                blocks.Add(blockId);
                byte[] chunk = cipher.Skip(offset).Take(30000).ToArray();
                // Here the access signature equals the transfer ID. The next request uses a
                // different signature and must get 400.
                Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Put, $"seeazstorage/{transferId}?accessSignature={transferId}&comp=block&blockid={Uri.EscapeDataString(blockId)}&timeout=30", chunk).StatusCode);
            }
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, $"seeazstorage/{transferId}?accessSignature=other&comp=block&blockid=x&timeout=30", new byte[1]).StatusCode);
            // The block list commits the uploaded blocks in upload order, each as a Latest entry.
            string blockList = "<BlockList>" + string.Concat(blocks.Select(b => "<Latest>" + b + "</Latest>")) + "</BlockList>";
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Put, $"seeazstorage/{transferId}?accessSignature={transferId}&comp=blocklist&timeout=30", Encoding.UTF8.GetBytes(blockList)).StatusCode);

            // EndUploadDictation merges and decrypts the committed blocks and checks the hash.
            string merged = Path.Combine(_Service.SeeRoot.Folder, "merged.wav");
            // Reads back the block IDs from the block list file the service wrote, then merges and
            // decrypts the blocks. Equal hashes show the upload survived the round trip intact.
            FileChunkHelper.MergeDictationChunksAndDecrypt(transferId, XmlHelper.ReadBlockIDList(LoadXml(helper.GetDictationBlockListFilePath(transferId))), merged);
            Assert.Equal(FileHelper.ComputeHash(original), FileHelper.ComputeHash(merged));

            // A download: GetAttachmentInfo notes the file for the transfer; the client asks its
            // encrypted size, then reads it in ranges and decrypts it.
            string download = Guid.NewGuid().ToString();
            Directory.CreateDirectory(helper.GetDictationChunkFileDir(download));
            // The info file holds the path of the plain file. The HEAD answer reports the
            // encrypted length, which must equal the client cipher's length.
            FileHelper.WriteAllTextWithRetry(helper.GetDictationInfoFilePath(download), original);
            HttpResponseMessage head = Send(HttpMethod.Head, $"seeazstorage/{download}?accessSignature={download}&timeout=30");
            Assert.Equal(HttpStatusCode.OK, head.StatusCode);
            long size = head.Content.Headers.ContentLength.Value;
            Assert.Equal(cipher.Length, size);
            var received = new MemoryStream();
            for (long from = 0; from < size; from += 25000)
            {
                // The range end is inclusive. With a size S the ranges are 0-24999, 25000-49999,
                // and so on, and the last one ends at S-1.
                long to = Math.Min(from + 25000, size) - 1;
                byte[] part = Send(HttpMethod.Get, $"seeazstorage/{download}?accessSignature={download}&timeout=30", range: $"bytes={from}-{to}").Content.ReadAsByteArrayAsync().Result;
                received.Write(part, 0, part.Length);
            }
            var plain = new MemoryStream();
            // Decrypts all received ranges as one chunk. Init binds the output stream, and
            // EndEncryptDecryptChunk finishes the last partial block before the bytes are compared
            // with the original.
            var decryption = new FileTransferControllerDecryption(StringConstants.SESSION_INFO_32);
            decryption.Init(plain);
            decryption.DoEncryptDecryptChunk(received.ToArray());
            decryption.EndEncryptDecryptChunk();
            Assert.Equal(dictation, plain.ToArray());
        }

        private static System.Xml.XmlDocument LoadXml(string path)
        {
            var document = new System.Xml.XmlDocument();
            document.Load(path);
            return document;
        }

        [Fact]
        public void ASixthDeviceInSevenDaysIsRefused()
        {
            // The shared tracker instance is the same one the Defender checks, as the final count
            // shows. Clearing it keeps sessions left by other tests out of the count.
            var tracker = ObjectFactory.GetInstance<ClientSessionTracker>(true);
            tracker.ClientSessions.Clear();
            // A session eight days old lies outside the seven-day window, so it does not count
            // toward any limit.
            tracker.ClientSessions.Add(new ClientSession { UserName = "old", DeviceIdentifier = "gone", LastWriteTime = DateTime.UtcNow.AddDays(-8) });
            // Five distinct devices fill the first user's limit. A device already known to that
            // user is accepted again, and another user's device does not count against the first
            // user.
            for (int device = 1; device <= 5; device++)
                Connect("jdoe", "device" + device);
            Connect("jdoe", "device3");
            Connect("other", "device6");

            var refused = Assert.Throws<AccountSuspendedTooManyDevicesException>(() => Connect("jdoe", "device6"));
            // The oldest counted session was created moments ago, so the remaining suspension is
            // just under seven days. The check allows anything between 6.9 and 7 days.
            Assert.True(refused.ExpirationInterval > TimeSpan.FromDays(6.9) && refused.ExpirationInterval <= TimeSpan.FromDays(7));
            // The refused device is not recorded, so the user still has exactly five sessions.
            Assert.Equal(5, tracker.ClientSessions.Count(x => x.UserName == "jdoe"));
        }

        /// <summary>
        /// A call from a device of a user that passed AuthenticateUser.
        /// </summary>
        private static void Connect(string userName, string deviceId)
        {
            var defender = new Defender();
            // GetField returns null if a field name is wrong, and SetValue on null then throws
            // before the check runs.
            typeof(Defender).GetField("_UserName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(defender, userName);
            typeof(Defender).GetField("_DeviceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(defender, deviceId);
            defender.CheckValidityOfConnectedDevice();
        }
    }
}
