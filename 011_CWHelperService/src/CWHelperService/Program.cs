using System.ServiceProcess;
using CWHelperService;
using System.Diagnostics;
using Microsoft.Win32;

namespace CWHelperService
{
    static class Program
    {
        static void Main()
        {
            Service1 testService = new Service1();
            // These placeholder arguments are passed on to StartFromDebugger.
            string[] dummy = { "arg1", "arg2" };
            // Under a debugger the service runs in-process through StartFromDebugger, since
            // ServiceBase.Run only works when launched by the Service Control Manager.
            if (Debugger.IsAttached)
            {
                testService.StartFromDebugger(dummy);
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
