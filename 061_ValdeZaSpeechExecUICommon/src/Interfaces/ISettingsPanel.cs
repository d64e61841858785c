using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.UICommon.Controls;
using static ValdeZa.SpeechExec.UICommon.Controls.SettingsPanel;

using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.UICommon.Interfaces
{
    /// <summary>
    /// Represents the settings panel.
    /// </summary>
    internal interface ISettingsPanel : IToolTipProvider
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether user is author.
        /// </summary>
        /// <value>
        /// True if user is author, false otherwise.
        /// </value>
        bool IsAuthor { get; }

        /// <summary>
        /// Gets the application type.
        /// </summary>
        /// <value>
        /// The application type.
        /// </value>
        WorklistAppType AppType { get; }

        /// <summary>
        /// Gets the working style of the configuration.
        /// </summary>
        /// <value>
        /// The working style.
        /// </value>
        SettingsWorkingStyleEnum WorkingStyle { get; }

        /// <summary>
        /// Gets the type of the active recognizer.
        /// </summary>
        /// <value>
        /// The type of the active recognizer.
        /// </value>
        RecognizerType ActiveRecognizerType { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets string value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <returns>
        /// The retrieved string.
        /// </returns>
        string GetStringValue(SettingID settingID);

        /// <summary>
        /// Sets string value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <param name="value">Value.</param>
        void SetStringValue(SettingID settingID, string value);

        /// <summary>
        /// Gets integer value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <returns>
        /// The retrieved integer.
        /// </returns>
        int GetIntValue(SettingID settingID);

        /// <summary>
        /// Sets integer value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <param name="value">Value.</param>
        void SetIntValue(SettingID settingID, int value);

        /// <summary>
        /// Gets float value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <returns>
        /// The retrieved double.
        /// </returns>
        double GetFloatValue(SettingID settingID);

        /// <summary>
        /// Sets float value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <param name="value">Value.</param>
        void SetFloatValue(SettingID settingID, double value);

        /// <summary>
        /// Gets boolean value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <returns>
        /// The retrieved boolean.
        /// </returns>
        bool GetBoolValue(SettingID settingID);

        /// <summary>
        /// Sets boolean value.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <param name="value">Value.</param>
        void SetBoolValue(SettingID settingID, bool value);

        /// <summary>
        /// Determines whether setting is locked.
        /// </summary>
        /// <param name="settingID">Setting ID.</param>
        /// <returns>
        /// True if setting is locked, otherwise false.
        /// </returns>
        bool IsSettingLocked(SettingID settingID);

        /// <summary>
        /// Gets help id.
        /// </summary>
        int HelpID { get; }

        /// <summary>
        /// Shows the help.
        /// </summary>
        /// <param name="helpId">The help id.</param>
        void ShowHelp(int helpId);

        /// <summary>
        /// Selects the tree node on the dialog.
        /// </summary>
        /// <param name="node">The node to select.</param>
        void SelectTreeNode(TreeNodeKeysEnum node);

        /// <summary>
        /// Opens a dialog box that allows you to search for a specific folder
        /// </summary>
        /// <param name="folderPath"> Selected folder path </param>
        /// <returns> Selected folder path </returns>
        string BrowseForFolder(string folderPath);
        #endregion
    }
}
