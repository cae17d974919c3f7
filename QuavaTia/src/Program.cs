using System;
using System.ServiceProcess;
using System.Threading;

namespace QuavaTia
{
	/// <summary>
	/// Starts the miraLix service: under the Service Control Manager (or mono-service) as a
	/// service, or with /console in this process through its StartFromDebugger, running until the
	/// process is ended.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			miraLix objService = new miraLix();
			if (args.Length > 0 && args[0].ToLower() == "/console")
			{
				objService.StartFromDebugger(args);
				Thread.Sleep(Timeout.Infinite);
			}
			else
			{
				ServiceBase.Run(objService);
			}
		}
	}
}
