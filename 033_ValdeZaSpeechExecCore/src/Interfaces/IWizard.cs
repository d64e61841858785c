using System;

namespace ValdeZa.SpeechExec.Core.Interfaces
{
    /// <summary>
    /// The constraint approximates an enum type, since C# 7.3 and earlier have no enum constraint.
    /// </summary>
    public interface IWizard<TEnumPages> where TEnumPages : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// IsBackEnabled value of the Wizard Dialog
        /// </summary>
        bool IsBackEnabled { get; }
        /// <summary>
        /// IsNextEnabled value of the Wizard Dialog
        /// </summary>
        bool IsNextEnabled { get; }
        /// <summary>
        /// IsFinishEnabled value of the Wizard Dialog
        /// </summary>
        bool IsFinishEnabled { get; }
        /// <summary>
        /// IsCancelEnabled value of the Wizard Dialog
        /// </summary>
        bool IsCancelEnabled { get; }
        /// <summary>
        /// IsBackVisible value of the Wizard Dialog
        /// </summary>
        bool IsBackVisible { get; }
        /// <summary>
        /// IsNextVisible value of the Wizard Dialog
        /// </summary>
        bool IsNextVisible { get; }
        /// <summary>
        /// IsFinishVisible value of the Wizard Dialog
        /// </summary>
        bool IsFinishVisible { get; }
        /// <summary>
        /// IsCancelVisible value of the Wizard Dialog
        /// </summary>
        bool IsCancelVisible { get; }
        /// <summary>
        /// Pages object of the Wizard Dialog
        /// </summary>
        TEnumPages[] Pages { get; }
        /// <summary>
        /// CurrentPage value of the Wizard Dialog
        /// </summary>
        TEnumPages CurrentPage { get; }
        /// <summary>
        /// Help id association for a Wizard Dialog        
        /// </summary>
        int HelpID { get; }
        /// <summary>
        /// Describes the behavior of the Back button in a wizard dialog
        /// </summary>
        void Back();
        /// <summary>
        /// Describes the behavior of the Next button in a wizard dialog
        /// </summary>
        void Next();
    }
}
