/*
 * Runs the configured actions of workflow steps for items received from a message queue, and for
 * items built here when one step triggers another. The public queue operation hands the message
 * body to the private ProcessScheduledItem, then decrements a queued-item counter held through
 * RunProcess; at zero it sets either the all-messages-processed flag (when no step objects are
 * pending) or the run-next-step flag. ProcessScheduledItem loads document field data for document
 * items, fills one TagReplacementValues object, and for each action rule whose conditions pass
 * runs the rule's definitions in ascending Order, dispatching on the rule type. Remote calls
 * wrapped in do-while loops re-authenticate and retry up to five times when the result code is
 * "1". A "Step Execute" definition calls ProcessStepExecute, which runs another step's query and
 * feeds the results back into ProcessScheduledItem; one HashSet of executed steps per queue
 * message stops a step from looping over the same documents.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.MsmqIntegration;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Web;
using System.Net.Mail;
using WebflowLib;
using System.Transactions;
using WebflowRunProcess.DataContracts;
using WebflowServiceProxy;
using WebflowServiceProxy.FBDocumentService;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using UserInfo = DORLERIA.FortisBlue.DataContracts.UserInfo;
using Field = DORLERIA.FortisBlue.DataContracts.Field;


namespace WebflowRunProcess
{
    /// <summary>
    /// One service instance handles every call, and ConcurrencyMode.Single lets only one call into
    /// it at a time. Queued items are therefore processed one after another, and the read,
    /// decrement and write of the queue counter in the public operation is not interleaved with
    /// another call on this service. The one-hour transaction timeout bounds how long a single item
    /// may take, including every nested step it triggers synchronously.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, TransactionTimeout = "1:00:00")]

    class RunProcessWebServices : IRunProcessWebServices
    {

        /// <summary>
        /// WCF runs this operation inside a transaction, so with a transactional queue binding the
        /// message receive is part of it. The private overload catches its own exceptions, so an
        /// exception that escapes this operation would have to come from the RunProcess counter and
        /// flag calls below.
        /// </summary>
        [OperationBehavior(TransactionScopeRequired = true)]
        public void ProcessScheduledItem(MsmqMessage<WebflowRunProcessItem> msg)
        {
            // A fresh RunProcess is created for each call, yet it is the object through which the
            // run-wide counters and flags are read and written; the private overload uses the same
            // class for user info, tokens and step objects.
            RunProcess rpTemp = new RunProcess();
            WebflowRunProcessItem runDocRequest = msg.Body;
            // Passes the message ID so the log labels this a "Queue Item", starts at indent level
            // zero, and gives this message its own empty HashSet. Step-loop detection therefore
            // covers the chain of nested steps that this one message triggers and nothing from
            // other messages.
            ProcessScheduledItem(runDocRequest, 0, msg.Id, new HashSet<ExecutedStep>());
            // The counter is decremented only after the item has been processed completely, nested
            // steps included. Example: with 3 queued items outstanding, finishing this one stores
            // 2; only the call that brings the count to 0 enters the branch below.
            int count = rpTemp.GetQueueItemCount() - 1;
            rpTemp.SetQueueItemCount(count);
            // Zero means no counted queue item remains outstanding, so the run either ends or
            // moves on to the step objects collected from Step items.
            if (count == 0)
            {
                // no process steps to run, we just finished.
                if (rpTemp.GetProcessStepObjectCount() == 0)
                {
                    // Step-only items register step objects through AddNewProcessStepObject. When
                    // none were registered there is nothing left to run, so the all-processed flag
                    // is set and the method returns before the run-next-step flag can be set.
                    rpTemp.SetAllMSMQMessagesProcessed(true);
                    return;
                }

                // Step objects were collected, so the run-next-step flag is set for the code that
                // watches RunProcess to continue with the next step.
                rpTemp.SetRunNextStep(true);
            }
        }

        /// <summary>
        /// Processes one item: a step-only item, a single document, a combined query result, or an
        /// item with no document data. The queue operation calls it with the message ID;
        /// ProcessStepExecute calls it recursively with an empty msgID and its own indent level, so
        /// nested items log indented under their parent, and executedSteps is the same set
        /// throughout one message's recursion. Nothing is returned: results go to the log, to the
        /// remote services, and to runDocRequest, whose ID and DatabaseID are updated in place
        /// after updates and moves.
        /// </summary>
        void ProcessScheduledItem(
            WebflowRunProcessItem runDocRequest, 
            int iIndentLevel, 
            string msgID,
            HashSet<ExecutedStep> executedSteps)
        {
            // Loop indexes shared across the method: iTemp walks the query hyperlinks and then the
            // action rules, and iTemp2 walks a rule's definitions and is set to -1 to restart its
            // scan after each order number is handled.
            int iTemp = 0;
            int iTemp2 = 0;
            // wsTemp makes the remote document, folder, query and settings calls and also performs
            // tag replacement and the condition check used below.
            WebflowService wsTemp = new WebflowService();
            RunProcess rpTemp = new RunProcess();
            // iuTemp is used by the Data Export action; impersonation started there is undone in
            // that action, in the outer catch and again in finally, so it is ended whether the
            // item finishes normally, returns early or throws.
            ImpersonateUser iuTemp = new ImpersonateUser();
            // An empty msgID marks an item created internally by ProcessStepExecute, which is
            // labelled "Item"; messages from the queue are labelled "Queue Item".
            string strQueueItemType = String.IsNullOrEmpty(msgID) ? "Item" : "Queue Item";
            // Declared before the try so the catch can use it; the catch's first line to the item
            // log is written whatever this flag holds.
            bool bLog = true;

            DebugOut doTemp = new DebugOut();
            // Indents by the nesting level passed in, so items created by Step Execute appear
            // inside their parent's block in the shared log.
            doTemp.Indent(iIndentLevel);

            try
            {
                // Only Document items fetch field data, and only they may run the Field, Document
                // Move, Document Delete, Security Policy Change, Database Lookup and Capture
                // Template actions. DocumentAlways and QueryAlways items set neither flag, so they
                // run their actions with empty field data and without document or hyperlink tags.
                bool bDocument = runDocRequest.ItemType == enumItemType.Document;
                bool bQuery = runDocRequest.ItemType == enumItemType.Query;
                // Nested items copy this flag from the item that created them in
                // ProcessStepExecute, so logging is on or off for the whole chain started by one
                // message.
                bLog = runDocRequest.SaveProcessLogs;

                if (bLog)
                {
                    doTemp.Indent(1);
                    // This header and the matching footer near the end of the try bracket
                    // everything logged for the item; the queue ID line appears only for real
                    // queue messages.
                    doTemp.LogError("****************************** Processing " + strQueueItemType + "******************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                    doTemp.LogError("* " + strQueueItemType + " Type: " + runDocRequest.ItemType.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                    
                    if (!String.IsNullOrEmpty(msgID))
                    {
                        doTemp.LogError("* Queue Item ID: " + msgID, runDocRequest.LogName, runDocRequest.LogPath, false);
                    }

                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                }

                // Step only item, add the process step object and return
                if (runDocRequest.ItemType == enumItemType.Step)
                {
                    // A Step item carries no document; its step object is stored through
                    // RunProcess, which is what GetProcessStepObjectCount counts in the queue
                    // operation, and no actions run for it.
                    rpTemp.AddNewProcessStepObject(runDocRequest.ProcessStepObject);
                    if (bLog) doTemp.Indent(1);
                    if (bLog) doTemp.LogError("Step Item Complete.", runDocRequest.LogName, runDocRequest.LogPath, false);
                   
                }
                else
                {
                    // get the contents of the document so we can check the conditions
                    string[] strFieldData = { };
                    // Empty defaults so Query, DocumentAlways and QueryAlways items hand
                    // zero-length arrays, not null, to the tag object and the condition check.
                    Field[] fields = { };
                    FieldGroupData[] fieldGroups = { };
                    FieldGroup[] fieldGroupsDef = { };
                    // Stays null unless a document fetch succeeds; the block that fills the
                    // document tags tests it together with bDocument.
                    WebflowWebGetDocumentDataJSONResponse documentResponse = null;
                    // Indents the item's action section; the matching UnIndent comes just before
                    // the completion footer.
                    if (bLog) doTemp.Indent(1);
                    // document, get the required document field data before triggering the actions
                    if (bDocument)
                    {
                        if (bLog) doTemp.LogError("Document Item.  Getting Document Field data for Document ID: " + runDocRequest.ID, runDocRequest.LogName, runDocRequest.LogPath, false);

                        DocumentGetRequest docGetReq = new DocumentGetRequest();
                        docGetReq.UserInfo = rpTemp.GetUserInfo();
                        // new Guid throws FormatException when these strings are not GUIDs; that
                        // exception reaches the outer catch, which logs it and abandons the item.
                        docGetReq.DatabaseID = new Guid(runDocRequest.DatabaseID);
                        docGetReq.VersionID = new Guid(runDocRequest.ID);

                        // One call returns the field values, the document type's field and field
                        // group definitions, and the document's own properties used for the tags
                        // below.
                        documentResponse = wsTemp.WebflowWebGetDocumentDataJSON(docGetReq);
                        int iDocRetryCount = 0;
                        // Result code "1" is treated as an expired token: refresh it and call
                        // again, at most five times. Example: if every call returns "1" there are
                        // six calls in all, the loop ends with the code still "1", and the else
                        // branch below logs the failure and returns.
                        while (documentResponse.ResultInfo.ResultCode == "1" && iDocRetryCount < 5)
                        {
                            iDocRetryCount = iDocRetryCount + 1;
                            // The token is refreshed through RunProcess first and then copied into
                            // the request, because the request still holds the user info it was
                            // built with.
                            rpTemp.UpdateAuthenticationToken();
                            if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                            docGetReq.UserInfo = rpTemp.GetUserInfo();
                            documentResponse = wsTemp.WebflowWebGetDocumentDataJSON(docGetReq);
                        }
                        if (documentResponse.ResultInfo.ResultCode == "0")
                        {
                            // strFieldData and fields are parallel by index, and fieldGroups and
                            // fieldGroupsDef hold the group data and its definitions. Later
                            // actions replace strFieldData and fieldGroups with what the service
                            // returns after each update, while fields and fieldGroupsDef keep the
                            // values read here.
                            strFieldData = documentResponse.OriginalFields;
                            fields = documentResponse.DocTypeFields;
                            fieldGroups = documentResponse.FieldGroupData;
                            fieldGroupsDef = documentResponse.DocTypeFieldGroups;
                            // The extra indent places "Successful" beneath the fetch message it
                            // answers.
                            if (bLog) doTemp.Indent(1);
                            if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);
                            if (bLog) doTemp.UnIndent(1);
                        }
                        else
                        {
                            // get document failed, set to null so we dont run actions
                            documentResponse = null;
                            if (bLog) doTemp.LogError("Document Field data could not be retrieved. Actions skipped.", runDocRequest.LogName, runDocRequest.LogPath, false);
                            // Returning here skips every action and the completion footer for this
                            // item; finally still runs. Because this is a normal return, the queue
                            // operation still decrements its counter afterwards.
                            return;
                        }
                    }

                    //instantiate our tag replacement object
                    TagReplacementValues tagReplace = new TagReplacementValues();
                    // This tag object is passed to every ReplaceAllTags call, to the email sender
                    // and to the condition check in this item. Actions below update its field
                    // data, version ID, dates and database as they change the document, so later
                    // actions and conditions see current values.
                    tagReplace.FieldTags.DocTypeFields = fields;
                    tagReplace.FieldTags.FieldData = strFieldData;
                    tagReplace.FieldTags.DocTypeFieldGroups = fieldGroupsDef;
                    tagReplace.FieldTags.FieldGroupData = fieldGroups;
                    // The type name and ID come from the request for every non-step item kind, so
                    // DocumentAlways and QueryAlways items can still use the document type tags.
                    tagReplace.DocumentTags.DocumentType = runDocRequest.DocTypeName;
                    tagReplace.DocumentTags.DocumentTypeID = runDocRequest.DocTypeID;

                    // document properties, if we have a document with successfull getdocument results
                    if (bDocument && documentResponse != null)
                    {
                        tagReplace.DocumentTags.Database = runDocRequest.DatabaseName;
                        tagReplace.DocumentTags.DatabaseID = runDocRequest.DatabaseID;
                        // Dates, description, name, page count and version come from the fetched
                        // document, while the IDs and database name come from the request that
                        // created the item.
                        tagReplace.DocumentTags.DateCreated = documentResponse.Document.DateCreated;
                        tagReplace.DocumentTags.DateModified = documentResponse.Document.DateModified;
                        tagReplace.DocumentTags.Description = documentResponse.Document.Description;
                        tagReplace.DocumentTags.DocumentName = documentResponse.Document.Name;
                        tagReplace.DocumentTags.DocumentID = runDocRequest.DocumentID;
                        tagReplace.DocumentTags.DocumentVersionID = runDocRequest.ID;
                        tagReplace.DocumentTags.PageCount = documentResponse.Document.PageCount.ToString();
                        tagReplace.DocumentTags.Version = documentResponse.Document.Version;
                        // Called after the document tags are set, and again after every update,
                        // move or capture below that changes the version ID, dates or field data,
                        // so the URL tags follow the current version.
                        WebflowService.PopulateURLTags(tagReplace);
                    }
                    // query properties
                    else if (bQuery)
                    {                      
                        // Set when the link list is cut off at maxQueryItems, so the warning is
                        // appended after the loop rather than inside it.
                        bool bDocError = false;
                        // For a Query item the Hyperlink tag becomes an HTML unordered list with
                        // one link per document, built from the comma-joined ID lists that
                        // ProcessStepExecute creates for a combined query item.
                        tagReplace.DocumentTags.Hyperlink = "<ul>";
                        // Placeholders: {0} version ID, {1} database ID, {2} type ID, {3} page
                        // count, {4} URL-encoded document name, {5} document ID, {6} link text.
                        // The base address comes from WebflowService.
                        string strLink = "<li><a href=\"" + WebflowService.GetFortisBlueURL() + "Default.aspx?documentId={0}&databaseId={1}&typeId={2}&pageCount={3}&documentName={4}&originalDocumentId={5}\">{6}</a></li>";
                        // The three comma-separated lists are parallel: position n in each belongs
                        // to the same document, which also matches DocumentName[n] and
                        // PageCount[n].
                        string[] strDBIDArray = runDocRequest.DatabaseID.Split(new char[] { ',' });
                        string[] strDIDArray = runDocRequest.DocumentID.Split(new char[] { ',' });
                        string[] strVIDArray = runDocRequest.ID.Split(new char[] { ',' });
                       
                        // Upper bound on the number of links placed in the list.
                        int maxQueryItems = 1000;
                        for (iTemp = 0; iTemp < runDocRequest.DocumentCount; iTemp++)
                        {
                            // Example: DocumentCount 1200 builds links for positions 0 to 999,
                            // stops at 1000 and sets the warning. DocumentCount 1000 ends the loop
                            // after position 999 without the warning, because the index never
                            // reaches 1000.
                            if (iTemp == maxQueryItems && runDocRequest.DocumentCount > maxQueryItems)
                            {
                                // show our warning but dont add a hyperlink for this doc
                                bDocError = true;
                                break;
                            }

                            // Only the name inside the query string is URL-encoded; the name shown
                            // as the link text at {6} is inserted as it is.
                            tagReplace.DocumentTags.Hyperlink +=
                                string.Format(strLink,
                                strVIDArray[iTemp], strDBIDArray[iTemp], runDocRequest.DocTypeID, runDocRequest.PageCount[iTemp], HttpUtility.UrlEncode(runDocRequest.DocumentName[iTemp]),
                                strDIDArray[iTemp], runDocRequest.DocumentName[iTemp]);
                        }
                        if (bDocError)
                        {
                            // The warning is placed inside the list, before the closing tag is
                            // added below.
                            tagReplace.DocumentTags.Hyperlink += "<div><font color=\"#ff0000\" size=\"3\">More than 1000 document links generated, which exceeds the limit. The additional documents have been removed from the hyperlink list.</font></div>";
                        }
                        tagReplace.DocumentTags.Hyperlink += "</ul>";

                    }

                    //user properties
                    tagReplace.UserTags.User = "";
                    tagReplace.UserTags.UserEmail = "";
                    tagReplace.UserTags.OOTOUser = "";
                    tagReplace.UserTags.OOTOUserEmail = "";

                    //role properties
                    tagReplace.RoleTags.USSettings = new UserSettings[0];
                    tagReplace.RoleTags.CurrentRoleName = "";

                    //other properties
                    tagReplace.OtherTags.DateAndTime = DateTime.Now;
                    tagReplace.OtherTags.DocumentCount = runDocRequest.DocumentCount.ToString();
                    // Server name and domain are those of the machine and account running this
                    // service.
                    tagReplace.OtherTags.ServerName = System.Environment.MachineName;
                    tagReplace.OtherTags.ServerDomain = System.Environment.UserDomainName;
                    tagReplace.OtherTags.ProcessName = runDocRequest.ProcessName;
                    tagReplace.OtherTags.ProcessDescription = runDocRequest.ProcessDescription;
                    // StepToProcess must be set on every non-step item; its name, description and
                    // action rules are read here and in the loop below.
                    tagReplace.OtherTags.StepName = runDocRequest.StepToProcess.StepName;
                    tagReplace.OtherTags.StepDescription = runDocRequest.StepToProcess.StepDescription;
                    tagReplace.OtherTags.RoleName = "";
                    tagReplace.OtherTags.RoleDescription = "";
                    // A fresh GUID per item, so every item processed, nested ones included, gets
                    // its own GUID tag value.
                    tagReplace.OtherTags.GUID = Guid.NewGuid().ToString();

                    // launch the appropriate actions
                    for (iTemp = 0; iTemp <= runDocRequest.StepToProcess.StepActionRules.Length - 1; iTemp++)
                    {        
                        // process our actions if we have the configuration information to do so
                        ActionRule arTempRule = runDocRequest.StepToProcess.StepActionRules[iTemp];
                        if (bLog)
                        {
                            // Logs the number of definitions in this rule before its conditions
                            // are checked, so it appears whether or not they pass.
                            doTemp.LogError("Actions Configured: " + arTempRule.RuleDefinition.Length, runDocRequest.LogName, runDocRequest.LogPath, false);
                        }

                        // check if this action has conditions and pass them before running it.
                        string strDescription = "";
                        // strDescription and strDetail are filled by reference by the condition
                        // check and are only logged when it fails.
                        string strDetail = "";
                        // Conditions are evaluated against the current field data and tags.
                        // Because strFieldData is reassigned after updates, a later rule's
                        // conditions see the values written by earlier rules of the same item. The
                        // indent level is passed so the condition's own log lines line up.
                        if (wsTemp.ActionConditionsPassed(
                            arTempRule, rpTemp.GetUserInfo(), fields, strFieldData,
                            ref strDescription, ref strDetail, tagReplace , bLog, doTemp.GetIndentLevel(), 
                            runDocRequest.LogName, runDocRequest.LogPath, null, false))
                        {
                            // iOrderNumber is the next Order value to run, starting at zero;
                            // bError drives the retry do-while loops; iRetryCount counts
                            // re-authentications in the current loop; bFirstTryError stops the
                            // rest of this rule and, through the break after the scan, every later
                            // rule of the item.
                            int iOrderNumber = 0;
                            bool bError = false;
                            int iRetryCount = 0;
                            bool bFirstTryError = false;

                            // A repeated scan rather than a single pass: each time a definition
                            // with the wanted Order is handled, iTemp2 is set to -1, so the scan
                            // starts again at the first definition for the next Order.
                            for (iTemp2 = 0; iTemp2 <= arTempRule.RuleDefinition.Length - 1; iTemp2++)
                            {

                                // Checked at the top of each scan step, so a stop-on-error failure
                                // ends the scan before another definition is examined.
                                if (bFirstTryError)
                                {
                                    break;
                                }

                                // Definitions may appear in any array order. Example: Orders 2, 0,
                                // 1 at positions 0, 1, 2 run position 1, then 2, then 0; the scan
                                // for Order 3 finds nothing and the loop ends. With a gap, such as
                                // Orders 0 and 2 but no 1, only Order 0 runs.
                                if (Convert.ToInt32(arTempRule.RuleDefinition[iTemp2].Order) == iOrderNumber)
                                {
                                    // RuleType is matched as an exact, case-sensitive string; a
                                    // definition whose type matches none of the branches still
                                    // uses up its order number.
                                    if (arTempRule.RuleDefinition[iTemp2].RuleType == "Email")
                                    {


                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            // Action numbers in the log are one-based: Order 0 is
                                            // logged as action 1.
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].EmailDefinition.EmailRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // The email is sent with a single call; this action has no
                                        // re-authentication loop. The current database and version
                                        // IDs from the request are passed along with the tags.
                                        ResultInfo resEmailSent = wsTemp.SendEmail(arTempRule.RuleDefinition[iTemp2].EmailDefinition,
                                            runDocRequest.DatabaseID, runDocRequest.ID, tagReplace, rpTemp.GetUserInfo());

                                        if (bLog) doTemp.Indent(1);

                                        // Result code "0" is success for every service result
                                        // checked in this method.
                                        if (resEmailSent.ResultCode == "0")
                                        {
                                            if (bLog) doTemp.LogError("Email Sent", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }
                                        else
                                        {
                                            // error occurred, determine if we should stop processing
                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                            {
                                                // ScheduledOnError "1" turns a failure into a stop:
                                                // bFirstTryError ends this rule's scan at its next
                                                // check, and the break after the scan skips the
                                                // remaining rules. Any other value logs the error
                                                // and moves on to the next order number.
                                                bFirstTryError = true;
                                            }

                                            if (bLog)
                                            {
                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Error Message: " + resEmailSent.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Error Detail: " + resEmailSent.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                // Logs whether this failure stopped processing, so
                                                // the log explains why later actions did not run.
                                                doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            }
                                        }

                                        if (bLog) doTemp.UnIndent(1);
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Field")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].FieldDefinition.FieldRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // field action, validate first
                                        if (!bDocument)
                                        {
                                            //skip it
                                            if (bLog)
                                            {
                                                // Field actions need the document's field arrays, so
                                                // for other item types the action is only logged as
                                                // invalid; bFirstTryError is not set, and the scan
                                                // continues with the next order number.
                                                doTemp.Indent(1);
                                                doTemp.LogError(string.Format("Action is invalid for item of type {0}", runDocRequest.ItemType.ToString()), runDocRequest.LogName, runDocRequest.LogPath, false); 
                                                doTemp.UnIndent(1);
                                            }
                                        }
                                        else
                                        {
                                            // Replace the field group tags
                                            if (arTempRule.RuleDefinition[iTemp2].FieldDefinition.FieldGroupValues != null)
                                            {
                                                // Tags inside the field group values are replaced in
                                                // place, so the replaced text is written back into
                                                // the rule definition object carried by the step.
                                                for (int iGroup = 0; iGroup < arTempRule.RuleDefinition[iTemp2].FieldDefinition.FieldGroupValues.Length; iGroup++)
                                                {
                                                    for (int iValue = 0; iValue < arTempRule.RuleDefinition[iTemp2].FieldDefinition.FieldGroupValues[iGroup].Length; iValue++)
                                                    {
                                                        arTempRule.RuleDefinition[iTemp2].FieldDefinition.FieldGroupValues[iGroup][iValue] = 
                                                            wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].FieldDefinition.FieldGroupValues[iGroup][iValue], 
                                                            tagReplace, true, true);
                                                    }
                                                }
                                            }

                                            // build the output array to send to fortis blue
                                            string[] strOutput = strFieldData;
                                            // strOutput starts as a reference to the same array as
                                            // strFieldData, not a copy. BuildOutputArray receives
                                            // it by reference together with the tag-replaced
                                            // value, the field definitions and the group data, and
                                            // the result becomes the field data sent in the
                                            // update.
                                            wsTemp.BuildOutputArray(arTempRule.RuleDefinition[iTemp2].FieldDefinition, fields,
                                                ref strOutput, wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].FieldDefinition.Value, tagReplace,
                                                    true, true), fieldGroupsDef, fieldGroups);

                                            // build the document update request and keep sending the results until the token is good
                                            DocumentUpdateRequest duRequest = new DocumentUpdateRequest();
                                            // The update names the document, its current version
                                            // and type, and carries the field definitions and
                                            // group definitions read at the start so the service
                                            // can match the data arrays to them.
                                            duRequest.DatabaseID = new Guid(runDocRequest.DatabaseID);
                                            duRequest.Document = new DocumentResults();
                                            duRequest.Document.Documents = new Document[1];
                                            duRequest.Document.Documents[0] = new Document();
                                            duRequest.Document.Documents[0].DocumentID = new Guid(runDocRequest.DocumentID);
                                            duRequest.Document.Documents[0].FieldData = strOutput;
                                            duRequest.Document.Documents[0].FieldGroupData = fieldGroups;
                                            // ID is the version ID held in the request, which
                                            // earlier updates of this item may already have
                                            // replaced with a newer one.
                                            duRequest.Document.Documents[0].ID = new Guid(runDocRequest.ID);
                                            duRequest.Document.FieldGroups = fieldGroupsDef;
                                            // Field definitions and group definitions are the ones
                                            // read when the item started; only the data arrays
                                            // change between actions.
                                            duRequest.Document.Fields = fields;
                                            duRequest.Document.TypeID = new Guid(runDocRequest.DocTypeID);
                                            // Gives this remote call its own count of five
                                            // re-authentication attempts.
                                            iRetryCount = 0;
                                            if (bLog) doTemp.Indent(1);
                                            do
                                            {
                                                bError = false;
                                                // User info is read again on every pass, so a token
                                                // refreshed in the previous pass is used.
                                                duRequest.UserInfo = rpTemp.GetUserInfo();
                                                DocumentUpdateResponse duResponse = wsTemp.DocumentUpdateJSONProxy(duRequest);
                                                // On success the response's version ID, field data,
                                                // group data and modified date become the item's
                                                // current values.
                                                if (duResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    // fix and assign the returned field group data
                                                    fieldGroups = wsTemp.FBFixFieldGroupData(duResponse.Document.Documents[0].FieldGroupData);
                                                    // The update returns a new version ID; storing it in
                                                    // the request makes later actions of this item, such
                                                    // as Document Move, Security Policy Change or
                                                    // Capture Template, work on the updated version.
                                                    runDocRequest.ID = duResponse.Document.Documents[0].ID.ToString();
                                                    // Field data and tags are refreshed from the
                                                    // response, so later conditions, tags and field
                                                    // updates start from what was stored.
                                                    strFieldData = duResponse.Document.Documents[0].FieldData;
                                                    tagReplace.FieldTags.FieldData = duResponse.Document.Documents[0].FieldData;
                                                    tagReplace.DocumentTags.DocumentVersionID = duResponse.Document.Documents[0].ID.ToString();
                                                    tagReplace.DocumentTags.DateModified = duResponse.Document.Documents[0].DateModified;
                                                    WebflowService.PopulateURLTags(tagReplace);
                                                    // Logged only after the item's state has been
                                                    // refreshed from the response.
                                                    if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);

                                                }
                                                else if (duResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    // bError keeps the do-while going. Example: five
                                                    // consecutive "1" results give five refreshes; a
                                                    // sixth "1" fails the iRetryCount < 5 test and is
                                                    // handled by the error branch below.
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        // Any other result code, and a sixth expired-token
                                                        // result, land here; bError stays false, so the loop
                                                        // ends after this pass.
                                                        bFirstTryError = true;
                                                    }

                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + duResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + duResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);
                                            if (bLog) doTemp.UnIndent(1);
                                        }
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Document Move")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].FolderDefinition.FolderRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // document move action, validate first
                                        if (!bDocument)
                                        {
                                            //skip it
                                            if (bLog)
                                            {
                                                // Document Move needs a document version, so other
                                                // item types are only logged as invalid and the move
                                                // is not attempted.
                                                doTemp.Indent(1);
                                                doTemp.LogError(string.Format("Action is invalid for item of type {0}", runDocRequest.ItemType.ToString()), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.UnIndent(1);
                                            }
                                        }
                                        else
                                        {
                                            // determine the new folder id
                                            Guid gFolder = new Guid(arTempRule.RuleDefinition[iTemp2].FolderDefinition.FolderRuleStartFolderID);
                                            // Without an additional path the document moves
                                            // straight into the configured start folder of the
                                            // target database.
                                            if (arTempRule.RuleDefinition[iTemp2].FolderDefinition.FolderRuleAdditionalFolderPath.Length > 0)
                                            {
                                                // The path may contain tags and separates folder
                                                // names with backslashes. Example:
                                                // "\Invoices\North\" is trimmed to "Invoices\North"
                                                // and split into "Invoices" and "North"; a path that
                                                // becomes empty after replacement yields one empty
                                                // name.
                                                string strPath = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].FolderDefinition.FolderRuleAdditionalFolderPath,
                                                    tagReplace, true, true);
                                                strPath = strPath.TrimEnd(new char[] { '\\' });
                                                strPath = strPath.TrimStart(new char[] { '\\' });
                                                string[] strPathParts = strPath.Split(new char[] { '\\' });
                                                // The folder list is requested from the target
                                                // database, starting at the configured start folder,
                                                // and is used to walk down the path one part at a
                                                // time.
                                                FolderGetListRequest flRequest = new FolderGetListRequest();
                                                flRequest.DatabaseId = new Guid(arTempRule.RuleDefinition[iTemp2].FolderDefinition.FolderRuleNewDatabaseID);
                                                flRequest.FolderId = gFolder;
                                                iRetryCount = 0;
                                                if (bLog) doTemp.Indent(1);
                                                do
                                                {
                                                    // Reset at the top of each pass, so only the
                                                    // expired-token branch can make the loop repeat.
                                                    bError = false;
                                                    flRequest.UserInfo = rpTemp.GetUserInfo();
                                                    FolderGetListRespond flResponse = wsTemp.FolderGetListJSONProxy(flRequest);
                                                    // On success the walk resolves each path part in
                                                    // turn, creating the ones that are missing; gFolder
                                                    // ends as the ID of the deepest folder reached.
                                                    if (flResponse.ResultInfo.ResultCode == "0")
                                                    {
                                                        // If the service returns no folders, the walk is
                                                        // skipped, gFolder stays the start folder, and the
                                                        // move goes there.
                                                        if (flResponse.Folders != null && flResponse.Folders.Length > 0)
                                                        {
                                                            // The first returned folder is taken as the start
                                                            // folder; its Folders list holds the children
                                                            // searched for the first path part.
                                                            Folder flParentFolder = flResponse.Folders[0];

                                                            //go through the list to see if the folder exists.
                                                            for (int iPathPart = 0; iPathPart < strPathParts.Length; iPathPart++)
                                                            {
                                                                bool bFolderExists = false;
                                                                if (flParentFolder.Folders != null)
                                                                {
                                                                    // Children are compared by name case-insensitively
                                                                    // through ToLower; the first match becomes the new
                                                                    // parent and the search descends one level.
                                                                    for (int iTemp3 = 0; iTemp3 < flParentFolder.Folders.Length; iTemp3++)
                                                                    {
                                                                        if (flParentFolder.Folders[iTemp3].Name.ToLower() == strPathParts[iPathPart].ToLower())
                                                                        {
                                                                            bFolderExists = true;
                                                                            flParentFolder = flParentFolder.Folders[iTemp3];
                                                                            break;
                                                                        }
                                                                    }
                                                                }

                                                                // create the folder since it does not exist
                                                                if (!bFolderExists)
                                                                {
                                                                    // A missing part is created under the current parent
                                                                    // in the target database, with an empty description,
                                                                    // the parent's security policy and an inherited
                                                                    // storage location.
                                                                    FolderCreateRequest fcrCreateReq = new FolderCreateRequest();
                                                                    fcrCreateReq.DatabaseID = new Guid(arTempRule.RuleDefinition[iTemp2].FolderDefinition.FolderRuleNewDatabaseID);
                                                                    fcrCreateReq.ParentFolderID = flParentFolder.ID;
                                                                    fcrCreateReq.FolderInfo = new Folder();
                                                                    fcrCreateReq.FolderInfo.Name = strPathParts[iPathPart];
                                                                    fcrCreateReq.FolderInfo.Description = "";
                                                                    fcrCreateReq.FolderInfo.SecurityPolicyID = flParentFolder.SecurityPolicyID;
                                                                    fcrCreateReq.FolderInfo.StorageLocationIsInherited = true;
                                                                    // Gives the create call its own count of five
                                                                    // re-authentication attempts.
                                                                    iRetryCount = 0;
                                                                    do
                                                                    {
                                                                        bError = false;
                                                                        fcrCreateReq.UserInfo = rpTemp.GetUserInfo();
                                                                        FolderCreateResponse fcrCreateResp = wsTemp.FolderCreateJSONProxy(fcrCreateReq);
                                                                        // The created folder becomes the parent for the next
                                                                        // path part, and its ID becomes gFolder once this
                                                                        // part is finished.
                                                                        if (fcrCreateResp.ResultInfo.ResultCode == "0")
                                                                        {
                                                                            //assign the new parent
                                                                            flParentFolder = fcrCreateResp.FolderInfo;
                                                                           
                                                                        }
                                                                        else if (fcrCreateResp.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                                        {
                                                                            bError = true;
                                                                            iRetryCount = iRetryCount + 1;
                                                                            rpTemp.UpdateAuthenticationToken();
                                                                            if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        }
                                                                        else
                                                                        {
                                                                            // error occurred, determine if we should stop processing
                                                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                                            {
                                                                                // If the create fails, flParentFolder stays at the
                                                                                // last folder that exists, so the remaining parts
                                                                                // are matched or created beneath it, and the move
                                                                                // below still runs to that folder; bFirstTryError
                                                                                // only takes effect at the next scan check.
                                                                                bFirstTryError = true;
                                                                            }

                                                                           
                                                                            if (bLog)
                                                                            {
                                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                doTemp.LogError("* Error Message: " + fcrCreateResp.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                doTemp.LogError("* Error Detail: " + fcrCreateResp.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                            }
                                                                        }
                                                                    } while (bError);
                                                                }
                                                                //assign the folder id to the parent folder id
                                                                gFolder = flParentFolder.ID;
                                                            }
                                                        }
                                                    }
                                                    else if (flResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                    {
                                                        bError = true;
                                                        iRetryCount = iRetryCount + 1;
                                                        rpTemp.UpdateAuthenticationToken();
                                                        if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                    else
                                                    {
                                                        // error occurred, determine if we should stop processing
                                                        if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                        {
                                                            // A failed folder list leaves gFolder at the start
                                                            // folder, and the move below still runs to it.
                                                            bFirstTryError = true;
                                                        }

                                                        
                                                        if (bLog)
                                                        {
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Error Message: " + flResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Error Detail: " + flResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        }
                                                    }
                                                } while (bError);
                                                if (bLog) doTemp.UnIndent(1);
                                            }

                                            // build the document move request and keep sending the results until the token is good
                                            DocumentMoveRequest dmRequest = new DocumentMoveRequest();
                                            dmRequest.DatabaseID = new Guid(runDocRequest.DatabaseID);
                                            // Only the current version ID is moved, from the
                                            // source database given by the request to the target
                                            // database and the folder resolved above.
                                            dmRequest.VersionIDs = new Guid[] { new Guid(runDocRequest.ID) };
                                            dmRequest.NewDatabaseID = new Guid(arTempRule.RuleDefinition[iTemp2].FolderDefinition.FolderRuleNewDatabaseID);
                                            dmRequest.NewParentFolderID = gFolder;
                                            iRetryCount = 0;
                                            if (bLog) doTemp.Indent(1);
                                            do
                                            {
                                                // The nested loops inside the success branch reuse
                                                // bError and iRetryCount; each ends with bError
                                                // false, so this move loop does not run the move a
                                                // second time.
                                                bError = false;
                                                dmRequest.UserInfo = rpTemp.GetUserInfo();
                                                DocumentMoveResponse dmResponse = wsTemp.DocumentMoveJSONProxy(dmRequest);
                                                if (dmResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);

                                                    // update the database name in the tags if the database changed
                                                    if (runDocRequest.DatabaseID != dmRequest.NewDatabaseID.ToString())
                                                    {
                                                        // The request's DatabaseID is switched to the target
                                                        // before the name lookup, so later actions of this
                                                        // item address the document in its new database. The
                                                        // test compares strings against Guid.ToString's
                                                        // lowercase hyphenated form, so the same database
                                                        // written differently also takes this branch, which
                                                        // only refreshes the name and ID tags.
                                                        runDocRequest.DatabaseID = dmRequest.NewDatabaseID.ToString();
                                                        // The database list is fetched to find the target's
                                                        // display name for the Database tag.
                                                        DatabaseGetListRequest dgRequest = new DatabaseGetListRequest();
                                                        iRetryCount = 0;
                                                        do
                                                        {
                                                            bError = false;
                                                            dgRequest.UserInfo = rpTemp.GetUserInfo();
                                                            DatabaseGetListRespond dgResponse = wsTemp.DatabaseGetListJSONProxy(dgRequest);
                                                            if (dgResponse.ResultInfo.ResultCode == "0")
                                                            {
                                                                // If the target ID is not in the list, the Database
                                                                // tag keeps the old name while the DatabaseID tag is
                                                                // still updated below.
                                                                for (int iDatabase = 0; iDatabase < dgResponse.Databases.Length; iDatabase++)
                                                                {
                                                                    if (dmRequest.NewDatabaseID == dgResponse.Databases[iDatabase].ID)
                                                                    {
                                                                        tagReplace.DocumentTags.Database = dgResponse.Databases[iDatabase].Name;
                                                                        break;
                                                                    }
                                                                }
                                                                tagReplace.DocumentTags.DatabaseID = dmRequest.NewDatabaseID.ToString();
                                                            }
                                                            else if (dgResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                            {
                                                                bError = true;
                                                                iRetryCount = iRetryCount + 1;
                                                                rpTemp.UpdateAuthenticationToken();
                                                                if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            }
                                                            else
                                                            {
                                                                // error occurred, determine if we should stop processing
                                                                if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                                {
                                                                    bFirstTryError = true;
                                                                }

                                                                if (bLog)
                                                                {
                                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    doTemp.LogError("* Error Message: " + dgResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    doTemp.LogError("* Error Detail: " + dgResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                }
                                                            }
                                                        } while (bError);
                                                    }

                                                    // get a new copy of the document version with the updated version now
                                                    DocumentGetRequest dgvRequest = new DocumentGetRequest();
                                                    // The version is read again from the target
                                                    // database, so the field data, group data and
                                                    // modified date used by later actions come from the
                                                    // moved document.
                                                    dgvRequest.DatabaseID = dmRequest.NewDatabaseID;
                                                    dgvRequest.VersionID = new Guid(runDocRequest.ID);   
                                                    iRetryCount = 0;
                                                    do
                                                    {
                                                        bError = false;
                                                        dgvRequest.UserInfo = rpTemp.GetUserInfo();
                                                        DocumentGetResponse dgvResponse = wsTemp.DocumentGetJSONProxy(dgvRequest);
                                                        if (dgvResponse.ResultInfo.ResultCode == "0")
                                                        {
                                                            // fix our fieldgroup data.
                                                            fieldGroups = wsTemp.FBFixFieldGroupData(dgvResponse.Document.Documents[0].FieldGroupData);
                                                            strFieldData = dgvResponse.Document.Documents[0].FieldData;
                                                            tagReplace.FieldTags.FieldData = dgvResponse.Document.Documents[0].FieldData;
                                                            tagReplace.DocumentTags.DateModified = dgvResponse.Document.Documents[0].DateModified;
                                                            WebflowService.PopulateURLTags(tagReplace);
                                                        }
                                                        else if (dgvResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                        {
                                                            // Same expired-token retry as the other loops; the
                                                            // re-read gets its own counter because iRetryCount
                                                            // was reset just before it.
                                                            bError = true;
                                                            iRetryCount = iRetryCount + 1;
                                                            rpTemp.UpdateAuthenticationToken();
                                                            if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        }
                                                        else
                                                        {
                                                            // error occurred, determine if we should stop processing
                                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                            {
                                                                bFirstTryError = true;
                                                            }                          
                                                            
                                                            if (bLog)
                                                            {
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Error Message: " + dgvResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Error Detail: " + dgvResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            }
                                                        }
                                                    } while (bError);   
                                                }
                                                else if (dmResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        // A failed move leaves the request's database and
                                                        // version IDs unchanged, so later actions still
                                                        // address the document where it was.
                                                        bFirstTryError = true;
                                                    }

                                                    
                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + dmResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + dmResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);   
                                            
                                            if (bLog) doTemp.UnIndent(1);
                                        }
                                    }

                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Program Execute")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // build the process request
                                        ExternalProcess extProgram = new ExternalProcess();
                                        // The program path may contain tags; it is checked with
                                        // File.Exists before any quoting, so the check sees the
                                        // plain path.
                                        string strFile = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRulePath,
                                            tagReplace, true, true);
                                        if (bLog) doTemp.Indent(1);
                                        if (File.Exists(strFile))
                                        {

                                            // If the filename has a space in the path and the file is in quotes the process will break when trying to launch the process
                                            if (strFile.Contains(' '))
                                            {
                                                // Quotes are added only when the path contains a
                                                // space, after the existence check has passed.
                                                strFile = "\"" + strFile + "\"";
                                            }

                                            extProgram.strFileName = strFile;
                                            extProgram.strArguments = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRuleArguments,
                                                tagReplace, true, true);
                                            // The program runs under the account from the matching
                                            // program action settings, without shell execute and
                                            // with a hidden window.
                                            extProgram.bUseCredentials = true;
                                            extProgram.bUseShellExecute = false;
                                            extProgram.bHideWindow = true;
                                            // The settings list is fetched for every Program
                                            // Execute action, with an empty DocType.
                                            WebflowGetAllProgramActionsJSONRequest gpsRequest = new WebflowGetAllProgramActionsJSONRequest();
                                            gpsRequest.DocType = "";
                                            iRetryCount = 0;
                                            do
                                            {
                                                bError = false;
                                                // This request takes its user info through
                                                // FBConvertUserInfo, which builds a new instance
                                                // holding six copied properties.
                                                gpsRequest.UserInfo = FBConvertUserInfo(rpTemp.GetUserInfo());
                                                WebflowGetAllProgramActionsJSONResponse gpsResponse = wsTemp.WebflowGetAllProgramActionsJSON(gpsRequest);
                                                if (gpsResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    // If no setting's name equals the rule's program
                                                    // name, paTemp stays a default instance and the
                                                    // account values below are whatever that default
                                                    // holds.
                                                    ProgramActionSettings paTemp = new ProgramActionSettings();
                                                    for (int iSetting = 0; iSetting <= gpsResponse.PASettings.Length - 1; iSetting++)
                                                    {
                                                        if (arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRuleName == gpsResponse.PASettings[iSetting].strName)
                                                        {
                                                            paTemp = gpsResponse.PASettings[iSetting];
                                                            break;
                                                        }
                                                    }

                                                    // A Local account is passed with an empty domain;
                                                    // any other account type uses the configured domain.
                                                    if (paTemp.strAccountType == "Local")
                                                    {
                                                        extProgram.strDomain = "";
                                                    }
                                                    else
                                                    {
                                                        extProgram.strDomain = paTemp.strAccountDomain;
                                                    }
                                                    extProgram.strUserName = paTemp.strAccountUser;
                                                    extProgram.strPassword = paTemp.strAccountPass;

                                                    // Only the exact lowercase string "true" turns on
                                                    // waiting. Without it, iWaitTime and bKillAfterWait
                                                    // keep whatever ExternalProcess starts with.
                                                    if (arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRuleWaitForExit == "true")
                                                    {
                                                        if (arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRuleWaitForExitTimeout.Length > 0)
                                                        {
                                                            // Convert.ToInt32 and Convert.ToBoolean throw
                                                            // FormatException on text they cannot parse; such an
                                                            // exception reaches the outer catch and ends the
                                                            // whole item.
                                                            extProgram.iWaitTime = Convert.ToInt32(arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRuleWaitForExitTimeout);
                                                            extProgram.bKillAfterWait = Convert.ToBoolean(arTempRule.RuleDefinition[iTemp2].ProgramDefinition.ProgramRuleKillAfterWait);
                                                        }
                                                        else
                                                        {
                                                            // An empty timeout gives a wait time of -1 and turns
                                                            // off killing after the wait.
                                                            extProgram.iWaitTime = -1;
                                                            extProgram.bKillAfterWait = false;
                                                        }
                                                    }

                                                    if (bLog)
                                                    {
                                                        // The indent is stepped back for this line so the
                                                        // start message lines up with the action header,
                                                        // then restored.
                                                        doTemp.UnIndent(1);
                                                        doTemp.LogError("Starting external program: " + strFile, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.Indent(1);
                                                    }
                                                    // Start is reached only on the success branch of the
                                                    // settings fetch, so the program is started once per
                                                    // action; an exception it throws goes to the outer
                                                    // catch and ends the item.
                                                    extProgram.Start();
                                                    if (bLog) doTemp.LogError("Successfuly started", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else if (gpsResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        bFirstTryError = true;
                                                    }

                                                    
                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + gpsResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + gpsResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);
                                        }
                                        else
                                        {
                                            // error occurred, determine if we should stop processing
                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                            {
                                                // A missing program file is treated like a failed
                                                // service call, so stop-on-error applies to it as
                                                // well.
                                                bFirstTryError = true;
                                            }

                                            
                                            if (bLog)
                                            {
                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Error Message: File not found", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Error Detail: Program file not found to execute - " + strFile, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            }
                                        }
                                        if (bLog) doTemp.UnIndent(1);
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Script Execute")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // build the process request
                                        ExternalProcess extScript = new ExternalProcess();
                                        // Scripts are launched through wscript.exe; the script
                                        // path, the batch switch and the parameters together form
                                        // its argument string.
                                        extScript.strFileName = "wscript.exe";
                                        string strFile = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleScriptFileName,
                                            tagReplace, true, true);
                                        if (bLog) doTemp.Indent(1);
                                        // Existence is checked on the tag-replaced path before
                                        // quoting, as for programs.
                                        if (File.Exists(strFile))
                                        {

                                            // If the filename has a space in the path and the file is in quotes the process will break when trying to launch the process.
                                            if (strFile.Contains(' '))
                                            {
                                                strFile = "\"" + strFile + "\"";
                                            }

                                            // The //B switch runs wscript in batch mode, which
                                            // keeps script errors and prompts from being
                                            // displayed.
                                            strFile = strFile + " //B";
                                            string strScriptParam = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleScriptParameters,
                                                tagReplace, true, true);
                                            // Parameters are appended after a space only when the
                                            // tag-replaced parameter text is not empty. Example:
                                            // path C:\Scripts\run.vbs with parameters "a b" gives
                                            // the arguments C:\Scripts\run.vbs //B a b.
                                            if (strScriptParam.Length > 0)
                                            {
                                                strFile = strFile + " " + strScriptParam;
                                            }
                                            extScript.strArguments = strFile;
                                            // Same launch settings as Program Execute: account
                                            // credentials, no shell execute, hidden window.
                                            extScript.bUseCredentials = true;
                                            extScript.bUseShellExecute = false;
                                            extScript.bHideWindow = true;
                                            WebflowGetAllScriptActionsJSONRequest gpsRequest = new WebflowGetAllScriptActionsJSONRequest();
                                            gpsRequest.DocType = "";
                                            iRetryCount = 0;
                                            do
                                            {
                                                bError = false;
                                                gpsRequest.UserInfo = FBConvertUserInfo(rpTemp.GetUserInfo());
                                                WebflowGetAllScriptActionsJSONResponse gpsResponse = wsTemp.WebflowGetAllScriptActionsJSON(gpsRequest);
                                                if (gpsResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    // Looked up by the rule's script name; with no match
                                                    // the default ScriptActionSettings instance is used.
                                                    ScriptActionSettings saTemp = new ScriptActionSettings();
                                                    for (int iSetting = 0; iSetting <= gpsResponse.SASettings.Length - 1; iSetting++)
                                                    {
                                                        if (arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleName == gpsResponse.SASettings[iSetting].strName)
                                                        {
                                                            saTemp = gpsResponse.SASettings[iSetting];
                                                            break;
                                                        }
                                                    }
                                                    // As for programs, a Local account runs with an
                                                    // empty domain.
                                                    if (saTemp.strAccountType == "Local")
                                                    {
                                                        extScript.strDomain = "";
                                                    }
                                                    else
                                                    {
                                                        extScript.strDomain = saTemp.strAccountDomain;
                                                    }
                                                    extScript.strUserName = saTemp.strAccountUser;
                                                    extScript.strPassword = saTemp.strAccountPass;

                                                    // Waiting follows the Program Execute rules: exact
                                                    // "true", an integer timeout, or -1 when the timeout
                                                    // is empty.
                                                    if (arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleWaitForExit == "true")
                                                    {
                                                        if (arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleWaitForExitTimeout.Length > 0)
                                                        {
                                                            extScript.iWaitTime = Convert.ToInt32(arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleWaitForExitTimeout);
                                                            extScript.bKillAfterWait = Convert.ToBoolean(arTempRule.RuleDefinition[iTemp2].ScriptDefinition.ScriptRuleKillAfterWait);
                                                        }
                                                        else
                                                        {
                                                            extScript.iWaitTime = -1;
                                                            extScript.bKillAfterWait = false;
                                                        }
                                                    }

                                                    if (bLog)
                                                    {
                                                        doTemp.UnIndent(1);
                                                        doTemp.LogError("Starting external script: " + strFile, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.Indent(1);
                                                    }
                                                    // Started once, on the success branch of the
                                                    // settings fetch; a thrown exception reaches the
                                                    // outer catch.
                                                    extScript.Start();
                                                    if (bLog) doTemp.LogError("Successfuly started", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else if (gpsResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        bFirstTryError = true;
                                                    }

                                                   
                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + gpsResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + gpsResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);
                                        }
                                        else
                                        {
                                            // error occurred, determine if we should stop processing
                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                            {
                                                bFirstTryError = true;
                                            }

                                           
                                            if (bLog)
                                            {
                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Error Message: File not found", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Error Detail: Script file not found to execute - " + strFile, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            }
                                        }
                                        if (bLog) doTemp.UnIndent(1);
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Step Execute")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].StepExecuteDefinition.StepExecuteRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // Runs another configured step synchronously inside this
                                        // item: ProcessStepExecute runs that step's query and
                                        // calls back into ProcessScheduledItem for the results,
                                        // passing the current indent level and the same
                                        // executedSteps set.
                                        ProcessStepExecute(arTempRule.RuleDefinition[iTemp2].StepExecuteDefinition, tagReplace, bLog, runDocRequest.LogName, runDocRequest.LogPath, doTemp.GetIndentLevel(), executedSteps);

                                        // Failures inside the nested items are caught and logged
                                        // by their own calls and do not set bFirstTryError here;
                                        // an exception thrown by ProcessStepExecute itself reaches
                                        // this method's outer catch.
                                        if (bLog) doTemp.LogError("Step Execute Complete", runDocRequest.LogName, runDocRequest.LogPath, false);

                                        //done doing the step
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "SQL Command")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].SQLDefinition.SQLRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // The SQL action first looks up its named settings, then
                                        // sends the tag-replaced connection details and statement
                                        // to the SQL command service.
                                        WebflowSQLServerCommandJSONRequest wsqlRequest = new WebflowSQLServerCommandJSONRequest();
                                        WebflowGetAllSQLCommandActionsJSONRequest gasqlRequest = new WebflowGetAllSQLCommandActionsJSONRequest();
                                        gasqlRequest.DocType = "";
                                        iRetryCount = 0;
                                        if (bLog) doTemp.Indent(1);
                                        do
                                        {
                                            bError = false;
                                            gasqlRequest.UserInfo = FBConvertUserInfo(rpTemp.GetUserInfo());
                                            WebflowGetAllSQLCommandActionsJSONResponse gasqlResponse = wsTemp.WebflowGetAllSQLCommandActionsJSON(gasqlRequest);
                                            if (gasqlResponse.ResultInfo.ResultCode == "0")
                                            {
                                                SQLCommandActionSettings sqlTemp = new SQLCommandActionSettings();
                                                // Settings are matched by the rule's SQL name; with
                                                // no match the default SQLCommandActionSettings
                                                // instance is used.
                                                for (int iSetting = 0; iSetting <= gasqlResponse.SQLSettings.Length - 1; iSetting++)
                                                {
                                                    if (arTempRule.RuleDefinition[iTemp2].SQLDefinition.SQLRuleName == gasqlResponse.SQLSettings[iSetting].strName)
                                                    {
                                                        sqlTemp = gasqlResponse.SQLSettings[iSetting];
                                                        break;
                                                    }
                                                }
                                                // Server, database, user, password, custom
                                                // connection string and statement may all contain
                                                // tags and are replaced before sending; AuthType is
                                                // passed as stored.
                                                wsqlRequest.AuthType = sqlTemp.strSQLAuthType;
                                                wsqlRequest.Server = wsTemp.ReplaceAllTags(sqlTemp.strSQLServer, tagReplace, true, true);
                                                wsqlRequest.Database = wsTemp.ReplaceAllTags(sqlTemp.strSQLDatabase, tagReplace, true, true);
                                                wsqlRequest.User = wsTemp.ReplaceAllTags(sqlTemp.strSQLUser, tagReplace, true, true);
                                                wsqlRequest.Password = wsTemp.ReplaceAllTags(sqlTemp.strSQLPassword, tagReplace, true, true);
                                                wsqlRequest.CustomConnectionString = wsTemp.ReplaceAllTags(sqlTemp.strSQLCustomConnectionString, tagReplace, true, true);
                                                wsqlRequest.CommandStatement = wsTemp.ReplaceAllTags(sqlTemp.strSQLStatement, tagReplace, true, true);
                                                // SettingsName is sent empty; the connection values
                                                // themselves travel in the request.
                                                wsqlRequest.SettingsName = "";
                                                // The command call gets its own retry count; when
                                                // its loop ends bError is false, so the enclosing
                                                // settings loop ends as well.
                                                iRetryCount = 0;
                                                do
                                                {
                                                    bError = false;
                                                    wsqlRequest.UserInfo = rpTemp.GetUserInfo();
                                                    WebflowSQLServerCommandJSONResponse wsqlResponse = wsTemp.WebflowSQLServerCommandJSON(wsqlRequest);
                                                    if (wsqlResponse.ResultInfo.ResultCode == "0")
                                                    {
                                                        if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);

                                                    }
                                                    else if (wsqlResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                    {
                                                        bError = true;
                                                        iRetryCount = iRetryCount + 1;
                                                        rpTemp.UpdateAuthenticationToken();
                                                        if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                    else
                                                    {
                                                        // error occurred, determine if we should stop processing
                                                        if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                        {
                                                            bFirstTryError = true;
                                                        }

                                                        
                                                        if (bLog)
                                                        {
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Error Message: " + wsqlResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Error Detail: " + wsqlResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        }
                                                    }
                                                } while (bError);
                                            }
                                            else if (gasqlResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                            {
                                                bError = true;
                                                iRetryCount = iRetryCount + 1;
                                                rpTemp.UpdateAuthenticationToken();
                                                if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            }
                                            else
                                            {
                                                // error occurred, determine if we should stop processing
                                                if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                {
                                                    bFirstTryError = true;
                                                }

                                               
                                                if (bLog)
                                                {
                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("* Error Message: " + gasqlResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("* Error Detail: " + gasqlResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                            }
                                        } while (bError);
                                        if (bLog) doTemp.UnIndent(1);
                                    }

                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Document Delete")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].DeleteDefinition.DocumentDeleteRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // document delete action, validate first
                                        if (!bDocument)
                                        {
                                            //skip it
                                            if(bLog)
                                            {
                                                // Deletion needs document IDs, so other item types
                                                // are only logged as invalid.
                                                doTemp.Indent(1);
                                                doTemp.LogError(string.Format("Action is invalid for item of type {0}", runDocRequest.ItemType.ToString()), runDocRequest.LogName, runDocRequest.LogPath, false); 
                                                doTemp.UnIndent(1);
                                            }
                                        }
                                        else
                                        {
                                            // One delete entry naming the database and the
                                            // document ID, not the version ID, from the request.
                                            DocumentDeleteRequest dlRequest = new DocumentDeleteRequest();
                                            dlRequest.DocumentDeleteList = new DocumentDeleteList[1];
                                            dlRequest.DocumentDeleteList[0] = new DocumentDeleteList();
                                            dlRequest.DocumentDeleteList[0].DatabaseID = new Guid(runDocRequest.DatabaseID);
                                            dlRequest.DocumentDeleteList[0].DocumentID = new Guid(runDocRequest.DocumentID);
                                            iRetryCount = 0;
                                            if (bLog) doTemp.Indent(1);
                                            do
                                            {
                                                bError = false;
                                                dlRequest.UserInfo = rpTemp.GetUserInfo();
                                                DocumentDeleteResponse dlResponse = wsTemp.DocumentDeleteJSONProxy(dlRequest);
                                                if (dlResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else if (dlResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        bFirstTryError = true;
                                                    }

                                                   
                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + dlResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + dlResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);
                                            if (bLog) doTemp.UnIndent(1);
                                        }
                                    }

                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Data Export")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // perform our input and output segment tasks here
                                        string strDomain = "";
                                        string strPath = "";
                                        System.Collections.ArrayList alTemp = new System.Collections.ArrayList();
                                        FileStream fsTemp = null;
                                        StreamWriter swTemp = null;
                                        WebflowGetAllDataExportActionsJSONRequest gsdeRequest = new WebflowGetAllDataExportActionsJSONRequest();
                                        gsdeRequest.DocType = "";
                                        iRetryCount = 0;
                                        if (bLog) doTemp.Indent(1);
                                        do
                                        {
                                            bError = false;
                                            gsdeRequest.UserInfo = FBConvertUserInfo(rpTemp.GetUserInfo());
                                            WebflowGetAllDataExportActionsJSONResponse gsdeResponse = wsTemp.WebflowGetAllDataExportActionsJSON(gsdeRequest);
                                            if (gsdeResponse.ResultInfo.ResultCode == "0")
                                            {
                                                DataExportActionSettings deTemp = new DataExportActionSettings();
                                                // Settings are matched by the rule's export name;
                                                // with no match the default DataExportActionSettings
                                                // instance is used.
                                                for (int iSetting = 0; iSetting <= gsdeResponse.DESettings.Length - 1; iSetting++)
                                                {
                                                    if (arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleName == gsdeResponse.DESettings[iSetting].strName)
                                                    {
                                                        deTemp = gsdeResponse.DESettings[iSetting];
                                                        break;
                                                    }
                                                }
                                                // Unlike Program and Script Execute, a Local account
                                                // here uses the machine name as its domain for
                                                // impersonation.
                                                if (deTemp.strAccountType == "Local")
                                                {
                                                    strDomain = System.Environment.MachineName;
                                                }
                                                else
                                                {
                                                    strDomain = deTemp.strAccountDomain;
                                                }

                                                //we have to impersonate a windows user so we can access the defined unc path
                                                try
                                                {
                                                    string strImpError = "";
                                                    bool bNetImpErr = false;
                                                    bool bSysImpErr = false;
                                                    string strMinPermError = "";
                                                    string strMinPermDetError = "";
                                                    // The export account is impersonated before any file
                                                    // is touched, so paths are opened with its rights.
                                                    // The ref values receive the Windows error text and
                                                    // two flags that the permission check then
                                                    // interprets.
                                                    if (iuTemp.impersonateValidUser(deTemp.strAccountUser, strDomain, deTemp.strAccountPass,
                                                        ref strImpError, ref bNetImpErr, ref bSysImpErr))
                                                    {
                                                        //impersonation was successfull, check permissions
                                                        if (!wsTemp.MinimumPermissionsCheck(AuthenticationLevel.ANY, bNetImpErr, bSysImpErr, ref strMinPermError, ref strMinPermDetError))
                                                        {
                                                            if (bLog)
                                                            {
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Document And Data Export Impersonation Permission Level Failure - Running as Workflow Service Settings Windows Account", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Impersonation Failed.  User:" + strDomain + "\\" + deTemp.strAccountUser, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Error Message: " + strMinPermError, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Error Detail: " + strMinPermDetError, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //impersonation failed, log the error and process with the current user
                                                        if (bLog)
                                                        {
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Document And Data Export Impersonation Failure - Running as Workflow Service Settings Windows Account", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Impersonation Failed.  User:" + strDomain + "\\" + deTemp.strAccountUser, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Windows Error: " + strImpError, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        }
                                                    }

                                                    // figure out where to export the data export file to
                                                    string strDataExportFilename = "";
                                                    bool bDataExportFileNew = false;
                                                    // A data file is written only when a data file path
                                                    // is configured; document export below is controlled
                                                    // separately.
                                                    if (!string.IsNullOrEmpty(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDataFilePath))
                                                    {
                                                        // data file configured, create file or append the old one
                                                        string strPath2 = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDataFilePath, tagReplace, true, true);
                                                        if (!strPath2.EndsWith(@"\"))
                                                        {
                                                            strPath2 = strPath2 + @"\";
                                                        }
                                                        if (!Directory.Exists(strPath2))
                                                        {
                                                            Directory.CreateDirectory(strPath2);
                                                        }
                                                        // The file name is tag-replaced and then passed
                                                        // through ReplaceInvalidFileCharacters.
                                                        strDataExportFilename = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDataFileName, tagReplace, true, true);
                                                        strDataExportFilename = wsTemp.ReplaceInvalidFileCharacters(strDataExportFilename);
                                                        // A name that is empty or starts with a dot gets a
                                                        // 14-digit local timestamp (yyyyMMddHHmmss) in
                                                        // front. Example: ".csv" becomes the timestamp
                                                        // digits followed by ".csv"; an empty name becomes
                                                        // the timestamp alone.
                                                        if (strDataExportFilename.Length == 0 || strDataExportFilename.StartsWith("."))
                                                        {
                                                            // invalid file name, use the default file name
                                                            DateTime dtTemp = System.DateTime.Now;
                                                            strDataExportFilename = dtTemp.ToString("yyyyMMddHHmmss") + strDataExportFilename;
                                                        }

                                                        // first determine if the file already exists
                                                        bDataExportFileNew = false;
                                                        // bDataExportFileNew records whether the file
                                                        // existed before anything is opened; together with
                                                        // the mode it later decides whether the XML header
                                                        // and closing element are written.
                                                        if (!File.Exists(strPath2 + strDataExportFilename))
                                                        {
                                                            // file doesnt exist, must create new
                                                            bDataExportFileNew = true;
                                                        }

                                                        // if the file exists and is xml, read it in 
                                                        if (!bDataExportFileNew && strDataExportFilename.ToLower().EndsWith("xml"))
                                                        {
                                                            // open for read
                                                            StreamReader srTemp2 = new StreamReader(new FileStream(strPath2 + strDataExportFilename, FileMode.Open, FileAccess.Read, FileShare.Read));
                                                            // read all the lines into the array
                                                            string strTemp = "";
                                                            // An existing XML file is read completely into
                                                            // alTemp, line by line, and closed before it is
                                                            // reopened for writing.
                                                            while ((strTemp = srTemp2.ReadLine()) != null)
                                                            {
                                                                alTemp.Add(strTemp);
                                                            }
                                                            // close the file
                                                            srTemp2.Close();
                                                        }

                                                        // check if we have the type set to create, the file is written as new
                                                        // check if we have the type set to append, the file is appended or rewritten with its previous xml lines
                                                        switch (arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDataFileMode)
                                                        {
                                                            // Create, empty an existing file or create a new one
                                                            case "Create":
                                                                // Create: an existing file is truncated and a
                                                                // missing one is created; either way the flag
                                                                // becomes true, so an XML file gets a fresh header
                                                                // and the lines read into alTemp are not written
                                                                // back.
                                                                if (!bDataExportFileNew)
                                                                {
                                                                    fsTemp = new FileStream(strPath2 + strDataExportFilename, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
                                                                }
                                                                else
                                                                {
                                                                    fsTemp = new FileStream(strPath2 + strDataExportFilename, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite);
                                                                }
                                                                bDataExportFileNew = true;
                                                                break;
                                                            // Append, just open the file to append it
                                                            case "Append":
                                                                // Append: a new file or a non-XML file is opened in
                                                                // append mode, which creates it when absent; an
                                                                // existing XML file is truncated and rewritten from
                                                                // alTemp with the new lines inserted. Any other mode
                                                                // leaves fsTemp null, and the StreamWriter
                                                                // constructor then throws ArgumentNullException,
                                                                // which the export's catch logs.
                                                                if (bDataExportFileNew || !strDataExportFilename.ToLower().EndsWith("xml"))
                                                                {
                                                                    // file doesnt exist or isnt xml, append to the end of it
                                                                    fsTemp = new FileStream(strPath2 + strDataExportFilename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);                                                                    
                                                                }
                                                                else
                                                                {
                                                                    // file exists and is xml, empty it so the previous lines can be written back with the new ones
                                                                    fsTemp = new FileStream(strPath2 + strDataExportFilename, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
                                                                }
                                                               
                                                                break;
                                                        }
                                                        // The writer wraps whichever stream the mode opened;
                                                        // both are closed after the lines are written.
                                                        swTemp = new StreamWriter(fsTemp);
                                                    }

                                                    // figure out where to export the document to
                                                    string strTempPath = "";
                                                    string strDocumentFilename = "";
                                                    string strDocumentPath = "";
                                                    // Documents are exported only when the setting is
                                                    // non-empty and parses as true; Convert.ToBoolean
                                                    // throws FormatException for other text, which the
                                                    // export's catch logs.
                                                    if (!string.IsNullOrEmpty(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleExportDocuments) &&
                                                        Convert.ToBoolean(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleExportDocuments))
                                                    {
                                                        // The document path and file name are tag-replaced;
                                                        // the path gets a trailing backslash, and an empty
                                                        // file name falls back to the timestamp.
                                                        strTempPath = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDocumentFilePath, tagReplace, true, true);
                                                        if (!strTempPath.EndsWith(@"\"))
                                                        {
                                                            strTempPath = strTempPath + @"\";
                                                        }
                                                        strDocumentFilename = wsTemp.ReplaceAllTags(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDocumentFileName, tagReplace, true, true);
                                                        strDocumentFilename = wsTemp.ReplaceInvalidFileCharacters(strDocumentFilename);
                                                        if (strDocumentFilename.Length == 0)
                                                        {
                                                            // invalid file name, use the default file name
                                                            DateTime dtTemp = System.DateTime.Now;
                                                            // The call below receives the export type, folder,
                                                            // file name and the current database and version
                                                            // IDs; its return value fills the export path tags,
                                                            // split on "|" for the repeat tag.
                                                            strDocumentFilename = dtTemp.ToString("yyyyMMddHHmmss");
                                                        }

                                                        // determine where the document is supposed to go and what is supposed to happen to it
                                                        strDocumentPath = wsTemp.DocumentAndDataExportDocuments(
                                                            arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDocumentExportType,
                                                            strTempPath, strDocumentFilename, runDocRequest.DatabaseID, runDocRequest.ID, rpTemp.GetUserInfo());                                                        
                                                    }

                                                    // its time to write to the data export file
                                                    if (!string.IsNullOrEmpty(arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleDataFilePath))
                                                    {
                                                        // A new XML file starts with the XML declaration and
                                                        // the opening Data element; the matching closing
                                                        // element is written after the lines. The format
                                                        // definition is split on newline characters, and
                                                        // each line is written with its tags replaced.
                                                        if (bDataExportFileNew && strDataExportFilename.ToLower().EndsWith("xml"))
                                                        {
                                                            // create new xml output file 
                                                            swTemp.WriteLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                                                            swTemp.WriteLine(@"<Data>");
                                                        }

                                                        // get the contents the user wants to write to the file
                                                        string[] strOutput = arTempRule.RuleDefinition[iTemp2].DataExportDefinition.DataExportRuleFormatDefinition.Split(new string[] {"\n"},StringSplitOptions.None);

                                                        // go through each line to see if it contains the repeat block flag
                                                        // if we are building xml, the Export_File_Path needs to be in each line and inserted in each line
                                                        if (!bDataExportFileNew && strDataExportFilename.ToLower().EndsWith("xml"))
                                                        {
                                                            // first determine what the arraylist count needs to be reset to so we can insert new lines to the file.
                                                            for (int iLine = 0; iLine <= strOutput.Length - 1; iLine++)
                                                            {
                                                                // A line holding the repeat path tag is emitted once
                                                                // per "|"-separated path, each copy with that path
                                                                // in place of the tag. Example: paths "a|b" give two
                                                                // lines. Other lines get the whole path string in
                                                                // place of the single-path tag.
                                                                if (strOutput[iLine].Contains("**O:Repeat_Export_File_Path**"))
                                                                {
                                                                    string[] strOutTemp = strDocumentPath.Split(new string[]{"|"},StringSplitOptions.None);
                                                                    foreach(string strTemp in strOutTemp)
                                                                    {
                                                                        // replace the file path with the first one
                                                                        string strOut2 = strOutput[iLine].Replace("**O:Repeat_Export_File_Path**", strTemp);
                                                                        // New lines go in before the last line read from the
                                                                        // file, which in a file this code created is the
                                                                        // closing Data element. Example: with four stored
                                                                        // lines the first insert lands at index 3 and the
                                                                        // next again just before the same last line, so new
                                                                        // lines keep their order. An existing XML file with
                                                                        // no lines gives index -1, which ArrayList rejects
                                                                        // with an exception the export's catch logs.
                                                                        alTemp.Insert(alTemp.Count - 1, wsTemp.ReplaceAllTags(strOut2, tagReplace, true, true));
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // replace the file path with the first one
                                                                    strOutput[iLine] = strOutput[iLine].Replace("**O:Export_File_Path**", strDocumentPath);
                                                                    alTemp.Insert(alTemp.Count - 1, wsTemp.ReplaceAllTags(strOutput[iLine], tagReplace, true, true));
                                                                }                                                                
                                                            }

                                                            // now read all the previous lines and restore them
                                                            for (int iPrevLine = 0; iPrevLine <= alTemp.Count - 1; iPrevLine++)
                                                            {
                                                                // The whole file is rewritten from alTemp: the old
                                                                // lines, the new lines, then the old last line.
                                                                swTemp.WriteLine(alTemp[iPrevLine].ToString());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // just write out the configured data
                                                            for (int iLine = 0; iLine <= strOutput.Length - 1; iLine++)
                                                            {
                                                                // New files and non-XML files get the lines written
                                                                // directly in format order, with the same handling
                                                                // of the two path tags.
                                                                if (strOutput[iLine].Contains("**O:Repeat_Export_File_Path**"))
                                                                {
                                                                    string[] strOutTemp = strDocumentPath.Split(new string[] { "|" }, StringSplitOptions.None);
                                                                    for (int iTempReINT = 0; iTempReINT < strOutTemp.Length; iTempReINT++)
                                                                    {
                                                                        string strTemp = strOutTemp[iTempReINT];
                                                                        string strOut2 = strOutput[iLine].Replace("**O:Repeat_Export_File_Path**", strTemp);
                                                                        swTemp.WriteLine(wsTemp.ReplaceAllTags(strOut2, tagReplace, true, true));                                                                        
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    strOutput[iLine] = strOutput[iLine].Replace("**O:Export_File_Path**", strDocumentPath);
                                                                    swTemp.WriteLine(wsTemp.ReplaceAllTags(strOutput[iLine], tagReplace, true, true));
                                                                }
                                                            }
                                                        }
                                                       
                                                        if (bDataExportFileNew && strDataExportFilename.ToLower().EndsWith("xml"))
                                                        {
                                                            // close xml output document
                                                            swTemp.WriteLine(@"</Data>");
                                                        }
                                                        // close and write out the file
                                                        swTemp.Close();
                                                        // Both the writer and its stream are closed before
                                                        // impersonation ends.
                                                        fsTemp.Close();
                                                    }
                                                    // just in case the user created a unc path, stop impersonating for now in case they do something else not supported.
                                                    if (iuTemp.bImpersonating)
                                                    {
                                                        // stop impersonating
                                                        iuTemp.undoImpersonation();
                                                    }
                                                    // Logged after impersonation has been undone.
                                                    if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                catch (Exception err)
                                                {
                                                    // Any exception in the export, including file, parse
                                                    // and impersonation errors, ends impersonation first
                                                    // and is then treated like a failed action, so
                                                    // stop-on-error applies and otherwise the scan
                                                    // continues.
                                                    if (iuTemp.bImpersonating)
                                                    {
                                                        // stop impersonating
                                                        iuTemp.undoImpersonation();
                                                    }

                                                    
                                                    // error occured, log the error
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        bFirstTryError = true;
                                                    }

                                                    
                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Scheduled Step Document And Data Export Error", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + err.Message, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + err.StackTrace, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            }
                                            else if (gsdeResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                            {
                                                bError = true;
                                                iRetryCount = iRetryCount + 1;
                                                rpTemp.UpdateAuthenticationToken();
                                                if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            }
                                            else
                                            {
                                                // error occurred, determine if we should stop processing
                                                if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                {
                                                    bFirstTryError = true;
                                                }

                                               
                                                if (bLog)
                                                {
                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("* Error Message: " + gsdeResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("* Error Detail: " + gsdeResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                            }
                                        } while (bError);
                                        if (bLog) doTemp.UnIndent(1);
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Security Policy Change")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].SecurityPolicyDefinition.SecurityPolicyChangeRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // document security policy update action, validate first
                                        if (!bDocument)
                                        {
                                            //skip it
                                            if (bLog)
                                            {
                                                doTemp.Indent(1);
                                                doTemp.LogError(string.Format("Action is invalid for item of type {0}", runDocRequest.ItemType.ToString()), runDocRequest.LogName, runDocRequest.LogPath, false); 
                                                doTemp.UnIndent(1);
                                            }
                                        }
                                        else
                                        {
                                            // build the document update request and keep sending the results until the token is good
                                            DocumentPropertiesUpdateRequest dpuRequest = new DocumentPropertiesUpdateRequest();
                                            // The property update carries only the database, type,
                                            // version ID and new security policy ID of one
                                            // document.
                                            dpuRequest.DatabaseID = new Guid(runDocRequest.DatabaseID);
                                            dpuRequest.DocumentPropertiesResults = new DocumentResults();
                                            dpuRequest.DocumentPropertiesResults.DatabaseID = new Guid(runDocRequest.DatabaseID);
                                            dpuRequest.DocumentPropertiesResults.TypeID = new Guid(runDocRequest.DocTypeID);
                                            dpuRequest.DocumentPropertiesResults.Documents = new Document[1];
                                            dpuRequest.DocumentPropertiesResults.Documents[0] = new Document();
                                            dpuRequest.DocumentPropertiesResults.Documents[0].DatabaseID = new Guid(runDocRequest.DatabaseID);
                                            dpuRequest.DocumentPropertiesResults.Documents[0].ID = new Guid(runDocRequest.ID);
                                            // The policy GUID comes from the rule definition; a
                                            // value that is not a GUID throws FormatException into
                                            // the outer catch.
                                            dpuRequest.DocumentPropertiesResults.Documents[0].SecurityPolicyID = new Guid(arTempRule.RuleDefinition[iTemp2].SecurityPolicyDefinition.SecurityPolicyChangeRuleSecurityPolicyID);
                                            iRetryCount = 0;
                                            if (bLog) doTemp.Indent(1);
                                            do
                                            {
                                                bError = false;
                                                dpuRequest.UserInfo = rpTemp.GetUserInfo();
                                                DocumentPropertiesUpdateResponse dpuResponse = wsTemp.DocumentPropertiesUpdateJSONProxy(dpuRequest);
                                                if (dpuResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);

                                                }
                                                else if (dpuResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        bFirstTryError = true;
                                                    }

                                                   
                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + dpuResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + dpuResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);
                                            if (bLog) doTemp.UnIndent(1);
                                        }
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Database Lookup")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].DatabaseLookupDefinition.DatabaseLookupRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // document update action, validate first
                                        if (!bDocument)
                                        {
                                            //skip it
                                            if (bLog)
                                            {
                                                doTemp.Indent(1);
                                                doTemp.LogError(string.Format("Action is invalid for item of type {0}", runDocRequest.ItemType.ToString()), runDocRequest.LogName, runDocRequest.LogPath, false); 
                                                doTemp.UnIndent(1);
                                            }
                                        }
                                        else
                                        {
                                            // build the document update request and keep sending the results until the token is good
                                            // noticed a strange issue when testing if get and update were not within the same loop they could have a different token and fail
                                            DocumentTypeGetRequest dtgRequest = new DocumentTypeGetRequest();
                                            // The document type definition supplies the lookup
                                            // configuration and the field definitions used to find
                                            // which fields are mapped.
                                            dtgRequest.TypeID = new Guid(runDocRequest.DocTypeID);
                                            iRetryCount = 0;
                                            if (bLog) doTemp.Indent(1);
                                            do
                                            {
                                                bError = false;
                                                dtgRequest.UserInfo = FBConvertUserInfo(rpTemp.GetUserInfo());
                                                DocumentTypeGetResponse dtgResponse = wsTemp.DocumentTypeGetJSONProxy(dtgRequest);
                                                if (dtgResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    //lets get only the field id's that map on the database.
                                                    if (dtgResponse.Type.DatabaseLookup != null && dtgResponse.Type.DatabaseLookup.Mappings != null && dtgResponse.Type.DatabaseLookup.Mappings.Length > 0)
                                                    {
                                                        List<FieldDefinition> mappedFieldList = new List<FieldDefinition>();
                                                        // With UseSpecifiedMappedField only the field whose
                                                        // ID equals the rule's LookupFieldID is kept;
                                                        // otherwise every mapped field becomes a search key.
                                                        bool onlySelectedField = dtgResponse.Type.DatabaseLookup.SearchOptions == DatabaseLookupOptions.UseSpecifiedMappedField;
                                                        foreach (DatabaseLookupMapping mapping in dtgResponse.Type.DatabaseLookup.Mappings)
                                                        {
                                                            // A field counts as mapped when its DDID equals a
                                                            // mapping's DDID, and each match adds the definition
                                                            // to mappedFieldList. Example: two mappings matching
                                                            // the same field add it twice.
                                                            foreach (FieldDefinition def in dtgResponse.Type.Fields)
                                                            {
                                                                if (def.DDID == mapping.DDID)
                                                                {
                                                                    if (onlySelectedField) { if (arTempRule.RuleDefinition[iTemp2].DatabaseLookupDefinition.LookupFieldID != def.ID.ToString()) continue; }
                                                                    mappedFieldList.Add(def);
                                                                }
                                                            }

                                                        }

                                                        // With no mapped field the lookup is reported as a
                                                        // configuration error in the else branch.
                                                        if (mappedFieldList.Count >= 1)
                                                        {
                                                            DatabaseLookupValuesGetRequest dlvgRequest = new DatabaseLookupValuesGetRequest();
                                                            List<DatabaseLookupField> lidList = new List<DatabaseLookupField>();

                                                            string fieldValue = "";
                                                            // Search values come from the current field data by
                                                            // matching field IDs; strFieldData is read at the
                                                            // same index as fields, and empty values are left
                                                            // out of the search. A field listed twice in
                                                            // mappedFieldList adds two search entries.
                                                            for (int iField = 0; iField < fields.Length; iField++)
                                                            {
                                                                foreach (FieldDefinition def in mappedFieldList)
                                                                {
                                                                    if (fields[iField].ID == def.ID)
                                                                    {
                                                                        fieldValue = strFieldData[iField];
                                                                        if (fieldValue != "")
                                                                        {
                                                                            lidList.Add(new DatabaseLookupField { ID = fields[iField].ID, Name = fields[iField].Name, Value = fieldValue });
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            dlvgRequest.TypeID = new Guid(runDocRequest.DocTypeID);
                                                            dlvgRequest.DatabaseID = new Guid(runDocRequest.DatabaseID);
                                                            // The lookup runs against the document's type and
                                                            // current database with the collected key values.
                                                            dlvgRequest.LookupFields = lidList.ToArray();
                                                            iRetryCount = 0;
                                                            do
                                                            {
                                                                bError = false;
                                                                dlvgRequest.UserInfo = rpTemp.GetUserInfo();
                                                                DatabaseLookupValuesGetResponse datagetResponse = wsTemp.DatabaseLookupValuesGetJSONProxy(dlvgRequest);
                                                                if (datagetResponse.ResultInfo.ResultCode == "0")
                                                                {
                                                                    //lets make a dictionary of the fields we need to update
                                                                    if (datagetResponse.Records.Length == 0)
                                                                    {
                                                                        //skip it
                                                                        if (bLog) doTemp.LogError("Document not updated because no records were returned from the database lookup.", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    }
                                                                    else if (datagetResponse.Records.Length > 1 && int.Parse(arTempRule.RuleDefinition[iTemp2].DatabaseLookupDefinition.MultipleRecords) == 1)
                                                                    {
                                                                        //skip it
                                                                        if (bLog) doTemp.LogError("Document not updated because multiple records were returned from the database lookup.", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    }
                                                                    else
                                                                    {
                                                                       
                                                                        // The first record is applied when exactly one comes
                                                                        // back, or when several come back and
                                                                        // MultipleRecords does not parse to 1. int.Parse is
                                                                        // reached only when more than one record is
                                                                        // returned, and throws on non-numeric text.
                                                                        Dictionary<Guid, string> fieldDictionary = new Dictionary<Guid, string>();
                                                                        foreach (DatabaseLookupField field in datagetResponse.Records[0].Fields)
                                                                        {
                                                                            // Dictionary.Add throws ArgumentException if the
                                                                            // record repeats a field ID; that reaches the outer
                                                                            // catch and ends the item.
                                                                            fieldDictionary.Add(field.ID, field.Value);
                                                                        }
                                                                        // Builds the new field data: fields returned by the
                                                                        // lookup take the looked-up value and all others
                                                                        // keep their current value. Example: fields A, B, C
                                                                        // with current values 1, 2, 3 and a record for B
                                                                        // holding 9 give 1, 9, 3.
                                                                        string[] mappedfieldData = new string[strFieldData.Length];
                                                                        for (int iTempX = 0; iTempX < mappedfieldData.Length; iTempX++)
                                                                        {
                                                                            if (fieldDictionary.ContainsKey(fields[iTempX].ID))
                                                                            {
                                                                                mappedfieldData[iTempX] = fieldDictionary[fields[iTempX].ID];
                                                                            }
                                                                            else
                                                                            {
                                                                                mappedfieldData[iTempX] = strFieldData[iTempX];
                                                                            }
                                                                        }

                                                                        // The update mirrors the Field action's request,
                                                                        // carrying the merged field data and the current
                                                                        // group data.
                                                                        DocumentUpdateRequest duRequest = new DocumentUpdateRequest();
                                                                        duRequest.DatabaseID = new Guid(runDocRequest.DatabaseID);
                                                                        duRequest.Document = new DocumentResults();
                                                                        duRequest.Document.Documents = new Document[1];
                                                                        duRequest.Document.Documents[0] = new Document();
                                                                        duRequest.Document.Documents[0].DocumentID = new Guid(runDocRequest.DocumentID);
                                                                        duRequest.Document.Documents[0].FieldData = mappedfieldData;
                                                                        duRequest.Document.Documents[0].FieldGroupData = fieldGroups;
                                                                        duRequest.Document.Documents[0].ID = new Guid(runDocRequest.ID);
                                                                        duRequest.Document.FieldGroups = fieldGroupsDef;
                                                                        duRequest.Document.Fields = fields;
                                                                        duRequest.Document.TypeID = new Guid(runDocRequest.DocTypeID);
                                                                        iRetryCount = 0;
                                                                        do
                                                                        {
                                                                            bError = false;
                                                                            duRequest.UserInfo = rpTemp.GetUserInfo();
                                                                            DocumentUpdateResponse duResponse = wsTemp.DocumentUpdateJSONProxy(duRequest);
                                                                            if (duResponse.ResultInfo.ResultCode == "0")
                                                                            {
                                                                                // fix and assign the returned field group data
                                                                                fieldGroups = wsTemp.FBFixFieldGroupData(duResponse.Document.Documents[0].FieldGroupData);
                                                                                // As after a Field update, the new version ID and
                                                                                // field data become the item's current values for
                                                                                // later actions.
                                                                                runDocRequest.ID = duResponse.Document.Documents[0].ID.ToString();
                                                                                strFieldData = duResponse.Document.Documents[0].FieldData;
                                                                                tagReplace.FieldTags.FieldData = duResponse.Document.Documents[0].FieldData;
                                                                                tagReplace.DocumentTags.DocumentVersionID = duResponse.Document.Documents[0].ID.ToString();
                                                                                tagReplace.DocumentTags.DateModified = duResponse.Document.Documents[0].DateModified;
                                                                                WebflowService.PopulateURLTags(tagReplace);
                                                                                if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                            }
                                                                            else if (duResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                                            {
                                                                                bError = true;
                                                                                iRetryCount = iRetryCount + 1;
                                                                                rpTemp.UpdateAuthenticationToken();
                                                                                if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                            }
                                                                            else
                                                                            {
                                                                                // error occurred, determine if we should stop processing
                                                                                if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                                                {
                                                                                    bFirstTryError = true;
                                                                                }

                                                                                if (bLog)
                                                                                {
                                                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                    doTemp.LogError("* Error Message: " + duResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                    doTemp.LogError("* Error Detail: " + duResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                    doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                                }
                                                                            }
                                                                        } while (bError);
                                                                    }
                                                                }
                                                                else if (datagetResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                                {
                                                                    bError = true;
                                                                    iRetryCount = iRetryCount + 1;
                                                                    rpTemp.UpdateAuthenticationToken();
                                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                }
                                                                else
                                                                {
                                                                    // error occurred, determine if we should stop processing
                                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                                    {
                                                                        bFirstTryError = true;
                                                                    }

                                                                    if (bLog)
                                                                    {
                                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("* Error Message: " + datagetResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("* Error Detail: " + datagetResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    }
                                                                }
                                                            } while (bError);
                                                        }
                                                        else
                                                        {
                                                            // error occurred, determine if we should stop processing
                                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                            {
                                                                bFirstTryError = true;
                                                            }

                                                            if (bLog)
                                                            {
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Error Message: " + "Database Lookup configuration error.", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                // The error detail names the rule's LookupField,
                                                                // while the match above used LookupFieldID.
                                                                doTemp.LogError("* Error Detail: " + string.Format("The field {0} is not mapped in the database lookup configuration.", arTempRule.RuleDefinition[iTemp2].DatabaseLookupDefinition.LookupField), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // error occurred, determine if we should stop processing
                                                        if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                        {
                                                            // Reached when the document type has no lookup
                                                            // configuration or no mappings.
                                                            bFirstTryError = true;
                                                        }

                                                        if (bLog)
                                                        {
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Error Message: " + "Database Lookup configuration error.", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Error Detail: " + string.Format("{0} has not been configured to use database lookup.",runDocRequest.DocTypeName), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        }
                                                    }
                                                }
                                                else if (dtgResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        bFirstTryError = true;
                                                    }

                                                   
                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + dtgResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + dtgResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);
                                            if (bLog) doTemp.UnIndent(1);
                                        }
                                    }
                                    else if (arTempRule.RuleDefinition[iTemp2].RuleType == "Capture Template")
                                    {
                                        if (bLog)
                                        {
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Type: " + arTempRule.RuleDefinition[iTemp2].RuleType + " Action #: " + (iOrderNumber + 1), runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("* Action Name: " + arTempRule.RuleDefinition[iTemp2].CaptureTemplateDefinition.CaptureTemplateRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                            doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                        }

                                        // document update action, validate first
                                        if (!bDocument)
                                        {
                                            if (bLog)
                                            {
                                                doTemp.Indent(1);
                                                doTemp.LogError(string.Format("Action is invalid for item of type {0}", runDocRequest.ItemType.ToString()), runDocRequest.LogName, runDocRequest.LogPath, false); 
                                                doTemp.UnIndent(1);
                                            }
                                        }
                                        // first check to see if we have the old capture template guid , in earlier versions we didnt have the ID so we will look it up here.... for now we will skip it.
                                        else if (string.IsNullOrEmpty(arTempRule.RuleDefinition[iTemp2].CaptureTemplateDefinition.CaptureTemplateRuleID))
                                        {
                                            // error occurred, determine if we should stop processing
                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                            {
                                                // Without a template ID the action cannot run; it is
                                                // treated as a failure, so stop-on-error applies.
                                                bFirstTryError = true;
                                            }

                                            if (bLog)
                                            {
                                                doTemp.Indent(1);
                                                doTemp.LogError("Capture Template GUID is missing.  Action Name: " + arTempRule.RuleDefinition[iTemp2].CaptureTemplateDefinition.CaptureTemplateRuleName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                doTemp.UnIndent(1);
                                            }
                                        }
                                        else
                                        {
                                            // now that we have a guid, lets get the definition so we can run it
                                            CaptureTemplateGetRequest gctRequest = new CaptureTemplateGetRequest();
                                            // The template definition is fetched by ID, run
                                            // against the document's current version, and the
                                            // field data it returns is saved with a document
                                            // update.
                                            gctRequest.TemplateID = new Guid(arTempRule.RuleDefinition[iTemp2].CaptureTemplateDefinition.CaptureTemplateRuleID);
                                            iRetryCount = 0;
                                            if (bLog) doTemp.Indent(1);
                                            do
                                            {
                                                bError = false;
                                                gctRequest.UserInfo = rpTemp.GetUserInfo();
                                                CaptureTemplateGetResponse gctResponse = wsTemp.CaptureTemplateGetJSONProxy(gctRequest);
                                                if (gctResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    // The run request takes the fetched definitions with
                                                    // the current database and version IDs.
                                                    CaptureTemplateRunRequest ctrRequest = new CaptureTemplateRunRequest();
                                                    ctrRequest.TemplateDefinition = gctResponse.TemplateDefinitions;
                                                    ctrRequest.DatabaseId = new Guid(runDocRequest.DatabaseID);
                                                    ctrRequest.VersionId = new Guid(runDocRequest.ID);
                                                    iRetryCount = 0;
                                                    do
                                                    {
                                                        bError = false;
                                                        ctrRequest.UserInfo = rpTemp.GetUserInfo();
                                                        CaptureTemplateRunResponse ctrResponse = wsTemp.CaptureTemplateRunJSONProxy(ctrRequest);
                                                        if (ctrResponse.ResultInfo.ResultCode == "0")
                                                        {
                                                            // we got the field data updated, now we have to update the doc
                                                            DocumentUpdateRequest duRequest = new DocumentUpdateRequest();
                                                            duRequest.DatabaseID = new Guid(runDocRequest.DatabaseID);
                                                            duRequest.Document = new DocumentResults();
                                                            duRequest.Document.Documents = new Document[1];
                                                            duRequest.Document.Documents[0] = new Document();
                                                            duRequest.Document.Documents[0].DocumentID = new Guid(runDocRequest.DocumentID);
                                                            // Unlike the Field action, the update sends the
                                                            // fields, field groups and data returned by the
                                                            // template run rather than the arrays read at the
                                                            // start.
                                                            duRequest.Document.Documents[0].FieldData = ctrResponse.Document.Documents[0].FieldData;
                                                            duRequest.Document.Documents[0].FieldGroupData = ctrResponse.Document.Documents[0].FieldGroupData;
                                                            duRequest.Document.Documents[0].ID = new Guid(runDocRequest.ID);
                                                            duRequest.Document.FieldGroups = ctrResponse.Document.FieldGroups;
                                                            duRequest.Document.Fields = ctrResponse.Document.Fields;
                                                            duRequest.Document.TypeID = new Guid(runDocRequest.DocTypeID);
                                                            iRetryCount = 0;
                                                            do
                                                            {
                                                                bError = false;
                                                                duRequest.UserInfo = rpTemp.GetUserInfo();
                                                                DocumentUpdateResponse duResponse = wsTemp.DocumentUpdateJSONProxy(duRequest);
                                                                if (duResponse.ResultInfo.ResultCode == "0")
                                                                {
                                                                    // fix and assign the returned field group data
                                                                    fieldGroups = wsTemp.FBFixFieldGroupData(duResponse.Document.Documents[0].FieldGroupData);
                                                                    // The new version ID, field data and group data
                                                                    // become current for later actions, as after a Field
                                                                    // update.
                                                                    runDocRequest.ID = duResponse.Document.Documents[0].ID.ToString();
                                                                    strFieldData = duResponse.Document.Documents[0].FieldData;
                                                                    tagReplace.FieldTags.FieldData = duResponse.Document.Documents[0].FieldData;
                                                                    tagReplace.DocumentTags.DocumentVersionID = duResponse.Document.Documents[0].ID.ToString();
                                                                    tagReplace.DocumentTags.DateModified = duResponse.Document.Documents[0].DateModified;
                                                                    WebflowService.PopulateURLTags(tagReplace);
                                                                    if (bLog) doTemp.LogError("Successful", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                }
                                                                else if (duResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                                {
                                                                    bError = true;
                                                                    iRetryCount = iRetryCount + 1;
                                                                    rpTemp.UpdateAuthenticationToken();
                                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                }
                                                                else
                                                                {
                                                                    // error occurred, determine if we should stop processing
                                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                                    {
                                                                        bFirstTryError = true;
                                                                    }

                                                                    if (bLog)
                                                                    {
                                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("* Error Message: " + duResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("* Error Detail: " + duResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                    }
                                                                }
                                                            } while (bError);
                                                        }
                                                        else if (ctrResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                        {
                                                            bError = true;
                                                            iRetryCount = iRetryCount + 1;
                                                            rpTemp.UpdateAuthenticationToken();
                                                            if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        }
                                                        else
                                                        {
                                                            // error occurred, determine if we should stop processing
                                                            if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                            {
                                                                bFirstTryError = true;
                                                            }

                                                            if (bLog)
                                                            {
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Error Message: " + ctrResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Error Detail: " + ctrResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                            }
                                                        }
                                                    } while (bError);
                                                }
                                                else if (gctResponse.ResultInfo.ResultCode == "1" && iRetryCount < 5)
                                                {
                                                    bError = true;
                                                    iRetryCount = iRetryCount + 1;
                                                    rpTemp.UpdateAuthenticationToken();
                                                    if (bLog) doTemp.LogError("Token Expired: Reauthenticating...", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                }
                                                else
                                                {
                                                    // error occurred, determine if we should stop processing
                                                    if (arTempRule.RuleDefinition[iTemp2].ScheduledOnError == "1")
                                                    {
                                                        bFirstTryError = true;
                                                    }

                                                    if (bLog)
                                                    {
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Message: " + gctResponse.ResultInfo.ResultMessage, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Error Detail: " + gctResponse.ResultInfo.ResultDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("* Stop Processing Actions: " + bFirstTryError.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                                                        doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                                    }
                                                }
                                            } while (bError);
                                            if (bLog) doTemp.UnIndent(1);
                                        }

                                    }
                                    // The order number advances after any definition with the
                                    // current Order, whether it ran, was skipped as invalid,
                                    // failed, or had a RuleType matching no branch.
                                    iOrderNumber = iOrderNumber + 1;
                                    // Set to -1 so the for loop's increment brings it to 0 and the
                                    // scan restarts at the first definition for the next order
                                    // number; n definitions can take about n squared comparisons.
                                    iTemp2 = -1;
                                }
                            }

                            // A stop-on-error failure also skips the remaining action rules of
                            // this item; the completion footer is still logged.
                            if (bFirstTryError) break;
                        }
                        else
                        {
                            if (bLog)
                            {
                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                                // Only this rule's definitions are skipped; processing continues
                                // with the next rule.
                                doTemp.LogError("* Condition Failed: Skipping Step - " + runDocRequest.StepToProcess.StepName, runDocRequest.LogName, runDocRequest.LogPath, false);
                                doTemp.LogError("* Condition Message: " + strDescription, runDocRequest.LogName, runDocRequest.LogPath, false);
                                doTemp.LogError("* Condition Detail: " + strDetail, runDocRequest.LogName, runDocRequest.LogPath, false);
                                doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                            }
                        }
                    }
                }

                if (bLog) doTemp.UnIndent(1);
                if (bLog)
                {
                    doTemp.LogError("*********************************************************************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                    doTemp.LogError("* " + strQueueItemType + " Type: " + runDocRequest.ItemType.ToString(), runDocRequest.LogName, runDocRequest.LogPath, false);
                    
                    if (!String.IsNullOrEmpty(msgID))
                    {
                        doTemp.LogError("* Queue Item ID: " + msgID, runDocRequest.LogName, runDocRequest.LogPath, false);
                    }

                    doTemp.LogError("******************************* " + strQueueItemType + " Complete *******************************", runDocRequest.LogName, runDocRequest.LogPath, false);
                }
            }
            catch (Exception err)
            {
                // if impersonating, make sure we are not trying to impersonate still
                if (iuTemp.bImpersonating)
                {
                    // stop impersonating
                    iuTemp.undoImpersonation();
                }

                // The catch writes a short line, with the queue ID appended, to the item's own log
                // even when logging is off for it, and writes message, source and stack trace to
                // the service's WebflowRunProcess log. The exception is not rethrown, so the queue
                // operation still decrements its counter and completes normally.
                doTemp.LogError("    Error:  Check the WebflowRunProcess log for technical details." + msgID, runDocRequest.LogName, runDocRequest.LogPath, false);

                doTemp.LogError("ProcessScheduledItem - RunProcessWebServices.cs - Error Caught:" + err.Message, "WebflowRunProcess");
                doTemp.LogError(" " + err.Source, "WebflowRunProcess");
                doTemp.LogError(" " + err.StackTrace, "WebflowRunProcess");
                doTemp.LogError("---------------------------------------------------------------------", "WebflowRunProcess");


            }
            finally
            {
                // Repeats the impersonation check so an early return, such as after a failed
                // document fetch, also leaves no impersonation active.
                if (iuTemp.bImpersonating)
                {
                    // stop impersonating
                    iuTemp.undoImpersonation();
                }
            }
        }

        /// <summary>
        /// Runs the query of another configured step for a Step Execute action and feeds the
        /// results back into ProcessScheduledItem, either one document at a time or as one combined
        /// query item, depending on the rule's process type. The scheduled step is loaded by name,
        /// its query settings are overridden from the rule, and its stored action and condition
        /// strings are rearranged before BuildStepObject turns them into a run-time step.
        /// executedSteps is the set shared with the caller; a step and document set already
        /// recorded is skipped.
        /// </summary>
        void ProcessStepExecute(StepExecuteTypeRule rule, TagReplacementValues tagReplace, bool bLog, string strLogName, string strLogPath,
            int iIndentLevel, HashSet<ExecutedStep> executedSteps)
        {
            // Settings provides the stored configuration of the step named in the rule.
            Settings stTemp = new Settings();
            WebflowService wsTemp = new WebflowService();
            RunProcess rpTemp = new RunProcess();
            ImpersonateUser iuTemp = new ImpersonateUser();
            DebugOut doTemp = new DebugOut();
            int iTotalDocCount = 0;
            // Starts as an empty result, so a query type other than the two handled falls through
            // with no documents and a count of zero.
            SimpleDocumentResults docResults = new SimpleDocumentResults();

            // Get the scheduled step item
            ScheduledStepSettings ssTemp = stTemp.GetScheduledStep(rule.StepExecuteRuleStepName);
            // The rule's query type, field rules and prompt values replace the stored ones, so one
            // step can be run with different criteria from different rules.
            ssTemp.strQueryFieldRules = rule.StepExecuteRuleQueryFieldRules;
            ssTemp.strQueryPromptValues = rule.StepExecuteRuleQueryPromptValues;
            ssTemp.strQueryType = rule.StepExecuteRuleQueryType;

            // get the process type value
            int iProcessType = 0;
            // TryParse leaves 0 when parsing fails, so an empty or invalid process type means
            // per-document processing and an invalid no-document handler means do nothing.
            int iNoDocHandler = 0;
            Int32.TryParse(rule.StepExecuteRuleProcessType, out iProcessType);
            Int32.TryParse(rule.StepExecuteRuleNoDocHandler, out iNoDocHandler);

            // The actions in a step config are stored in a string, rebuild each action item in the layout the run-time step object expects.
            string strActionItems = "";
            // Stored actions are separated by "*&*" and their parts by "*|*". Each action is
            // rewritten with a leading separator, two empty slots after the third part, and its
            // fifth and fourth parts swapped. Example: "a*|*b*|*c*|*d*|*e" becomes
            // "*|*a*|*b*|*c*|**|**|*e*|*d". An action with fewer than five parts throws
            // IndexOutOfRangeException, which reaches the caller's outer catch.
            if (ssTemp.strActionRules.Length > 0)
            {
                string[] strActionRules = ssTemp.strActionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                for (int iTemp = 0; iTemp <= strActionRules.Length - 1; iTemp++)
                {
                    string[] strActionItem = strActionRules[iTemp].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    // Actions are joined with "*&*" only between items, so none precedes the
                    // first.
                    if (strActionItems.Length > 0)
                    {
                        strActionItems = strActionItems + "*&*";
                    }

                    strActionItems = strActionItems + "*|*" + strActionItem[0] + "*|*" +
                                        strActionItem[1] + "*|*" +
                                        strActionItem[2] + "*|**|**|*" +
                                        strActionItem[4] + "*|*" +
                                        strActionItem[3];
                }
            }
            ssTemp.strActionRules = strActionItems;

            // Rebuild the step conditions the same way
            string strConditionItems = "";
            // Each condition keeps its first three parts behind a leading separator. Example:
            // "x*|*y*|*z" becomes "*|*x*|*y*|*z"; parts beyond the third are dropped, and fewer
            // than three throws.
            if (ssTemp.strActionConditions.Length > 0)
            {
                string[] strActionConditions = ssTemp.strActionConditions.Split(new string[] { "*&*" }, StringSplitOptions.None);
                for (int iTemp = 0; iTemp <= strActionConditions.Length - 1; iTemp++)
                {
                    string[] strActionItem = strActionConditions[iTemp].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    if (strConditionItems.Length > 0)
                    {
                        strConditionItems = strConditionItems + "*&*";
                    }

                    strConditionItems = strConditionItems + "*|*" + strActionItem[0] + "*|*" +
                                        strActionItem[1] + "*|*" +
                                        strActionItem[2];
                }
            }
            ssTemp.strActionConditions = strConditionItems;

            // recreate a run-time version of the step for the process queue
            UserStep stepToProcess = wsTemp.BuildStepObject(ssTemp);

            // Were ready to run it
            doTemp.Indent(iIndentLevel + 1);
            // BuildStepObject has turned the rearranged settings into stepToProcess, whose query
            // members drive the branch taken here; other query type strings run no query.
            if (ssTemp.strQueryType == "Saved Query")
            {
                if(bLog) doTemp.LogError("Running Saved Query", strLogName, strLogPath);
                QueryPromptsGetRequest qpgTemp = new QueryPromptsGetRequest();
                QueryPromptsGetRespond qpgResponse = new QueryPromptsGetRespond();
                QueryRunByTypeRequest qrbtTemp = new QueryRunByTypeRequest();
                QueryRunByTypeResponse qrbtResponse = new QueryRunByTypeResponse();

                // first we need to get the prompts done so we can pass them in
                qpgTemp.DatabaseId = new Guid(stepToProcess.StepFortisQuery.DatabaseID);
                // Prompt definitions are fetched first so the run request can send them back with
                // their results filled in.
                qpgTemp.QueryId = new Guid(stepToProcess.StepFortisQuery.Query);
                qpgTemp.UserInfo = rpTemp.GetUserInfo();
                qpgResponse = wsTemp.QueryPromptsGetJSONProxy(qpgTemp);

                // set up the query
                qrbtTemp.DatabaseId = new Guid(stepToProcess.StepFortisQuery.DatabaseID);
                qrbtTemp.QueryId = new Guid(stepToProcess.StepFortisQuery.Query);
                qrbtTemp.QueryPrompts = qpgResponse.QueryPrompts;
                // Each stored prompt is a pair of prompt text and value; every prompt field whose
                // PromptString equals the text gets the tag-replaced value as its result, and
                // stored prompts with no matching field are ignored. Example: the pair
                // ("Customer", "North") fills the Customer prompt with North.
                for (int iTemp = 0; iTemp < stepToProcess.StepFortisQuery.QueryPrompts.Length; iTemp++)
                {                    
                    // A query without prompt fields skips the matching.
                    if (qrbtTemp.QueryPrompts.PromptFields != null)
                    {
                        for (int iTemp2 = 0; iTemp2 < qrbtTemp.QueryPrompts.PromptFields.Length; iTemp2++)
                        {
                            if (qrbtTemp.QueryPrompts.PromptFields[iTemp2].PromptString == stepToProcess.StepFortisQuery.QueryPrompts[iTemp][0].ToString())
                            {
                                qrbtTemp.QueryPrompts.PromptFields[iTemp2].PromptResult = wsTemp.ReplaceAllTags(stepToProcess.StepFortisQuery.QueryPrompts[iTemp][1].ToString(), tagReplace, true, true);
                            }
                        }
                    }
                }

                // get the results of our query
                qrbtTemp.UserInfo = rpTemp.GetUserInfo();
                // The query runs for the step's document type, asking for the total count and
                // simple results from row 0 with end row -1.
                qrbtTemp.TypeNameOrID = ssTemp.strDocTypeID;
                qrbtTemp.StartRow = 0;
                qrbtTemp.EndRow = -1;
                qrbtTemp.GetCount = true;
                qrbtTemp.GetSimpleResults = true;
                qrbtResponse = wsTemp.QueryRunByTypeJSONProxy(qrbtTemp);
                docResults = qrbtResponse.SimpleResults;
                // The response's Count becomes the total; the per-document loop later walks the
                // returned document array instead.
                iTotalDocCount = (int)qrbtResponse.Count;
            }
            else if (ssTemp.strQueryType == "Browse Query")
            {
                if(bLog) doTemp.LogError("Building Browse Query", strLogName, strLogPath);
                // set up the query
                FederatedQueryRunByTypeRequest fbqttTemp = new FederatedQueryRunByTypeRequest();
                // The first start folder decides the database of the request, of the query
                // definition and of its single query type.
                fbqttTemp.DatabaseId = new Guid(stepToProcess.StepBrowseQuery.StartFolders[0].DatabaseID);
                // GetUninitializedObject creates the object without running any constructor, so
                // its fields begin at their default values and each property needed is assigned
                // below.
                fbqttTemp.QueryDef = (FederatedQuery)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FederatedQuery)); // 013's FederatedQuery has only the constructor from the server type
                fbqttTemp.QueryDef.DatabaseId = new Guid(stepToProcess.StepBrowseQuery.StartFolders[0].DatabaseID);
                fbqttTemp.TypeNameOrID = stepToProcess.StepBrowseQuery.DocTypeID;
                fbqttTemp.StartRow = 0;
                fbqttTemp.EndRow = -1;
                fbqttTemp.GetCount = true;

                // locations
                fbqttTemp.QueryDef.Locations = new Location[stepToProcess.StepBrowseQuery.StartFolders.Length];
                // One location per configured start folder, each with its own folder and database
                // ID.
                for (int iTemp = 0; iTemp < stepToProcess.StepBrowseQuery.StartFolders.Length; iTemp++)
                {
                    fbqttTemp.QueryDef.Locations[iTemp] = new Location();
                    fbqttTemp.QueryDef.Locations[iTemp].ContainerID = new Guid(stepToProcess.StepBrowseQuery.StartFolders[iTemp].FolderID);
                    fbqttTemp.QueryDef.Locations[iTemp].DatabaseID = new Guid(stepToProcess.StepBrowseQuery.StartFolders[iTemp].DatabaseID);
                }

                // query types
                fbqttTemp.QueryDef.QueryTypes = new QueryType[1];
                fbqttTemp.QueryDef.QueryTypes[0] = new QueryType();
                fbqttTemp.QueryDef.QueryTypes[0].TypeID = new Guid(stepToProcess.StepBrowseQuery.DocTypeID);
                fbqttTemp.QueryDef.QueryTypes[0].DatabaseID = new Guid(stepToProcess.StepBrowseQuery.StartFolders[0].DatabaseID);
                // Subfolder search is on when the stored text equals "true" ignoring case; the
                // search folder is the first start folder.
                fbqttTemp.QueryDef.QueryTypes[0].SearchSubFolders = stepToProcess.StepBrowseQuery.SubFolders.ToLower() == "true";
                fbqttTemp.QueryDef.QueryTypes[0].SearchFolderID = new Guid(stepToProcess.StepBrowseQuery.StartFolders[0].FolderID);
                // No select fields are requested; the query asks for simple results instead.
                fbqttTemp.QueryDef.QueryTypes[0].SelectFields = null;
                fbqttTemp.QueryDef.QueryTypes[0].CriteriaFields = new CriteriaField[stepToProcess.StepBrowseQuery.StepBrowseQueryFieldRules.Length];
                // Each stored field rule becomes one criterion; the operator texts are parsed as
                // integers and cast to the enum types, a cast C# performs without checking the
                // value is defined. Example: QOperator "2" becomes SearchOperators value 2.
                for (int iTemp = 0; iTemp < stepToProcess.StepBrowseQuery.StepBrowseQueryFieldRules.Length; iTemp++)
                {
                    fbqttTemp.QueryDef.QueryTypes[0].CriteriaFields[iTemp] = new CriteriaField();
                    string strSearchOp = stepToProcess.StepBrowseQuery.StepBrowseQueryFieldRules[iTemp].QOperator;
                    string strContinuationOp = stepToProcess.StepBrowseQuery.StepBrowseQueryFieldRules[iTemp].QContinue;
                    Guid gTemp = new Guid(stepToProcess.StepBrowseQuery.StepBrowseQueryFieldRules[iTemp].QFieldID);
                    fbqttTemp.QueryDef.QueryTypes[0].CriteriaFields[iTemp].SearchOperator = (DORLERIA.FortisBlue.DataContracts.SearchOperators)Convert.ToInt32(strSearchOp);
                    fbqttTemp.QueryDef.QueryTypes[0].CriteriaFields[iTemp].ContinuationOperator = (DORLERIA.FortisBlue.DataContracts.ContinuationOperators)Convert.ToInt32(strContinuationOp);
                    fbqttTemp.QueryDef.QueryTypes[0].CriteriaFields[iTemp].FieldID = gTemp;
                    // Criteria values are tag-replaced with the calling item's tags before the
                    // query runs.
                    fbqttTemp.QueryDef.QueryTypes[0].CriteriaFields[iTemp].Criteria = wsTemp.ReplaceAllTags(stepToProcess.StepBrowseQuery.StepBrowseQueryFieldRules[iTemp].QValue, tagReplace, true, true);
                }

                // get the results of our query
                fbqttTemp.UserInfo = rpTemp.GetUserInfo();
                fbqttTemp.GetSimpleResults = true;
                // Runs the ad hoc browse query; its count and simple results are read the same way
                // as for a saved query.
                FederatedQueryRunByTypeResponse fbqttResponse = wsTemp.FederatedQueryRunAdHocByTypeJSONProxy(fbqttTemp);
                docResults = fbqttResponse.SimpleResults;
                iTotalDocCount = (int)fbqttResponse.Count;
            }
            if(bLog) doTemp.LogError("Query returned: " + iTotalDocCount + " documents", strLogName, strLogPath);
            if (bLog) doTemp.Indent(1);

            // The set of returned version IDs, empty when the result has no document array,
            // identifies this run for loop detection.
            var documents = new HashSet<Guid>();
            if(docResults.Documents != null) { foreach(SimpleDocument doc in docResults.Documents) { documents.Add(doc.ID); } }

            // Loop detection for step execution
            var rule2 = new ExecutedStep(rule.StepExecuteRuleStepName, documents);
            // An ExecutedStep built from the step name and the returned IDs is looked up in the
            // shared set; if an equal one was recorded earlier in this message's chain, the step
            // is not run again. This stops a step that triggers itself, directly or through other
            // steps, over the same documents.
            if (executedSteps.Contains(rule2))
            {           
                if (bLog) doTemp.LogError("Loop detected, execution skipped.", strLogName, strLogPath);
                return;
            }
            // Entries are not removed in this code, so within one queue message a step over an
            // equal document set runs at most once, even when reached from different branches.
            executedSteps.Add(rule2);

            // Process type 0 creates one Document item per returned document, type 1 one Query
            // item covering all of them, and other values do nothing.
            switch (iProcessType)
            {
                // process backgroundly
                case 0:
                    // The test uses the service's total count, while the loop below walks the
                    // returned array.
                    if (iTotalDocCount > 0)
                    {
                        
                        // Each document is processed synchronously and completely, nested steps
                        // included, before the next one starts.
                        for (int iTemp = 0; iTemp < docResults.Documents.Length; iTemp++)
                        {
                            SimpleDocument aTempDoc = docResults.Documents[iTemp];
                            // Documents checked out by someone are skipped and logged; only those
                            // with an empty CheckedOutBy are processed.
                            if (aTempDoc.CheckedOutBy.Length == 0)
                            {
                                WebflowRunProcessItem runDocRequest = new WebflowRunProcessItem();
                                runDocRequest.MSMQName = "";
                                // TotalItemCount and ItemNumber record the position among the
                                // returned documents; skipped documents still consume their
                                // numbers.
                                runDocRequest.TotalItemCount = iTotalDocCount;
                                runDocRequest.ItemNumber = iTemp + 1;
                                runDocRequest.RetryCount = 0;
                                runDocRequest.SaveProcessLogs = bLog;
                                runDocRequest.LogName = strLogName;
                                runDocRequest.LogPath = strLogPath;
                                runDocRequest.ItemType = enumItemType.Document;
                                // The database name is looked up per document for the Database
                                // tag.
                                runDocRequest.DatabaseName = rpTemp.GetDatabaseName(aTempDoc.DatabaseID, wsTemp);
                                runDocRequest.DocTypeName = docResults.TypeName;
                                runDocRequest.DatabaseID = aTempDoc.DatabaseID.ToString();
                                runDocRequest.DocTypeID = docResults.TypeID.ToString();
                                runDocRequest.ID = aTempDoc.ID.ToString();
                                runDocRequest.DocumentID = aTempDoc.DocumentID.ToString();
                                // Each item describes one document, so DocumentCount is 1 and the
                                // name and page count arrays have one entry each.
                                runDocRequest.DocumentCount = 1;
                                runDocRequest.StepToProcess = stepToProcess;
                                runDocRequest.ProcessName = tagReplace.OtherTags.ProcessName;
                                runDocRequest.ProcessDescription = tagReplace.OtherTags.ProcessDescription;
                                runDocRequest.DocumentName = new string[] { aTempDoc.Name };
                                // The item is handed directly to ProcessScheduledItem, not queued:
                                // MSMQName and msgID are empty, and the current indent level and
                                // the shared executedSteps go with it.
                                runDocRequest.PageCount = new int[] { aTempDoc.PageCount };

                                //send it
                                ProcessScheduledItem(runDocRequest, doTemp.GetIndentLevel(), "", executedSteps);
                            }
                            else
                            {
                                if (bLog) 
                				{
                					doTemp.Indent(1);
                					doTemp.LogError("SKIPPING: Document with ID: " + aTempDoc.ID.ToString() + ". Checkout Out By: " + aTempDoc.CheckedOutBy, strLogName, strLogPath);
                					doTemp.UnIndent(1);
                				}
                            }
                        }
                    }
                    else
                    {
                        // Applies when the total count is not above zero: 0 logs and does nothing,
                        // 1 runs the step once without document data, other values do nothing.
                        switch (iNoDocHandler)
                        {
                            // Do nothing
                            case 0:
                                if(bLog) doTemp.LogError("No documents returned: Configured to \"Do Nothing\"", strLogName, strLogPath);
                                break;

                            // Run Anyway and do not send any document data
                            case 1:
                                if (bLog) doTemp.LogError("No documents returned: Configured to \"Run Anyway\"", strLogName, strLogPath);
                                WebflowRunProcessItem runDocRequest = new WebflowRunProcessItem();
                                runDocRequest.MSMQName = "";
                                runDocRequest.TotalItemCount = 1;
                                runDocRequest.ItemNumber = 1;
                                runDocRequest.RetryCount = 0;
                                runDocRequest.SaveProcessLogs = bLog;
                                runDocRequest.LogName = strLogName;
                                runDocRequest.LogPath = strLogPath;
                                // DocumentAlways sets neither the document nor the query flag in
                                // ProcessScheduledItem, so no document is fetched and
                                // document-only actions are logged as invalid.
                                runDocRequest.ItemType = enumItemType.DocumentAlways;
                                runDocRequest.DatabaseName = "";
                                runDocRequest.DocTypeName = docResults.TypeName;
                                runDocRequest.DatabaseID = "";
                                runDocRequest.DocTypeID = docResults.TypeID.ToString();
                                runDocRequest.ID = "";
                                runDocRequest.DocumentID = "";
                                // Zero documents and empty ID strings; only the type name and ID
                                // are carried.
                                runDocRequest.DocumentCount = 0;
                                runDocRequest.StepToProcess = stepToProcess;
                                runDocRequest.ProcessName = tagReplace.OtherTags.ProcessName;
                                runDocRequest.ProcessDescription = tagReplace.OtherTags.ProcessDescription;

                                // send it
                                ProcessScheduledItem(runDocRequest, doTemp.GetIndentLevel(), "", executedSteps);
                                break;

                        }
                    }
                    break;
               
                // process as one with doc data
                case 1:
                    // Checked-out documents are not filtered here; every returned document goes
                    // into the one combined item.
                    if (iTotalDocCount > 0)
                    {                        
                        
                        WebflowRunProcessItem runDocRequest = new WebflowRunProcessItem();
                        runDocRequest.MSMQName = "";
                        runDocRequest.TotalItemCount = 1;
                        runDocRequest.ItemNumber = 1;
                        runDocRequest.RetryCount = 0;
                        runDocRequest.SaveProcessLogs = bLog;
                        runDocRequest.LogName = strLogName;
                        runDocRequest.LogPath = strLogPath;
                        
                        // As a Query item it gets the hyperlink list built from the lists below
                        // and runs the step's actions once; document-only actions are skipped as
                        // invalid.
                        runDocRequest.ItemType = enumItemType.Query;
                        runDocRequest.DatabaseName = "";
                        runDocRequest.DocTypeName = docResults.TypeName;
                        runDocRequest.DatabaseID = "";
                        runDocRequest.DocTypeID = docResults.TypeID.ToString();
                        runDocRequest.ID = "";
                        runDocRequest.DocumentID = "";
                        // The name and page count arrays are sized from the returned array and
                        // stay parallel to the ID lists.
                        runDocRequest.DocumentName = new string[docResults.Documents.Length];
                        runDocRequest.PageCount = new int[docResults.Documents.Length];
                        for (int iTemp = 0; iTemp < docResults.Documents.Length; iTemp++)
                        {
                            // A comma follows each entry except the last. Example: three documents
                            // give "d1,d2,d3" in each of the three ID strings.
                            string strTemp = ((iTemp + 1) >= docResults.Documents.Length) ? "" : ",";

                            SimpleDocument document = docResults.Documents[iTemp]; 
                            runDocRequest.DatabaseID = runDocRequest.DatabaseID + document.DatabaseID.ToString() + strTemp;
                            runDocRequest.ID = runDocRequest.ID + document.ID.ToString() + strTemp;
                            runDocRequest.DocumentID = runDocRequest.DocumentID + document.DocumentID.ToString() + strTemp;
                            runDocRequest.DocumentName[iTemp] = document.Name;
                            runDocRequest.PageCount[iTemp] = document.PageCount;
                        }
                        // The hyperlink loop in ProcessScheduledItem indexes the lists up to this
                        // count, capped at 1000, so it must match the number of documents listed
                        // here.
                        runDocRequest.DocumentCount = iTotalDocCount;                        
                        runDocRequest.StepToProcess = stepToProcess;
                        runDocRequest.ProcessName = tagReplace.OtherTags.ProcessName;
                        runDocRequest.ProcessDescription = tagReplace.OtherTags.ProcessDescription;

                        //send it
                        ProcessScheduledItem(runDocRequest, doTemp.GetIndentLevel(), "", executedSteps);
                    }
                    else
                    {
                        switch (iNoDocHandler)
                        {
                            // Do nothing
                            case 0:
                                if (bLog) doTemp.LogError("No documents returned: Configured to \"Do Nothing\"", strLogName, strLogPath);
                                break;

                            // Run Anyway and do not send any document data
                            case 1:
                                if (bLog) doTemp.LogError("No documents returned: Configured to \"Run Anyway\"", strLogName, strLogPath);
                                WebflowRunProcessItem runDocRequest = new WebflowRunProcessItem();
                                runDocRequest.MSMQName = "";
                                runDocRequest.TotalItemCount = 1;
                                runDocRequest.ItemNumber = 1;
                                runDocRequest.RetryCount = 0;
                                runDocRequest.SaveProcessLogs = bLog;
                                runDocRequest.LogName = strLogName;
                                runDocRequest.LogPath = strLogPath;
                                // QueryAlways, like DocumentAlways, sets neither flag, so the
                                // actions run once with no document data and no hyperlink list.
                                runDocRequest.ItemType = enumItemType.QueryAlways;
                                runDocRequest.DatabaseName = "";
                                runDocRequest.DocTypeName = docResults.TypeName;
                                runDocRequest.DatabaseID = "";
                                runDocRequest.DocTypeID = docResults.TypeID.ToString();
                                runDocRequest.ID = "";
                                runDocRequest.DocumentID = "";
                                runDocRequest.DocumentCount = 0;
                                runDocRequest.StepToProcess = stepToProcess;
                                runDocRequest.ProcessName = tagReplace.OtherTags.ProcessName;
                                runDocRequest.ProcessDescription = tagReplace.OtherTags.ProcessDescription;

                                // send it
                                ProcessScheduledItem(runDocRequest, doTemp.GetIndentLevel(), "", executedSteps);
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns a new UserInfo holding copies of six properties of the given one: token, IP
        /// address, password, product ID, session ID and user name; no other property of the source
        /// is copied. Used for the settings-list requests and the document type request.
        /// </summary>
        DORLERIA.FortisBlue.DataContracts.UserInfo FBConvertUserInfo(UserInfo ui)
        {
            DORLERIA.FortisBlue.DataContracts.UserInfo _UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            _UserInfo.AuthenticationToken = ui.AuthenticationToken;
            _UserInfo.IPAddress = ui.IPAddress;
            _UserInfo.Password = ui.Password;
            _UserInfo.ProductID = ui.ProductID;
            _UserInfo.SessionID = ui.SessionID;
            _UserInfo.UserName = ui.UserName;

            return _UserInfo;
        }
    }
}
