namespace ValdeZa.SpeechExec.Recognition.Settings.UI.Enums
{
    /// <summary>
    /// Available menus
    /// </summary>
    public enum PopupMenus
    {
        /// <summary>
        /// Numbering starts at 1, so a default-valued PopupMenus (0) matches no menu and can mark
        /// an unset value; later members follow on as 2, 3 and so on.
        /// </summary>
        MENU_File = 1,
        MENU_Dictation,
        MENU_Edit,
        MENU_SR,
        MENU_Settings,
        MENU_View,
        MENU_Help,
        MENU_Volume,
        MENU_Speed,
        MENU_Tone
    }

    /// <summary>
    /// Available toolbars
    /// </summary>
    public enum Toolbars
    {
        /// <summary>
        /// Starts at 1 like PopupMenus, leaving 0 free for an unset toolbar; inserting a member
        /// renumbers every member after it.
        /// </summary>
        Toolbar_MainMenu = 1,
        Toolbar_Workflow,
        Toolbar_Recording,
        Toolbar_Winding,
        Toolbar_Audio,
        Toolbar_Settings,
        Toolbar_Help,
        Toolbar_Print,
        Toolbar_Edit,
        Toolbar_UndoRedo,
        Toolbar_Format,
        Toolbar_Font,
        Toolbar_Find,
        Toolbar_Align,
        Toolbar_CapMerge,
        Toolbar_VolumeMeter
    }

    /// <summary>
    /// Available buttons of text toolbars (RTF)
    /// </summary>
    public enum RTFToolbarItems
    {
        /// <summary>
        /// None is 0, the default for an unset field; append new buttons at the end so stored
        /// values keep their meaning.
        /// </summary>
        None,
        Print,
        PrintPreview,
        Cut,
        Copy,
        Paste,
        Find,
        Undo,
        Redo,
        Bold,
        Italic,
        Underline,
        Strikeout,
        LeftAlign,
        CenterAlign,
        RightAlign,
        Bullet,
        FontName,
        FontSize,
        Cap,
        Merge,
        Numbering,
        FontColor,
        CopyAll,
        // The template editor's checks of the editor's spell and whitespace marks
        Spell,
        ShowWhitespace
    }

    /// <summary>
    /// Available buttons of template editor toolbar
    /// </summary>
    public enum TemplateEditorToolbarItem
    {
        /// <summary>
        /// None is 0 so a default value names no button.
        /// </summary>
        None,
        Save,
        Cancel,
        Help,
        InsertRecognitionMarker,
        InsertPropertyPlaceholder,
        ReplaceSelectedText
    }
}
