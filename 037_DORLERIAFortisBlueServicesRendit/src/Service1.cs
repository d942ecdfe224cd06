/*
 * Exposes the rendition engine as service operations. Each operation copies fields from its
 * request into a RenditionManager call and passes a 256-character StringBuilder and its capacity,
 * so the engine can write an error text. It then turns the return code into a response. Image
 * exports treat a negative return as failure, while text and page-info exports treat anything
 * other than 0 as failure. Every catch blanks the caller's password, clears the shared busy flag
 * and hands the exception to FaultingProvider, which builds a ResultInfo and may log the request
 * as JSON.
 */
using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;

using DORLERIA.Fortis;
using DORLERIA.FortisBlue.Server.RenditionDataContracts;
using DORLERIA.FortisBlue.Server.Rendition;

namespace DORLERIA.FortisBlue.Services.RenditionService
{
	public class Service1 : IService1, IStellentService
	{

        /// <summary>
        /// Reads the flag from the single engine instance in RenditionManager; no engine work is
        /// started.
        /// </summary>
        public IsRenditionEngineBusyResponse IsRenditionEngineBusy(IsRenditionEngineBusyRequest request)
		{
            try
            {
                IsRenditionEngineBusyResponse response = new IsRenditionEngineBusyResponse();

                response.IsRenditionEngineBusy = RenditionManager.IsRenditionEngineBusy();
                return response;
            }
            catch (Exception error)
            {
                // Blanked before the fault call because ProvidePrivirexFault may serialize the
                // whole request, UserInfo included, into the error log.
                request.UserInfo.Password = "";
                // Clears the shared busy flag so that a failed call does not leave the engine
                // reported as busy to later callers.
                RenditionManager.SetBusy(false);
                return new IsRenditionEngineBusyResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("IsRenditionEngineBusy", error, request));
            }
		}

        /// <summary>
        /// Sets the flag on the one shared engine instance, so every later IsRenditionEngineBusy
        /// call sees this value.
        /// </summary>
        public void SetBusy(SetBusyRequest request)
		{
            try
            {
                RenditionManager.SetBusy(request.SetBusy);
            }
            catch (Exception error)
            {
                request.UserInfo.Password = "";
                RenditionManager.SetBusy(false);
                // The method returns nothing, so the ResultInfo built here is dropped. The call
                // still logs the error and the request through FaultingProvider.
                FaultingProvider.ProvidePrivirexFault("SetBusy", error, request);
            }
		}

