using System.Collections.Generic;

namespace SpExec.Property.Interface
{
    /// <summary>
    /// A dictation property as a property panel shows and edits it.
    /// </summary>
    public interface IDictationProperty
    {
        string PropertyId { get; }

        IPropertyDataType PropertyDataType { get; }

        /// <summary>The text the panel labels the property with.</summary>
        string PropertyName { get; set; }

        object Value { get; set; }

        bool IsReadOnly { get; set; }

        bool IsMandatory { get; set; }

        bool IsEnabled { get; set; }

        /// <summary>The value came from master data, so the user may not change it.</summary>
        bool IsMasterDataAssigned { get; set; }

        /// <summary>A text property whose list of choices the user may extend.</summary>
        bool IsEditableList { get; set; }

        List<ValidationConstraint> Constraints { get; set; }
    }
}
