using System.ServiceProcess;

namespace DORLERIA.FortisBlue.Services.Maintenance
{
    static class Program
    {
        /// <summary>
        /// Runs the maintenance service (mono-service starts it here).
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new PrivirexMaintenance());
        }
    }
}
