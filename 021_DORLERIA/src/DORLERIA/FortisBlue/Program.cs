using System.ServiceProcess;

namespace DORLERIA.FortisBlue
{
    static class Program
    {
        // Runs the service under the service host (mono-service, or the Windows service manager).
        static void Main()
        {
            ServiceBase.Run(new FortisBlueQueue());
        }
    }
}
