/*
 * Starts Service1 in one of three ways. With a debugger attached it calls StartFromDebugger
 * directly. With a first argument of /console (any case, through ToLower) it calls
 * StartFromDebugger and blocks the thread forever. Otherwise it hands the service to the service
 * control manager through ServiceBase.Run.
 */
using System.ServiceProcess;
using CWHelperService;
using System.Diagnostics;
using Microsoft.Win32;

namespace CWHelperService
{
    static class Program
    {
        static void Main(string[] args)
        {
            Service1 testService = new Service1();
            // Fixed arguments, passed only on the debugger path; the real command line is not
            // forwarded there.
            string[] dummy = { "arg1", "arg2" };
            if (Debugger.IsAttached)
            {
                testService.StartFromDebugger(dummy);
            }
            // Linux has no Service Control Manager: with /console the service runs in this
            // process until the process is ended.
            else if (args.Length > 0 && args[0].ToLower() == "/console")
            {
                testService.StartFromDebugger(args);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            else
            {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[]
                {
                new Service1()
                };
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
