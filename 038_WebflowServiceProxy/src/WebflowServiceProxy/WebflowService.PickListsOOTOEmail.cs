/*
 * Handles the pick-list, OOTO email entry, test-email and test-query-parameter operations of the
 * Webflow service, and every public method follows the same shape. Each one builds a response with
 * a fresh ResultInfo, checks the caller's authentication, does its work, and on any exception logs
 * it and returns result code "-5". Pick-list retrieval needs only user authentication, while the
 * other public methods need admin authentication; when the check fails, the ResultInfo it filled
 * in is returned. The OOTO methods read and write named entries through Settings and record
 * create, update or delete audit events. WebflowGetTestQueryParametersJSON turns its loosely typed
 * request arrays into prompt pairs and field rules, then passes them to GetQueryParameters, which
 * builds a saved or browse query definition with its select fields and field groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WebflowServiceProxy.FBAdministrationService;
using WebflowServiceProxy.FBDocumentService;
using DORLERIA.FortisBlue.DataContracts;
using System.Collections;
using System.ServiceModel;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Data;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Net;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    /// <summary>
    /// Returns the definitions for the requested pick lists. Each ID string is parsed into a Guid,
    /// and the whole batch is fetched in a single PickListGetJSONProxy call. Unlike the other
    /// public methods here, this one needs only user-level authentication, not admin.
    /// </summary>
    public WebflowServiceProxy.WebflowGetPickListCollectionJSONResponse WebflowGetPickListCollectionJSON(WebflowServiceProxy.WebflowGetPickListCollectionJSONRequest request)
	{
        WebflowServiceProxy.WebflowGetPickListCollectionJSONResponse response = new WebflowServiceProxy.WebflowGetPickListCollectionJSONResponse();

        // Set result info in case
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // rqResultInfo is passed by ref to the authentication check, which fills it with the
        // failure details that the else branch returns.
        DORLERIA.FortisBlue.DataContracts.ResultInfo rqResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            /*
                No interface change for resource sharing method, using new resource method
            */
            if (IsFortisBlueUserAuthenticated(request.UserInfo, ref rqResultInfo, true))
            {
                // Setup the Data Structures
                DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRequest rq = new DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRequest();
                rq.UserInfo = request.UserInfo;
                // The Guid array has the same length as the ID strings, so positions match one to
                // one. A null PickListIDs throws here and ends in the catch with code "-5".
                rq.PickListIds = new System.Guid[request.PickListIDs.Length];

                int i=0;
                for(i=0;i<request.PickListIDs.Length;i++)
                {
                    // A malformed ID string makes the Guid constructor throw FormatException, so
                    // one bad ID fails the whole request instead of being skipped.
                    rq.PickListIds[i] = new Guid(request.PickListIDs[i]);

                }

                // All IDs go to the proxy in one request; there is no per-ID call.
                DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRespond rs = PickListGetJSONProxy(rq);

                // Convert Document Service ResultInfo to Administration ResultInfo
                response.ResultInfo = FBConvertResultInfo(rs.ResultInfo);
                // The definitions from the proxy are passed through unchanged.
                response.PickLists = rs.PicklistDefinitions;
                
            }
            else
            {
                // Convert Document Service ResultInfo to Administration ResultInfo
                response.ResultInfo = FBConvertResultInfo(rqResultInfo);
            }
        }
        catch (System.Exception ex)
        {
            // Log Error and return back error information.
            DebugOut wfDebug = new DebugOut();
            // Every catch in this file writes four entries under the "Webflow" category: the
            // message, the source, the stack trace and a separator line that sets this error apart
            // from the next.
            wfDebug.LogError("WebflowGetPickListCollectionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            wfDebug.LogError(" " + ex.Source, "Webflow");
            wfDebug.LogError(" " + ex.StackTrace, "Webflow");
            wfDebug.LogError("---------------------------------------------------------------------", "Webflow");

            // "-5" is the generic failure code, and the stack trace goes back to the caller in
            // ResultDetail. ResultInfo was created before the try, so this block always has an
            // object to write to.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }   

        // Return response message
        return response;
    }

    /// <summary>
    /// Lists every OOTO email entry held by Settings. Admin authentication is required.
    /// </summary>
    public WebflowServiceProxy.WebflowGetAllEmailOOTOsJSONResponse WebflowGetAllEmailOOTOsJSON(WebflowServiceProxy.WebflowGetAllEmailOOTOsJSONRequest request)
    {// Declare return datastructure
        WebflowServiceProxy.WebflowGetAllEmailOOTOsJSONResponse response = new WebflowServiceProxy.WebflowGetAllEmailOOTOsJSONResponse();

        // Set result info in case
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // Check security
        DORLERIA.FortisBlue.DataContracts.ResultInfo rqResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try 
        {
            /*
                No interface change for resource sharing method, using new resource method
            */
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref rqResultInfo, true))
            {
                // We Are Authenticated, Return Data 
                Settings s = new Settings();

                // The ArrayList is untyped, so each element is cast below.
                ArrayList oList = s.GetAllEmailOOTOs();

                // The array is sized exactly to the list count. An empty list gives an empty array
                // with a success result.
                response.EOOTOSettings = new OOTOEmailSettings[oList.Count];
                for (int i = 0; i <= oList.Count - 1; i++)
                {

                    // An element that is not an OOTOEmailSettings throws InvalidCastException,
                    // which the catch reports. No partial array is returned as a success.
                    response.EOOTOSettings[i] = (OOTOEmailSettings)oList[i];

                }

                // Setup Success ResultInfo 
                response.ResultInfo.ResultCode = "0";
                // Success sets the same resource text in both detail and message.
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

            }
            else
            {
                // We are not authenticated, return resultinfo error information.
                response.ResultInfo = rqResultInfo;
            }
        }
        catch (System.Exception ex)
        {
            // Log Error and return back error information.
            DebugOut wfDebug = new DebugOut();
            wfDebug.LogError("WebflowGetAllEmailOOTOsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            wfDebug.LogError(" " + ex.Source, "Webflow");
            wfDebug.LogError(" " + ex.StackTrace, "Webflow");
            wfDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        // Return response message
        return response;
    }

    /// <summary>
    /// Creates or updates an OOTO email entry keyed by name. Action "Modify" writes all seven
    /// values without checking existence and audits an update. Any other Action value, null
    /// included, is treated as a create: it writes only when the name is not yet stored and audits
    /// a create. A create for an existing name writes nothing, sets EmailOOTOExists to true and
    /// still returns code "0", so callers must check the flag.
    /// </summary>
    public WebflowServiceProxy.WebflowSaveEmailOOTOJSONResponse WebflowSaveEmailOOTOJSON(WebflowServiceProxy.WebflowSaveEmailOOTOJSONRequest request)
    {// Declare return datastructure
        WebflowServiceProxy.WebflowSaveEmailOOTOJSONResponse response = new WebflowServiceProxy.WebflowSaveEmailOOTOJSONResponse();

        // Set result info in case
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // Check security
        DORLERIA.FortisBlue.DataContracts.ResultInfo rqResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            /*
                No interface change for resource sharing method, using new resource method
            */
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref rqResultInfo, true))
            {
                // The request name is the key for every SetEmailOOTOValue call below.
                string name = request.Name;

                Settings s = new Settings();

                // We are authenticated, perform action and return data 
                if (request.Action == "Modify")
                {
                    // The modify path never reports an existing entry.
                    response.EmailOOTOExists = false;

                    // Each value is stored under its own key in a separate call. An exception
                    // partway through skips the remaining calls and the audit, and the catch
                    // reports it.
                    s.SetEmailOOTOValue(name, "Description", request.Description);
                    s.SetEmailOOTOValue(name, "EmailTo", request.EmailTo);
                    s.SetEmailOOTOValue(name, "EmailFrom", request.EmailFrom);
                    s.SetEmailOOTOValue(name, "EmailCC", request.EmailCC);
                    s.SetEmailOOTOValue(name, "EmailBCC", request.EmailBCC);
                    s.SetEmailOOTOValue(name, "EmailSubject", request.EmailSubject);
                    s.SetEmailOOTOValue(name, "EmailBody", request.EmailBody);

                    // Audit Event
                    AuditWorkflowEvent(WorkflowAuditEvent.UserEmailObjectUpdate, request.Name, request.UserInfo);
                }
                else
                {
                    // Existence is checked first so that a create never overwrites an entry that
                    // is already stored.
                    if (!s.EmailOOTOExists(name))
                    {
                        response.EmailOOTOExists = false;

                        s.SetEmailOOTOValue(name, "Description", request.Description);
                        s.SetEmailOOTOValue(name, "EmailTo", request.EmailTo);
                        s.SetEmailOOTOValue(name, "EmailFrom", request.EmailFrom);
                        s.SetEmailOOTOValue(name, "EmailCC", request.EmailCC);
                        s.SetEmailOOTOValue(name, "EmailBCC", request.EmailBCC);
                        s.SetEmailOOTOValue(name, "EmailSubject", request.EmailSubject);
                        s.SetEmailOOTOValue(name, "EmailBody", request.EmailBody);

                        // Audit Event
                        AuditWorkflowEvent(WorkflowAuditEvent.UserEmailObjectCreate, request.Name, request.UserInfo);
                    }
                    else
                    {
                        // For a duplicate name, only the flag is set: there is no write and no
                        // audit event.
                        response.EmailOOTOExists = true;
                    }
                }

                // Setup Success ResultInfo 
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // We are not authenticated, return resultinfo error information.
                response.ResultInfo = rqResultInfo;
            }
        }
        catch (System.Exception ex)
        {
            // Log Error and return back error information.
            DebugOut wfDebug = new DebugOut();
            wfDebug.LogError("WebflowSaveEmailOOTOJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            wfDebug.LogError(" " + ex.Source, "Webflow");
            wfDebug.LogError(" " + ex.StackTrace, "Webflow");
            wfDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        // Return response message
        return response;
    }
    
    /// <summary>
    /// Deletes the named OOTO entry. On success it records an audit event, then clears OutEmail and
    /// InEmail on every user whose value equals the deleted name, so no user setting still refers
    /// to it. If DeleteEmailOOTO returns false, the result is code "50" and users are left
    /// untouched.
    /// </summary>
    public WebflowServiceProxy.WebflowDeleteEmailOOTOJSONResponse WebflowDeleteEmailOOTOJSON(WebflowServiceProxy.WebflowDeleteEmailOOTOJSONRequest request)
    {
        // Declare return datastructure
        WebflowServiceProxy.WebflowDeleteEmailOOTOJSONResponse response = new WebflowServiceProxy.WebflowDeleteEmailOOTOJSONResponse();

        // Set result info in case
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // Check security
        DORLERIA.FortisBlue.DataContracts.ResultInfo rqResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            /*
                No interface change for resource sharing method, using new resource method
            */
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref rqResultInfo, true))
            {

                Settings s = new Settings();

                // We are authenticated, perform action and return data 
                if (s.DeleteEmailOOTO(request.Name))
                {
                    // Audit Event
                    AuditWorkflowEvent(WorkflowAuditEvent.UserEmailObjectDelete, request.Name, request.UserInfo);

                    // Setup Success ResultInfo 
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                    // The full user list from Settings is scanned after the delete succeeds.
                    ArrayList usersListing = s.GetAllUsers(false);

                    for (int i = 0; i <= usersListing.Count - 1; i++)
                    {
                        UserSettings uSet = (UserSettings)usersListing[i];

                        // This is exact, case-sensitive string equality. One user can have both
                        // fields cleared; for example, a user whose OutEmail and InEmail both hold
                        // the deleted name has both set to "".
                        if (uSet.strOutEmail == request.Name)
                        {
                            // The user is addressed by strName, and the value is replaced with an
                            // empty string rather than removed.
                            s.SetUserValue(uSet.strName, "OutEmail", "");
                        }

                        if (uSet.strInEmail == request.Name)
                        {
                            s.SetUserValue(uSet.strName, "InEmail", "");
                        }
                    }

                }
                else
                {
                    // "50" separates a refused delete from the "-5" exception code.
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingOOTODetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                // We are not authenticated, return resultinfo error information.
                response.ResultInfo = rqResultInfo;
            }
        }
        catch (System.Exception ex)
        {
            // Log Error and return back error information.
            DebugOut wfDebug = new DebugOut();
            wfDebug.LogError("WebflowDeleteEmailOOTOJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            wfDebug.LogError(" " + ex.Source, "Webflow");
            wfDebug.LogError(" " + ex.StackTrace, "Webflow");
            wfDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        // Return response message
        return response;
    }

    /// <summary>
    /// Sends a fixed test message through the SMTP server given in the request, to check mail
    /// settings. Success is written first, and each failed check or step then overwrites ResultInfo
    /// with "-5". A failure in one step does not stop the later steps, so the last failure is the
    /// one the caller sees.
    /// </summary>
    public WebflowServiceProxy.WebflowTestEmailJSONResponse WebflowTestEmailJSON(WebflowServiceProxy.WebflowTestEmailJSONRequest request)
    {
        // Declare return datastructure
        WebflowServiceProxy.WebflowTestEmailJSONResponse response = new WebflowServiceProxy.WebflowTestEmailJSONResponse();
        
        // Set result info in case
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        // Check security
        DORLERIA.FortisBlue.DataContracts.ResultInfo rqResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // The logger is created outside the try because the outer catch uses it.
        DebugOut wfDebug = new DebugOut();

        int countz = 0;
        // Recipient lists are separated by semicolons.
        char[] delimiters = new char[] { ';' };

        try
        {
            /*
                No interface change for resource sharing method, using new resource method
            */
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref rqResultInfo, true))
            {
                // We are authenticated, perform action and return data 
                
                // Setup Success ResultInfo 
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                // A null or empty server gives the "SMTP empty" message, and no client is created.
                if (request.Server != null && request.Server != "")
                {
                    // Both To and From must be non-empty before a send is tried. A null To or From
                    // throws NullReferenceException here, and the outer catch reports it.
                    if (request.To.Length > 0 && request.From.Length > 0)
                    {
                        SmtpClient sClient = new SmtpClient();

                        // The server may be given as "host:port". For example, "mailhost:587"
                        // gives Host "mailhost" and Port 587. Only the first two pieces are used,
                        // and a non-numeric port throws FormatException into the outer catch.
                        // Without a colon, the client's default port is kept.
                        if (request.Server.Contains(":"))
                        {
                            string[] strArr = request.Server.Split(new char[] { ':' });
                            sClient.Host = strArr[0];
                            sClient.Port = Convert.ToInt32(strArr[1]);
                        }
                        else
                        {
                            sClient.Host = request.Server;
                        }

                        // A UseSSL value that Convert.ToBoolean can't convert throws, and the
                        // outer catch reports it.
                        sClient.EnableSsl = Convert.ToBoolean(request.UseSSL);

                        // Credentials are always set, even when the username or password is empty.
                        sClient.Credentials = new NetworkCredential(request.Username, request.Password);

                        MailMessage mMessage = new MailMessage();

                        if (request.To.Length > 0)
                        {

                            // Splitting on ';' with a "; " separator leaves a leading space on the
                            // next entry. A trailing ';' produces an empty last entry.
                            String[] allEmailsToSend = request.To.Split(delimiters);

                            for (countz = 0; countz <= allEmailsToSend.Length - 1; countz++)
                            {
                                try
                                {
                                    // Replace removes every space in the entry, not only spaces at
                                    // the ends. An entry that MailAddress rejects, such as the
                                    // empty one left by a trailing ';', is recorded in ResultInfo,
                                    // but the loop goes on and valid recipients are still added.
                                    mMessage.To.Add(new System.Net.Mail.MailAddress(allEmailsToSend[countz].Replace(" ", "")));
                                }
                                catch (Exception ex)
                                {
                                    response.ResultInfo.ResultCode = "-5";
                                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServer");
                                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcToAddrMsg") + ex.Message;
                                }
                            }
                        }
                        else
                        {
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServer");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcToAddrMissingMsg");
                        }

                        if (request.From.Length > 0)
                        {
                            try
                            {
                                // From is parsed without removing spaces. If parsing fails, From
                                // stays unset, the error is recorded, and a send is still
                                // attempted.
                                mMessage.From = new System.Net.Mail.MailAddress(request.From);
                            }
                            catch (Exception ex)
                            {
                                response.ResultInfo.ResultCode = "-5";
                                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServer");
                                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcFromAddrMsg") + ex.Message;
                            }
                        }
                        else
                        {
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServer");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcFromAddrMissingMsg");
                        }

                        // The subject and body text come from resources, not from the request.
                        mMessage.Subject = rsMgr.GetText("WebflowSvcTestEmailSubject");
                        
                        string strEmailHtmlBody = "<P><FONT color=#339966 size=4><STRONG><FONT size=5>" + rsMgr.GetText("WebflowSvcTestEmailBody") + "</FONT></STRONG></FONT></P>";

                        mMessage.IsBodyHtml = true;

                        // The pattern matches any tag-like text. The fixed body contains <P>, so
                        // isHtml is true. Because the body has neither <HTML nor <BODY (checked
                        // upper-cased, so case-insensitively), "<P>…</P>" becomes
                        // "<html><body><P>…</P></body></html>".
                        Regex regex = new Regex("<[^>]+>");
                        bool isHtml = regex.IsMatch(strEmailHtmlBody);

                        if (isHtml && (!strEmailHtmlBody.ToUpper().Contains("<HTML") && !strEmailHtmlBody.ToUpper().Contains("<BODY")))
                        {
                            strEmailHtmlBody = "<html><body>" + strEmailHtmlBody + "</body></html>";
                        }

                        mMessage.Body = strEmailHtmlBody;

                        try
                        {
                            // Send errors are caught here, so a server rejection returns the
                            // server's message in ResultMessage without going through the logging
                            // in the outer catch.
                            sClient.Send(mMessage);
                        }
                        catch (Exception ex)
                        {
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServer");
                            response.ResultInfo.ResultMessage = ex.Message;
                        }

                        // The message is disposed after the send attempt, whether the send
                        // succeeded or failed.
                        mMessage.Dispose();
                    }
                    else
                    {
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServer");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcToFromReqMsg");
                    }
                }
                else
                {
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServer");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSMTPEmptyMsg");
                }

            }
            else
            {
                // We are not authenticated, return resultinfo error information.
                response.ResultInfo = rqResultInfo;
            }
        }
        catch (System.Exception ex)
        {
            // Log Error and return back error information.
            wfDebug.LogError("WebflowTestEmailJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            wfDebug.LogError(" " + ex.Source, "Webflow");
            wfDebug.LogError(" " + ex.StackTrace, "Webflow");
            wfDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        // Return response message
        return response;
    }

    /// <summary>
    /// Builds test query parameters from a request whose arrays arrive loosely typed. It converts
    /// prompt values and field rules into typed arrays, stamps the current time for tag
    /// replacement, and hands the work to GetQueryParameters.
    /// </summary>
    public WebflowServiceProxy.WebflowGetTestQueryParametersResponse WebflowGetTestQueryParametersJSON(WebflowServiceProxy.WebflowGetTestQueryParametersRequest request)
    {
        // Declare return datastructure
        WebflowServiceProxy.WebflowGetTestQueryParametersResponse response = new WebflowServiceProxy.WebflowGetTestQueryParametersResponse();

        // Set result info in case
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // Check security
        DORLERIA.FortisBlue.DataContracts.ResultInfo rqResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            /*
                No interface change for resource sharing method, using new resource method
            */
            if (IsFortisBlueAdminAuthenticated(FBConvertUserInfo(request.UserInfo), ref rqResultInfo, true))
            {
                // We are authenticated, perform action and return data
                
                bool searchSubFolders = (request.SubFolders != null && request.SubFolders.ToLower()=="true");

                TagReplacementValues tagValues = new TagReplacementValues();
                // DateAndTime is set to the current time so that date tags in prompt values and
                // criteria resolve to the moment of this call.
                tagValues.OtherTags.DateAndTime = System.DateTime.Now;

                string[][] queryPromptValues = null;
                // When no prompt values are sent, queryPromptValues stays null.
                if (request.QueryPromptValues != null)
                {
                    queryPromptValues = new string[request.QueryPromptValues.Length][];
                    for (int i = 0; i < request.QueryPromptValues.Length; i++)
                    {
                        // Each element must be an object[] of strings. Index 0 is the prompt name
                        // and index 1 is its value, as GetQueryParameters reads them. A non-string
                        // item throws InvalidCastException into the catch.
                        object[] oa = (object[])request.QueryPromptValues.GetValue(i);
                        {
                            queryPromptValues[i] = new string[oa.Length];
                            for (int j = 0; j < oa.Length; j++)
                            {
                                queryPromptValues[i][j] = (string)oa[j];
                            }
                        }
                    }
                }

                BrowseQueryFieldRule[] queryFieldRules = null;

                if (request.QueryFieldRules != null)
                {
                    // Each rule is a row of five strings in a fixed order: field, operator, value,
                    // continuation and field ID. A shorter row throws IndexOutOfRangeException
                    // into the catch.
                    queryFieldRules = new BrowseQueryFieldRule[request.QueryFieldRules.Length];
                    for (int i = 0; i < queryFieldRules.Length; i++)
                    {
                        queryFieldRules[i] = new BrowseQueryFieldRule() { 
                            QField = request.QueryFieldRules[i][0],
                            QOperator = request.QueryFieldRules[i][1],
                            QValue = request.QueryFieldRules[i][2],
                            QContinue = request.QueryFieldRules[i][3],
                            QFieldID = request.QueryFieldRules[i][4]
                        };
                    }
                }

                // The response created at the start is replaced by one built from the
                // GetQueryParameters result.
                response = new WebflowServiceProxy.WebflowGetTestQueryParametersResponse(GetQueryParameters(
                    request.UserInfo,
                    request.QueryType,
                    request.DatabaseID,
                    request.QueryID,
                    request.DocType,
                    request.DocTypeID,
                    queryPromptValues,
                    request.StartFolders,
                    queryFieldRules,
                    searchSubFolders,
                    tagValues));
            }
            else
            {
                // We are not authenticated, return resultinfo error information.
                response.ResultInfo = FBConvertResultInfo(rqResultInfo);
            }
        }
        catch (System.Exception ex)
        {
            // Log Error and return back error information.
            DebugOut wfDebug = new DebugOut();
            wfDebug.LogError("WebflowGetTestQueryParameters - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            wfDebug.LogError(" " + ex.Source, "Webflow");
            wfDebug.LogError(" " + ex.StackTrace, "Webflow");
            wfDebug.LogError("---------------------------------------------------------------------", "Webflow");

            // If the exception happens before the replacement, this writes to the response's
            // original ResultInfo.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        // Return response message
        return response;
    }

    /// <summary>
    /// Builds a query definition plus its select field names and group names, for a queryType of
    /// exactly "Saved Query" or "Browse Query" (case-sensitive). Any other type returns code "500"
    /// with only DocType and DocTypeID filled. Any proxy failure returns at once with that proxy's
    /// ResultInfo, leaving later members unset.
    /// </summary>
    private WebflowGetQueryParametersResponse GetQueryParameters(DORLERIA.FortisBlue.DataContracts.UserInfo userInfo, string queryType,
        string databaseID, string queryID, string docType, string docTypeID, string[][] queryPromptValues,
        FolderInfo[] startFolders, BrowseQueryFieldRule[] queryFieldRules, bool searchSubFolders, TagReplacementValues tagReplace)
    {
        WebflowGetQueryParametersResponse returnResponse = new WebflowGetQueryParametersResponse();

        returnResponse.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        returnResponse.ResultInfo.ResultCode = "0";
        // Success here uses the literal "Success", not resource text as the public methods do.
        returnResponse.ResultInfo.ResultDetail = "Success";
        returnResponse.ResultInfo.ResultMessage = "Success";

        returnResponse.DocType = docType;
        returnResponse.DocTypeID = docTypeID;

        // searchFieldGroups maps each field ID to the name of the group that contains it. Only the
        // saved path uses it, to resolve group select fields.
        Dictionary<System.Guid, string> searchFieldGroups = new Dictionary<Guid, string>();

        if (queryType == "Saved Query")
        {
            returnResponse.DatabaseID = databaseID;

            DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest request = new DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest();

            // databaseID and queryID must parse as Guids. Otherwise FormatException reaches the
            // caller's catch.
            request.DatabaseId = new Guid(databaseID);
            request.QueryId = new Guid(queryID);
            request.UserInfo = userInfo;

            DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond prompts = QueryPromptsGetJSONProxy(request);

            // If the prompts cannot be read, the proxy's result is returned and no query
            // definition is fetched.
            if (prompts.ResultInfo.ResultCode != "0")
            {
                returnResponse.ResultInfo = prompts.ResultInfo;
                return returnResponse;
            }

            DORLERIA.FortisBlue.DataContracts.QueryPrompts queryPrompts = prompts.QueryPrompts;

            // Each prompt value pair is compared by PromptString with every prompt field, and
            // every match gets the tag-replaced value. Pairs that match no field are ignored, and
            // when a name repeats, the later pair wins. For example, pairs ["Customer","A"] then
            // ["Customer","B"] leave PromptResult "B".
            for (int x = 0; x < queryPromptValues.GetLength(0); x++)
            {

                // When PromptFields is null, the outer loop still runs but sets nothing.
                if (queryPrompts.PromptFields != null)
                {
                    for (int i = 0; i < queryPrompts.PromptFields.Length; i++)
                    {
                        if (queryPrompts.PromptFields[i].PromptString == queryPromptValues[x][0])
                        {
                            queryPrompts.PromptFields[i].PromptResult = ReplaceAllTags(queryPromptValues[x][1], tagReplace, false, false, true);

                        }
                    }
                }
            }

            // The query definition is fetched separately from the prompts, using the same database
            // and query IDs.
            FederatedQueryGetRequest getFederatedQueryRequest = new FederatedQueryGetRequest() {
                UserInfo = userInfo,
                DatabaseId = new Guid(databaseID),
                QueryId = new Guid(queryID)
            };

            FederatedQueryGetResponse getFederatedQueryResponse = FederatedQueryGetJSONProxy(getFederatedQueryRequest);

            if (getFederatedQueryResponse.ResultInfo.ResultCode != "0")
            {
                returnResponse.ResultInfo = getFederatedQueryResponse.ResultInfo;
                return returnResponse;
            }

            returnResponse.QueryDefinition = getFederatedQueryResponse.QueryDefinition;
            // The returned prompts carry the PromptResult values filled in above.
            returnResponse.QueryPrompts = queryPrompts;

            List<SelectField> selectFields = new List<SelectField>();
            List<string> selectFieldGroups = new List<string>();

            // Looks for the query type whose TypeID matches docTypeID. Guid.ToString() gives the
            // lowercase hyphenated form, so docTypeID must be written that way to match; uppercase
            // or braced text never matches. If nothing matches, both lists are returned empty with
            // a success code.
            for (int m = 0; m < getFederatedQueryResponse.QueryDefinition.QueryTypes.Length; m++)
            {
                if (getFederatedQueryResponse.QueryDefinition.QueryTypes[m].TypeID.ToString() == docTypeID)
                {
                    DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest docReq = new DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest();
                    docReq.UserInfo = FBConvertUserInfo(userInfo);
                    // The document type is requested from the query type's own database, not from
                    // the databaseID parameter.
                    docReq.DatabaseID = getFederatedQueryResponse.QueryDefinition.QueryTypes[m].DatabaseID;
                    docReq.TypeID = new Guid(docTypeID);

                    DORLERIA.FortisBlue.DataContracts.DocumentTypeGetResponse docResponse = DocumentTypeGetJSONProxy(docReq);

                    if (docResponse.ResultInfo.ResultCode != "0")
                    {
                        returnResponse.ResultInfo = FBConvertResultInfo(docResponse.ResultInfo);
                        return returnResponse;
                    }

                    if (docResponse.Type.FieldGroups != null)
                    {
                        foreach (DORLERIA.FortisBlue.DataContracts.FieldGroupDefinition fieldGroup in docResponse.Type.FieldGroups)
                        {
                            if (fieldGroup.Fields != null)
                            {
                                foreach (DORLERIA.FortisBlue.DataContracts.FieldDefinition field in fieldGroup.Fields)
                                {
                                    // Dictionary.Add throws ArgumentException if one field ID
                                    // appears in more than one group.
                                    searchFieldGroups.Add(field.ID, fieldGroup.Name);
                                }
                            }
                        }
                    }

                    // Select fields are handled in the query's own order, and the output keeps
                    // that order.
                    foreach (DORLERIA.FortisBlue.DataContracts.SelectField selectField in getFederatedQueryResponse.QueryDefinition.QueryTypes[m].SelectFields)
                    {
                        if (!selectField.IsFieldGroupField)
                        {
                            // This is a linear search that adds the first field with the same ID.
                            // A select field with no matching type field is dropped without error.
                            for (int n = 0; n < docResponse.Type.Fields.Length; n++)
                            {
                                if (selectField.FieldID == docResponse.Type.Fields[n].ID)
                                {
                                    SelectField tmpSelectField = new SelectField();
                                    tmpSelectField.Name = docResponse.Type.Fields[n].Name;
                                    tmpSelectField.ID = docResponse.Type.Fields[n].ID;
                                    selectFields.Add(tmpSelectField);
                                    break;
                                }
                            }

                        }
                        else
                        {
                            // The indexer throws KeyNotFoundException if a group field ID is not
                            // in any group of this document type.
                            string fieldGroup = searchFieldGroups[selectField.FieldID];

                            // Each group name is added once, in order of first appearance. For
                            // example, select fields F1 (plain), A1 and A2 (group "A") and B1
                            // (group "B") give SelectFields [F1] and SelectFieldGroups ["A","B"].
                            if (!selectFieldGroups.Contains(fieldGroup))
                            {
                                selectFieldGroups.Add(fieldGroup);
                            }
                        }
                    }
                    // Only the first matching query type is processed.
                    break;
                }
            }

            returnResponse.SelectFields = selectFields.ToArray();
            returnResponse.SelectFieldGroups = selectFieldGroups.ToArray();
        }
        else if (queryType == "Browse Query")
        {
            // The first start folder supplies the database ID for the query and the document-type
            // lookup, and it is also the search folder. startFolders must hold at least one entry,
            // or IndexOutOfRangeException is thrown.
            returnResponse.DatabaseID = startFolders[0].DatabaseID;
            // GetUninitializedObject creates the instance without running any constructor, so
            // every field starts at its default (null, zero or Guid.Empty). Each member the query
            // needs is therefore set explicitly below.
            DORLERIA.FortisBlue.DataContracts.FederatedQuery fbFederatedQuery = (DORLERIA.FortisBlue.DataContracts.FederatedQuery)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DORLERIA.FortisBlue.DataContracts.FederatedQuery)); // 013's FederatedQuery has only the constructor from the server type
            fbFederatedQuery.DatabaseId = new Guid(startFolders[0].DatabaseID);
            // Every start folder becomes one Location, and each keeps its own database ID.
            fbFederatedQuery.Locations = new DORLERIA.FortisBlue.DataContracts.Location[startFolders.Length];

            for (int i = 0; i < startFolders.Length; i++)
            {
                fbFederatedQuery.Locations[i] = new DORLERIA.FortisBlue.DataContracts.Location();
                fbFederatedQuery.Locations[i].ContainerID = new Guid(startFolders[i].FolderID);
                fbFederatedQuery.Locations[i].DatabaseID = new Guid(startFolders[i].DatabaseID);
            }

            // A browse query always has exactly one query type.
            fbFederatedQuery.QueryTypes = new DORLERIA.FortisBlue.DataContracts.QueryType[1];
            fbFederatedQuery.QueryTypes[0] = new DORLERIA.FortisBlue.DataContracts.QueryType();
            fbFederatedQuery.QueryTypes[0].TypeID = new Guid(docTypeID);
            fbFederatedQuery.QueryTypes[0].DatabaseID = new Guid(startFolders[0].DatabaseID);
            fbFederatedQuery.QueryTypes[0].SearchSubFolders = searchSubFolders;
            fbFederatedQuery.QueryTypes[0].SearchFolderID = new Guid(startFolders[0].FolderID);

            DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest docReq = new DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest();
            docReq.UserInfo = FBConvertUserInfo(userInfo);
            docReq.DatabaseID = new Guid(startFolders[0].DatabaseID);
            docReq.TypeID = new Guid(docTypeID);

            DORLERIA.FortisBlue.DataContracts.DocumentTypeGetResponse docResponse = DocumentTypeGetJSONProxy(docReq);

            if (docResponse.ResultInfo.ResultCode != "0")
            {
                returnResponse.ResultInfo = FBConvertResultInfo(docResponse.ResultInfo);
                return returnResponse;
            }
            // Create Select Fields
            List<DORLERIA.FortisBlue.DataContracts.SelectField> FBselectFields = new List<DORLERIA.FortisBlue.DataContracts.SelectField>();
            List<SelectField> selectFields = new List<SelectField>();

            // Add in primary fields
            for (int i = 0; i < docResponse.Type.Fields.Length; i++)
            {
                FBselectFields.Add(new DORLERIA.FortisBlue.DataContracts.SelectField() { 
                    FieldID = docResponse.Type.Fields[i].ID,
                    IsFieldGroupField = false,
                    SystemFieldColumnName = ""
                });

                selectFields.Add(new SelectField() { 
                    Name = docResponse.Type.Fields[i].Name,
                    ID = docResponse.Type.Fields[i].ID
                });
            }

            // When FieldGroups is null, SelectFieldGroups is never assigned on this path.
            if (docResponse.Type.FieldGroups != null)
            {
                returnResponse.SelectFieldGroups = new string[docResponse.Type.FieldGroups.Length];

                // Add in field group fields
                for (int i = 0; i < docResponse.Type.FieldGroups.Length; i++)
                {
                    // Every group name is returned, including groups with no fields. Group fields
                    // are added to the query with IsFieldGroupField true but are not listed in
                    // SelectFields.
                    returnResponse.SelectFieldGroups[i] = docResponse.Type.FieldGroups[i].Name;

                    if (docResponse.Type.FieldGroups[i].Fields != null)
                    {
                        for (int j = 0; j < docResponse.Type.FieldGroups[i].Fields.Length; j++)
                        {
                            FBselectFields.Add(new DORLERIA.FortisBlue.DataContracts.SelectField() { 
                                FieldID = docResponse.Type.FieldGroups[i].Fields[j].ID,
                                IsFieldGroupField = true,
                                SystemFieldColumnName = ""
                            });
                        }
                    }
                }
            }


            fbFederatedQuery.QueryTypes[0].SelectFields = FBselectFields.ToArray();
            returnResponse.SelectFields = selectFields.ToArray();

            // One criteria field is created per rule, in the order the rules arrive.
            fbFederatedQuery.QueryTypes[0].CriteriaFields = new DORLERIA.FortisBlue.DataContracts.CriteriaField[queryFieldRules.Length];
            for (int i = 0; i < queryFieldRules.Length; i++)
            {
                fbFederatedQuery.QueryTypes[0].CriteriaFields[i] = new DORLERIA.FortisBlue.DataContracts.CriteriaField();
                System.String iQOperator = queryFieldRules[i].QOperator;
                string iQValue = queryFieldRules[i].QValue;
                System.String iQContinue = queryFieldRules[i].QContinue;
                Guid iQFieldID = new Guid(queryFieldRules[i].QFieldID);

                // The operator and continuation arrive as integer strings and are cast to the
                // enums; for example, "2" becomes value 2 of that enum. A non-numeric string
                // throws FormatException. The cast also accepts numbers that have no defined enum
                // member.
                fbFederatedQuery.QueryTypes[0].CriteriaFields[i].SearchOperator = (DORLERIA.FortisBlue.DataContracts.SearchOperators)Convert.ToInt32(iQOperator);
                fbFederatedQuery.QueryTypes[0].CriteriaFields[i].ContinuationOperator = (DORLERIA.FortisBlue.DataContracts.ContinuationOperators)Convert.ToInt32(iQContinue);
                fbFederatedQuery.QueryTypes[0].CriteriaFields[i].FieldID = iQFieldID;
                // Criteria values use the same tag replacement and flags as prompt values, so both
                // resolve against one TagReplacementValues.
                fbFederatedQuery.QueryTypes[0].CriteriaFields[i].Criteria = ReplaceAllTags(iQValue, tagReplace, false, false, true);

            }

            returnResponse.QueryDefinition = fbFederatedQuery;
            // Browse queries have no prompts, so QueryPrompts is null rather than an empty object.
            returnResponse.QueryPrompts = null;
        }
        else
        {
            // "500" marks an unrecognised query type. The query definition and field lists are
            // left unset.
            returnResponse.ResultInfo.ResultCode = "500";
            returnResponse.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcQueryTypeNotFoundDetail");
            returnResponse.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcQueryTypeNotFoundMsg");
        }

        return returnResponse;
    }
}
}
