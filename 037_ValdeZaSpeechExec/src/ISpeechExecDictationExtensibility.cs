using System;
using System.Runtime.InteropServices;
using SpExec.Core.UI;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Instance of Extesnliility (DLLs, Provider etc.) in the System (COM Interface)
    /// </summary>
    [Guid("5D579C9D-08D4-4B3B-9C74-39724FB3831E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISpeechExecDictationExtensibility: IDisposable
    {
        /// <summary>
        /// Counts a number of extension provider in a given type (search path)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        int GetExtensionCount(SpeechExecDictationExtensionType type);

        /// <summary>
        /// Look for extesion provider
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        bool Discover(SpeechExecDictationExtensionType type);

        /// <summary>
        /// Gets a new Cancellation handle that can be passsed into the extension
        /// </summary>
        /// <returns></returns>
        ITokenSource GetNewCancellationToken();

        /// <summary>
        /// Sets the path to SpeechExec Extention DLLs
        /// </summary>
        string ExtensionPath { get; set; }

        /// <summary>
        /// Sets and retrieves if the Dictation extensibility need to be enabled 
        /// </summary>
        bool IsMetadataExchangeEnabled { get; set; }

        /// <summary>
        /// Metadata extension
        /// </summary>
        ISpeechExecDictationMetadataExchange MetadataExchange { get; }        
    }
}
