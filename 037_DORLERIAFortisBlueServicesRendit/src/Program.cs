using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

namespace DORLERIA.FortisBlue.Services.RenditionService
{
    /// <summary>
    /// Self-hosts Service1 at the base address and endpoint that the program's configuration
    /// names, until the process is stopped.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            ServiceHost host = new ServiceHost(typeof(Service1));
            host.Open();
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                Console.WriteLine("Rendition service listening at " + endpoint.Address);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
