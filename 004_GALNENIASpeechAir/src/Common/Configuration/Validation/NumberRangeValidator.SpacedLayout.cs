/*
 * Accepts a value only if it lies between a fixed minimum and maximum, both inclusive, comparing
 * with Comparer<T>.Default.
 */
namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System.Collections.Generic;

  using NLog;

  /// <summary>Generic Number range validator</summary>
  internal class NumberRangeValidator<T> : ISettingValidator<T> where T : struct
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    private T _MinValue;

    private T _MaxValue;

    public NumberRangeValidator( T minValue , T maxValue )
    {
      _MinValue = minValue;
      _MaxValue = maxValue;
    }

    /// <summary>Validate the generic number range.</summary>
    /// <param name="value">The value which should be validated.</param>
    public ValidationResult Validate( T value , bool logPropertyValue = true )
    {
      if ( logPropertyValue )
      {
        SDKLog.Enter( logger , "Validate" , null , value , _MinValue , _MaxValue );
      }
      else
      {
        // The bounds are still logged when the value itself must stay hidden.
        SDKLog.Enter( logger , "Validate" , null , _MinValue , _MaxValue );
      }
      // With min 0 and max 10, both 0 and 10 pass, while -1 and 11 give NumberIsOutOfRange. If min
      // exceeds max, no value can pass.
      if ( Comparer<T>.Default.Compare( value , _MinValue ) >= 0 && Comparer<T>.Default.Compare( value , _MaxValue ) <= 0 )
      {
        return ValidationResult.OK;
      }

      return ValidationResult.NumberIsOutOfRange;
    }
  }
}
