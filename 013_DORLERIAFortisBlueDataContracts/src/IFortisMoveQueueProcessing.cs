/*
 * WCF contract for a service receiving move queue items from MSMQ.
 */
using System;
using System.ServiceModel;

using System.ServiceModel.MsmqIntegration;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Lets the message body be read as FortisMoveQueueItem.
   /// </summary>
   [ServiceContract]
   [ServiceKnownType(typeof(FortisMoveQueueItem))]
   public interface IFortisMoveQueueProcessing
   {
      [OperationContract(IsOneWay = true, Action = "*")]
      void ProcessFortisMoveItem(MsmqMessage<FortisMoveQueueItem> msg);
   }
}
