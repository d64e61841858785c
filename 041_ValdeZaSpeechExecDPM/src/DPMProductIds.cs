namespace ValdeZa.SpeechExec.DPM
{
  /// <summary>
  ///  Specifies codes for DPM-9000 series and DPM S9250 product ids
  /// </summary>
  ///    
  public sealed class DPMProductIds
  {
    /// <summary>
    ///  DPM 9350 product id
    /// </summary>
    ///    
    public const int DPM_9350 = 9350;

    /// <summary>
    ///  DPM 9400 product id
    /// </summary>
    ///
    public const int DPM_9400 = 9400;

    /// <summary>
    ///  DTS 9750 product id
    /// </summary>
    ///
    public const int DTS_9750 = 9750;

    /// <summary>
    ///  DPM S9250 product id
    /// </summary>
    ///
    public const int DPM_9250 = 9250;

    /// <summary>
    ///  DPM 9220 product id
    /// </summary>
    ///
    public const int DPM_9220 = 9220;

    /// <summary>
    ///  DPM 9450 product id
    /// </summary>
    ///
    public const int DPM_9450 = 9450;

    /// <summary>
    ///  DPM 9360 product id
    /// </summary>
    ///
    public const int DPM_9360 = 9360;

    /// <summary>
    ///  DTS 9850 product id
    /// </summary>
    ///
    public const int DTS_9850 = 9850;

    /// <summary>
    ///  D 5610 product id
    /// </summary>
    ///
    public const int D_5610 = 5610;

    /// <summary>
    ///  DPM 9500
    /// </summary>
    ///
    public const int DPM3 = 9500;


  }
}
