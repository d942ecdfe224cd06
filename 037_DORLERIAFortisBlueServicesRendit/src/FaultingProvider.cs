using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

using DORLERIA.Fortis;
using DORLERIA.FortisBlue.Server.RenditionDataContracts;

namespace DORLERIA.FortisBlue.Services.RenditionService
{
    public class FaultingProvider
    {
        /// <summary>
        /// Builds the ResultInfo returned to callers on failure. Only a safe exception's own
        /// message reaches the caller. Other failures get a generic message carrying a support
        /// ticket, and that message is also written to the log.
        /// </summary>
        public static ResultInfo ProvidePrivirexFault(string operationName, Exception error, object request)
        {
            Exception safeError = null;
            ResultInfo thisresult = new ResultInfo();
            string resultCode = "501";
            string resultMessage = "";
            string resultDetail = "";
            // The parts are not zero-padded, so 5 seconds and 7 ms appear as ":5.7", not
            // ":05.007".
            string supportTicket = ("OCRSERVICE@" + Environment.MachineName + "#" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "@" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "." + DateTime.Now.Millisecond);
            bool logSafeErrors = true;
            bool logRequestObjects = true;

            //Check the registry
            try
            {
                // If a read or conversion throws, any flag not yet assigned keeps its default of
                // true, so a bad setting leads to more logging, not less.
                logSafeErrors = System.Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "LogSafeExceptions"));
                logRequestObjects = System.Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "LogRequestObjects"));
            }
            catch (Exception registryError)
            {
                LogManager.LogError(registryError.ToString());
            }

            // Only a BasePrivirexException chain is searched. A safe exception wrapped inside any
            // other exception type is not found and falls through to the generic 501 message.
            if (error is BasePrivirexException) // All of our expected exceptions
            {
                // The first safe exception found, starting from the outermost, wins.
                for (Exception thisError = error; thisError != null; thisError = thisError.InnerException)
                {
                    //		Keep going down the chain of inner exceptions until finding one that is considered safe.
                    //		This allows us to have safe messages that are the result of original ones.
                    if (thisError is PrivirexSafeException)
                    {
                        safeError = thisError;
                        break; // exit for loop
                    }
                }

                if (safeError != null) // We found a safe message somewhere in the chain
                {
                    // The cast throws InvalidCastException if the safe exception is not a
                    // BasePrivirexException.
                    resultCode = ((BasePrivirexException)safeError).ErrorCode;
                    // Shows the message only (not three levels of inner exceptions).
                    resultMessage = (safeError.Message + " (Error code: " + resultCode + ").");
                } //if safeerror
                else // We just log it
                {
                    resultCode = ((BasePrivirexException)error).ErrorCode;
                    resultMessage = ("An error occurred at the server, please try again. If this error persists, please contact your FortisBlue Administrator. Operation Name: " + operationName + " (Error code: " + resultCode + ") - Support Ticket: " + supportTicket);
                }
            } // End If BasePrivirexException
            else
            {
                resultCode = "501";
                resultMessage = ("An error occurred at the server, please try again. If this error persists, please contact your FortisBlue Administrator. Operation Name: " + operationName + " (Error code: " + resultCode + ") - (Support Ticket: " + supportTicket + ").");
            }

            /* Log the following:
			 * 		Error Code:
			 * 		Error Message:
			 * 		Error Details (Exception.ToString):
			 * 		Error Request Param: Dump of the full request object as 
			 * 		a JSON string
			 * */

            StringBuilder fullError = new StringBuilder();
            fullError.Append(Environment.NewLine + "Error Code: " + resultCode + Environment.NewLine);
            fullError.Append("Error Message: " + resultMessage + Environment.NewLine);
            fullError.Append("Error Details: " + error.ToString() + Environment.NewLine);

            if (logRequestObjects)
            {
                try
                {
                    // A null request throws here and is caught below, so the log then lacks the
                    // request line. Callers blank the password before this point so it is not
                    // serialized into the log.
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(request.GetType());
                    MemoryStream stream1 = new MemoryStream();
                    ser.WriteObject(stream1, request);
                    string jsonString = System.Text.Encoding.Default.GetString(stream1.ToArray());

                    fullError.Append("Error Request Param: " + jsonString + Environment.NewLine);
                }
                catch (Exception exception)
                {
                    LogManager.LogError(exception);
                }
            } //Log request objects
            // Unsafe errors are always logged; safe ones only when LogSafeExceptions is true.
            if (safeError == null)
            {
                LogManager.LogError(fullError.ToString());
            }
            else
            {
                if (logSafeErrors)
                {
                    LogManager.LogError(fullError.ToString());
                }
            }

            thisresult.ResultCode = resultCode;
            thisresult.ResultMessage = resultMessage;
            // resultDetail is never filled here, so exception details never reach the caller
            // through this result.
            thisresult.ResultDetail = resultDetail;
            return thisresult;
        } //ProvidePrivirexFault()
    } //FaultingProvider
}
