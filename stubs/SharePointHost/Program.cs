// Stand-in host for the FBSP integration service, which runs inside SharePoint's IIS site on the
// farm: a self-host of the same service class, on the address its App.config names, over the
// sites that stubs/Microsoft.SharePoint keeps in the folder of the key SharePointSitesFolder,
// whose REST reads it answers too (SiteService.cs).
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using DORLERIA.FortisBlue.FBSPIntegration;

namespace SharePointHost
{
    class Program
    {
        static void Main(string[] args)
        {
            ServiceHost host = new ServiceHost(typeof(FBSPIntegrationService));
            host.Open();
            // The sites are served at the root of the service's server, as in SharePoint's IIS site,
            // on the port's every address, which Mono's service host has already bound.
            HttpListener sites = new HttpListener();
            sites.Prefixes.Add("http://*:" + host.Description.Endpoints[0].Address.Uri.Port + "/");
            sites.Start();
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                Console.WriteLine("FBSP integration service listening at " + endpoint.Address);
            }
            Console.WriteLine("SharePoint sites served at " + sites.Prefixes.First());
            SiteService.Serve(sites);
        }
    }
}
