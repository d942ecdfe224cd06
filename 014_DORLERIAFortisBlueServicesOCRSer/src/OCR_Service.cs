/*
 * Implements the OCR service contract by turning each request contract into a call on the static
 * OCRManager wrappers, then wrapping the returned text or busy state in the matching response.
 * Every operation catches any exception, blanks the caller's password, clears the shared busy flag
 * and passes the error to FaultingProvider.ProvidePrivirexFault. That method logs the error and
 * builds the ResultInfo sent back to the client. It uses a client-visible message from a safe
 * exception found in the inner-exception chain, or else a generic message carrying a
 * machine-and-time identifier, and it can add the request serialized as JSON to the log.
 */
using System;
using DORLERIA.Fortis;
using System.ServiceModel.Web;
using System.IO;
using System.Text;

namespace DORLERIA.FortisBlue.Services.OCRService
{

    public class Service1 : IService1, Server.OCR.IOCRService
    {
        public Server.OCRDataContracts.IsOcrEngineBusyRespose IsOcrEngineBusy(Server.OCRDataContracts.IsOcrEngineBusyRequest request)
        {
            try
            {
                Server.OCRDataContracts.IsOcrEngineBusyRespose response = new Server.OCRDataContracts.IsOcrEngineBusyRespose();
                response.IsOcrEngineBusy = OCRManager.IsOcrEngineBusy();
                return response;
            }
            catch (Exception ex)
            {
                // The password is blanked before the request is passed on, because
                // ProvidePrivirexFault may serialize the whole request, user info included, into
                // the error log.
                request.UserInfo.Password = "";
                // Clearing the flag on failure keeps a failed call from leaving the shared engine
                // reported as busy to later IsOcrEngineBusy callers.
                OCRManager.SetBusy(false);
                // The error response carries the caller's user info and the ResultInfo built by
                // the fault builder.
                return new Server.OCRDataContracts.IsOcrEngineBusyRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("IsOcrEngineBusy", ex, request));
            }
        }

        public void SetBusy(Server.OCRDataContracts.SetBusyRequest request)
        {
            try
            {
                // Sets the shared flag to the caller's value; the OCR operations below never set
                // it to true, and only reset it to false when they fail.
                OCRManager.SetBusy(request.SetBusy);
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                // The operation returns nothing, so the fault builder's effect here is its
                // logging.
                FaultingProvider.ProvidePrivirexFault("SetBusy", ex, request);
            }
        }

        public Server.OCRDataContracts.OcrFullPageRespose OcrFullPage(Server.OCRDataContracts.OcrFullPageRequest request)
        {
            try
            {
                Server.OCRDataContracts.OcrFullPageRespose response = new Server.OCRDataContracts.OcrFullPageRespose();
                // The engine call runs synchronously; if it throws, control goes to the catch
                // below and no partial text is returned.
                response.Text = OCRManager.OcrFullPage(request.FilePath, request.OcrLanguages);
                return response;
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                return new Server.OCRDataContracts.OcrFullPageRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OcrFullPage", ex, request));
            }
        }

        public Server.OCRDataContracts.OcrImageRespose OcrImage(Server.OCRDataContracts.OcrImageRequest request)
        {
            try
            {
                Server.OCRDataContracts.OcrImageRespose response = new Server.OCRDataContracts.OcrImageRespose();
                // Passes the input and output paths, file id and archive path through unchanged,
                // and whatever the engine returns becomes the response text.
                response.Text = OCRManager.OcrImage(request.InputFilePath, request.OutputFilePath,request.FileId, request.ArchivePath,request.OcrLanguages);
                return response;
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                return new Server.OCRDataContracts.OcrImageRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OcrImage", ex, request));
            }
        }

