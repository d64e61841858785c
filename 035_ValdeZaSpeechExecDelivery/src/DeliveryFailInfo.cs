/*
 * Carries the details of one failed delivery: the dictation's name, a message text, an exception
 * and a DeliveryFailInfoType category. The constructor receives all four values at once.
 * Afterwards they are only exposed through get-only properties, so an instance keeps the values it
 * was built with.
 */
namespace ValdeZa.SpeechExec.Delivery
{
    public class DeliveryFailInfo
    {
        //-----------------------------------------------------------------------------------------------
        // Private variables                                                                     
        //-----------------------------------------------------------------------------------------------

        string m_failMessage;
        /// <summary>
        /// May be null; the constructor stores whatever exception it is given without checking it.
        /// </summary>
        System.Exception m_failException;
        /// <summary>
        /// Category of the failure, copied unchanged from the last constructor argument.
        /// </summary>
        DeliveryFailInfoType m_deliveryFailInfoType;
        string m_dictationName;

        //-----------------------------------------------------------------------------------------------
        // Constructors                                                                     
        //-----------------------------------------------------------------------------------------------

        // Construtor
        public DeliveryFailInfo(string dictationName, string failMessage, System.Exception failException, DeliveryFailInfoType deliveryFailInfoType)
        {
            // The trace records only the dictation name and the message, not the exception or the
            // category.
            Trace.LogEnter("DeliveryFailInfo", "DeliveryFailInfo", "{0}, {1}", dictationName, failMessage);
            m_failMessage = failMessage;
            m_failException = failException;
            m_deliveryFailInfoType = deliveryFailInfoType;
            m_dictationName = dictationName;
        }

        //-----------------------------------------------------------------------------------------------
        // Public properties                                                                       
        //-----------------------------------------------------------------------------------------------

        public string DictationName
        {
            get
            {
                return m_dictationName;
            }
        }

        public string FailMessage
        {
            get
            {
                return m_failMessage;
            }
        }

        public System.Exception FailException
        {
            get
            {
                return m_failException;
            }
        }

        public DeliveryFailInfoType FailInfoType
        {
            get
            {
                return m_deliveryFailInfoType;
            }
        }
    }
}
