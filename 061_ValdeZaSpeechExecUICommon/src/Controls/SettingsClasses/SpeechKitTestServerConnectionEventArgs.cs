/*
 * Gives a connection-test handler the server name and port to test, plus an IProgress sink through
 * which the handler can report progress updates.
 */
using System;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
  public class SpeechKitTestServerConnectionEventArgs
  {
    public string ServerName
    {
      get { return _ServerName; }
    }

    public int ServerPort
    {
      get { return _ServerPort; }
    }

    public IProgress<SpeechKitTestServerConnectionProgress> Progress;

    protected string _ServerName = "";
    /// <summary>
    /// The empty name and -1 port are only initial values, since the sole constructor always
    /// overwrites both.
    /// </summary>
    protected int _ServerPort = -1;

    public SpeechKitTestServerConnectionEventArgs(string serverName, int serverPort,
      IProgress<SpeechKitTestServerConnectionProgress> progress)
    {
      Progress = progress;
      
      _ServerName = serverName;
      _ServerPort = serverPort;
    }
  }
}
