// Stand-in for WCF's MsmqIntegrationBinding, whose CreateBindingElements throws
// NotImplementedException on Mono 6.8. Compiled into each caller, internal to it, where it takes
// the place of the framework's type; it carries the messages over the folder queue (FolderQueue.cs).
using System.ServiceModel.Channels;
using MsmqIntegration;

namespace System.ServiceModel.MsmqIntegration
{
    internal class MsmqIntegrationBinding : Binding
    {
        MsmqIntegrationSecurity security = new MsmqIntegrationSecurity();

        public MsmqIntegrationSecurity Security { get { return security; } }
        public bool ExactlyOnce { get; set; }
        public TimeSpan TimeToLive { get; set; }
        public int ReceiveRetryCount { get; set; }
        public int MaxRetryCycles { get; set; }
        public ReceiveErrorHandling ReceiveErrorHandling { get; set; }
        public long MaxReceivedMessageSize { get; set; }

        public override string Scheme
        {
            get { return "msmq.formatname"; }
        }

        public override BindingElementCollection CreateBindingElements()
        {
            return new BindingElementCollection(new BindingElement[] { new BinaryMessageEncodingBindingElement(), new FolderQueueTransportBindingElement() });
        }
    }
}
