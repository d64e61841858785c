using System;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.PropertyControls.Classes
{
    #region Events section

    /// <summary>
    /// args of the ExecPropertyChanged event
    /// </summary>
    public class ExecPropertyChangedEventArgs
    {
        private Property m_Attribute;
        /// <summary>
        /// event args constructor
        /// </summary>
        /// <param name="oChangedAttribute">the Changed property</param>
        public ExecPropertyChangedEventArgs(Property oChangedAttribute)
        {
            Trace.LogEnter("ExecPropertyChangedEventArgs", "ExecPropertyChangedEventArgs");
            m_Attribute = oChangedAttribute;
        }

        /// <summary>
        /// accesses the value of the changed attribute
        /// </summary>
        public Property ChangedProperty
        {
            get
            {
                return m_Attribute;
            }
        }
    }

    /// <summary>
    /// args of the PropertyChanging event
    /// </summary>
    public class PropertyChangingEventArgs
    {
        public PropertyChangingEventArgs()
        {
            Trace.LogEnter("PropertyChangingEventArgs", "PropertyChangingEventArgs");
        }
    }

    /// <summary>
    /// Occurs when editing change to the contents of a property is cancelled.
    /// </summary>
    public class PropertyEditingCanceledEventArgs
    {
        public PropertyEditingCanceledEventArgs()
        {
            Trace.LogEnter("PropertyEditingCanceledEventArgs", "PropertyEditingCanceledEventArgs");
        }
    }

    /// <summary>
    /// args of the PropertySpecialEditing event, raised when special editing of a property is required.
    /// </summary>
    public class PropertySpecialEditingEventArgs
    {
        /// <summary>
        /// if cancel is set to true, edit mode ends
        /// </summary>
        public bool Cancel;

        private Property m_Attribute;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="oChangedProperty">the Changed property</param>
        public PropertySpecialEditingEventArgs(Property oChangedProperty)
        {
            Trace.LogEnter("PropertySpecialEditingEventArgs", "PropertySpecialEditingEventArgs");
            m_Attribute = oChangedProperty;
        }

        /// <summary>
        /// accesses the changed property
        /// </summary>
        public Property ChangedProperty
        {
            get
            {
                return m_Attribute;
            }
        }

    }

    /// <summary>
    /// args of the BeforeExecPropertyEdit event
    /// </summary>
    public class BeforePropertyEditingEventArgs : ExecPropertyChangedEventArgs
    {
        /// <summary>
        /// whether or not to cancel this edit operation
        /// </summary>
        public bool Cancel;

        /// <summary>
        /// constructor for BeforePropertyEdit event args
        /// </summary>
        /// <param name="oPropertyToEdit">the Attribute object to edit</param>
        public BeforePropertyEditingEventArgs(Property oPropertyToEdit)
            : base(oPropertyToEdit)
        {
            Trace.LogEnter("BeforePropertyEditingEventArgs", "BeforePropertyEditingEventArgs");
        }
    }

    /// <summary>
    /// represents the argument of the delegate FilePropertyView.
    /// </summary>
    public class FilePropertyViewEventArgs : EventArgs
    {
        /// <summary>
        /// Handlers can overwrite Cancel and NewValue. The code that raises the event reads them
        /// back from this same object.
        /// </summary>
        private bool m_bCancel = false;
        private Property m_oProperty;
        private string m_sNewPropertyValue;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="bCancel">cancel this operation</param>
        /// <param name="oProperty">the property</param>
        /// <param name="sNewValue">the new value</param>
        public FilePropertyViewEventArgs(bool bCancel, Property oProperty, string sNewValue)
        {
            // Only the cancel flag and the new value are logged, not the property.
            Trace.LogEnter("FilePropertyViewEventArgs", "FilePropertyViewEventArgs", "{0}, {1}", bCancel, sNewValue);
            m_bCancel = bCancel;
            m_oProperty = oProperty;
            m_sNewPropertyValue = sNewValue;
        }

        /// <summary>
        /// whether or not to cancel this operation
        /// </summary>
        public bool Cancel
        {
            get
            {
                return m_bCancel;
            }
            set
            {
                m_bCancel = value;
            }
        }

        /// <summary>
        /// the viewed property
        /// </summary>
        public Property ViewedProperty
        {
            get
            {
                return m_oProperty;
            }
        }

        /// <summary>
        /// the new value of the property
        /// </summary>
        public string NewValue
        {
            get
            {
                return m_sNewPropertyValue;
            }
            set
            {
                m_sNewPropertyValue = value;
            }
        }
    }
    #endregion

    /// <summary>
    /// class that encapsulates helper functions for use in this assembly
    /// </summary>
    public class PropertyControlHelperFunctions
    {
        [Flags]
        public enum DirectorAndFileValidationInfo
        {
            Valid=0,
        }

        /// <summary>
        /// sequential validation of all file and directory attributes in a property collection
        /// </summary>
        /// <param name="coll">PropertyColl</param>
        /// <param name="bThrowExceptions">If true, will throw exceptions rather than return false</param>
        /// <returns>bool</returns>
        public static bool validateDirectoryAndFileAttributes(PropertyColl coll, bool bThrowExceptions)
        {
            Trace.LogEnter("PropertyControlHelperFunctions", "validateDirectoryAndFileAttributes", "{0}",  bThrowExceptions);
            // This overload passes no system variables to the path check.
            return PropertyControlHelperFunctions.validateDirectoryAndFileAttributes(coll, bThrowExceptions, null);
        }

        /// <summary>
        /// sequential validation of all file and directory attributes in a property collection
        /// </summary>
        /// <param name="coll">PropertyColl</param>
        /// <param name="bThrowExceptions">If true, will throw exceptions rather than return false</param>
        /// <returns>bool</returns>
        public static bool validateDirectoryAndFileAttributes(PropertyColl coll, bool bThrowExceptions, SystemVariable[] variables)
        {
            Trace.LogEnter("PropertyControlHelperFunctions", "validateDirectoryAndFileAttributes", "{0}", bThrowExceptions);
            // A null collection is treated as valid and the method returns true.
            if (coll != null)
            {
                Property oAttribute;
				// isDPM turns true only once a TYPE entry with the value "DPM" has been read, so
				// display names that come before it in the collection are checked as non-DPM.
				bool isDPM = false;
                for (int i = 0; i < coll.Count; i++)
                {
                    oAttribute = coll[i];
					if (oAttribute.UniqueID == "TYPE"
						&& oAttribute.Value == "DPM")
					{
						isDPM = true;
					}
					// The "\" character is only allowed for DPM folder names.
					// A "." is not allowed as last character, as it is not allowed for Win32 Folder names.
					if (oAttribute.UniqueID == "DBCOL_NAME_FLDR_DISPLAY_NAME"
						|| oAttribute.UniqueID == "DISPLAY_NAME")
					{
						// This name check returns false without throwing, even when
						// bThrowExceptions is true. For example, "Work\Urgent" fails unless DPM
						// has already been seen, and "Notes." always fails.
						if ((oAttribute.Value.Contains("\\") && !isDPM) || oAttribute.Value.EndsWith("."))
						{
							return false;
						}
					}
                    // Only file and directory properties get path validation. The first property
                    // that fails ends the loop, so later properties are not checked.
                    if (oAttribute.Type == enBasicTypes.FILE ||
                        oAttribute.Type == enBasicTypes.DIRECTORY)
                    {
                        if (!PropertyControlHelperFunctions.validateDirectoryAndFile(
                            oAttribute.Value, oAttribute.Required, bThrowExceptions, variables))
                        {
                            return false;
                        }
                    }

                }
            }
            return true;
        }
        /// <summary>
        /// this function confirms that the attribute's value is a valid file
        /// </summary>
        /// <param name="path">the value of the attribute</param>
        /// <param name="required">whether or not the attribute is required</param>
        /// <param name="bThrowExceptions">If true, will throw exceptions rather than return false</param>
        /// <returns>bool</returns>
        public static bool validateDirectoryAndFile(string path, bool required, bool bThrowExceptions, SystemVariable[] variables)
        {
            Trace.LogEnter("PropertyControlHelperFunctions", "validateDirectoryAndFile", "{0}, {1}, {2}", path, required, bThrowExceptions);
            try
            {
                // Any exception from path validation counts as a failure. With bThrowExceptions,
                // "throw;" rethrows the same exception and keeps its stack trace.
                DirectoryHelper.validateUNCPathWithEx(path, variables);
            }
            catch (Exception exc)
            {
                if (bThrowExceptions)
                {
                    throw;
                }
                // An ExURIEmpty on an optional value passes. The same exception on a required
                // value, or any other exception, returns false. For example, an empty optional
                // path gives true and an empty required path gives false.
                if( required || !(exc is ExURIEmpty))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// fully validates all required attributes within a property collection
        /// </summary>
        /// <param name="coll"></param>
        /// <returns>bool</returns>
        public static bool validateAllRequiredAttributes(PropertyColl coll)
        {
            Trace.LogEnter("PropertyControlHelperFunctions", "validateAllRequiredAttributes");
            if (coll != null)
            {
                foreach (Property attr in coll)
                {
                    // Optional properties are skipped. The first required property that fails ends
                    // the check with false.
                    if (attr.Required)
                    {
                        if (!PropertyControlHelperFunctions.validateRequiredAttribute(attr))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// confirms that the value of the given attribute is correct
        /// </summary>
        /// <param name="attr"></param>
        /// <returns>bool</returns>
        public static bool validateRequiredAttribute(Property attr)
        {
            Trace.LogEnter("PropertyControlHelperFunctions", "validateRequiredAttribute");
            // On/off and non-editable properties always pass, even when their value is empty.
            if (attr.Type == enBasicTypes.BOOL || attr.Editable == false)
            {
                return true; // Onn/off property do not get validated.
            }
            if (Property.IsPropertyAnEnum(attr))
            {
                // Only the first selected entry is looked at. No selection, or a first ID of -1,
                // counts as not filled in.
                if (attr.SelectedEnumIDs.Count == 0 || attr.SelectedEnumIDs[0].Id == -1)
                {
                    return false;
                }
            }
            else
            {
                // Only null or an empty string fails here, so a value of only spaces passes.
                if (attr.Value == "" || attr.Value == null)
                {
                    return false;
                }
            }
            return true;
        }
    }


    #region Stuff that should be put in .Common but isn't there yet
    /// <summary>
    /// args of the SelectedRowChanged event
    /// </summary>
    public class SelectedRowChangedEventArgs
    {
        public SelectedRowChangedEventArgs()
        {
            Trace.LogEnter("SelectedRowChangedEventArgs", "SelectedRowChangedEventArgs");
        }
    }
    #endregion    

}
