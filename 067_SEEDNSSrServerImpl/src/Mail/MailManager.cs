using System;
using System.Collections.Concurrent;
using System.Threading;
using ValdeZa.SpeechExec;
using SEEDNSSrServerImpl.Helpers;

namespace SEEDNSSrServerImpl.Mail
{
    /// <summary>
    /// Sends the SR server's notification e-mails in the background, through the SRServer_SMTP profile, so that a
    /// slow or missing mail server never holds up recognition. A mail that cannot be sent is logged and dropped.
    /// </summary>
    public class MailManager : IDeinitializableComponent
    {
        private readonly BlockingCollection<EmailItem> _queue = new BlockingCollection<EmailItem>();
        private Thread _sender;

        public void EnqueueMail(IEmailItemBuilder builder)
        {
            foreach (var emailItem in builder.BuildEmails())
            {
                _queue.Add(emailItem);
            }
        }

        public void Initialize()
        {
            _sender = new Thread(SendMails) { IsBackground = true, Name = "SRServer mail" };
            _sender.Start();
        }

        /// <summary>Sends what is queued, then stops.</summary>
        public void Deinitialize()
        {
            _queue.CompleteAdding();
            _sender?.Join();
        }

        private void SendMails()
        {
            var deliveryHelper = new DeliveryHelper();
            foreach (var emailItem in _queue.GetConsumingEnumerable())
            {
                try
                {
                    deliveryHelper.SendMail(emailItem.ServiceNameOfSender, emailItem.To, emailItem.Subject, emailItem.TextBody);
                    Trace.LogUsage("Mail sent to " + emailItem.To + ": " + emailItem.Subject);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Cannot send mail to " + emailItem.To, ex);
                }
            }
        }
    }
}
