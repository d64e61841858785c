using System;
using System.Linq;
using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.UI.Common.ViewModel
{
    /// <summary>Names the editor command that a command class implements.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ImplementCommandAttribute : Attribute
    {
        public ImplementCommandAttribute(Command command)
        {
            Command = command;
        }

        public Command Command { get; private set; }
    }

    public static class ImplementCommandExtensions
    {
        /// <summary>The command named by the type's ImplementCommand attribute; a type without one is a programming error.</summary>
        public static Command GetImplementedCommand(this Type commandType)
        {
            var attribute = (ImplementCommandAttribute)commandType.GetCustomAttributes(typeof(ImplementCommandAttribute), false).FirstOrDefault();
            if (attribute == null)
            {
                throw new InvalidOperationException(commandType.FullName + " has no ImplementCommand attribute.");
            }
            return attribute.Command;
        }
    }
}
