using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Json;

using DORLERIA.Fortis;

using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.ServiceModel.Description
{
    /// <summary>
    /// Turns a failed operation into a ResultInfo and writes the details to the log.
    /// </summary>
    public class FaultingProvider
    {
        /// <summary>
        /// The request is read through GetType, so a null one makes request logging fail, which is
        /// then logged separately.
        /// </summary>
        public static ResultInfo ProvidePrivirexFault(string operationName, Exception error, object request)
        {
            Exception safeException = null;
            ResultInfo result = new ResultInfo();
            // Code used when the error is not a BasePrivirexException; other cases overwrite it.
            string resultCode = "501";
            string resultMessage = "";
            string detailMessage = "";

            // Timestamp is built unpadded, for example 2024-3-5@9:7:4.8, so the ticket text has no
            // fixed width.
            string ticketLogFormat = "FORTISBLUESERVICES@" + Environment.MachineName + "#" + DateTime.Now.Year + "-" +
                                    DateTime.Now.Month + "-" + DateTime.Now.Day + "@" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" +
                                    DateTime.Now.Second + "." + DateTime.Now.Millisecond;

            // Both flags stay true when the settings cannot be read or converted, so logging errs
            // on the side of more detail.
            bool logSafeExceptions = true;
            bool logRequestObjects = true;

            try
            {
                logSafeExceptions = Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "LogSafeExceptions"));
                logRequestObjects = Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "LogRequestObjects"));
            }
            catch (Exception e)
            {
                LogManager.LogError(e.ToString());
            }

            //Check if the error is an instance of BasePrivirexException
            if (error is BasePrivirexException)
            {
                //Figure out if critical or safe exception
                for (Exception exceptionToCheck = error; exceptionToCheck != null; exceptionToCheck = exceptionToCheck.InnerException)
                {
                    if (exceptionToCheck is PrivirexSafeException)
                    {
                        safeException = exceptionToCheck;
                        break;
                    }
                }

                // A safe exception's own message is shown to the caller, without a support ticket.
                if (safeException != null)
                {
                    resultCode = ((BasePrivirexException)safeException).ErrorCode;
                    resultMessage = safeException.Message + " (Error code: " + resultCode + ").";
                }
                else
                {
                    // Critical errors get a generic message, keeping internal text away from the
                    // caller, plus the ticket for matching logs.
                    resultCode = ((BasePrivirexException)error).ErrorCode;
                    resultMessage = "An error occurred at the server, please try again. If this error persists, please contact your FortisBlue Administrator." +
                        " Operation Name: " + operationName + " (Error code: " + resultCode + ") - Support Ticket: " + ticketLogFormat;
                }
            }
            else
            {
                // The wording differs slightly from the branch above, with the ticket in
                // parentheses and a closing period.
                resultMessage = "An error occurred at the server, please try again. If this error persists, please contact your FortisBlue Administrator." +
                        " Operation Name: " + operationName + " (Error code: " + resultCode + ") - (Support Ticket: " + ticketLogFormat + ").";
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(Environment.NewLine + "Error Code: " + resultCode + Environment.NewLine);
            builder.Append("Error Message: " + resultMessage + Environment.NewLine);
            // Full exception text goes only to the log, never into the returned result.
            builder.Append("Error Details: " + error.ToString() + Environment.NewLine);

            if (logRequestObjects)
            {
                try
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(request.GetType());
                    MemoryStream memoryStream = new MemoryStream();
                    serializer.WriteObject(memoryStream, request);
                    string requestBody = Encoding.UTF8.GetString(memoryStream.ToArray());
                    // Replaces every Password value, escaped quotes included, with *** before
                    // the body reaches the log.
                    requestBody = Regex.Replace(requestBody, "\"Password\":\"(?:[^\"\\\\]|\\\\.)*\"", "\"Password\":\"***\"");

                    builder.Append("Error Request Param: " + requestBody + Environment.NewLine);
                }
                catch (Exception e)
                {
                    LogManager.LogError(e);
                }
            }

            // Critical errors are always logged; safe ones only when LogSafeExceptions allows it.
            if (safeException == null)
            {
                LogManager.LogError(builder.ToString());
            }
            else if (logSafeExceptions)
            {
                LogManager.LogError(builder.ToString());
            }

            result.ResultCode = resultCode;
            result.ResultMessage = resultMessage;
            // Always empty here; details stay in the log.
            result.ResultDetail = detailMessage;

            return result;
        }
    }
}
