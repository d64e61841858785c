/*
 * Sends plain-text mail, optionally with one attachment, through an SMTP server described either
 * by an SmtpProfile object or by a Base64 string of serialized DeliverySettings. The string
 * overloads first decode the settings and take their first SMTP profile. Every path then builds an
 * SmtpMail from the profile's SenderAddress and the caller's fields and hands it to
 * SmtpProfile.ConnectAndSend, which connects, sends and quits. The class keeps no state between
 * calls, so each send opens its own connection.
 */
using EASendMail;
using System;
using System.Linq;
using SpExec.Core.Email.Profiles;
using SpExec.Core.Email.Settings;

namespace SpExec.Core.Email.Emailing
{
    public class EmailSender
    {
        /// <summary>
        /// Passed to the EASendMail SmtpMail constructor for every message ConstructMail builds, so
        /// all mail from this class shares it.
        /// </summary>
        private const string _LicenseKey = @"YOUR-EASENDMAIL-LICENSE-KEY";

        /// <summary>
        /// DeliveryInfo is Base64 text of the kind DeliverySettings.ToBase64 produces. If it cannot
        /// be decoded or holds no SMTP profile, CreateSmtpProfile throws before any mail is built.
        /// </summary>
        public void SendMail(string DeliveryInfo, string ServiceNameOfSender, string To, string Subject, string TextBody)
        {
            var smtpProfile = CreateSmtpProfile(DeliveryInfo);            

            var mail = ConstructMail(ServiceNameOfSender, smtpProfile.SenderAddress, To, Subject, TextBody);

            smtpProfile.ConnectAndSend(mail);
        }

        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="smtpProfile">The SMTP profile details.</param>
        /// <param name="senderName">The sender's name.</param>
        /// <param name="to">The email recipients.</param>
        /// <param name="subject">The email subject.</param>
        /// <param name="textBody">The email body.</param>
        public void SendMail(SmtpProfile smtpProfile, string senderName, string to, string subject, string textBody)
        {
            // The sender address always comes from the profile, while senderName only sets the
            // display name.
            var mail = ConstructMail(senderName, smtpProfile.SenderAddress, to, subject, textBody);
            smtpProfile.ConnectAndSend(mail);
        }

        /// <summary>
        /// Sends an email with one attachment.
        /// </summary>
        /// <param name="DeliveryInfo">The SMTP profile details.</param>
        /// <param name="ServiceNameOfSender">The sender's name.</param>
        /// <param name="To">The email recipients.</param>
        /// <param name="Subject">The email subject.</param>
        /// <param name="TextBody">The email body.</param>
        /// <param name="attachmentName">The attachment's name.</param>
        /// <param name="attachmentContent">The attachment's content.</param>
        public void SendMailWithAttachment(string DeliveryInfo, string ServiceNameOfSender, string To, string Subject, string TextBody, string attachmentName, byte[] attachmentContent)
        {            
            var smtpProfile = CreateSmtpProfile(DeliveryInfo);

            var mail = ConstructMailWithAttachment(ServiceNameOfSender, smtpProfile.SenderAddress, To, Subject, TextBody, attachmentName, attachmentContent);

            smtpProfile.ConnectAndSend(mail);
        }

        /// <summary>
        /// Constructs an email using the specified parameters.
        /// </summary>
        /// <param name="senderName">Name to use as sender.</param>
        /// <param name="senderAddress">Email address to use as sender.</param>
        /// <param name="to">Email addresses to use as recipients.</param>
        /// <param name="subject">Email message subject.</param>
        /// <param name="textBody">Email message content.</param>
        /// <returns></returns>
        public SmtpMail ConstructMail(string senderName, string senderAddress, string to, string subject, string textBody)
        {
            // To takes the caller's string unchanged, so any recipient list is parsed by
            // EASendMail, not here. From pairs the display name with the address.
            return new SmtpMail(_LicenseKey) { 
                    From = new MailAddress(senderName, senderAddress),
                    To = to, 
                    Subject = subject, 
                    TextBody = textBody 
            };
        }

        /// <summary>
        /// Constructs an email with an attachment using the specified parameters.
        /// </summary>
        /// <param name="senderName">Name to use as sender.</param>
        /// <param name="senderAddress">Email address to use as sender.</param>
        /// <param name="to">Email addresses to use as recipients.</param>
        /// <param name="subject">Email message subject.</param>
        /// <param name="textBody">Email message content.</param>
        /// <param name="attachmentName">The attachment's name.</param>
        /// <param name="attachmentContent">The attachment's content.</param>
        /// <returns></returns>
        public SmtpMail ConstructMailWithAttachment(string senderName, string senderAddress, string to, string subject, string textBody, string attachmentName, byte[] attachmentContent)
        {
            var mail = ConstructMail(senderName, senderAddress, to, subject, textBody);
            // The attachment is added from memory under attachmentName, so no file is read.
            mail.AddAttachment(attachmentName, attachmentContent);
            return mail;
        }

        /// <summary>
        /// Extracts the SmtpProfile from the specified delivery settings.
        /// </summary>
        /// <param name="DeliveryInfo">The delivery settings.</param>
        /// <returns></returns>
        private SmtpProfile CreateSmtpProfile(string DeliveryInfo)
        {
            // A fresh DeliverySettings starts with an empty list, and FromBase64 logs and swallows
            // decode errors. Bad input therefore leaves the list empty instead of throwing at this
            // point.
            DeliverySettings emailDeliveryProfiles = new DeliverySettings();            
            emailDeliveryProfiles.FromBase64(DeliveryInfo);
            // Takes the first profile whose type is EmailSmtp. The pattern match also fails when
            // the lookup returns null, for example when the decoded list is empty or holds no SMTP
            // profile, so both cases raise the exception below.
            if (!(emailDeliveryProfiles.GetProfileByType(DeliveryProfileType.EmailSmtp) is SmtpProfile profile))
            {
                throw new ArgumentNullException("No Smtp profile is specified in delivery settings.");
            }
            return profile;
        }
    }
}
