using System.ServiceModel;
using DORLERIA.FortisBlue.Server.RenditionDataContracts;

namespace DORLERIA.FortisBlue.Services.RenditionService
{
    /// <summary>
    /// The contract of the service's endpoint: the busy flag of the rendition engine, and the
    /// conversion operations of IStellentService that its clients call.
    /// </summary>
    [ServiceContract]
    public interface IService1 : Server.Rendition.IStellentService
    {
        [OperationContract]
        IsRenditionEngineBusyResponse IsRenditionEngineBusy(IsRenditionEngineBusyRequest request);

        [OperationContract]
        void SetBusy(SetBusyRequest request);
    }
}
