/*
 * Registers a Windows service that starts automatically under the NetworkService account and
 * depends on MSMQ; on uninstall it deletes two local private message queues before the service
 * itself is removed.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Messaging;
using System.ServiceProcess;

namespace DORLERIA.FortisBlue
{
	#region Project Installer

	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{
		private ServiceProcessInstaller process;
		private ServiceInstaller service;

		public ProjectInstaller()
		{
			process = new ServiceProcessInstaller();
			process.Account = ServiceAccount.NetworkService;

			service = new ServiceInstaller();
			service.ServiceName = "FortisBlue Message Queue Service";
			service.Description = "This service processes work items on the FortisBlue message queue.";
			service.StartType = ServiceStartMode.Automatic;
			// The service control manager starts MSMQ before this service, and this service will
			// not start if MSMQ cannot.
			service.ServicesDependedOn = new string[] { "MSMQ" };

			Installers.Add(process);
			Installers.Add(service);
		}

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
		}

		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);
		}

		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
		}

		public override void Uninstall(IDictionary mySavedState)
		{
			// Queue deletion runs before base.Uninstall.
			DeleteQueues();
			base.Uninstall(mySavedState);
		}

		private void DeleteQueues()
		{
			// Any exception from either Delete call is swallowed, so uninstall still proceeds. If
			// the first queue fails to delete, the second delete is skipped.
			try
			{
				MessageQueue.Delete(".\\private$\\FortisBlueFolder");
				MessageQueue.Delete(".\\private$\\FortisBlue");
			}
			catch { }
		}
	}

	#endregion
}
