/*
 * Fixed port numbers for the workflow server, kept as constants: TCP 49256 and HTTP 80.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Constants
{
    public abstract class ServerConstants
    {
        public const int WorkflowServerTcpPort = 49256;
        public const int WorkflowServerHttpPort = 80;


        protected ServerConstants()
        {
        }
    }
}
