namespace GALNENIA.ConfigurationEditor.Configuration.Cells
{
  /// <summary>
  ///   Shows the firmware version on the device and takes the path of a firmware file to install.
  /// </summary>
  internal class FirmwarePathCellEditor : CellEditorBase<FirmwarePathCellEditor.Firmware>
  {
    /// <summary>The firmware of a configuration: what the device has, and what to install.</summary>
    internal class Firmware
    {
      public string DeviceFirmwareVersion { get; set; }

      /// <summary>The firmware file to install; null or empty installs none.</summary>
      public string Path { get; set; }

      public override string ToString()
      {
        return string.IsNullOrEmpty(Path) ? DeviceFirmwareVersion : Path;
      }
    }

    public FirmwarePathCellEditor(string prefixText, string propertyName)
      : base(prefixText, propertyName)
    {
    }

    /// <summary>No file to install needs no check.</summary>
    public override string Validate()
    {
      return string.IsNullOrEmpty(Value?.Path) ? null : base.Validate();
    }
  }
}
