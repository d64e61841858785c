/*
 * Rejects author names that contain any character from a fixed set of path, punctuation and symbol
 * characters or a newline, and returns OK otherwise, working as an ISettingValidator<string>.
 */
namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System;
  using System.Linq;

  using NLog;

  /// <summary>Validation for authorname (case insensitive).</summary>
  internal class AuthorNameValidator : ISettingValidator<string>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Defines the characters to validate (case insensitive).</summary>
    private static Char[] InvalidCharacters =
      {
        '/' ,
        ':' ,
        '"' ,
        '<' ,
        '>' ,
        '\\' ,
        '*' ,
        '?' ,
        '|' ,
        '!' ,
        '~' ,
        '`' ,
        '@' ,
        '#' ,
        '$' ,
        '%' ,
        '^' ,
        '&' ,
        '+' ,
        '(' ,
        ')' ,
        ';' ,
        ':' ,
        '=' ,
        '{' ,
        '}' ,
        '[' ,
        ']' ,
        '\n'
      };

    /// <summary>Validate the authorname</summary>
    /// <param name="value">The value which should be validated.</param>
    public ValidationResult Validate( string value , bool logPropertyValue = true )
    {
      // A false flag, as the base validator passes for password properties, keeps the value out of
      // the trace log.
      if ( logPropertyValue )
      {
        SDKLog.Enter( logger , "Validate" , null , value );
      }
      else
      {
        SDKLog.Enter( logger , "Validate" , null );
      }

      if ( !this.ContainsInvalidCharacter( value ) )
      {
        return ValidationResult.OK;
      }

      return ValidationResult.AuthorNameContainsInvalidCharacter;
    }

    /// <summary>
    /// Scans characters in order and stops at the first listed one, so "ab#c" returns true at '#'.
    /// An empty string returns false, and a null value throws when enumerated.
    /// </summary>
    private bool ContainsInvalidCharacter( string value )
    {
      foreach ( char c in value )
      {
        if ( InvalidCharacters.Contains( c ) )
        {
          return true;
        }
      }

      return false;
    }
  }
}
