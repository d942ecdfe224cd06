/*
 * Defines a one-way MSMQ service contract that receives queued WebflowRunProcessItem messages, and
 * a serializable enum of item kinds.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.MsmqIntegration;

namespace WebflowRunProcess.DataContracts
{
	[DataContract]
	public enum enumItemType
	{
		[EnumMember]
		Document,
		[EnumMember]
		DocumentAlways,
		[EnumMember]
		Query,
		[EnumMember]
		QueryAlways,
		[EnumMember]
		Step
	}

	[ServiceKnownType(typeof(WebflowRunProcessItem))]
	[ServiceContract]
	public interface IRunProcessWebServices
	{
		/// <summary>
		/// Action "*" routes every incoming message here, whatever its action header.
		/// </summary>
		[OperationContract(Action = "*", IsOneWay = true)]
		void ProcessScheduledItem(MsmqMessage<WebflowRunProcessItem> msg);
	}

}