        public Server.OCRDataContracts.OcrZoneRespose OcrZone(Server.OCRDataContracts.OcrZoneRequest request)
        {
            try
            {
                Server.OCRDataContracts.OcrZoneRespose response = new Server.OCRDataContracts.OcrZoneRespose();
                response.Text = OCRManager.OcrZone(request.FilePath, request.Left, request.Top, request.Right, request.Bottom, request.OcrLanguages,request.Orientation);
                return response;
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                Server.OCRDataContracts.OcrZoneRespose msg = new Server.OCRDataContracts.OcrZoneRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OcrZone", ex, request));
                return msg;
            }
        }

        public Server.OCRDataContracts.OcrMICRZoneRespose OcrMICRZone(Server.OCRDataContracts.OcrMICRZoneRequest request)
        {
            try
            {
                Server.OCRDataContracts.OcrMICRZoneRespose response = new Server.OCRDataContracts.OcrMICRZoneRespose();
                response.Text = OCRManager.OcrMICRZone(request.MICRType, request.FilePath, request.Left, request.Top, request.Right, request.Bottom, request.Orientation);
                return response;
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                return new Server.OCRDataContracts.OcrMICRZoneRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OcrMICRZone", ex, request));
            }
        }

        public Server.OCRDataContracts.OcrMICRFullPageRespose OcrMICRFullPage(Server.OCRDataContracts.OcrMICRFullPageRequest request)
        {
            try
            {
                Server.OCRDataContracts.OcrMICRFullPageRespose response = new Server.OCRDataContracts.OcrMICRFullPageRespose();
                response.Text = OCRManager.OcrMICRFullPage(request.MICRType, request.FilePath);
                return response;
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                return new Server.OCRDataContracts.OcrMICRFullPageRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OcrMICRFullPage", ex, request));
            }
        }

        public Server.OCRDataContracts.OcrBarcodeZoneRespose OcrBarcodeZone(Server.OCRDataContracts.OcrBarcodeZoneRequest request)
        {
            try
            {
                Server.OCRDataContracts.OcrBarcodeZoneRespose response = new Server.OCRDataContracts.OcrBarcodeZoneRespose();
                response.Text = OCRManager.OcrBarcodeZone(request.BarcodeType, request.FilePath, request.Left, request.Top, request.Right, request.Bottom, request.Orientation);
                return response;
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                return new Server.OCRDataContracts.OcrBarcodeZoneRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OcrBarcodeZone", ex, request));
            }
        }

