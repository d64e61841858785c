using System.Collections.Generic;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>What the configuration window asks of the running engine.</summary>
    public interface IEngineOperation
    {
        /// <summary>The application control configuration in force; setting it stores it and puts it in force.</summary>
        ApplicationControlConfiguration CurrentApplicationControlConfiguration { get; set; }

        /// <summary>Puts a configuration in force until StopTest, without storing it.</summary>
        void StartTest(ApplicationControlConfiguration testConfiguration);

        void StopTest();

        /// <summary>Names of programs that can't get an application profile.</summary>
        IEnumerable<string> GetInvalidApplicationNames();

        /// <summary>Ends the application.</summary>
        void ShutDown();
    }
}
