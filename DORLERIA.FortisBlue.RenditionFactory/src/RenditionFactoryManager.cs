using System.ServiceModel;
using System.Text;
using DORLERIA.FortisBlue.Server.Rendition;
using DORLERIA.FortisBlue.Server.RenditionDataContracts;

namespace DORLERIA.FortisBlue.RenditionFactory
{
    /// <summary>
    /// Client of the rendition service (037): each Stellent* call goes to the service's endpoint,
    /// named "BasicHttpBinding_IStellentService" in the caller's configuration, and comes back in
    /// the form of the native Stellent call, a negative value with the error text on a failure.
    /// </summary>
    public class RenditionFactoryManager
    {
        static ChannelFactory<IStellentService> factory;

        static IStellentService GetRenditionService()
        {
            lock (typeof(RenditionFactoryManager))
            {
                if (factory == null)
                {
                    factory = new ChannelFactory<IStellentService>("BasicHttpBinding_IStellentService");
                }
                return factory.CreateChannel();
            }
        }

        /// <summary>
        /// Returns the value for a result code "0"; otherwise copies the detail into error and
        /// returns -1.
        /// </summary>
        static int Result(IStellentService service, ResponseBase response, int value, StringBuilder error)
        {
            ((ICommunicationObject)service).Close();
            if (response.ResultInfo.ResultCode == "0")
            {
                return value;
            }
            error.Append(response.ResultInfo.ResultDetail);
            return -1;
        }

        public static int StellentExportToImageFile(string inFileName, string outFileName, int quality, StringBuilder error, int size)
        {
            StellentExportToImageFileRequest request = new StellentExportToImageFileRequest();
            request.InFileName = inFileName;
            request.OutFileName = outFileName;
            request.Quality = quality;

            IStellentService service = GetRenditionService();
            StellentExportToImageFileResponse response = service.StellentExportToImageFile(request);
            return Result(service, response, response.PageCount, error);
        }

        public static int StellentExportToImageFileEx(string inFileName, string outFileName, int quality, StringBuilder error, int size, int dpi, bool bColor)
        {
            StellentExportToImageFileExRequest request = new StellentExportToImageFileExRequest();
            request.InFileName = inFileName;
            request.OutFileName = outFileName;
            request.Quality = quality;
            request.DPI = dpi;
            request.Color = bColor;

            IStellentService service = GetRenditionService();
            StellentExportToImageFileExResponse response = service.StellentExportToImageFileEx(request);
            return Result(service, response, response.PageCount, error);
        }

        public static int StellentExportToImageFileWithHitHighlights(string inFileName, string outFileName, int quality, StringBuilder error, int size, int[] offsets, int hitcount, int[] hitsize)
        {
            StellentExportToImageFileWithHitHighlightsRequest request = new StellentExportToImageFileWithHitHighlightsRequest();
            request.InFileName = inFileName;
            request.OutFileName = outFileName;
            request.Quality = quality;
            request.Offsets = offsets;
            request.HitCount = hitcount;
            request.HitSize = hitsize;

            IStellentService service = GetRenditionService();
            StellentExportToImageFileWithHitHighlightsResponse response = service.StellentExportToImageFileWithHitHighlights(request);
            return Result(service, response, response.PageCount, error);
        }

        public static int StellentGetNativeDocType(string inFileName, StringBuilder error, int size)
        {
            StellentGetNativeDocTypeRequest request = new StellentGetNativeDocTypeRequest();
            request.InFileName = inFileName;

            IStellentService service = GetRenditionService();
            StellentGetNativeDocTypeResponse response = service.StellentGetNativeDocType(request);
            return Result(service, response, response.MimeType, error);
        }

        public static int StellentExportTextToFile(string inFileName, string outFileName, StringBuilder error, int size)
        {
            StellentExportTextToFileRequest request = new StellentExportTextToFileRequest();
            request.InFileName = inFileName;
            request.OutFileName = outFileName;

            IStellentService service = GetRenditionService();
            StellentExportTextToFileResponse response = service.StellentExportTextToFile(request);
            return Result(service, response, 0, error);
        }

        public static int StellentExportPageInfoFile(string inFileName, string outFileName, StringBuilder error, int size)
        {
            StellentExportPageInfoFileRequest request = new StellentExportPageInfoFileRequest();
            request.InFileName = inFileName;
            request.OutFileName = outFileName;

            IStellentService service = GetRenditionService();
            StellentExportPageInfoFileResponse response = service.StellentExportPageInfoFile(request);
            return Result(service, response, 0, error);
        }
    }
}
