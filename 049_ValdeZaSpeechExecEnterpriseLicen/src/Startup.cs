/*
 * Entry point. With a first argument of "console" (any case), the server runs in the foreground,
 * starting immediately and stopping when Enter is pressed. Otherwise it runs as a Windows service,
 * first setting the current directory to the assembly's folder so relative paths resolve there.
 */
using System;
using System.IO;
using System.ServiceProcess;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer
{
	public abstract class Startup
	{
		private static void Main(string[] args)
		{
            if (args.Length >= 1 && String.Compare(args[0], "console", true) == 0)
            {
                Console.WriteLine("Zentevik SpeechExec Enterprise License Server");
                Console.WriteLine(" starting");
                ServerGlobals.Server.Start();
                Console.WriteLine(" started");

                Console.WriteLine("press ENTER to exit");
                Console.ReadLine();

                Console.WriteLine(" stopping");
                ServerGlobals.Server.Stop();
                Console.WriteLine(" stopped");
            }
            else
            {
                Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Startup).Assembly.Location);
                ServiceBase.Run(new EnterpriseLicenseWindowsService());
            }
		}
	}
}
