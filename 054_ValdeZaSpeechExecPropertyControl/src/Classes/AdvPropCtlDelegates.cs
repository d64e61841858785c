using System;

using ValdeZa.SpeechExec.Common.Property;

namespace ValdeZa.SpeechExec.PropertyControls.Classes
{
    /// <summary>
    /// delegate for the ExecPropertyChanged event
    /// </summary>
    public delegate void ExecPropertyChangedEventHandler(object sender, ExecPropertyChangedEventArgs e);

    /// <summary>
    /// delegate for the BeforeExecPropertyEdit event
    /// </summary>
    public delegate void BeforePropertyEditingEventHandler(object sender, BeforePropertyEditingEventArgs e);

    /// <summary>
    /// delegate for the PropertyChanging event
    /// </summary>
    public delegate void PropertyChangingEventHandler(object sender, EventArgs e);

    /// <summary>
    /// delegate for the PropertyEditingCanceled event
    /// </summary>
    public delegate void PropertyEditingCanceledEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Occurs when special editing is required for a property.
    /// </summary>
    public delegate void PropertySpecialEditingEventHandler(object sender, PropertySpecialEditingEventArgs e);

    /// <summary>
    /// delegate for the FilePropertyView event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void FilePropertyViewHandler(object sender, FilePropertyViewEventArgs e);

    /// <summary>
    /// delegate for the SelectedRowChanged event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void SelectedRowChangedEventHandler(object sender, SelectedRowChangedEventArgs e);
}
