// Stand-in for EASendMail's SmtpMail: a mail message (sender, recipients, subject, plain body, attachments).
using System.Collections.Generic;
using System.IO;

namespace EASendMail
{
    public class SmtpMail
    {
        /// <summary>The key the caller hands in; the stand-in keeps it and checks nothing.</summary>
        public SmtpMail(string licenseCode)
        {
            LicenseCode = licenseCode;
        }

        public string LicenseCode { get; }
        public MailAddress From { get; set; }
        public AddressCollection To { get; set; } = new AddressCollection();
        public AddressCollection Cc { get; set; } = new AddressCollection();
        public AddressCollection Bcc { get; set; } = new AddressCollection();
        public string Subject { get; set; }
        public string TextBody { get; set; }

        internal List<KeyValuePair<string, byte[]>> Attachments { get; } = new List<KeyValuePair<string, byte[]>>();

        public void AddAttachment(string fileName, byte[] content)
        {
            Attachments.Add(new KeyValuePair<string, byte[]>(fileName, content));
        }

        public void AddAttachment(string filePath)
        {
            Attachments.Add(new KeyValuePair<string, byte[]>(Path.GetFileName(filePath), File.ReadAllBytes(filePath)));
        }
    }

    public class MailAddress
    {
        public MailAddress(string address) : this(null, address)
        {
        }

        public MailAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; }
        public string Address { get; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? Address : "\"" + Name + "\" <" + Address + ">";
        }
    }

    /// <summary>Recipients; a string of addresses separated by ',' or ';' converts to it.</summary>
    public class AddressCollection : List<MailAddress>
    {
        public void Add(string addresses)
        {
            foreach (string address in addresses.Split(new[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                if (address.Trim().Length > 0)
                {
                    // This stub keeps an entry such as "Name <address>" whole as the address with
                    // no display name, unlike EASendMail, which separates the name from the
                    // address.
                    Add(new MailAddress(address.Trim()));
                }
            }
        }

        public static implicit operator AddressCollection(string addresses)
        {
            var collection = new AddressCollection();
            if (addresses != null)
            {
                collection.Add(addresses);
            }
            return collection;
        }
    }
}
