// Stand-in for the way WCF's MSMQ integration puts an MsmqMessage<T>'s Body on the wire (with
// XmlSerializer, its default MsmqMessageSerializationFormat.Xml). Mono 6.8's MsmqMessage<T> has
// no body member and no default constructor, so its own formatters send an empty message and
// cannot build the parameter. MsmqMessageFormatting formats the operations whose parameter is an
// MsmqMessage<T>, on the sending and on the receiving side. On a host it also gives each queue its
// own listener (Validate).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.MsmqIntegration;
using System.Xml;
using System.Xml.Serialization;

namespace MsmqIntegration
{
    // Added to a ServiceHost's Description.Behaviors it formats what the host's endpoints receive;
    // added to a ChannelFactory's Endpoint.Behaviors it formats what that factory sends.
    public class MsmqMessageFormatting : IServiceBehavior, IEndpointBehavior
    {
        public void AddBindingParameters(ServiceDescription description, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters) { }
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection parameters) { }
        public void Validate(ServiceEndpoint endpoint) { }

        // Mono 6.8's ServiceHost builds one channel listener per binding object, on the address of
        // the first endpoint that uses it, so a second endpoint on the same binding (021's
        // FortisBlueEmail beside FortisBlue) is never read. On Windows one binding serves any number
        // of endpoints, each listening on its own queue: each further address of a shared binding
        // gets a copy of the binding. Validate runs before the host builds its listeners.
        public void Validate(ServiceDescription description, ServiceHostBase host)
        {
            foreach (IGrouping<Binding, ServiceEndpoint> shared in description.Endpoints.GroupBy(e => e.Binding).ToList())
            {
                foreach (IGrouping<Uri, ServiceEndpoint> queue in shared.GroupBy(e => e.ListenUri).Skip(1))
                {
                    Binding own = new CustomBinding(shared.Key);
                    foreach (ServiceEndpoint endpoint in queue)
                    {
                        endpoint.Binding = own;
                    }
                }
            }
        }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
        {
            foreach (ChannelDispatcher channel in host.ChannelDispatchers)
            {
                foreach (EndpointDispatcher dispatcher in channel.Endpoints)
                {
                    ServiceEndpoint endpoint = description.Endpoints.First(e => e.Contract.Name == dispatcher.ContractName && e.Contract.Namespace == dispatcher.ContractNamespace);
                    ApplyDispatchBehavior(endpoint, dispatcher);
                }
            }
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher dispatcher)
        {
            foreach (DispatchOperation operation in dispatcher.DispatchRuntime.Operations)
            {
                MsmqMessageFormatter formatter = MsmqMessageFormatter.For(endpoint.Contract, operation.Name, operation.Action);
                if (formatter != null)
                {
                    operation.Formatter = formatter;
                    operation.DeserializeRequest = true;
                }
            }
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime runtime)
        {
            foreach (ClientOperation operation in runtime.Operations)
            {
                MsmqMessageFormatter formatter = MsmqMessageFormatter.For(endpoint.Contract, operation.Name, operation.Action);
                if (formatter != null)
                {
                    operation.Formatter = formatter;
                    operation.SerializeRequest = true;
                }
            }
        }
    }

    class MsmqMessageFormatter : IClientMessageFormatter, IDispatchMessageFormatter
    {
        Type messageType;
        string action;
        XmlSerializer serializer;

        internal static MsmqMessageFormatter For(ContractDescription contract, string operation, string action)
        {
            System.Reflection.MethodInfo method = contract.Operations.Find(operation).SyncMethod;
            if (method == null || method.GetParameters().Length != 1)
            {
                return null;
            }
            Type type = method.GetParameters()[0].ParameterType;
            if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(MsmqMessage<>))
            {
                return null;
            }
            Type[] knownTypes = contract.ContractType.GetCustomAttributes(typeof(ServiceKnownTypeAttribute), true)
                .Cast<ServiceKnownTypeAttribute>().Select(k => k.Type).Where(t => t != null).ToArray();
            MsmqMessageFormatter formatter = new MsmqMessageFormatter();
            formatter.messageType = type;
            formatter.action = action;
            formatter.serializer = new XmlSerializer(type.GetGenericArguments()[0], knownTypes);
            return formatter;
        }

        public Message SerializeRequest(MessageVersion version, object[] parameters)
        {
            object body = messageType.GetProperty("Body").GetValue(parameters[0], null);
            return Message.CreateMessage(version, action, new XmlBodyWriter(serializer, body));
        }

        public void DeserializeRequest(Message message, object[] parameters)
        {
            object body = serializer.Deserialize(message.GetReaderAtBodyContents());
            parameters[0] = Activator.CreateInstance(messageType, body);
        }

        public object DeserializeReply(Message message, object[] parameters) { throw new NotSupportedException(); }
        public Message SerializeReply(MessageVersion version, object[] parameters, object result) { throw new NotSupportedException(); }

        class XmlBodyWriter : BodyWriter
        {
            XmlSerializer serializer;
            object body;

            public XmlBodyWriter(XmlSerializer serializer, object body) : base(true)
            {
                this.serializer = serializer;
                this.body = body;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                serializer.Serialize(writer, body);
            }
        }
    }
}
