using System;
using System.Data;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// The bindings of device buttons to Dragon commands, which the user settings keep base64-serialized
    /// (WL_DRAGON_COMMAND_BINDINGS).
    /// </summary>
    [Serializable]
    public class DragonCommandBindingDataTable : DataTable
    {
        public DragonCommandBindingDataTable()
            : base("DragonCommandBinding")
        {
        }

        protected DragonCommandBindingDataTable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
