using System;
using System.Diagnostics.CodeAnalysis;

namespace ValdeZa.SpeechExec.Core
{
    [ExcludeFromCodeCoverage]
    /// <summary>
    /// This is the wrapper class for generating random identifiers
    /// </summary>
    public class IdentifierGenerator
    {
        /// <summary>
        /// Generates a unique identifier
        /// </summary>
        /// <returns>A unique identifier</returns>
        public virtual Guid GenerateGuid()
        {
            Trace.LogEnter("IdentifierGenerator", "GenerateGuid");
            return Guid.NewGuid();
        }

        /// <summary>
        /// Generates a unique identifier with current date time at the beginning
        /// </summary>
        /// <returns>A unique identifier</returns>
        public virtual string GenerateGuidWithTimeStamp()
        {
            Trace.LogEnter("IdentifierGenerator", "GenerateGuidWithTimeStamp");
            // The time prefix uses local time with second resolution, so IDs sort by creation
            // time; the GUID suffix keeps IDs created in the same second distinct.
            return $"{DateTime.Now.ToString("yyyyMMddHHmmss")}_{Guid.NewGuid().ToString()}";
        }

        /// <summary>
        /// Generates a random number 
        /// </summary>
        /// <returns></returns>
        public virtual int GenerateRandomNumber(int minValue, int maxValue)
        {
            // maxValue is exclusive, so (1, 10) yields 1 to 9; a new time-seeded Random per call
            // can repeat values across calls made close together.
            return new Random().Next(minValue, maxValue);
        }

    }
}