        public Server.OCRDataContracts.OcrBarcodeFullPageRespose OcrBarcodeFullPage(Server.OCRDataContracts.OcrBarcodeFullPageRequest request)
        {
            try
            {
                Server.OCRDataContracts.OcrBarcodeFullPageRespose response = new Server.OCRDataContracts.OcrBarcodeFullPageRespose();
                response.Text = OCRManager.OcrBarcodeFullPage(request.BarcodeType, request.FilePath);
                return response;
            }
            catch (Exception ex)
            {
                request.UserInfo.Password = "";
                OCRManager.SetBusy(false);
                return new Server.OCRDataContracts.OcrBarcodeFullPageRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("OcrBarcodeFullPage", ex, request));
            }
        }
    }

    /// <summary>
    /// Turns any exception from a service operation into a ResultInfo and logs details as
    /// configuration allows; it keeps no state between calls.
    /// </summary>
    public class FaultingProvider
    {
        public static Server.OCRDataContracts.ResultInfo ProvidePrivirexFault(string operationName, Exception error, object request)
        {
            Exception safeException = null;
            Server.OCRDataContracts.ResultInfo res = new Server.OCRDataContracts.ResultInfo();
            string errorDetail = "";
            // The code stays 501 only when the error is not a BasePrivirexException; otherwise the
            // exception's own ErrorCode replaces it.
            string errorCode = "501";
            string errorMessage = "";

            //Generate Support Ticket Number
            string supportTicketNum = "OCRSERVICE@" + Environment.MachineName + "#" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "@" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + "." + DateTime.Now.Millisecond.ToString();

            //Safe Exceptions
            bool isSafeExceptionOn = true;
            bool requestObject = true;
            // Both switches start true, so if reading configuration throws they keep that value;
            // if only the second read fails, the first keeps its configured value.
            try
            {
                // Convert.ToBoolean accepts only true or false text, in any letter case; any other
                // text throws and lands in the catch below.
                isSafeExceptionOn = Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "LogSafeExceptions"));
                requestObject = Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "LogRequestObjects"));
            }
            catch (Exception ex)
            {
                //Exception reading AppSettings value for LogSafeExceptions, setting to the default value: true
                LogManager.LogError(ex.ToString());
            }
            // Only this exception family can supply its own error code or a message meant to be
            // shown to the client.
            if (error is BasePrivirexException)
            {
                //walk the inner exceptions to see if any are safe ones.
                for (Exception innerError = error; innerError != null; innerError = innerError.InnerException)
                {
                    // The walk starts at error itself, so a top-level safe exception is chosen;
                    // otherwise the first safe one going inward wins, so a wrapper around a safe
                    // exception yields the inner one.
                    if (innerError is PrivirexSafeException)
                    {
                        safeException = innerError;
                        break;
                    }
                }
                if (safeException != null)
                {
                    errorCode = ((DORLERIA.Fortis.BasePrivirexException)safeException).ErrorCode;
                    // The safe exception's text goes to the client as is: a message Locked with
                    // code 12 gives Locked (Error code: 12).
                    errorMessage = safeException.Message + " (Error code: " + errorCode + ").";
                }
                else
                {

                    // Without a safe exception the client gets a generic message naming the
                    // operation and code, plus an identifier built from the machine name and local
                    // time; the same message goes into the log, so both carry that identifier.
                    errorCode = ((BasePrivirexException)error).ErrorCode;
                    errorMessage = "An error occurred at the server, please try again. If this error persists, please contact your FortisBlue Administrator. Operation Name: " + operationName + " (Error code: " + errorCode + ") - Support Ticket: " + supportTicketNum;
                }
            }
            else
            {
                // Any other exception keeps code 501 and gets the same generic text, with the
                // identifier in parentheses.
                errorMessage = "An error occurred at the server, please try again. If this error persists, please contact your FortisBlue Administrator. Operation Name: " + operationName + " (Error code: " + errorCode + ") - (Support Ticket: " + supportTicketNum + ").";
            }

            StringBuilder errorBuilder = new StringBuilder();
            errorBuilder.Append(Environment.NewLine + "Error Code: " + errorCode + Environment.NewLine);
            errorBuilder.Append("Error Message: " + errorMessage + Environment.NewLine);
            // The full exception text, including the stack trace, goes only into the log; the
            // client sees errorMessage alone.
            errorBuilder.Append("Error Details: " + error.ToString() + Environment.NewLine);

            //Request
            if (requestObject)
            {
                try
                {
                    // A serializer is built for the request's runtime type, so each request
                    // contract is written with its own members.
                    System.Runtime.Serialization.Json.DataContractJsonSerializer jsonSerializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(request.GetType());
                    MemoryStream stream1 = new MemoryStream();
                    jsonSerializer.WriteObject(stream1, request);
                    string json = Encoding.Default.GetString(stream1.ToArray());
                    errorBuilder.Append("Error Request Param: " + json + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    // A request that cannot be serialized is logged separately, and the fault
                    // entry is still written without it.
                    LogManager.LogError(ex);
                }
            }

            // Errors without a safe exception are always logged; safe ones are logged only when
            // LogSafeExceptions is on.
            if (safeException == null || isSafeExceptionOn)
            {
                LogManager.LogError(errorBuilder.ToString());
            }

            // The client receives only the code and message; the log text built above is not
            // copied into the result.
            res.ResultCode = errorCode;
            res.ResultMessage = errorMessage;
            res.ResultDetail = errorDetail;

            return res;
        }
    }
}
