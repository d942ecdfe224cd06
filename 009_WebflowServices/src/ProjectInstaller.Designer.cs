namespace WebflowServices
{
    using System.ServiceProcess;
    using System.Timers;

    using System.ComponentModel;

    using System.Configuration.Install;

    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;

        public ProjectInstaller()
        {
            process = new ServiceProcessInstaller();
            process.Account = ServiceAccount.LocalSystem;
            service = new ServiceInstaller();
            service.ServiceName = "FortisBlue Workflow Service";
            service.Description = "FortisBlue Workflow Service";

            Installers.Add(process);
            Installers.Add(service);
        }
    }
}
