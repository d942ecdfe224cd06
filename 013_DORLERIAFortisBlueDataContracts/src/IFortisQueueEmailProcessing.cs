/*
 * WCF contract for an MSMQ service handling email queue items, using the same FortisQueueItem as
 * the general queue contract.
 */
using System;
using System.ServiceModel;

using System.ServiceModel.MsmqIntegration;

namespace DORLERIA.FortisBlue.DataContracts
{
   [ServiceContract]
   [ServiceKnownType(typeof(FortisQueueItem))]
   public interface IFortisQueueEmailProcessing
   {
      [OperationContract(IsOneWay = true, Action = "*")]
      void ProcessFortisBlueEmailItem(MsmqMessage<FortisQueueItem> msg);
   }
}
