/*
 * Contract for types that produce the email items to send.
 */
using SEEDNSSrServerImpl.Mail;
using System.Collections.Generic;

namespace SEEDNSSrServerImpl.Mail
{
    public interface IEmailItemBuilder
    {
        IEnumerable<EmailItem> BuildEmails();
    }
}
