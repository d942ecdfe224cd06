/*
 * Registers the maintenance process as a Windows service that starts automatically and runs under
 * the NetworkService account. It uses the same service name that PrivirexMaintenance assigns to
 * itself.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using DORLERIA.Fortis;

namespace FortisBlueServices.Maintenance
{
    /// <summary>
    ///     This class configures the service to run.  It sets the service to auto-start, 
    ///     defines the name of the service, etc.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Username and Password stay null because the built-in NetworkService account needs no
        /// credentials.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();

            this.serviceProcessInstaller1.Account = ServiceAccount.NetworkService;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;

            this.serviceInstaller1.ServiceName = "FortisBlue Scheduling Service";
            this.serviceInstaller1.Description = "FortisBlue Scheduling and Maintenance Service";
            this.serviceInstaller1.StartType = ServiceStartMode.Automatic;

            this.Installers.AddRange(new Installer[] {
                              this.serviceProcessInstaller1,
                              this.serviceInstaller1});
        }
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
