/*
 * Defines the kinds of step an operation can run and the values they carry; each step class
 * reports its kind through Type, gives its own display text through ToString
 * (Operation.Description joins these with ", "), and can be copied through Clone. The XML
 * serializer writes each step under its class name, as listed on Operation.Steps.
 */
using System.Diagnostics;
using System.Windows.Input;
using System.Xml.Serialization;

namespace GALNENIA.DeviceControlCenter.Common.EngineOperation
{
    public enum OperationElementType
    {
        Hotkey,
        Text,
        StartApplication,
        MouseButton,
        DragonCommand,
        Delay,
    }

    public enum MouseButtonOperation
    {
        LeftClick,
        LeftDoubleClick,
        RightClick,
        MiddleClick,
    }

    /// <summary>Dragon commands an operation step can send.</summary>
    public enum DragonCommand
    {
        Undefined,
        Mimic,
        LeftClick,
        MouseGridSingleClick,
        MouseGridDoubleClick,
        MouseGridDoubleClickHold,
        MouseGridDrag,
        MouseGridHoldEnd,
    }

    /// <summary>A key with its modifier keys.</summary>
    public class Hotkey
    {
        [XmlAttribute]
        public Key Key { get; set; }

        [XmlAttribute]
        public ModifierKeys Modifiers { get; set; }

        public override string ToString()
        {
            // Flags enum text lists set modifiers in value order joined by ", ", so Control|Alt
            // with Delete gives "Alt, Control", then "Alt+Control+Delete".
            return Modifiers == ModifierKeys.None ? Key.ToString() : Modifiers.ToString().Replace(", ", "+") + "+" + Key;
        }
    }

    /// <summary>One step of an operation.</summary>
    public abstract class OperationElementBase : NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// Each subclass returns its own member; it is not serialized because the element name of a
        /// step already records its class.
        /// </summary>
        [XmlIgnore]
        public abstract OperationElementType Type { get; }

        /// <summary>A copy of the step that shares nothing with it.</summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies fields one by one, which is enough for steps holding only
            // strings, enums and numbers; a step holding a mutable object must copy it itself.
            return MemberwiseClone();
        }
    }

    public class OperationElementHotkey : OperationElementBase
    {
        public override OperationElementType Type => OperationElementType.Hotkey;

        public Hotkey Hotkey { get; set; }

        public override object Clone()
        {
            var copy = (OperationElementHotkey)base.Clone();
            // Hotkey is a mutable class, so the copy gets its own instance and editing it leaves
            // the original step unchanged; a null Hotkey stays null.
            copy.Hotkey = Hotkey == null ? null : new Hotkey { Key = Hotkey.Key, Modifiers = Hotkey.Modifiers };
            return copy;
        }

        /// <summary>
        /// No key set gives empty text, so a description lists an empty entry instead of throwing.
        /// </summary>
        public override string ToString() => Hotkey?.ToString() ?? "";
    }

    public class OperationElementText : OperationElementBase
    {
        public override OperationElementType Type => OperationElementType.Text;

        public string Text { get; set; }

        /// <summary>
        /// Quotes mark typed text in a description: Text hello shows as "hello", and a null Text as
        /// two quotes.
        /// </summary>
        public override string ToString() => "\"" + Text + "\"";
    }

    public class OperationElementStartApplication : OperationElementBase
    {
        public override OperationElementType Type => OperationElementType.StartApplication;

        public string Path { get; set; }

        public string CommandLine { get; set; }

        public string InitialFolder { get; set; }

        public ProcessWindowStyle StartMode { get; set; }

        /// <summary>
        /// Path notepad.exe with CommandLine a.txt shows as "notepad.exe a.txt"; InitialFolder and
        /// StartMode are not shown.
        /// </summary>
        public override string ToString() => string.IsNullOrEmpty(CommandLine) ? Path : Path + " " + CommandLine;
    }

    public class OperationElementMouseButton : OperationElementBase
    {
        public override OperationElementType Type => OperationElementType.MouseButton;

        public MouseButtonOperation MouseButton { get; set; }

        public override string ToString() => MouseButton.ToString();
    }

    public class OperationElementDragonCommand : OperationElementBase
    {
        public override OperationElementType Type => OperationElementType.DragonCommand;

        public DragonCommand DragonCommand { get; set; }

        public override string ToString() => DragonCommand.ToString();
    }

    /// <summary>A pause in milliseconds.</summary>
    public class OperationElementDelay : OperationElementBase
    {
        public override OperationElementType Type => OperationElementType.Delay;

        public int Delay { get; set; }

        /// <summary>
        /// Delay 250 shows as "250 ms".
        /// </summary>
        public override string ToString() => Delay + " ms";
    }
}
