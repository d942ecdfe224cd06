using System;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.IO;
using System.Web;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.Mime;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService 
{
    #region ProxyCalls
    /// <summary>
    /// This function accepts a REST based request and forwards it to the Scheduler Service Operation and returns the
    /// results.  CreateMonitoringTask
    /// </summary>
    /// <param name="request">CreateMonitoringTaskJSONRequest - Web Service Message Request</param>
    /// <returns>CreateMonitoringTaskJSONResponse - Web Service Message Response</returns>
    public DORLERIA.FortisBlue.SchedulerService.CreateMonitoringTaskJSONResponse CreateMonitoringTaskJSONProxy(DORLERIA.FortisBlue.SchedulerService.CreateMonitoringTaskJSONRequest request)
    {
        // The response is created before the call so that the catch block has an object to attach
        // the -5 ResultInfo to.
        DORLERIA.FortisBlue.SchedulerService.CreateMonitoringTaskJSONResponse response = new DORLERIA.FortisBlue.SchedulerService.CreateMonitoringTaskJSONResponse();
        try
        {


            //'Put Service Call Below
            WebflowServiceProxy.FBSchedulerService.SchedulerWebServicesClient objWFSchedulerService = new WebflowServiceProxy.FBSchedulerService.SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // The endpoint is chosen by the configuration name
            // "NetTcpBinding_ISchedulerWebServices", so that name must exist in the client section
            // of the service configuration.
            response = objWFSchedulerService.CreateMonitoringTaskJSON(request);
            objWFSchedulerService.Close();
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("CreateMonitoringTaskJSONProxy - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            // Failures are turned into a response with ResultCode -5 rather than a fault, so
            // callers must check ResultInfo instead of catching an exception.
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo
            {
                ResultCode = "-5",
                ResultDetail = e.StackTrace,
                ResultMessage = e.Message
            };
        }
        return response;
    }

    /// <summary>
    /// This function accepts a REST based request and forwards it to the Scheduler Service Operation and returns the
    /// results.  UpdateMonitoringTask
    /// </summary>
    /// <param name="request">UpdateMonitoringTaskJSONRequest - Web Service Message Request</param>
    /// <returns>UpdateMonitoringTaskJSONResponse - Web Service Message Response</returns>
    public DORLERIA.FortisBlue.SchedulerService.UpdateMonitoringTaskJSONResponse UpdateMonitoringTaskJSONProxy(DORLERIA.FortisBlue.SchedulerService.UpdateMonitoringTaskJSONRequest request)
    {
        // This is created ahead of the call for the same reason as in the create proxy: the catch
        // block needs an object for the -5 ResultInfo.
        DORLERIA.FortisBlue.SchedulerService.UpdateMonitoringTaskJSONResponse response = new DORLERIA.FortisBlue.SchedulerService.UpdateMonitoringTaskJSONResponse();
        try
        {
            //'Put Service Call Below
            WebflowServiceProxy.FBSchedulerService.SchedulerWebServicesClient objWFSchedulerService = new WebflowServiceProxy.FBSchedulerService.SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            response = objWFSchedulerService.UpdateMonitoringTaskJSON(request);
            objWFSchedulerService.Close();
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("UpdateMonitoringTaskJSONProxy - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo
            {
                ResultCode = "-5",
                ResultDetail = e.StackTrace,
                ResultMessage = e.Message
            };
        }
        return response;
    }

    /// <summary>
    /// This function accepts a REST based request and forwards it to the Scheduler Service Operation and returns the
    /// results.  RemoveMonitoringTaskJSON
    /// </summary>
    /// <param name="request">RemoveMonitoringTaskJSONRequest - Web Service Message Request</param>
    /// <returns>RemoveMonitoringTaskJSONResponse - Web Service Message Response</returns>
    public DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONResponse RemoveMonitoringTaskJSONProxy(DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONRequest request)
    {
        // This is created ahead of the call for the same reason as in the create proxy: the catch
        // block needs an object for the -5 ResultInfo.
        DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONResponse response = new DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONResponse();
        try
        {
            //'Put Service Call Below
            WebflowServiceProxy.FBSchedulerService.SchedulerWebServicesClient objWFSchedulerService = new WebflowServiceProxy.FBSchedulerService.SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            response = objWFSchedulerService.RemoveMonitoringTaskJSON(request);
            objWFSchedulerService.Close();
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("RemoveMonitoringTaskJSONProxy - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo
            {
                ResultCode = "-5",
                ResultDetail = e.StackTrace,
                ResultMessage = e.Message
            };
        }
        return response;
    }

    #endregion
    #region Common Functions

    /// <summary>
    /// This function is a wrapper to create a new workflow related audit event.  It passes null for the fields
    /// not always used and then calls the other version that uses all fields.
    /// </summary>
    /// <param name="eventType">WorkflowAuditEvents - Indicates the type of event being audited.</param>
    /// <param name="name">String - Identifies the object being audited.  For workflow object this is the workflow name.</param>
    /// <param name="userInfo">UserInfo - Contains the information about the user that performed the action being audited.</param>
    private void AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent eventType, String name, DORLERIA.FortisBlue.DataContracts.UserInfo userInfo)
    {
        // The attribute arrays and the document ID are left null for events that record no
        // attribute changes.
        AuditWorkflowEvent(eventType, name, userInfo, null, null, null, null);
    }

    /// <summary>
    /// Audits the event with the new values of the attributes, without previous values or document.
    /// </summary>
    private void AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent eventType, String name, DORLERIA.FortisBlue.DataContracts.UserInfo userInfo, String[] attributeNames, String[] attributeValues)
    {
        AuditWorkflowEvent(eventType, name, userInfo, attributeNames, attributeValues, null, null);
    }

    /// <summary>
    /// This function is used to call the AdministrationService operation to create an new audit event.  It passes all
    /// the necessary information to the function to build the proper structure and then passes the structure to the
    /// actual service operation.
    /// </summary>
    /// <param name="eventType">WorkflowAuditEvents - Indicates the type of event being audited.</param>
    /// <param name="name">String - Identifies the object being audited.  For workflow object this is the workflow name.</param>
    /// <param name="userInfo">UserInfo - Contains the information about the user that performed the action being audited.</param>
    /// <param name="attributeNames">StringArray - The name of each attribute to be audited.  All lists of attributes are
    /// parallel so the ith element in the attributeNames corresponds to the ith element in the attributeValues and
    /// attributePreviousValues.</param>
    /// <param name="attributeValues">StringArray - The new values for each attribute to be audited.</param>
    /// <param name="attributePreviousValues">StringArray - The previous values for each attribute to be audited.</param>
    /// <param name="strDocumentID">String - The identifier of the document associated with the event being audited.</param>
    private void AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent eventType, String name, DORLERIA.FortisBlue.DataContracts.UserInfo userInfo, String[] attributeNames, String[] attributeValues, String[] attributePreviousValues, String strDocumentID)
    {
        // The three attribute arrays are parallel, and index i in each describes the same
        // attribute. No check here ensures their lengths match.
        DORLERIA.FortisBlue.DataContracts.WorkflowAuditEventCreateRequest request = new DORLERIA.FortisBlue.DataContracts.WorkflowAuditEventCreateRequest
        {
            EventType = eventType,
            ObjectName = name,
            UserInfo = userInfo,
            AttributeNames = attributeNames,
            AttributeValues = attributeValues,
            AttributePreviousValues = attributePreviousValues,
            DocumentID = strDocumentID
        };

        // The response is discarded, so an audit failure is not reported back to the caller of
        // this method.
        WorkflowAuditEventCreateJSONProxy(request);
    }

    /// <summary>
    /// ** LOCAL FUNCTION ***
    /// This function accepts a configured date mask specification and applies the provided
    /// offsets to the provided date.  Messages are returned
    /// via the strMathDetails parameter.
    ///
    ///   Ex.  **O:System Date And Time** (Y(-1) D(1))
    ///   Ex.  **O:System Date** (D(-10))
    ///   Ex.  03/09/2005 9:12:05 AM (Y(-5) M(-5) D(-5))
    /// </summary>
    /// <param name="strTimeMask">String - Mask for the offset</param>
    /// <param name="strMathDetail">String - Results from what happened while calculating the date.</param>
    /// <param name="dtSearch">Date - Current day</param>
    private DateTime CalculateDateTime(string strTimeMask, ref string strMathDetail, DateTime dtSearch)
    {
        // Any parse failure inside the offset loop is caught below, so the date comes back with
        // only the offsets applied before the failing term. The caller cannot tell a partial
        // result from a full one except through strMathDetail.
        try
        {
            // The three system tokens are removed so that only the offset list is left. The longer
            // "Date And Time" token must be removed before "System Date", or its tail would be
            // left behind as text.
            strTimeMask = strTimeMask.Replace("**O:System Date And Time**", "");
            strTimeMask = strTimeMask.Replace("**O:System Date**", "");
            strTimeMask = strTimeMask.Replace("**O:System Time**", "");
            int intLoop = 0;
            string[] arrFindAssoc;
            // If the mask held only a system token, nothing is left here, the date is returned
            // unchanged and the "not configured" text is reported.
            if (strTimeMask.Length > 0)
            {
                // Spaces are removed first so the IndexOf and LastIndexOf positions below refer to
                // the compact form.
                strTimeMask = strTimeMask.Replace(" ", "");
                int startTrim = strTimeMask.IndexOf("(");
                // Everything up to and including the first "(" is dropped. When the string has no
                // "(", IndexOf returns -1 and Remove(0, 0) leaves the string as it is.
                strTimeMask = strTimeMask.Remove(0, startTrim + 1);
                int lastTrim = strTimeMask.LastIndexOf(")");
                // Anything after the last ")" is cut off. When the string has no ")", lastTrim is
                // -1 and Remove(0, Length) empties the string, so the split yields one empty
                // token.
                strTimeMask = strTimeMask.Remove(lastTrim + 1, strTimeMask.Length - lastTrim - 1);
                // Each piece is expected to read as a unit letter followed by a signed number and
                // a closing ")". Pieces that do not end in ")" are reported as NOT VALID and not
                // applied.
                arrFindAssoc = Regex.Replace(strTimeMask, "([A-Za-z])\\(", "($1").Split(new[] { '(' }, StringSplitOptions.RemoveEmptyEntries);
                for (intLoop = 0; intLoop <= arrFindAssoc.Length - 1; intLoop++)
                {
                    string strDetailMessg = "";
                    if (arrFindAssoc[intLoop].EndsWith(")"))
                    {
                        arrFindAssoc[intLoop] = arrFindAssoc[intLoop].Replace(")", "");
                        // The text after the unit letter must parse both as a double and as an
                        // Int32. A fractional value such as "1.5" passes the double parse but
                        // throws in ToInt32, and that ends the loop through the outer catch.
                        double dblValue = Convert.ToDouble(arrFindAssoc[intLoop].Substring(1, arrFindAssoc[intLoop].Length - 1));
                        int intIntegerValue = Convert.ToInt32(arrFindAssoc[intLoop].Substring(1, arrFindAssoc[intLoop].Length - 1));
                        // Units are case-sensitive: upper-case Y, M and D mean years, months and
                        // days, and lower-case h, m and s mean hours, minutes and seconds. Any
                        // other letter changes nothing and adds an empty detail entry.
                        switch (arrFindAssoc[intLoop][0])
                        {
                            case 'Y':
                                // Years and months take only whole values because the DateTime API
                                // accepts only integers for them. Days and smaller units take the
                                // double value.
                                dtSearch = dtSearch.AddYears(intIntegerValue);
                                strDetailMessg = "(Years + " + intIntegerValue + ")";
                                break;
                            case 'M':
                                // AddMonths clamps to the end of the target month. For example,
                                // January 31 plus M(1) gives the last day of February.
                                dtSearch = dtSearch.AddMonths(intIntegerValue);
                                strDetailMessg = "(Months + " + intIntegerValue + ")";
                                break;
                            case 'D':
                                // The detail text always shows the integer value even though the
                                // double is applied, so the two agree only for whole numbers.
                                dtSearch = dtSearch.AddDays(dblValue);
                                strDetailMessg = "(Days + " + intIntegerValue + ")";
                                break;
                            case 'h':
                                dtSearch = dtSearch.AddHours(dblValue);
                                strDetailMessg = "(Hours + " + intIntegerValue + ")";
                                break;
                            case 'm':
                                dtSearch = dtSearch.AddMinutes(dblValue);
                                strDetailMessg = "(Minutes + " + intIntegerValue + ")";
                                break;
                            case 's':
                                dtSearch = dtSearch.AddSeconds(dblValue);
                                strDetailMessg = "(Seconds + " + intIntegerValue + ")";
                                break;
                        }
                    }
                    else
                    {
                        strMathDetail = strMathDetail + "(" + arrFindAssoc[intLoop] + "  NOT VALID";
                    }
                    // Detail entries are joined with two spaces, for example "(Years + -1)  (Days
                    // + 1)". An invalid piece appends its own text before the empty detail of that
                    // same pass.
                    if (strMathDetail.Length == 0)
                    {
                        strMathDetail = strMathDetail + strDetailMessg;
                    }
                    else
                    {
                        strMathDetail = strMathDetail + "  " + strDetailMessg;
                    }
                }
            }
            // An empty detail after parsing, whether from no offsets or only empty entries, is
            // replaced with the localized "not configured" message.
            if (strMathDetail.Length == 0)
            {
                strMathDetail = rsMgr.GetText("WebflowSvcDTMathNotConfig");
            }
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("CalculateDateTime - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
        }
        return dtSearch;
    }

    /// <summary>
    /// ** LOCAL FUNCTION **
    /// This function accepts JS DateTime string and converts it into DotNet Date.  The resulting
    /// DotNet date is returned to the calling function using the Function Name.
    /// </summary>
    /// <param name="strJSDateString">String - JS DateTime String</param>
    private DateTime JSDateStringToDotNetDateTime(string strJSDateString)
    {
        try
        {
            // DateTime.Parse uses the current culture of the server thread, so the same string can
            // parse differently on hosts with different regional settings.
            DateTime strEpochTime = DateTime.Parse(strJSDateString);
            return strEpochTime;
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("JSDateStringToDotNetDateTime - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
        }
        // On a parse failure the caller gets default(DateTime), which is DateTime.MinValue, rather
        // than an exception. Callers need to check for that value.
        return new DateTime();
    }

    /// <summary>
    /// ** LOCAL FUNCTION **
    /// This function deletes any files in the Base Path that are older
    /// than the configured age and end with .PDF
    /// </summary>
    /// <param name="strBasePath">path to where the files are.</param>
    private void PurgeOldFiles(string strBasePath)
    {
        try
        {
            if (System.IO.Directory.Exists(strBasePath))
            {
                foreach (string filename in System.IO.Directory.GetFiles(strBasePath))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
                    // The extension test is case-insensitive. Files with any other extension are
                    // never removed, whatever their age.
                    if (fileInfo.FullName.ToLower().EndsWith(".pdf"))
                    {
                        // DateDiff with DateInterval.Day counts calendar-day boundaries crossed,
                        // not full 24-hour periods. A file is removed once its last write is 60 or
                        // more such days back.
                        if (DateAndTime.DateDiff(DateInterval.Day, fileInfo.LastWriteTime, System.DateTime.Now) >= 60)
                        {
                            // An exception on any single file, such as a locked file or missing
                            // rights, goes to the outer catch and stops the purge of all remaining
                            // files in this pass.
                            System.IO.File.Delete(fileInfo.FullName);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("PurgeOldFiles - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
        }
    }

    /// <summary>
    /// This function accepts a Fortis Mask Format and converts
    /// it into a .Net RegEx string.
    /// </summary>
    /// <param name="enuType">Enumeration Type</param>
    /// <param name="strFortisFormat">Fortis Mask String</param>
    private string FortisMaskTranslator(enumFormatType enuType, string strFortisFormat, ref string strDescription)
    {
        // On an empty mask, or a mask with no recognised symbols, both the pattern and
        // strDescription come back empty.
        string strRegEx = "";
        strDescription = "";
        try
        {
            string strParsedMask = "";
            int intLoop;
            if (enuType == enumFormatType.Character)
            {
                // Only the rule symbols #, @, ! and * are kept for Alpha masks. Any other
                // character is a literal and is dropped. Example: "###-@@" becomes "###@@".
                for (intLoop = 0; intLoop < strFortisFormat.Length; intLoop++)
                {
                    // "[" is skipped on its own, but the characters that follow it are still
                    // examined one by one.
                    if (strFortisFormat[intLoop].CompareTo('[') == 0)
                    {
                    }
                    else if (strFortisFormat[intLoop].CompareTo('\\') == 0)
                    {
                        // A backslash escapes the next character. The extra increment skips that
                        // character, so an escaped "#" is treated as a literal and not as a rule.
                        // A trailing backslash simply ends the loop.
                        intLoop++;
                    }
                    else if ((strFortisFormat[intLoop].CompareTo('#') == 0) || (strFortisFormat[intLoop].CompareTo('@') == 0) || (strFortisFormat[intLoop].CompareTo('!') == 0) || (strFortisFormat[intLoop].CompareTo('*') == 0))
                    {
                        strParsedMask = strParsedMask + strFortisFormat[intLoop];
                    }
                }
            }
            if (enuType == enumFormatType.Numeric)
            {
                // Numeric masks keep only "#" (any digit) and "0" (a literal zero). Example:
                // "##0.00" becomes "##000".
                for (intLoop = 0; intLoop < strFortisFormat.Length; intLoop++)
                {
                    if (strFortisFormat[intLoop].CompareTo('[') == 0)
                    {
                    }
                    else if (strFortisFormat[intLoop].CompareTo('\\') == 0)
                    {
                        intLoop++;
                    }
                    else if ((strFortisFormat[intLoop].CompareTo('#') == 0) || (strFortisFormat[intLoop].CompareTo('0') == 0))
                    {
                        strParsedMask = strParsedMask + strFortisFormat[intLoop];
                    }
                }
            }
            bool bolDisplaySuffix = false;
            int intCount = 0;
            int Idx;
            // Runs of the same symbol are collapsed into one quantified term. intCount counts the
            // length of the current run and is reset after each term is emitted.
            for (Idx = 0; Idx < strParsedMask.Length; Idx++)
            {
                intCount = intCount + 1;
                char chRule = strParsedMask[Idx];
                char chNextRule = '\0';
                // At the last character there is no next rule, so '\0' marks the end and forces
                // the final run to be emitted.
                if (Idx + 1 <= strParsedMask.Length - 1)
                {
                    chNextRule = strParsedMask[Idx + 1];
                }
                else
                {
                    chNextRule = '\0';
                }
                // A run ends when the next symbol differs from the current one or when the input
                // ends. Example: "###@@" yields "(\d{3}[a-zA-Z]{2})" with the description "3
                // digit(s) followed by 2 alpha character(s)".
                if (chNextRule != '\0')
                {
                    if (chRule != chNextRule)
                    {
                        bolDisplaySuffix = true;
                    }
                }
                else
                {
                    bolDisplaySuffix = true;
                }
                if (bolDisplaySuffix)
                {
                    if (strDescription.Length > 0)
                    {
                        strDescription = strDescription + " followed by ";
                    }
                    // The opening parenthesis is added only with the first emitted term. Together
                    // with the closing one added below, the whole pattern forms a single capture
                    // group.
                    if (strRegEx.Length == 0)
                    {
                        strRegEx = strRegEx + "(";
                    }
                    switch (chRule)
                    {
                        case '@':
                            strRegEx = strRegEx + "[a-zA-Z]{" + intCount + "}";
                            strDescription = strDescription + intCount + " alpha character(s)";
                            break;
                        case '#':
                            strRegEx = strRegEx + "\\d{" + intCount + "}";
                            strDescription = strDescription + intCount + " digit(s)";
                            break;
                        case '0':
                            // For example, "##000" yields "(\d{2}0{3})": two digits followed by
                            // three literal zeros.
                            strRegEx = strRegEx + "0{" + intCount + "}";
                            strDescription = strDescription + intCount + " zero(s)";
                            break;
                        case '!':
                            // These ASCII ranges stand for punctuation and printable characters.
                            strRegEx = strRegEx + "[!-/:-@\\[-`{-~]{" + intCount + "}";
                            strDescription = strDescription + intCount + " punctuation character(s)";
                            break;
                        case '*':
                            strRegEx = strRegEx + "[ -~]{" + intCount + "}";
                            strDescription = strDescription + intCount + " printable character(s)";
                            break;
                    }
                    bolDisplaySuffix = false;
                    intCount = 0;
                }
            }
            // The group is closed only if something was emitted, so an empty mask still returns an
            // empty string rather than "()".
            if (strRegEx.Length > 0)
            {
                strRegEx = strRegEx + ")";
            }
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("FortisMaskTranslator - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return strRegEx;
    }

    /// <summary>
    /// 'This function will send an email using the email rule provided as a parameter, a ResultInfo structure with
    /// 'the error code, summary and detail will be returned to the caller.
    /// </summary>
    /// <param name="etEmailRuleDefinition">etEmailRuleDefinition - EmailRuleDefinition - This parameter contains the
    /// information required to process an email message via an email rule.</param>
    /// <param name="strDatabaseID">strDatabaseID - String - Used only for C# to JS calls as a string array of comma
    /// separated values is not possible.  When transitioning into a state the system will populate this with the
    /// database ID of the document for email attachments.</param>
    /// <param name="strVersionID">strVersionID - String - Used only for C# to JS calls as a string array of comma
    /// separated values is not possible.  When transitioning into a state the system will populate this with the
    /// version ID of the document for email attachments.</param>
    /// <param name="tvTagValues">tvTagValues - TagReplacementValues - Contains the field and document replacement tag
    /// values for the replacement of **F{}** tags within the email rule.</param>
    /// <param name="uiUserInfo">uiUserInfo - UserInfo - Identifies the user to validate by providing the information
    /// disclosed when authenticated.</param>
    /// <returns>ResultInfo - Struct - Web Service Message Response</returns>
    public DORLERIA.FortisBlue.DataContracts.ResultInfo SendEmail(EmailTypeRule etEmailRuleDefinition, string strDatabaseID, string strVersionID, TagReplacementValues tvTagValues, DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo)
    {
        DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        string strError = "";
        int intLoop = 0;
        string strAttachment = "";
        char[] emailSplitter = { ';' };
        System.Collections.ArrayList arrAttachmentList = new System.Collections.ArrayList();
        SmtpClient smtpClient;

        MailMessage mailMessage = new MailMessage();
        try
        {
            Settings wfSettings = new Settings();
            GeneralSettings wfGeneralSettings = wfSettings.GetGeneral();

            // Without an SMTP server setting, nothing is built or sent and the method returns -5
            // with the localized "not configured" texts.
            if (!string.IsNullOrEmpty(wfGeneralSettings.strSMTPServer))
            {
                smtpClient = new SmtpClient();
                // The server setting may be "host" or "host:port". Only the first two parts are
                // used, and a non-numeric port throws into the outer catch.
                if (wfGeneralSettings.strSMTPServer.Contains(":"))
                {
                    string[] arrSMTPSettings = wfGeneralSettings.strSMTPServer.Split(':');
                    smtpClient.Host = arrSMTPSettings[0];
                    smtpClient.Port = Convert.ToInt32(arrSMTPSettings[1]);
                }
                else
                {
                    smtpClient.Host = wfGeneralSettings.strSMTPServer;
                }
                // The SSL setting must be a string that Convert.ToBoolean accepts, such as "true"
                // or "false". Any other value throws into the outer catch before any mail is
                // built.
                smtpClient.EnableSsl = Convert.ToBoolean(wfGeneralSettings.strSMTPUseSSL);
                smtpClient.Credentials = new NetworkCredential(wfGeneralSettings.strSMTPUser, wfGeneralSettings.strSMTPPassword);
                {


                    //'To Address
                    if (etEmailRuleDefinition.EmailTo.Length > 0)
                    {
                        // Tags are replaced before splitting, so a single tag may expand to
                        // several semicolon-separated addresses.
                        var strToValue = ReplaceAllTags(etEmailRuleDefinition.EmailTo, tvTagValues);
                        // Recipient lists are separated by semicolons after tag replacement, and
                        // all spaces are removed from each address. An empty entry, such as one
                        // left by a trailing ";", makes the MailAddress constructor throw, and the
                        // outer catch then returns -5.
                        string[] strRecipients = strToValue.Split(emailSplitter);
                        for (intLoop = 0; intLoop <= strRecipients.Length - 1; intLoop++)
                        {
                            mailMessage.To.Add(new MailAddress(strRecipients[intLoop].Replace(" ", "")));
                        }
                    }
                    else
                    {
                        strError = rsMgr.GetText("WebflowSvcMissingToAddr");
                    }

                    //'Start Mail Item (To, From, CC, BCC, Attachments, Body, Subject, Importance
                    //'From Address
                    if (etEmailRuleDefinition.EmailFrom.Length > 0)
                    {
                        var strFromValue = ReplaceAllTags(etEmailRuleDefinition.EmailFrom, tvTagValues);
                        // The From value is used as a whole. It is not split on ";" the way To, CC
                        // and BCC are.
                        mailMessage.From = new MailAddress(strFromValue.ToString());
                    }
                    else
                    {
                        if (strError.Length > 0)
                        {
                            strError = strError + ", ";
                        }
                        strError = strError + rsMgr.GetText("WebflowSvcMissingFromAddr");
                    }

                    //'CC Address
                    if (etEmailRuleDefinition.EmailCC.Length > 0)
                    {
                        var strCCValue = ReplaceAllTags(etEmailRuleDefinition.EmailCC, tvTagValues);
                        string[] strCCRecipients = strCCValue.Split(emailSplitter);
                        for (intLoop = 0; intLoop <= strCCRecipients.Length - 1; intLoop++)
                        {
                            mailMessage.CC.Add(new MailAddress(strCCRecipients[intLoop].Replace(" ", "")));
                        }
                    }

                    //'BCC Address
                    if (etEmailRuleDefinition.EmailBCC.Length > 0)
                    {
                        var strBCCValue = ReplaceAllTags(etEmailRuleDefinition.EmailBCC, tvTagValues);
                        string[] strBCCRecipients = strBCCValue.Split(emailSplitter);
                        for (intLoop = 0; intLoop <= strBCCRecipients.Length - 1; intLoop++)
                        {
                            mailMessage.Bcc.Add(new MailAddress(strBCCRecipients[intLoop].Replace(" ", "")));
                        }
                    }

                    //'Email Subject
                    if (etEmailRuleDefinition.EmailSubject.Length > 0)
                    {
                        var strSubjectValue = ReplaceAllTags(etEmailRuleDefinition.EmailSubject, tvTagValues);
                        mailMessage.Subject = strSubjectValue;
                    }

                    //'Email Body
                    if (etEmailRuleDefinition.EmailBody.Length > 0)
                    {
                        var strBodyValue = ReplaceAllTags(etEmailRuleDefinition.EmailBody, tvTagValues);
                        // The body is always sent as HTML, so plain text loses its line breaks
                        // when displayed.
                        mailMessage.IsBodyHtml = true;
                        //'Check to see if there are any html tags, if so, wrap the email body denoting the content as HTML so it is 
                        //'treated as such when displayed
                        Regex regHTML = new Regex("<[^>]+>");
                        bool foundHTML = regHTML.IsMatch(strBodyValue);
                        // Only bodies that contain markup but no <html> or <body> tag get wrapped.
                        // Plain-text bodies and complete HTML documents are passed through
                        // unchanged.
                        if ((foundHTML & !strBodyValue.ToUpper().Contains("<HTML")) & !strBodyValue.ToUpper().Contains("<BODY"))
                        {
                            strBodyValue = "<html><body>" + strBodyValue + "</body></html>";
                        }
                        mailMessage.Body = strBodyValue;

                    }

                    //'Email Attachments
                    string[] VersionId;
                    string[] DatabaseId;
                    // The two ID strings are comma-separated lists paired by position: the i-th
                    // version ID belongs to the i-th database ID. The loops run on the count of
                    // version IDs, so a shorter database list throws IndexOutOfRange into the
                    // outer catch.
                    VersionId = strVersionID.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    DatabaseId = strDatabaseID.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

                    // EmailAttachments must be a string that Convert.ToBoolean accepts. Empty or
                    // null skips the PDF attachments.
                    if (!string.IsNullOrEmpty(etEmailRuleDefinition.EmailAttachments) && Convert.ToBoolean(etEmailRuleDefinition.EmailAttachments))
                    {
                        for (intLoop = 0; intLoop < VersionId.Length; intLoop++)
                        {
                            DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest OutputDocumentRequest = new DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest();
                            OutputDocumentRequest.DatabaseID = new System.Guid(DatabaseId[intLoop]);
                            OutputDocumentRequest.VersionID = new System.Guid(VersionId[intLoop]);
                            OutputDocumentRequest.RequestedOutput = new DORLERIA.FortisBlue.DataContracts.OutputRequest();
                            // The PDF rendition attaches only the first file of each rendition.
                            // The native output below attaches every file.
                            OutputDocumentRequest.RequestedOutput.Format = DORLERIA.FortisBlue.DataContracts.OutputFormat.Pdf;
                            OutputDocumentRequest.UserInfo = uiUserInfo;
                            DORLERIA.FortisBlue.DataContracts.OutputDocumentResponse DOResult = OutputDocumentJSONProxy(OutputDocumentRequest);

                            // A nonzero result code or an empty file list adds the localized error
                            // to strError and moves on to the next document. It does not abort the
                            // mail.
                            if (DOResult.ResultInfo.ResultCode == "0" && DOResult.OutputRendition.Files.Length > 0)
                            {
                                // The attachment path is the RenditionCachePath setting plus the
                                // returned document path with its forward slashes turned into
                                // backslashes, followed by the file name. No separator is added
                                // between the document path and the file name, so DocumentPath
                                // must end with one.
                                strAttachment = System.Configuration.ConfigurationManager.AppSettings["RenditionCachePath"] + "\\" + DOResult.OutputRendition.DocumentPath.Replace("/", "\\") + DOResult.OutputRendition.Files[0];


                                if (File.Exists(strAttachment))
                                {
                                    // Every attached file is remembered so it can be deleted from
                                    // the rendition cache after a successful send.
                                    arrAttachmentList.Add(strAttachment);
                                    Attachment emailAttachment = new Attachment(strAttachment);

                                    ContentDisposition contentDisposition = emailAttachment.ContentDisposition;

                                    // The attachment is shown under its bare file name rather than
                                    // the full cache path.
                                    contentDisposition.FileName = Path.GetFileName(strAttachment);

                                    mailMessage.Attachments.Add(emailAttachment);
                                }
                                else
                                {
                                    if (strError.Length > 0)
                                    {
                                        strError += ", ";
                                    }
                                    strError += rsMgr.GetText("WebflowSvcInvalidAttachPath");
                                }
                            }
                            else
                            {
                                if (strError.Length > 0)
                                {
                                    strError += ", ";
                                }
                                strError += rsMgr.GetText("WebflowSvcErrorGettingPDF");
                            }
                        }
                    }


                    // The native-format attachments use the same ID lists and pairing as the PDF
                    // loop above. When both flags are set, each document is requested twice, once
                    // per format.
                    if (!string.IsNullOrEmpty(etEmailRuleDefinition.EmailAttachmentsFortis) && Convert.ToBoolean(etEmailRuleDefinition.EmailAttachmentsFortis))
                    {
                        for (intLoop = 0; intLoop < VersionId.Length; intLoop++)
                        {
                            DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest OutputDocumentRequest = new DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest();
                            OutputDocumentRequest.DatabaseID = new System.Guid(DatabaseId[intLoop]);
                            OutputDocumentRequest.VersionID = new System.Guid(VersionId[intLoop]);
                            OutputDocumentRequest.RequestedOutput = new DORLERIA.FortisBlue.DataContracts.OutputRequest();
                            OutputDocumentRequest.RequestedOutput.Format = DORLERIA.FortisBlue.DataContracts.OutputFormat.Native;
                            OutputDocumentRequest.UserInfo = uiUserInfo;
                            DORLERIA.FortisBlue.DataContracts.OutputDocumentResponse DOResult = OutputDocumentJSONProxy(OutputDocumentRequest);

                            if (DOResult.ResultInfo.ResultCode == "0" && DOResult.OutputRendition.Files.Length > 0)
                            {
                                for (int i = 0; i < DOResult.OutputRendition.Files.Length; i++)
                                {
                                    strAttachment = System.Configuration.ConfigurationManager.AppSettings["RenditionCachePath"] + "\\" + DOResult.OutputRendition.DocumentPath.Replace("/", "\\") + DOResult.OutputRendition.Files[i];

                                    if (File.Exists(strAttachment))
                                    {
                                        arrAttachmentList.Add(strAttachment);
                                        Attachment emailAttachment = new Attachment(strAttachment);

                                        ContentDisposition contentDisposition = emailAttachment.ContentDisposition;

                                        contentDisposition.FileName = Path.GetFileName(strAttachment);
                                        mailMessage.Attachments.Add(emailAttachment);
                                    }
                                    else
                                    {
                                        if (strError.Length > 0)
                                        {
                                            strError += ", ";
                                        }
                                        strError += rsMgr.GetText("WebflowSvcInvalidAttachPath");
                                    }

                                }
                            }
                            else
                            {
                                if (strError.Length > 0)
                                {
                                    strError += ", ";
                                }
                                strError += rsMgr.GetText("WebflowSvcErrorGettingPDF");
                            }
                        }
                    }
                    //'End of Mail Item


                    //'Send Email Message
                    try
                    {
                        // A send failure returns at once with the exception text, so the later
                        // success or missing-field result is never built.
                        smtpClient.Send(mailMessage);
                    }
                    catch (Exception e)
                    {
                        DebugOut objDebug = new DebugOut();
                        objDebug.LogError("SendEmail - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                        objDebug.LogError(" " + e.Source, "Webflow");
                        objDebug.LogError(" " + e.StackTrace, "Webflow");
                        objDebug.LogError("---------------------------------------------------------------------", "Webflow");
                        riResultInfo.ResultCode = "-5";
                        riResultInfo.ResultDetail = e.StackTrace;
                        riResultInfo.ResultMessage = e.Message;

                        return riResultInfo;

                    }

                    // The message is disposed before the cache files are deleted. The attachments
                    // hold open streams on those files until then.
                    mailMessage.Dispose();

                    if (arrAttachmentList.Count > 0)
                    {
                        //'Clear Attachments From Output Cache
                        for (intLoop = 0; intLoop <= arrAttachmentList.Count - 1; intLoop++)
                        {
                            // Only files that were attached are deleted. Renditions whose path did
                            // not exist were never added to the list.
                            File.Delete(arrAttachmentList[intLoop].ToString());
                        }
                    }
                }

            }
            else
            {
                DebugOut objDebug = new DebugOut();
                objDebug.LogError("SendEmail - WebflowService.cs - Error Caught: " + rsMgr.GetText("WebflowSvcSMTPServNotConfig"), "Webflow");
                objDebug.LogError("---------------------------------------------------------------------", "Webflow");
                riResultInfo.ResultCode = "-5";
                riResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServMustConfig");
                riResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSMTPServNotConfig");
                return riResultInfo;

            }

            // A message can be sent and still report -5 when strError holds missing-field or
            // attachment problems. The detail then lists those problems, separated by commas.
            if (strError.Length == 0)
            {
                riResultInfo.ResultCode = "0";
                riResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                riResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                riResultInfo.ResultCode = "-5";
                riResultInfo.ResultDetail = strError;
                riResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcMissingReqEmailFields");
            }
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("SendEmail - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            riResultInfo.ResultCode = "-5";
            riResultInfo.ResultDetail = e.StackTrace;
            riResultInfo.ResultMessage = e.Message;
        }

        return riResultInfo;
    }

    /// <summary>
    /// This function replaces the **<variable>** tags with the respective values within the Input string
    /// </summary>
    /// <param name="strInputString">Input String</param>
    /// <param name="tvTagValues1">TagReplacementValues - FieldTag, DocumentTag, UserTag, RoleTag, OtherTag Data Structures</param>
    /// <param name="bApplyFieldFormat">Boolean - True or False whether or not to apply formatting of fields.</param>
    /// <param name="bEmptyOutTags">Boolean - True or False whether or not to enumerate through the entire string removing read to be overwriten tags.</param>
    public string ReplaceAllTags(string strInputString, TagReplacementValues tvTagValues1, bool bApplyFieldFormat = true, bool bEmptyOutTags = true, bool bSkipDates = false)
    {
        string strReturn = strInputString;
        try
        {
            if (!string.IsNullOrEmpty(strReturn))
            {
                // The replacement order is fixed: fields, field groups, document, user, role, then
                // other tags. Each pass works on the output of the one before it, so a value
                // inserted early that contains tag syntax can be replaced by a later pass.
                strReturn = ReplaceFieldTag(strReturn, "F:", tvTagValues1.FieldTags, bApplyFieldFormat);
                strReturn = ReplaceFieldGroupTag(strReturn, "FG:", tvTagValues1.FieldTags);
                strReturn = ReplaceDocumentTag(strReturn, "D:", tvTagValues1.DocumentTags);
                strReturn = ReplaceUserTag(strReturn, tvTagValues1.UserTags);
                strReturn = ReplaceRoleTag(strReturn, tvTagValues1.RoleTags);
                // bSkipDates is passed only to the other-tag pass.
                strReturn = ReplaceOtherTag(strReturn, tvTagValues1.OtherTags, bSkipDates);
                // When bEmptyOutTags is set, any tag with a known prefix that had no value is
                // removed. The lazy match ends each tag at the nearest closing "**", so
                // neighbouring tags are removed one by one rather than together with the text
                // between them.
                if (bEmptyOutTags)
                {
                    Regex regEmpty = new Regex("\\*\\*(F|FG|D|U|R|RC|O)\\:.*?\\*\\*");
                    //'Empty out any of the tags left over...
                    strReturn = regEmpty.Replace(strReturn, "");
                }
            }
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("ReplaceAllTags - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
        }

        // On an exception, the text is returned as far as the passes had got, possibly with some
        // tags still unreplaced.
        return strReturn;
    }

    /// <summary>
    /// This function replaces the dual **<variable>** tags with the respective values within the Input string
    /// </summary>
    /// <param name="strInputString">Input String</param>
    /// <param name="tvTagValues1">TagReplacementValues - FieldTag, DocumentTag, UserTag, RoleTag, OtherTag Data Structures for State 1</param>
    /// <param name="tvTagValues2">TagReplacementValues - FieldTag, DocumentTag, UserTag, RoleTag, OtherTag Data Structures for State 2</param>
    /// <param name="bApplyFieldFormat">Boolean - True or False whether or not to apply formatting of fields.</param>
    private string ReplaceAllTags(string strInputString, TagReplacementValues tvTagValues1, TagReplacementValues tvTagValues2, bool bApplyFieldFormat = true)
    {
        string strReturn = strInputString;
        try
        {
            if (!string.IsNullOrEmpty(strReturn))
            {
                //'State 1 Tag Values, Tags Begin with '**S' or ** T
                strReturn = ReplaceFieldTag(strReturn, "SF:", tvTagValues1.FieldTags, bApplyFieldFormat);
                strReturn = ReplaceFieldTag(strReturn, "TF:", tvTagValues2.FieldTags, bApplyFieldFormat);
                strReturn = ReplaceDocumentTag(strReturn, "SD:", tvTagValues1.DocumentTags);
                strReturn = ReplaceDocumentTag(strReturn, "TD:", tvTagValues2.DocumentTags);
                strReturn = ReplaceUserTag(strReturn, tvTagValues1.UserTags);
                strReturn = ReplaceRoleTag(strReturn, tvTagValues1.RoleTags);
                // Date tags are never skipped in this overload.
                strReturn = ReplaceOtherTag(strReturn, tvTagValues1.OtherTags, false);

                // Leftover tags are always emptied here. This list has no FG prefix, so
                // field-group tags are left in the text.
                Regex regEmpty = new Regex("\\*\\*(SF|TF|SD|TD|U|R|RC|O)\\:.*?\\*\\*");
                //'Empty out any of the tags left over...
                strReturn = regEmpty.Replace(strReturn, "");
            }
        }
        catch (Exception e)
        {
            DebugOut objDebug = new DebugOut();
            objDebug.LogError("ReplaceAllTags - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            objDebug.LogError(" " + e.Source, "Webflow");
            objDebug.LogError(" " + e.StackTrace, "Webflow");
            objDebug.LogError("---------------------------------------------------------------------", "Webflow");
        }
        return strReturn;
    }

    #endregion



}
}
