/*
 * Holds the To, CC and BCC recipient lists, subject, body text and a conditions string for an
 * email warning action, all replaceable through properties. Clone builds a new action from the
 * same values.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation
{
    [Serializable]
    public class EmailWarningAction : Action
    {
        private string[] m_recipientAddresses;
        private string[] m_recipientCCAddresses;
        private string[] m_recipientBCCAddresses;
        private string m_emailSubject;
        private string m_emailBodyText;
        private string m_conditions;

        /// <summary>
        /// Arrays and strings are stored as given; null arrays are accepted.
        /// </summary>
        public EmailWarningAction(string[] recipientAddresses, string[] recipientCCAddresses, string[] recipientBCCAddresses, string emailSubject, string emailBodyText, string conditions)
            : base(ActionType.EmailWarning)
        {
            // Only subject, body and conditions are traced; the recipient lists are not.
            Trace.LogEnter("EmailWarningAction", "EmailWarningAction", "{0}, {1}, {2}", emailSubject, emailBodyText, conditions);
            m_recipientAddresses = recipientAddresses;
            m_recipientCCAddresses = recipientCCAddresses;
            m_recipientBCCAddresses = recipientBCCAddresses;
            m_emailSubject = emailSubject;
            m_emailBodyText = emailBodyText;
            m_conditions = conditions;
        }

        public string[] RecipientAddresses
        {
            get { return m_recipientAddresses; }
            set { m_recipientAddresses = value; }
        }

        public string[] RecipientCCAddresses
        {
            get { return m_recipientCCAddresses; }
            set { m_recipientCCAddresses = value; }
        }

        public string[] RecipientBCCAddresses
        {
            get { return m_recipientBCCAddresses; }
            set { m_recipientBCCAddresses = value; }
        }

        public string EmailSubject
        {
            get { return m_emailSubject; }
            set { m_emailSubject = value; }
        }

        public string EmailBodyText
        {
            get { return m_emailBodyText; }
            set { m_emailBodyText = value; }
        }

        /// <summary>
        /// Exposes the constructor's conditions argument under the name TaskConditions.
        /// </summary>
        public string TaskConditions
        {
            get { return m_conditions; }
            set { m_conditions = value; }
        }

        public override Action Clone()
        {
            Trace.LogEnter("EmailWarningAction", "Clone");
            // The clone receives the same array instances. Changing an element of a recipient
            // array on either action therefore shows in the other, while assigning a new array
            // through a setter does not.
            return new EmailWarningAction(m_recipientAddresses, m_recipientCCAddresses, m_recipientBCCAddresses, m_emailSubject, m_emailBodyText, m_conditions);
        }
    }
}
