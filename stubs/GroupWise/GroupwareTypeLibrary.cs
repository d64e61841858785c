// Stand-in for the GroupWise client's COM type library (GroupwareTypeLibrary): the object model the delivery's GroupWise plug-in calls. No GroupWise client is here, so Login always refuses and no account object is ever handed out.
using System;
using System.Collections.Generic;

namespace GroupwareTypeLibrary
{
    public enum MessageBoxTypeConstants { egwIncoming = 1, egwOutgoing = 2, egwPersonal = 3, egwDraft = 4 }

    public enum AddressTargetTypeConstants { egwTo = 0, egwCC = 1, egwBC = 2 }

    public enum AttachmentTypeConstants { egwFile = 0 }

    public class Application2Class
    {
        /// <summary>Refuses: there is no GroupWise client to log on to.</summary>
        public Account Login(object userId, object commandLine, object password, object whenToPrompt, object reserved)
        {
            throw new InvalidOperationException("No GroupWise client is installed on this machine.");
        }
    }

    public class Account
    {
        public AddressBooks AddressBooks { get; } = new AddressBooks();
        public Folder MailBox { get; } = new Folder();
        public Folder WorkFolder { get; } = new Folder();
    }

    /// <summary>A one-based list, as the type library's collections are.</summary>
    public class ItemList<T>
    {
        protected readonly List<T> Items = new List<T>();

        public int Count => Items.Count;

        public T Item(object index)
        {
            return Items[Convert.ToInt32(index) - 1];
        }
    }

    public class Folder
    {
        public Messages Messages { get; } = new Messages();

        public MessageList FindMessages(string filter)
        {
            // This stub ignores the filter and returns every message in the folder, unlike
            // GroupWise, which returns only the matching ones.
            return new MessageList(Messages);
        }
    }

    public class MessageList : ItemList<Message>
    {
        internal MessageList(Messages messages)
        {
            for (int i = 1; i <= messages.Count; i++)
            {
                Items.Add(messages.Item(i));
            }
        }
    }

    public class Messages : ItemList<Message>
    {
        public Message Add(object className)
        {
            var message = new Message();
            Items.Add(message);
            return message;
        }
    }

    public class FormattedText
    {
        public string PlainText { get; set; }
    }

    public class Message
    {
        public MessageBoxTypeConstants BoxType { get; set; }
        public bool Deleted { get; private set; }
        public bool Read { get; set; }
        public string MessageID { get; } = Guid.NewGuid().ToString("N");
        public Address Sender { get; set; }
        public FormattedText Subject { get; } = new FormattedText();
        public FormattedText BodyText { get; } = new FormattedText();
        public Recipients Recipients { get; } = new Recipients();
        public Attachments Attachments { get; } = new Attachments();

        public void Delete()
        {
            Deleted = true;
        }

        public void Send()
        {
            // This stub only marks the message as outgoing and delivers nothing, unlike GroupWise,
            // which sends it to its recipients.
            BoxType = MessageBoxTypeConstants.egwOutgoing;
        }
    }

    public class Address
    {
        public string DisplayName { get; set; }
        public string EMailAddress { get; set; }
    }

    public class Recipient : Address
    {
        public AddressTargetTypeConstants TargetType { get; set; }
    }

    public class Recipients : ItemList<Recipient>
    {
        public Recipient Add(object address, object addressType, object targetType)
        {
            var recipient = new Recipient { EMailAddress = address.ToString(), DisplayName = address.ToString(), TargetType = (AddressTargetTypeConstants)targetType };
            Items.Add(recipient);
            return recipient;
        }
    }

    public class Attachment
    {
        public string DisplayName { get; set; }
        public string fileName { get; set; }

        public void Save(string path)
        {
            // This stub copies the file that was passed to Add, overwriting the path, rather than
            // saving content held in the message.
            System.IO.File.Copy(fileName, path, true);
        }
    }

    public class Attachments : ItemList<Attachment>
    {
        public Attachment Add(object fileName, object attachmentType, object displayName)
        {
            var attachment = new Attachment { fileName = fileName.ToString(), DisplayName = System.IO.Path.GetFileName(fileName.ToString()) };
            Items.Add(attachment);
            return attachment;
        }
    }

    public class AddressBooks : ItemList<AddressBook>
    {
    }

    public class AddressBook
    {
        public AddressBookEntries AddressBookEntries { get; } = new AddressBookEntries();
    }

    public class AddressBookEntries : ItemList<AddressBookEntry>
    {
    }

    public class AddressBookEntry : Address
    {
    }
}
