using System.ServiceProcess;

namespace FormItWindowsService
{
    static class Program
    {
        // Runs the service under the service host (mono-service, or the Windows service manager).
        static void Main()
        {
            ServiceBase.Run(new WindowsService());
        }
    }
}
