namespace ValdeZa.SpeechExec.Common.EventHandling
{
  #region Bunch of templated C# delegates
  /// <summary>
  /// Created during common code merge with Radm..Not used by SpeechExec ever
  /// </summary>
  public delegate R TemplatedTwoParamsSecondOutDelegate<R, T, U>(T firstArgument, out U secondArgument);
  /// <summary>
  /// A delegate that takes an out and a ref parameter.
  /// Created for the deliveryinterface of Radm4772
  /// </summary>
  public delegate R TemplatedOutRefParamsDelegate<R, T, U>(out T firstArgument, ref U secondArgument);
  /// <summary>
  /// A templated delegate that takes 2 params
  /// </summary>
  public delegate R TemplatedTwoParamsDelegate<R, T, U>(T firstArgument, U secondArgument);
  /// <summary>
  /// A templated delegate that takes 3 params
  /// </summary>
  public delegate R TemplatedThreeParamsDelegate<R, T, U, V>(T firstArgument, U secondArgument, V thirdArgument);
  /// <summary>
  /// A templated delegate that takes 4 params
  /// </summary>
  public delegate R TemplatedFourParamsDelegate<R, T, U, V, W>(T firstArgument, U secondArgument, V thirdArgument, W fourthArgument);
  /// <summary>
  /// A templated delegate that takes 5 params
  /// </summary>
  public delegate R TemplatedFiveParamsDelegate<R, T, U, V, W, X>(T firstArgument, U secondArgument, V thirdArgument, W fourthArgument, X fifthArgument);
  /// <summary>
  /// Simple void delegate that takes 1 param
  /// </summary>
  public delegate void TemplatedVoidDelegate<T>(T arg);

  /// <summary>
  /// A delegate that takes a arg and returns R
  /// </summary>
  public delegate R TemplatedDelegate<R, T>(T arg);

  /// <summary>
  /// a delegate that does not take any args snd returns R
  /// </summary>
  public delegate R TemplatedEmptyDelegate<R>();
  #endregion
}
