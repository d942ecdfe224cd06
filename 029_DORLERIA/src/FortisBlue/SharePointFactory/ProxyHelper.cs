/*
 * Builds the WCF configuration that the SharePoint proxy clients are created with: a
 * BasicHttpBinding with long timeouts, large message limits, buffered UTF-8 text encoding and
 * security mode None. GetBinding returns a new binding on each call, so a caller that changes the
 * binding it gets does not affect other callers.
 */
using System;
using System.Text;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace DORLERIA.FortisBlue.SharePointFactory
{
   public class ProxyHelper
    {        
        /// <summary>
       /// Creates and returns a binding to be used by consumers
       /// </summary>
        internal static System.ServiceModel.Channels.Binding GetBinding()
        {
            BasicHttpBinding _binding = new BasicHttpBinding();
            // One 59-minute span is shared by all four timeouts, so a slow open, send, receive or
            // close can wait that long before failing.
            TimeSpan _timeOut = new TimeSpan(0, 59, 0);
            _binding.Name = "SharePointIntegrationBinding";
            _binding.CloseTimeout = _timeOut;
            _binding.OpenTimeout = _timeOut;
            _binding.ReceiveTimeout = _timeOut;
            _binding.SendTimeout = _timeOut; 

            _binding.AllowCookies = false;
            _binding.BypassProxyOnLocal = false;
            _binding.HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard;
            // In buffered transfer mode WCF requires MaxBufferSize to equal
            // MaxReceivedMessageSize, so these two values must be changed together.
            _binding.MaxBufferSize = 204003200;
            _binding.MaxReceivedMessageSize = 204003200;
            _binding.MessageEncoding = System.ServiceModel.WSMessageEncoding.Text;
            _binding.TextEncoding = System.Text.Encoding.UTF8;
            _binding.TransferMode = System.ServiceModel.TransferMode.Buffered;
            _binding.UseDefaultWebProxy = true;

            // A fresh quotas object leaves every reader quota at its default except
            // MaxArrayLength, which is raised to the same value as the message size.
            _binding.ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas();
            _binding.ReaderQuotas.MaxArrayLength = 204003200;

            _binding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.None;          
            _binding.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.None;
            _binding.Security.Transport.ProxyCredentialType = System.ServiceModel.HttpProxyCredentialType.None;
            _binding.Security.Transport.Realm = string.Empty;
            _binding.Security.Message.ClientCredentialType = System.ServiceModel.BasicHttpMessageCredentialType.UserName;
            _binding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

            return _binding;
        }        
    }
}
