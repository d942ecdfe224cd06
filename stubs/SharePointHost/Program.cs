// Stand-in host for the FBSP integration service, which runs inside SharePoint's IIS site on the
// farm: a self-host of the same service class, on the address its App.config names, over the
// sites that stubs/Microsoft.SharePoint keeps in the folder of the key SharePointSitesFolder.
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using DORLERIA.FortisBlue.FBSPIntegration;

namespace SharePointHost
{
    class Program
    {
        static void Main(string[] args)
        {
            ServiceHost host = new ServiceHost(typeof(FBSPIntegrationService));
            host.Open();
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                Console.WriteLine("FBSP integration service listening at " + endpoint.Address);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
