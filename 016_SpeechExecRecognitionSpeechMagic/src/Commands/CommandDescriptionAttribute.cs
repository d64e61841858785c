using System;
using System.Collections.Generic;
using System.Linq;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Enums;

namespace SpeechExec.Recognition.SpeechMagic.Commands
{
    /// <summary>
    /// Names a vocal command that a command handler runs, and where it is available.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class CommandDescriptionAttribute : Attribute
    {
        public CommandDescriptionAttribute(VocalCommandId vocalCommandId, CommandAvailability commandAvailability)
        {
            VocalCommandId = vocalCommandId;
            CommandAvailability = commandAvailability;
        }

        public VocalCommandId VocalCommandId { get; private set; }

        public CommandAvailability CommandAvailability { get; private set; }
    }

    internal static class CommandDescriptionExtensions
    {
        /// <summary>
        /// The vocal commands that a handler type is described for.
        /// </summary>
        public static IEnumerable<VocalCommandId> GetImplementedCommands(this Type handlerType)
        {
            return ((CommandDescriptionAttribute[])handlerType.GetCustomAttributes(typeof(CommandDescriptionAttribute), true))
                .Select(x => x.VocalCommandId);
        }
    }
}
