/*
 * Provides the base class for mail builders and a test-mail builder. The base constructor reads
 * the mail registry settings and takes the culture used for localized resource strings. Subclasses
 * call BeginEmailList, then AddEmail one or more times, then EndEmailList. AddEmail splits one
 * message into one item per recipient, splitting on commas and semicolons and falling back on the
 * admin addresses when no recipient is given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SEEDNSSrServerImpl.Resources;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Recognition.Helpers;

namespace SEEDNSSrServerImpl.Mail
{
    public abstract class EmailItemBuilderBase : IEmailItemBuilder
    {
        protected const string ServiceNameOfSender = "Speech Recognition Service";

        /// <summary>
        /// Fixed at construction, so a communication language change made later is not picked up by
        /// an existing builder.
        /// </summary>
        protected CultureInfo _culture;

        protected List<EmailItem> _emailItems;

        protected EmailItemBuilderBase()
        {
            Trace.LogEnter("EmailItemBuilderBase", "EmailItemBuilderBase");
            MailRegistrySettings.Instance.Read();
            _culture = MailRegistrySettings.Instance.CultureFromCommunicationLanguageCode;
        }

        protected string GetString(string name)
        {
            Trace.LogEnter("EmailItemBuilderBase", "GetString");
             // ResourceManager falls back through the culture's parents to the neutral resources,
             // and returns null if the name is absent everywhere.
             return Strings.ResourceManager.GetString(name, _culture);
        }

        protected void BeginEmailList()
        {
            Trace.LogEnter("EmailItemBuilderBase", "BeginEmailList");
            _emailItems = new List<EmailItem>();
        }

        protected void AddEmail(EmailItem emailItem)
        {
            Trace.LogEnter("EmailItemBuilderBase", "AddEmail");
            var to = emailItem.To;

            // Fall back on admin email addresses
            if (string.IsNullOrWhiteSpace(to))
            {
                to = MailRegistrySettings.Instance.AdminEmails;
            }

            // With neither an explicit recipient nor admin addresses, the message is dropped
            // without error and the list stays unchanged.
            if (string.IsNullOrWhiteSpace(to))
            {
                return;
            }

            // For "a@x; b@x,," the split yields "a@x", " b@x", "" and "". The empty entries are
            // skipped, but entries are not trimmed, so the second keeps its leading space.
            var splitted = to.Split(new char[] { ',', ';' });
            foreach (var each in splitted)
            {
                if (!string.IsNullOrWhiteSpace(each))
                {
                    _emailItems.Add(new EmailItem
                    {
                        ServiceNameOfSender = emailItem.ServiceNameOfSender,
                        To = each,
                        Subject = emailItem.Subject,
                        TextBody = emailItem.TextBody,
                        IsTest = emailItem.IsTest,
                    });
                }
            }
        }

        protected EmailItem AddEmail(string subject, string body, string to = "")
        {
            Trace.LogEnter("EmailItemBuilderBase", "AddEmail");
            var emailItem = new EmailItem
            {
                ServiceNameOfSender = ServiceNameOfSender,
                To = to,
                Subject = subject,
                TextBody = body,
            };

            AddEmail(emailItem);
            // Returns the template item, not the per-recipient copies added to the list, so
            // changing it afterwards does not affect what is sent.
            return emailItem;
        }

        protected IEnumerable<EmailItem> EndEmailList()
        {
            Trace.LogEnter("EmailItemBuilderBase", "EndEmailList");
            // The array snapshot is taken before Clear, so the returned items survive the reset
            // and the list can be reused by a later BeginEmailList or AddEmail sequence.
            var emailItems = _emailItems.ToArray();

            // Reset list content.
            _emailItems.Clear();

            return emailItems;
        }

        public abstract IEnumerable<EmailItem> BuildEmails();
    }

    public class TestEmailItemBuilder : EmailItemBuilderBase
    {
        public override IEnumerable<EmailItem> BuildEmails()
        {
            this.BeginEmailList();

            var subject = this.GetString(nameof(Strings.TestEmailSubject));

            var body = this.GetString(nameof(Strings.TestEmailBody))
                .Replace("<MachineNameOfSRServer>", Environment.MachineName)
                .Replace("<DateAndTime>", DateTime.Now.ToString())
                ;

            this.AddEmail(subject, body);

            // Each address has its own item in the list, so all of them are marked.
            _emailItems.ForEach(each => each.IsTest = true);

            return this.EndEmailList();
        }
    }
}
