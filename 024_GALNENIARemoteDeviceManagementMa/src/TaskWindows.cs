/*
 * Supplies the parameter sets for the console's confirmation dialogs. Each is a Question-type
 * message with a "yes" and a "cancel" button, and its texts come from the Res resources. Most
 * entries are static properties that build their TaskWindowParams on first read, store it in a
 * matching private field and return that same instance to every later caller.
 * ConfirmDeviceConfigrationDrop is the one method, and it builds a fresh instance on each call
 * because its title depends on an organizational unit name. Every set passes "cancel" as the last
 * constructor argument, the same string as the Id of its own cancel button.
 */
using System.Collections.Generic;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Static holder with no constructor or setup step, so any property or the method can be read
    /// first and in any order.
    /// </summary>
    public static class TaskWindows
    {
        #region Fields

        /// <summary>
        /// Cache fields, one per cached property below. Each stays null until its property is first
        /// read, then keeps the built instance for the rest of the process, since nothing here
        /// resets it.
        /// </summary>
        private static TaskWindowParams _ConfirmDeletingOrganizationalUnit;
        private static TaskWindowParams _ConfirmDeletingDeviceConfiguration;
        private static TaskWindowParams _ConfirmDeletingDeviceGroup;
        private static TaskWindowParams _ConfirmDeletingFirmwareFile;
        private static TaskWindowParams _ConfirmSettingFirmwareFileToAllConfig;
        private static TaskWindowParams _ConfirmDeletingTemplate;
        private static TaskWindowParams _ConfirmDeletingLinkings;
        private static TaskWindowParams _ConfirmDeletingImage;
        private static TaskWindowParams _ConfirmSettingImageToAllConfig;
        private static TaskWindowParams _ConfirmDeletingAndroidApp;

        #endregion

        #region Properties

        /// <summary>
        /// Prompt for deleting an organizational unit. Every cached property below follows this
        /// same build-once pattern and differs only in the Res keys it reads.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingOrganizationalUnit
        {
            get
            {
                // The null check makes creation lazy: the resource strings are read at first
                // access and the result is reused, so the texts are not fetched again on later
                // reads.
                if (_ConfirmDeletingOrganizationalUnit == null)
                {
                    // The list puts yes first and cancel second. The Ids are fixed literals while
                    // titles and descriptions are localized text, and the cancel Id matches the
                    // "cancel" literal passed to the constructor below.
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            // Title and Description are separate resource entries for each button,
                            // so each dialog can word its yes and cancel choices apart from the
                            // other dialogs.
                            Title = Res.TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingOrganizationalUnit_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    // The constructor takes, in order, the Question message type, the resource
                    // message text, the two buttons and the cancel Id. The instance is stored in
                    // the field before it is returned, so the next read skips all of this
                    // construction.
                    _ConfirmDeletingOrganizationalUnit = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingOrganizationalUnit_Message, buttons, "cancel");
                }
                // Returns the cached instance, so all callers share one object.
                return _ConfirmDeletingOrganizationalUnit;
            }
        }

        /// <summary>
        /// Same build-once pattern for the device configuration deletion prompt, reading the
        /// DeviceConfiguration resource keys.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingDeviceConfiguration
        {
            get
            {
                if (_ConfirmDeletingDeviceConfiguration == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingDeviceConfiguration_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    // Stored before the getter returns, so a later read goes straight to the
                    // return and never rebuilds the button list.
                    _ConfirmDeletingDeviceConfiguration = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingDeviceConfiguration_Message, buttons, "cancel");

                }
                return _ConfirmDeletingDeviceConfiguration;
            }
        }

        /// <summary>
        /// Device group deletion prompt. The structure is identical and only the DeviceGroup
        /// resource keys differ.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingDeviceGroup
        {
            get
            {
                if (_ConfirmDeletingDeviceGroup == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingDeviceGroup_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingDeviceGroup_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingDeviceGroup_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingDeviceGroup_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    // Cached on first read, the same as the other deletion prompts.
                    _ConfirmDeletingDeviceGroup = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingDeviceGroup_Message, buttons, "cancel");
                }
                return _ConfirmDeletingDeviceGroup;
            }
        }

        /// <summary>
        /// Firmware file deletion prompt, built once from the FirmwareFile resource keys.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingFirmwareFile
        {
            get
            {
                if (_ConfirmDeletingFirmwareFile == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingFirmwareFile_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingFirmwareFile_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingFirmwareFile_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingFirmwareFile_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    _ConfirmDeletingFirmwareFile = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingFirmwareFile_Message, buttons, "cancel");

                }
                return _ConfirmDeletingFirmwareFile;
            }
        }

        /// <summary>
        /// Cached prompt built from the ConfirmSettingFirmwareFileToAllConfig resource keys. It
        /// uses the same yes/cancel layout and cancel Id as the deletion prompts.
        /// </summary>
        public static TaskWindowParams ConfirmSettingFirmwareFileToAllConfig
        {
            get
            {
                if (_ConfirmSettingFirmwareFileToAllConfig == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    _ConfirmSettingFirmwareFileToAllConfig = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmSettingFirmwareFileToAllConfig_Message, buttons, "cancel");
                }
                return _ConfirmSettingFirmwareFileToAllConfig;
            }
        }

        /// <summary>
        /// Builds a new prompt on every call instead of caching it, because the title embeds
        /// orgUnitName and a cached instance would keep the first caller's name. Unlike the cached
        /// properties, its resource keys have no Button_ segment.
        /// </summary>
        public static TaskWindowParams ConfirmDeviceConfigrationDrop(string orgUnitName)
        {
            // Button layout and Ids match the cached prompts, so callers can test the result
            // against the same "yes" and "cancel" strings.
            var buttons = new List<TaskWindowButtonDescriptor>
            {
                new TaskWindowButtonDescriptor
                {
                    Title = Res.TaskWindow_ConfirmDeviceConfigrationDrop_Yes_Title,
                    Description = Res.TaskWindow_ConfirmDeviceConfigrationDrop_Yes_Description,
                    Id = "yes",
                },
                new TaskWindowButtonDescriptor
                {
                    Title = Res.TaskWindow_ConfirmDeviceConfigrationDrop_Cancel_Title,
                    Description = Res.TaskWindow_ConfirmDeviceConfigrationDrop_Cancel_Description,
                    Id = "cancel",
                }
            };

            // Formats in two levels. A null or empty name puts the Unassigned text into
            // TitleTemplate. Otherwise the name is first formatted into TitleOrgUnit, and that
            // result goes into TitleTemplate. For example, "Sales" goes through TitleOrgUnit and
            // then TitleTemplate, while "" and null both take the Unassigned branch. Braces inside
            // orgUnitName are not read as format items, since the name is only ever a format
            // argument.
            string title = string.Format(Res.TaskWindow_ConfirmDeviceConfigrationDrop_TitleTemplate, string.IsNullOrEmpty(orgUnitName) ? Res.TaskWindow_ConfirmDeviceConfigrationDrop_TitleUnassigned : string.Format(Res.TaskWindow_ConfirmDeviceConfigrationDrop_TitleOrgUnit, orgUnitName));

            // The composed title takes the position that the cached properties fill with their
            // _Message resource, and "cancel" is again the last argument.
            return new TaskWindowParams(TaskWindowMessageType.Question, title, buttons, "cancel");
        }

        /// <summary>
        /// Template deletion prompt, cached after its first read of the Template resource keys.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingTemplate
        {
            get
            {
                if (_ConfirmDeletingTemplate == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingTemplate_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingTemplate_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingTemplate_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingTemplate_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    _ConfirmDeletingTemplate = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingTemplate_Message, buttons, "cancel");

                }
                return _ConfirmDeletingTemplate;
            }
        }

        /// <summary>
        /// Prompt for deleting linkings, built once from the Linkings resource keys.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingLinkings
        {
            get
            {
                if (_ConfirmDeletingLinkings == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingLinkings_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingLinkings_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingLinkings_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingLinkings_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    _ConfirmDeletingLinkings = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingLinkings_Message, buttons, "cancel");

                }
                return _ConfirmDeletingLinkings;
            }
        }

        /// <summary>
        /// Image deletion prompt with the same cached yes/cancel layout.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingImage
        {
            get
            {
                if (_ConfirmDeletingImage == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingImage_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingImage_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingImage_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingImage_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    _ConfirmDeletingImage = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingImage_Message, buttons, "cancel");

                }
                return _ConfirmDeletingImage;
            }
        }
        /// <summary>
        /// Cached counterpart of the firmware all-config prompt, built from the
        /// ConfirmSettingImageToAllConfig resource keys.
        /// </summary>
        public static TaskWindowParams ConfirmSettingImageToAllConfig
        {
            get
            {
                if (_ConfirmSettingImageToAllConfig == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmSettingImageToAllConfig_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmSettingImageToAllConfig_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmSettingImageToAllConfig_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmSettingImageToAllConfig_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    _ConfirmSettingImageToAllConfig = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmSettingImageToAllConfig_Message, buttons, "cancel");
                }
                return _ConfirmSettingImageToAllConfig;
            }
        }

        /// <summary>
        /// Android app deletion prompt, the last cached property built with the same pattern.
        /// </summary>
        public static TaskWindowParams ConfirmDeletingAndroidApp
        {
            get
            {
                if (_ConfirmDeletingAndroidApp == null)
                {
                    var buttons = new List<TaskWindowButtonDescriptor>
                    {
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingAndroidApp_Button_Yes_Title,
                            Description = Res.TaskWindow_ConfirmDeletingAndroidApp_Button_Yes_Description,
                            Id = "yes",
                        },
                        new TaskWindowButtonDescriptor
                        {
                            Title = Res.TaskWindow_ConfirmDeletingAndroidApp_Button_Cancel_Title,
                            Description = Res.TaskWindow_ConfirmDeletingAndroidApp_Button_Cancel_Description,
                            Id = "cancel",
                        }
                    };
                    _ConfirmDeletingAndroidApp = new TaskWindowParams(TaskWindowMessageType.Question, Res.TaskWindow_ConfirmDeletingAndroidApp_Message, buttons, "cancel");
                }
                return _ConfirmDeletingAndroidApp;
            }
        }

        #endregion
    }
}
