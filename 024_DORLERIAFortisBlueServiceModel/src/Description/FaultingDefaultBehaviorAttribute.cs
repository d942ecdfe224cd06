using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.ServiceModel.Description
{
    /// <summary>
    /// Service behaviour that puts FaultingErrorHandler on every channel dispatcher, so that an
    /// error the operations do not catch themselves (a request that cannot be read, a null
    /// UserInfo in a catch block) still reaches the caller as a ResultInfo fault.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class FaultingDefaultBehaviorAttribute : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher != null)
                {
                    dispatcher.ErrorHandlers.Add(new FaultingErrorHandler());
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }

    /// <summary>
    /// Turns an error into a FaultException of the ResultInfo that FaultingProvider builds; the
    /// details go to the log there.
    /// </summary>
    public class FaultingErrorHandler : IErrorHandler
    {
        public bool HandleError(Exception error)
        {
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // A fault the operation raised on purpose is passed on as it is.
            if (error is FaultException)
            {
                return;
            }

            string action = OperationContext.Current != null ? OperationContext.Current.IncomingMessageHeaders.Action : null;
            ResultInfo resultInfo = FaultingProvider.ProvidePrivirexFault(action, error, null);
            FaultException<ResultInfo> faultException = new FaultException<ResultInfo>(resultInfo, resultInfo.ResultMessage);
            fault = Message.CreateMessage(version, faultException.CreateMessageFault(), action);
        }
    }
}
