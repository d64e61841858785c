using System;
using System.ComponentModel;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    public interface IIndexerViewModel<EnumType> : INotifyPropertyChanged
        where EnumType : IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// // 2-part validation: In [] indexer, throw InvalidEnumArgumentException when not in enum containing the ViewModel property enums (probably MyViewModelProperties)
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException"/>
        object this[EnumType propertyEnumValue]
        {
            // The getter and setter both throw InvalidEnumArgumentException for values that do not
            // belong to the property enum.
            get;
            set;
        }
    }
}
