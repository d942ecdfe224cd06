using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;

namespace DORLERIA.FortisBlue.RenditionFactory
{
    /// <summary>
    /// Client of the rendition service (037 Service1 : IStellentService). The endpoint is the
    /// client endpoint configured for IStellentService in the caller's config file.
    /// </summary>
    public static class RenditionFactoryManager
    {
        public static int StellentExportToImageFileEx(string inFileName, string outFileName, int quality, StringBuilder error, int size, int dpi, bool bColor)
        {
            ChannelFactory<IStellentService> factory = new ChannelFactory<IStellentService>("*");
            try
            {
                StellentExportToImageFileExResponse response = factory.CreateChannel().StellentExportToImageFileEx(new StellentExportToImageFileExRequest { InFileName = inFileName, OutFileName = outFileName, Quality = quality, DPI = dpi, Color = bColor });
                return response.PageCount;
            }
            finally
            {
                factory.Abort();
            }
        }
    }

    // The operation of 037's IStellentService that the clients call.
    [ServiceContract(Name = "IStellentService")]
    public interface IStellentService
    {
        [OperationContract]
        StellentExportToImageFileExResponse StellentExportToImageFileEx(StellentExportToImageFileExRequest request);
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.Server.RenditionDataContracts")]
    public class StellentExportToImageFileExRequest
    {
        [DataMember] public string InFileName;
        [DataMember] public string OutFileName;
        [DataMember] public int Quality;
        [DataMember] public int DPI;
        [DataMember] public bool Color;
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.Server.RenditionDataContracts")]
    public class StellentExportToImageFileExResponse
    {
        [DataMember] public int PageCount;
    }
}
