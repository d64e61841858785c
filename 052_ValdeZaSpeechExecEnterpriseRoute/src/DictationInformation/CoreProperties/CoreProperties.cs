/*
 * Defines the four built-in dictation property ids and maps each one to a condition type and to a
 * value read from a dictation. IsCoreProperty tells callers whether an id is one of the four.
 * GetPropertyTypeInstance picks the basic type for an id through ConditionHelper.I, optionally
 * passing a value along, and GetCorePropertyValue derives the value from an IDictationProperty.
 * Every method repeats the same four ids, so a new core property has to be added to all of them.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.CoreProperties
{
    using System;
    using System.IO;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.DictController;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes;
    using ValdeZa.SpeechExec.Shared;


    //--------------------------------------------------------------------------
    public sealed class CoreDictationPropertyIds
    {
        /// <summary>
        /// Ids are compared below with ordinal string equality, so exact spelling and case matter.
        /// </summary>
        public const string DictationFileName        = "Router_DictationFileName";
        public const string MediaType                = "Router_MediaType";
        public const string DictationLength          = "Router_DictationLength";
        public const string HasSpecialInstruction    = "Router_HasSpecialInstruction";


        /// <summary>
        /// The internal constructor stops other assemblies from creating instances; the class
        /// carries only constants.
        /// </summary>
        internal CoreDictationPropertyIds()
        {
            Trace.LogEnter("CoreDictationPropertyIds", "CoreDictationPropertyIds");
        }
    }


    //--------------------------------------------------------------------------
    public class CorePropertyHelper
    {
        public CorePropertyHelper()
        {
        }


        public virtual bool IsCoreProperty( string dictationPropertyId)
        {
            Trace.LogEnter("CorePropertyHelper", "IsCoreProperty", "{0}", dictationPropertyId);
            // Any value other than the four exact ids, including null, returns false.
            if( dictationPropertyId == CoreDictationPropertyIds.DictationFileName    ||
                dictationPropertyId == CoreDictationPropertyIds.DictationLength      ||
                dictationPropertyId == CoreDictationPropertyIds.HasSpecialInstruction||
                dictationPropertyId == CoreDictationPropertyIds.MediaType)
            {
                return true;
            }

            return false;
        }


        internal BaseType GetPropertyTypeInstance( string dictationPropertyId)
        {
            Trace.LogEnter("CorePropertyHelper", "GetPropertyTypeInstance", "{0}", dictationPropertyId);
            BaseType  basicTypeInstance = null;

            // Each id maps to one basic type: file name to STRING, length to INTEGER, special
            // instruction flag to BOOL and media type to ENUM. An unknown id returns null.
            if( dictationPropertyId == CoreDictationPropertyIds.DictationFileName)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.STRING);
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.DictationLength)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.INTEGER);
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.HasSpecialInstruction)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.BOOL);
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.MediaType)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.ENUM);
            }

            return basicTypeInstance;
        }


        internal BaseType GetPropertyTypeInstance( string dictationPropertyId, object value)
        {
            Trace.LogEnter("CorePropertyHelper", "GetPropertyTypeInstance", "{0}", dictationPropertyId);
            BaseType  basicTypeInstance = null;

            // Uses the same mapping as the overload above and passes the value along to
            // ConditionHelper.I. An unknown id again yields null.
            if( dictationPropertyId == CoreDictationPropertyIds.DictationFileName)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.STRING, value);
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.DictationLength)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.INTEGER, value);
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.HasSpecialInstruction)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.BOOL, value);
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.MediaType)
            {
                basicTypeInstance = ConditionHelper.I.GetPropTypeBasedOnBasicType( enBasicTypes.ENUM, value);
            }

            return basicTypeInstance;
        }


        public virtual object GetCorePropertyValue( IDictationProperty dictProp, string dictationPropertyId)
        {
            Trace.LogEnter("CorePropertyHelper", "GetCorePropertyValue", "{0}", dictationPropertyId);
            if( dictationPropertyId == CoreDictationPropertyIds.DictationFileName)
            {
                // Only the file name part is returned, so a path ending in \dict\a1.dss gives
                // a1.dss.
                return Path.GetFileName( dictProp.DictationFileName);
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.DictationLength)
            {
                // The stored length is divided by 1000, so 65000 comes back as 65.
                return dictProp.DictationLength/1000;
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.HasSpecialInstruction)
            {
                // True only when a special instruction file name is set and is not empty.
                return (dictProp.SpecialInstructionFileName != null && 
                        dictProp.SpecialInstructionFileName != "");
            }
            else if( dictationPropertyId == CoreDictationPropertyIds.MediaType)
            {
                // The extension is lower-cased before matching, so .WAV and .wav both map to
                // MediaExtension.WAV. Any other extension falls through to return null.
                string extension = Path.GetExtension( dictProp.DictationFileName).ToLower();
                if( extension == ".mp3")
                {
                    return MediaExtension.MP3;
                }
                else if( extension == ".wav")
                {
                    return MediaExtension.WAV;
                }
                else if( extension == ".wma")
                {
                    return MediaExtension.WMA;
                }
                else if( extension == ".dss")
                {
                    return MediaExtension.DSS;
                }
                else if( extension == ".ds2")
                {
                    return MediaExtension.DS2;
                }
            }

            // Reached for an unknown id and for an unrecognised media extension.
            return null;
        }

    }
}
