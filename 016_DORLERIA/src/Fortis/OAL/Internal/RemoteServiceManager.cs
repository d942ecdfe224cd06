using System;
using System.Collections;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// A service that the object access layer reaches through remoting.
    /// </summary>
    public interface IRemoteService
    {
    }

    /// <summary>
    /// Runs an external data source and returns its result as DataSet XML.
    /// </summary>
    public interface IEDSService : IRemoteService
    {
        string ExecuteEDS(string userToken, string[] parameterNames, string[] parameterValues, int timeout, Guid sourceID, int maxRows);
    }

    /// <summary>
    /// Hands out one proxy per service type and key. The service's URL is the appSettings entry
    /// named after the service type (for example "IEDSService"); the key keeps proxies of one
    /// type apart.
    /// </summary>
    public class RemoteServiceManager
    {
        private static volatile RemoteServiceManager instance = null;
        private static object syncRoot = new object();

        private Hashtable services = new Hashtable();

        private RemoteServiceManager()
        {
        }

        public static RemoteServiceManager GetInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new RemoteServiceManager();
                    }
                }
            }
            return instance;
        }

        public IRemoteService GetService(Type remServiceType)
        {
            return GetService(remServiceType, null);
        }

        public IRemoteService GetService(Type remServiceType, string key)
        {
            string name = remServiceType.Name + "|" + key;
            lock (services.SyncRoot)
            {
                IRemoteService service = (IRemoteService)services[name];
                if (service == null)
                {
                    string url = ConfigurationManager.Item(remServiceType.Name);
                    if (url == null)
                    {
                        throw new OALException("No URL is configured for the remote service " + remServiceType.Name + ".");
                    }
                    service = (IRemoteService)Activator.GetObject(remServiceType, url);
                    services[name] = service;
                }
                return service;
            }
        }
    }
}
