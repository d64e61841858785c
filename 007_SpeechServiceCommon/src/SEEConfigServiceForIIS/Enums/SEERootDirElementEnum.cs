/*
 * Names the checkable parts of a SEE root folder: the root itself, its three folders and four
 * files.
 */
namespace SEEConfigServiceForIIS.Enums
{
    public enum SEERootDirElementEnum
    {
        SEE_ROOT_DIRECTORY,
        SYSTEM_CONFIGURATION_ROOT_FOLDER,
        DICTATION_PROPERTIES_ROOT_FOLDER,
        USER_CONFIGURATION_ROOT_FOLDER,
        GROUP_DEFINITION_FILE,
        SYSTEM_DEFAULT_SETTINGS_FILE,
        SUPPORTED_AUDIO_FORMATS_FILE,
        DICTATION_PROPERTY_CONFIGURATION_FILE
    }
}