        public StellentExportToImageFileResponse StellentExportToImageFile(StellentExportToImageFileRequest request)
        {
            try
            {
                StellentExportToImageFileResponse response = new StellentExportToImageFileResponse();

                // The capacity of 256 is passed as the size argument, which tells the engine how
                // much error text it may write into this builder.
                StringBuilder error = new StringBuilder(256);
                response.PageCount = RenditionManager.StellentExportToImageFile(
                    request.InFileName,
                    request.OutFileName,
                    request.Quality,
                    error,
                    error.Capacity);
                // A negative count marks failure: the count is reset to 0, and the engine's error
                // text goes into ResultDetail with code 501. A return of 0 from the wrapper,
                // including one from a caught exception, passes through as success with zero
                // pages.
                if (response.PageCount < 0)
                {
                    response.PageCount = 0;
                    response.ResultInfo.ResultDetail = error.ToString();
                    response.ResultInfo.ResultMessage = "Error converting file to image.";
                    response.ResultInfo.ResultCode = "501";
                }

                return response;
            }
            catch (Exception error)
            {
                request.UserInfo.Password = "";
                RenditionManager.SetBusy(false);
                // The response is built from two parts: the request's UserInfo, now with an empty
                // password, and the ResultInfo from FaultingProvider. That message carries the
                // error code and, when no safe exception is in the chain, a support ticket.
                return new StellentExportToImageFileResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("StellentExportToImageFile", error, request));
            }
        }

        public StellentExportToImageFileExResponse StellentExportToImageFileEx(StellentExportToImageFileExRequest request)
        {
            try
            {
                StellentExportToImageFileExResponse response = new StellentExportToImageFileExResponse();

                StringBuilder error = new StringBuilder(256);
                response.PageCount = RenditionManager.StellentExportToImageFileEx(
                    request.InFileName,
                    request.OutFileName,
                    request.Quality,
                    error,
                    error.Capacity,
                    request.DPI,
                    request.Color);
                // Failure is handled the same way as in the plain image export. DPI and Color are
                // the only extra inputs passed to the engine.
                if (response.PageCount < 0)
                {
                    response.PageCount = 0;
                    response.ResultInfo.ResultDetail = error.ToString();
                    response.ResultInfo.ResultMessage = "Error converting file to image.";
                    response.ResultInfo.ResultCode = "501";
                }

                return response;
            }
            catch (Exception error)
            {
                request.UserInfo.Password = "";
                RenditionManager.SetBusy(false);
                return new StellentExportToImageFileExResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("StellentExportToImageFileEx", error, request));
            }
        }

        public StellentGetNativeDocTypeResponse StellentGetNativeDocType(StellentGetNativeDocTypeRequest request)
        {
            try
            {
                StellentGetNativeDocTypeResponse response = new StellentGetNativeDocTypeResponse();

                StringBuilder error = new StringBuilder(256);
                // A negative value is an error. Any value of 0 or more is copied into MimeType
                // unchanged.
                int mimeType = RenditionManager.StellentGetNativeDocType(request.InFileName, error, error.Capacity);
                if (mimeType < 0)
                {
                    response.MimeType = 0;
                    response.ResultInfo.ResultMessage = "Error determining file mime type.";
                    response.ResultInfo.ResultDetail = error.ToString();
                    response.ResultInfo.ResultCode = "501";
                }
                else
                {
                    response.MimeType = mimeType;
                }

                return response;
            }
            catch (Exception error)
            {
                request.UserInfo.Password = "";
                RenditionManager.SetBusy(false);
                return new StellentGetNativeDocTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("StellentGetNativeDocType", error, request));
            }
        }

        public StellentExportTextToFileResponse StellentExportTextToFile(StellentExportTextToFileRequest request)
        {
            try
            {
                StellentExportTextToFileResponse response = new StellentExportTextToFileResponse();

                StringBuilder error = new StringBuilder(256);
                int retVal = RenditionManager.StellentExportTextToFile(request.InFileName, request.OutFileName, error, error.Capacity);

                // Here 0 means success, and PageCount is set to 1 rather than taken from the
                // engine. Any other value, positive or negative, is treated as failure.
                if (retVal == 0)
                {
                    response.PageCount = 1;
                }
                else
                {
                    response.PageCount = 0;
                    response.ResultInfo.ResultCode = "501";
                    response.ResultInfo.ResultMessage = "Error extracting text from file.";
                    response.ResultInfo.ResultDetail = error.ToString();
                }

                return response;
            }
            catch (Exception error)
            {
                request.UserInfo.Password = "";
                RenditionManager.SetBusy(false);
                return new StellentExportTextToFileResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("StellentExportTextToFile", error, request));
            }
        }

        public StellentExportPageInfoFileResponse StellentExportPageInfoFile(StellentExportPageInfoFileRequest request)
        {
            try
            {
                StellentExportPageInfoFileResponse response = new StellentExportPageInfoFileResponse();

                StringBuilder error = new StringBuilder(256);
                int retVal = RenditionManager.StellentExportPageInfoFile(request.InFileName, request.OutFileName, error, error.Capacity);
                // Follows the same convention as the text export: 0 is success, reported as a
                // PageCount of 1.
                if (retVal == 0) 
				{
                    response.PageCount = 1;
                }
                else
                {
                    response.PageCount = 0;
                    response.ResultInfo.ResultCode = "501";
                    response.ResultInfo.ResultMessage = "Error extracting page info from file.";
                    response.ResultInfo.ResultDetail = error.ToString();
                }

                return response;
            }
            catch (Exception error)
            {
                request.UserInfo.Password = "";
                RenditionManager.SetBusy(false);
                return new StellentExportPageInfoFileResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("StellentExportPageInfoFile", error, request));
            }
        }

        public StellentExportToImageFileWithHitHighlightsResponse StellentExportToImageFileWithHitHighlights(StellentExportToImageFileWithHitHighlightsRequest request)
        {
            try
            {
                StellentExportToImageFileWithHitHighlightsResponse response = new StellentExportToImageFileWithHitHighlightsResponse();

                StringBuilder error = new StringBuilder(256);
                // Offsets, HitCount and HitSize are passed straight through. This wrapper has no
                // try/catch, so an engine exception lands in the catch below.
                response.PageCount = RenditionManager.StellentExportToImageFileWithHitHighlights(
                    request.InFileName,
                    request.OutFileName,
                    request.Quality,
                    error,
                    error.Capacity,
                    request.Offsets,
                    request.HitCount,
                    request.HitSize);
                // Unlike the other image exports, this one does not reset PageCount. A negative
                // engine return stays in the response alongside the error details.
                if (response.PageCount < 0)
                {
                    response.ResultInfo.ResultDetail = error.ToString();
                    response.ResultInfo.ResultMessage = "Error converting file to image with hit highlights.";
                    response.ResultInfo.ResultCode = "501";
                }
                
                return response;
            }
            catch (Exception error)
            {
                request.UserInfo.Password = "";
                RenditionManager.SetBusy(false);
                return new StellentExportToImageFileWithHitHighlightsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("StellentExportToImageFileWithHitHighlights", error, request));
            }
        }
    }
}
