/*
 * Admin-facing service operations that save, list and delete the stored query conditions and
 * required-field conditions, and register or remove optional product add-ons. Every method except
 * WebflowGetAllRegisteredOptionsJSON first calls IsFortisBlueAdminAuthenticated; if that fails,
 * its ResultInfo is returned unchanged and nothing is read or written. Conditions are kept through
 * a fresh Settings object per call, with list-shaped request data flattened into strings (fields
 * joined by "*|*", records by "*&*") and split back the same way when read. Saves and deletes also
 * write an audit event and, where a condition changes or disappears, call
 * RemoveActionConditionFromSteps with the tag "Query" or "Required Field". Every method catches
 * all exceptions, logs message, source and stack trace to the "Webflow" log, and returns result
 * code "-5" instead of throwing.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.IO;
using System.Web;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.ServiceModel;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Util;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using System.Collections.Generic;

namespace WebflowServiceProxy
{
    public partial class WebflowService : IWebflowService
    {
        #region JSON Methods

        /// <summary>
        /// Saves a query condition under request.Name. With Action "Modify" it overwrites every
        /// stored value without checking that the condition exists. With any other Action it writes
        /// only when no condition of that name exists, and otherwise sets ActionConditionExists to
        /// true and writes nothing. Both paths end with result code "0", so callers must read
        /// ActionConditionExists to learn whether a create was refused.
        /// </summary>
        public WebflowSaveActionConditionJSONResponse WebflowSaveActionConditionJSON(WebflowSaveActionConditionJSONRequest request)
        {
            WebflowSaveActionConditionJSONResponse response = new WebflowSaveActionConditionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            int i = 0;
            string strName;
            Settings oSettings;

            string strQueryFieldRules;
            string strQueryPromptValues;
            string strConditionRules;
            string strStartFolder;

            try
            {
                // The final argument true is passed by every method in this class; on failure
                // ResultInfoAuth carries the error that is returned at the end.
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    strName = request.Name;
                    oSettings = new Settings();

                    strQueryFieldRules = "";
                    strQueryPromptValues = "";
                    strConditionRules = "";
                    strStartFolder = "";

                    // Each QueryFieldRules entry must be an object array of at least five items;
                    // only items 0 to 4 are kept, a shorter entry throws IndexOutOfRangeException
                    // and a null array throws NullReferenceException, both ending in code "-5"
                    // before anything is written.
                    for (i = 0; i <= (request.QueryFieldRules.Length - 1); i++)
                    {
                        if (strQueryFieldRules.Length > 0)
                        {
                            strQueryFieldRules = strQueryFieldRules + "*&*";
                        }
                        // Example: entries [a,b,c,d,e] and [f,g,h,i,j] become
                        // "a*|*b*|*c*|*d*|*e*&*f*|*g*|*h*|*i*|*j"; an empty array leaves the
                        // string empty. The separator is added only once the string is non-empty,
                        // so no record starts with "*&*".
                        strQueryFieldRules = strQueryFieldRules + ((object[])request.QueryFieldRules[i])[0] + "*|*" + ((object[])request.QueryFieldRules[i])[1] + "*|*" + ((object[])request.QueryFieldRules[i])[2] + "*|*" + ((object[])request.QueryFieldRules[i])[3] + "*|*" + ((object[])request.QueryFieldRules[i])[4];
                    }

                    // Prompt values keep three items each, so [p,q,r] becomes "p*|*q*|*r"; these
                    // are the same separators that WebflowGetAllRequiredFieldConditionsJSON splits
                    // on when reading stored lists.
                    for (i = 0; i <= (request.QueryPromptValues.Length - 1); i++)
                    {
                        if (strQueryPromptValues.Length > 0)
                        {
                            strQueryPromptValues = strQueryPromptValues + "*&*";
                        }
                        strQueryPromptValues = strQueryPromptValues + ((object[])request.QueryPromptValues[i])[0] + "*|*" + ((object[])request.QueryPromptValues[i])[1] + "*|*" + ((object[])request.QueryPromptValues[i])[2];
                    }

                    // Condition rules use the same five-item layout as the query field rules.
                    for (i = 0; i <= (request.ConditionRules.Length - 1); i++)
                    {
                        if (strConditionRules.Length > 0)
                        {
                            strConditionRules = strConditionRules + "*&*";
                        }
                        strConditionRules = strConditionRules + ((object[])request.ConditionRules[i])[0] + "*|*" + ((object[])request.ConditionRules[i])[1] + "*|*" + ((object[])request.ConditionRules[i])[2] + "*|*" + ((object[])request.ConditionRules[i])[3] + "*|*" + ((object[])request.ConditionRules[i])[4];
                    }

                    // Start folders are typed objects rather than object arrays; each becomes
                    // "FolderID*|*DatabaseID", so two folders (10,1) and (20,2) give
                    // "10*|*1*&*20*|*2".
                    for (i = 0; i <= (request.StartFolders.Length - 1); i++)
                    {
                        if (strStartFolder.Length > 0)
                        {
                            strStartFolder = strStartFolder + "*&*";
                        }
                        strStartFolder = strStartFolder + request.StartFolders[i].FolderID + "*|*" + request.StartFolders[i].DatabaseID;
                    }

                    // The comparison is exact and case-sensitive; "modify" or any other value
                    // takes the create path below.
                    if (request.Action == "Modify")
                    {
                        // A modify reports the condition as not pre-existing, because overwriting
                        // an existing one is what the caller asked for.
                        response.ActionConditionExists = false;
                        oSettings.SetActionConditionValue(strName, "Description", request.Description);
                        oSettings.SetActionConditionValue(strName, "SourceDocType", request.SourceDocType);
                        oSettings.SetActionConditionValue(strName, "SourceDocTypeID", request.SourceDocTypeID);
                        oSettings.SetActionConditionValue(strName, "TargetDocType", request.TargetDocType);
                        oSettings.SetActionConditionValue(strName, "TargetDocTypeID", request.TargetDocTypeID);
                        oSettings.SetActionConditionValue(strName, "SendFailedMessage", request.SendFailedMessage);
                        oSettings.SetActionConditionValue(strName, "FailedMessage", request.FailedMessage);
                        oSettings.SetActionConditionValue(strName, "SendPassedMessage", request.SendPassedMessage);
                        oSettings.SetActionConditionValue(strName, "PassedMessage", request.PassedMessage);

                        oSettings.SetActionConditionValue(strName, "QueryType", request.QueryType);
                        oSettings.SetActionConditionValue(strName, "QueryFieldRules", strQueryFieldRules);
                        oSettings.SetActionConditionValue(strName, "StartFolder", strStartFolder);
                        oSettings.SetActionConditionValue(strName, "SubFolders", request.SubFolders);
                        oSettings.SetActionConditionValue(strName, "QuerySet", request.QuerySet);
                        oSettings.SetActionConditionValue(strName, "Query", request.Query);
                        oSettings.SetActionConditionValue(strName, "QueryDatabaseID", request.QueryDatabaseID);
                        oSettings.SetActionConditionValue(strName, "QueryPromptValues", strQueryPromptValues);
                        oSettings.SetActionConditionValue(strName, "QueryValidated", request.QueryValidated);


                        oSettings.SetActionConditionValue(strName, "ConditionRules", strConditionRules);

                        // The audit records names and values as parallel arrays: "Condition Type"
                        // pairs with "General Query" and "Source DocType" pairs with the request's
                        // source doc type.
                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionConditionUpdate, strName,
                                                        request.UserInfo, new string[] { "Condition Type", "Source DocType" },
                                                        new String[] { "General Query", request.SourceDocType });
                        // When the caller marks the document type as changed, the condition is
                        // detached from every step that uses it under the "Query" tag, since those
                        // steps may expect the old document type.
                        if (Convert.ToBoolean(request.DocTypeDirty))
                        {
                            // This runs after all values are written and the audit is recorded, so
                            // an exception here still leaves the saved values in place while the
                            // response reports "-5".
                            RemoveActionConditionFromSteps("Query", request.Name);
                        }
                    }
                    else
                    {
                        // Existence is checked once before the writes; the values are then written
                        // key by key, so a failure part way leaves a partly written condition.
                        if (oSettings.ActionConditionExists(strName) == false)
                        {
                            response.ActionConditionExists = false;
                            oSettings.SetActionConditionValue(strName, "Description", request.Description);
                            oSettings.SetActionConditionValue(strName, "SourceDocType", request.SourceDocType);
                            oSettings.SetActionConditionValue(strName, "SourceDocTypeID", request.SourceDocTypeID);
                            oSettings.SetActionConditionValue(strName, "TargetDocType", request.TargetDocType);
                            oSettings.SetActionConditionValue(strName, "TargetDocTypeID", request.TargetDocTypeID);
                            oSettings.SetActionConditionValue(strName, "SendFailedMessage", request.SendFailedMessage);
                            oSettings.SetActionConditionValue(strName, "FailedMessage", request.FailedMessage);
                            oSettings.SetActionConditionValue(strName, "SendPassedMessage", request.SendPassedMessage);
                            oSettings.SetActionConditionValue(strName, "PassedMessage", request.PassedMessage);

                            oSettings.SetActionConditionValue(strName, "QueryType", request.QueryType);
                            oSettings.SetActionConditionValue(strName, "QueryFieldRules", strQueryFieldRules);
                            oSettings.SetActionConditionValue(strName, "StartFolder", strStartFolder);
                            oSettings.SetActionConditionValue(strName, "SubFolders", request.SubFolders);
                            oSettings.SetActionConditionValue(strName, "QuerySet", request.QuerySet);
                            oSettings.SetActionConditionValue(strName, "Query", request.Query);
                            oSettings.SetActionConditionValue(strName, "QueryDatabaseID", request.QueryDatabaseID);
                            oSettings.SetActionConditionValue(strName, "QueryPromptValues", strQueryPromptValues);
                            oSettings.SetActionConditionValue(strName, "QueryValidated", request.QueryValidated);

                            oSettings.SetActionConditionValue(strName, "ConditionRules", strConditionRules);

                            AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionConditionCreate, strName,
                                                                request.UserInfo, new string[] { "Condition Type", "Source DocType" },
                                                                new String[] { "General Query", request.SourceDocType });
                        }
                        else
                        {
                            // A duplicate name is not an error: the code stays "0" and only this
                            // flag tells the caller that nothing was saved.
                            response.ActionConditionExists = true;
                        }
                    }
                    // Success text comes from the resource manager key "WebflowSvcSuccess", used
                    // for both detail and message.
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    // Replacing the whole ResultInfo passes the authentication error through as
                    // the authentication check produced it.
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                // Each failure writes four lines to the "Webflow" log: message, source, stack
                // trace and a separator, in that order.
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowSaveActionConditionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                // "-5" marks an unexpected exception; the stack trace goes into ResultDetail and
                // the exception message into ResultMessage.
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a query condition by name. Only when Settings reports a successful delete are
        /// the audit event written, success set and the condition removed from workflow steps; a
        /// false return gives code "50".
        /// </summary>
        public WebflowDeleteActionConditionJSONResponse WebflowDeleteActionConditionJSON(WebflowDeleteActionConditionJSONRequest request)
        {
            WebflowDeleteActionConditionJSONResponse response = new WebflowDeleteActionConditionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    Settings oSettings = new Settings();
                    // Whether an unknown name returns false or throws depends on Settings; false
                    // leads to code "50", an exception to "-5".
                    if (oSettings.DeleteActionCondition(request.Name))
                    {
                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionConditionDelete, request.Name,
                                                       request.UserInfo, new string[] { "Condition Type" },
                                                       new String[] { "General Query" });
                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                        // Steps are cleaned after the success code is set; if this call throws,
                        // the catch block overwrites the result with "-5" even though the
                        // condition is already deleted and audited.
                        RemoveActionConditionFromSteps("Query", request.Name);
                    }
                    else
                    {
                        // "50" is the code used in this class for a delete that Settings refuses,
                        // shared with the required-field delete.
                        response.ResultInfo.ResultCode = "50";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingACDetail");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowDeleteActionConditionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }


        /// <summary>
        /// Returns required-field conditions. With a non-empty DocType it returns only the
        /// conditions whose document type matches exactly, and fills RFConditionSettings alone.
        /// With an empty DocType it returns every condition and also RequiredFields, a parallel
        /// jagged array holding each condition's stored field list split back into records and
        /// values.
        /// </summary>
        public WebflowGetAllRequiredFieldConditionsJSONResponse WebflowGetAllRequiredFieldConditionsJSON(WebflowGetAllRequiredFieldConditionsJSONRequest request)
        {
            WebflowGetAllRequiredFieldConditionsJSONResponse response = new WebflowGetAllRequiredFieldConditionsJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            int i = 0;
            int j = 0;
            int k = 0;

            try
            {
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    Settings oSettings = new Settings();
                    ArrayList slistRequiredFieldConditions = oSettings.GetAllRequiredFieldConditions();
                    // A null DocType throws NullReferenceException here and the method returns
                    // "-5".
                    if (request.DocType.Length > 0)
                    {
                        ArrayList slistSortedRequiredFieldConditions = new ArrayList();

                        for (i = 0; i <= (slistRequiredFieldConditions.Count - 1); i++)
                        {
                            RequiredFieldConditionSettings sRequired = (RequiredFieldConditionSettings)slistRequiredFieldConditions[i];
                            // Plain string equality: matching is case-sensitive and ignores
                            // nothing, so "Invoice" and "invoice" are different types.
                            if (sRequired.strDocType == request.DocType)
                            {
                                slistSortedRequiredFieldConditions.Add(slistRequiredFieldConditions[i]);
                            }
                        }

                        // The matches are copied from the ArrayList into a typed array of exactly
                        // their count; with no matches the array is empty, not null.
                        response.RFConditionSettings = new RequiredFieldConditionSettings[slistSortedRequiredFieldConditions.Count];
                        for (i = 0; i <= (slistSortedRequiredFieldConditions.Count - 1); i++)
                        {
                            response.RFConditionSettings[i] = (RequiredFieldConditionSettings)slistSortedRequiredFieldConditions[i];
                        }
                    }
                    else
                    {
                        // RFConditionSettings[i] and RequiredFields[i] use the same index, so both
                        // arrays stay aligned with the order Settings returned.
                        response.RFConditionSettings = new RequiredFieldConditionSettings[slistRequiredFieldConditions.Count];
                        response.RequiredFields = new object[slistRequiredFieldConditions.Count][][]; ;
                        for (i = 0; i <= (slistRequiredFieldConditions.Count - 1); i++)
                        {
                            RequiredFieldConditionSettings sRequired = (RequiredFieldConditionSettings)slistRequiredFieldConditions[i];
                            response.RFConditionSettings[i] = sRequired;

                            // An empty stored string would split into one empty record, so it is
                            // handled apart and gives a zero-length array instead.
                            if (sRequired.strRequiredFields.Length > 0)
                            {
                                string[] strRequiredFields;
                                // StringSplitOptions.None keeps empty pieces, so a record or value
                                // that was saved empty comes back as an empty string in its slot.
                                strRequiredFields = sRequired.strRequiredFields.Split(new String[] { "*&*" }, StringSplitOptions.None);
                                response.RequiredFields[i] = new Object[strRequiredFields.Length][];

                                for (j = 0; j <= (strRequiredFields.Length - 1); j++)
                                {
                                    // Example: "F1*|*true*|*x*&*F2*|*false*|*y" yields records
                                    // ["F1","true","x"] and ["F2","false","y"]; every value comes
                                    // back as a string whatever its type was on save.
                                    string[] strValues = strRequiredFields[j].Split(new String[] { "*|*" }, StringSplitOptions.None);
                                    response.RequiredFields[i][j] = new Object[strValues.Length];
                                    for (k = 0; k <= (strValues.Length - 1); k++)
                                    {
                                        response.RequiredFields[i][j][k] = strValues[k];
                                    }
                                }
                            }
                            else
                            {
                                // Conditions with no required fields get an empty inner array so
                                // callers can index RequiredFields[i] for every condition.
                                response.RequiredFields[i] = new Object[0][];
                            }
                        }
                    }

                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowGetAllRequiredFieldConditionsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Saves a required-field condition with the same Modify-or-create rules as
        /// WebflowSaveActionConditionJSON: Modify overwrites unconditionally, any other Action
        /// creates only when the name is new and otherwise sets RequiredFieldConditionExists to
        /// true. It flattens RequiredFields into one stored string and builds audit names and
        /// values as it goes.
        /// </summary>
        public WebflowSaveRequiredFieldConditionJSONResponse WebflowSaveRequiredFieldConditionJSON(WebflowSaveRequiredFieldConditionJSONRequest request)
        {
            WebflowSaveRequiredFieldConditionJSONResponse response = new WebflowSaveRequiredFieldConditionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            int i = 0;
            string strName;
            Settings oSettings;
            string strRequiredFields;
            List<string> strAudits;
            List<string> strDocTypes;

            try
            {
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    strName = request.Name;
                    oSettings = new Settings();
                    strRequiredFields = "";

                    // Two lists built in parallel for the audit: strAudits holds names and
                    // strDocTypes holds the matching values, so index n in one pairs with index n
                    // in the other.
                    strAudits = new List<string> { "Condition Type", "DocType" };
                    strDocTypes = new List<string> { "Required Field", request.DocType };

                    // Each required field adds one pair: the name "Required Field" and the field's
                    // first item. For DocType "D" and fields [A,..] and [B,..] the names are
                    // Condition Type, DocType, Required Field, Required Field and the values
                    // Required Field, D, A, B.
                    for (i = 0; i <= (request.RequiredFields.Length - 1); i++)
                    {
                        strAudits.Add("Required Field");
                        // The direct string cast throws InvalidCastException if the first item is
                        // not a string, ending in "-5" before anything is saved.
                        strDocTypes.Add((string) ((object[])request.RequiredFields[i])[0]);
                        if (strRequiredFields.Length > 0)
                        {
                            strRequiredFields = strRequiredFields + "*&*";
                        }
                        // Each record keeps three items, for example [A,true,x] becomes
                        // "A*|*true*|*x"; records are joined with "*&*" as in the reader above.
                        strRequiredFields = strRequiredFields + ((object[])request.RequiredFields[i])[0] + "*|*" + ((object[])request.RequiredFields[i])[1] + "*|*" + ((object[])request.RequiredFields[i])[2];
                    }

                    // Exact, case-sensitive comparison; any other value takes the create-if-absent
                    // path.
                    if (request.Action == "Modify")
                    {
                        response.RequiredFieldConditionExists = false;
                        oSettings.SetRequiredFieldConditionValue(strName, "Description", request.Description);
                        oSettings.SetRequiredFieldConditionValue(strName, "DocType", request.DocType);
                        oSettings.SetRequiredFieldConditionValue(strName, "DocTypeID", request.DocTypeID);
                        oSettings.SetRequiredFieldConditionValue(strName, "RequiredFields", strRequiredFields);

                        // The audit event type is the same ActionConditionUpdate used for query
                        // conditions; the "Condition Type" value "Required Field" tells the two
                        // kinds apart.
                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionConditionUpdate, strName,
                                                        request.UserInfo, strAudits.ToArray(),
                                                        strDocTypes.ToArray());

                        // A changed document type detaches this condition from steps under the
                        // "Required Field" tag, the same tag used by the delete below.
                        if (Convert.ToBoolean(request.DocTypeDirty))
                        {
                            RemoveActionConditionFromSteps("Required Field", request.Name);
                        }
                    }
                    else
                    {
                        // The check runs once, before the four writes, so a failure between writes
                        // can leave a partial condition.
                        if (oSettings.RequiredFieldConditionExists(strName) == false)
                        {
                            response.RequiredFieldConditionExists = false;
                            oSettings.SetRequiredFieldConditionValue(strName, "Description", request.Description);
                            oSettings.SetRequiredFieldConditionValue(strName, "DocType", request.DocType);
                            oSettings.SetRequiredFieldConditionValue(strName, "DocTypeID", request.DocTypeID);
                            oSettings.SetRequiredFieldConditionValue(strName, "RequiredFields", strRequiredFields);

                            AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionConditionCreate, strName,
                                                                request.UserInfo, strAudits.ToArray(),
                                                                strDocTypes.ToArray());
                        }
                        else
                        {
                            // As with query conditions, a duplicate name keeps code "0"; only this
                            // flag shows that nothing was saved.
                            response.RequiredFieldConditionExists = true;
                        }
                    }
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowSaveRequiredFieldConditionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a required-field condition by name; it follows WebflowDeleteActionConditionJSON
        /// step for step but uses the "Required Field" tag and its own error detail key.
        /// </summary>
        public WebflowDeleteRequiredFieldConditionJSONResponse WebflowDeleteRequiredFieldConditionJSON(WebflowDeleteRequiredFieldConditionJSONRequest request)
        {
            WebflowDeleteRequiredFieldConditionJSONResponse response = new WebflowDeleteRequiredFieldConditionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    Settings oSettings = new Settings();
                    // A false return from Settings means the delete did not happen and gives code
                    // "50" with no audit and no step cleanup.
                    if (oSettings.DeleteRequiredFieldCondition(request.Name))
                    {
                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionConditionDelete, request.Name,
                                                        request.UserInfo, new string[] { "Condition Type" },
                                                        new String[] { "Required Field" });
                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                        // Runs after success is recorded, so if this call throws, the response
                        // turns to "-5" though the condition is already gone.
                        RemoveActionConditionFromSteps("Required Field", request.Name);
                    }
                    else
                    {
                        response.ResultInfo.ResultCode = "50";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingReqFieldDetail");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                    }
                }
                else
                {
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowDeleteRequiredFieldConditionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Lists every condition of either kind whose document type equals request.DocType. Each
        /// result is a three-item array of type tag ("Query" or "Required Field"), name and
        /// description, the same tags RemoveActionConditionFromSteps takes, with all query
        /// conditions listed before all required-field conditions.
        /// </summary>
        public WebflowGetAllGlobalActionConditionsJSONResponse WebflowGetAllGlobalActionConditionsJSON(WebflowGetAllGlobalActionConditionsJSONRequest request)
        {
            WebflowGetAllGlobalActionConditionsJSONResponse response = new WebflowGetAllGlobalActionConditionsJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            int i = 0;
            int j = 0;
            Object[] oFields;
            Settings oSettings;
            ArrayList slistActionConditions;
            ArrayList slistRequiredFieldConditions;
            ArrayList slistGlobalActionConditions;

            ActionConditionSettings sAction;
            RequiredFieldConditionSettings sRequired;

            try
            {
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    oSettings = new Settings();
                    slistActionConditions = new ArrayList();
                    slistRequiredFieldConditions = new ArrayList();
                    slistGlobalActionConditions = new ArrayList();
                    // The loop runs i = 0, 1 and 2, but only cases 0 and 1 exist, so the pass with
                    // i = 2 does nothing; the case order fixes the output order.
                    for (i = 0; i <= 2; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                slistActionConditions = oSettings.GetAllActionConditions();
                                for (j = 0; j <= (slistActionConditions.Count - 1); j++)
                                {
                                    sAction = (ActionConditionSettings)slistActionConditions[j];
                                    // Query conditions are matched on their source document type,
                                    // using exact, case-sensitive equality.
                                    if (request.DocType == sAction.strSourceDocType)
                                    {
                                        oFields = new Object[3];
                                        oFields[0] = "Query";
                                        oFields[1] = sAction.strName;
                                        oFields[2] = sAction.strDescription;
                                        slistGlobalActionConditions.Add(oFields);
                                    }
                                }
                                break;
                            case 1:
                                slistRequiredFieldConditions = oSettings.GetAllRequiredFieldConditions();
                                for (j = 0; j <= (slistRequiredFieldConditions.Count - 1); j++)
                                {
                                    sRequired = (RequiredFieldConditionSettings)slistRequiredFieldConditions[j];
                                    if (request.DocType == sRequired.strDocType)
                                    {
                                        oFields = new Object[3];
                                        // The tag "Required Field" matches the one
                                        // WebflowGetAllRequiredFieldConditionsJSON's callers use
                                        // when removing such a condition from steps.
                                        oFields[0] = "Required Field";
                                        oFields[1] = sRequired.strName;
                                        oFields[2] = sRequired.strDescription;
                                        slistGlobalActionConditions.Add(oFields);
                                    }
                                }
                                break;
                        }
                    }
                    // The rows are copied into a jagged array of exactly their count; no matches
                    // gives an empty array.
                    response.GlobalActionConditions = new Object[slistGlobalActionConditions.Count][];
                    for (i = 0; i <= (slistGlobalActionConditions.Count - 1); i++)
                    {
                        response.GlobalActionConditions[i] = (Object[])slistGlobalActionConditions[i];
                    }
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowGetAllGlobalActionConditionsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Registers an optional add-on from a product key and license key. It reads the license
        /// serial number, passes it with the keys to Register only when the product key equals one
        /// of three fixed strings, then returns the freshly computed list of registered options. An
        /// unmatched key calls nothing and leaves BRegistered unset by this method, yet the result
        /// code is still "0".
        /// </summary>
        public WebflowOptionRegisterJSONResponse WebflowOptionRegisterJSON(WebflowOptionRegisterJSONRequest request)
        {
            WebflowOptionRegisterJSONResponse response = new WebflowOptionRegisterJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            DORLERIARegister.Register oRegistration;
            DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest licRequestGet;
            DORLERIA.FortisBlue.DataContracts.LicenseInfoGetResponse licResponseGet;

            try
            {
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    oRegistration = new DORLERIARegister.Register();
                    licRequestGet = new DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest();
                    licRequestGet.UserInfo = request.UserInfo;
                    // The serial number from this license lookup is passed to every Register call
                    // below; a null Info or SerialNumber throws and gives "-5".
                    licResponseGet = this.LicenceInfoGetJSONProxy(licRequestGet);

                    // Each fixed key is compared exactly; when it matches, the same string is
                    // passed both as the first argument and as the customer's product key.
                    if (request.CustomersProductKey == "070111114109073116")  //FormIt 
                    {
                        response.BRegistered = oRegistration.Register("070111114109073116", false, 
                                                                        licResponseGet.Info.SerialNumber.ToString(), 
                                                                        request.CustomersProductKey, request.CustomersLicenseKey);
                    }

                    // These checks are separate ifs, not else-ifs, but the keys differ, so at most
                    // one can match a given request.
                    if (request.CustomersProductKey == "068111099080097099107")  //DocPack
                    {
                        response.BRegistered = oRegistration.Register("068111099080097099107", false, 
                                                                        licResponseGet.Info.SerialNumber.ToString(), 
                                                                        request.CustomersProductKey, request.CustomersLicenseKey);
                    }

                    // Same pattern for the third fixed key; the value returned by Register becomes
                    // BRegistered.
                    if (request.CustomersProductKey == "087101098102108111119032067117115116111109")  //Webflow Custom
                    {
                        response.BRegistered = oRegistration.Register("087101098102108111119032067117115116111109", false,
                                                                        licResponseGet.Info.SerialNumber.ToString(),
                                                                        request.CustomersProductKey, request.CustomersLicenseKey);
                    }

                    // The option list is rebuilt after registering so the response shows the new
                    // state; only RegisteredOptions is copied, and the inner call's result code is
                    // not carried over.
                    WebflowGetAllRegisteredOptionsJSONResponse registeredOptionsResponse =
                        this.WebflowGetAllRegisteredOptionsJSON(new WebflowGetAllRegisteredOptionsJSONRequest(request.UserInfo));
                    response.RegisteredOptions = registeredOptionsResponse.RegisteredOptions;
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowOptionRegisterJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                // An exception always reports the option as not registered, even if Register had
                // already returned true before the failure.
                response.BRegistered = false;
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Removes an optional add-on by deleting its XML file from the Settings base directory,
        /// chosen by exact match of OptionName against two fixed names, then returns the recomputed
        /// option list. Any other name deletes nothing and still returns code "0".
        /// </summary>
        public WebflowOptionRemoveJSONResponse WebflowOptionRemoveJSON(WebflowOptionRemoveJSONRequest request)
        {
            WebflowOptionRemoveJSONResponse response = new WebflowOptionRemoveJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo ResultInfoAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref ResultInfoAuth, true))
                {
                    Settings oSettings = new Settings();

                    // Case-sensitive match; there is no remove branch for the option whose
                    // registration the list method reads from the license.
                    if (request.OptionName == "DocPack")  //remove DocPack
                    {
                        // The path is the base directory, a backslash and a fixed file name;
                        // File.Delete raises no error when that file is absent, so removing an
                        // option twice still succeeds.
                        File.Delete(oSettings.GetBaseDirectory() + "\\" + "068111099080097099107.xml");

                    }

                    if (request.OptionName == "Webflow Custom")  //remove Webflow Custom
                    {
                        File.Delete(oSettings.GetBaseDirectory() + "\\" + "087101098102108111119032067117115116111109.xml");

                    }

                    // The list is recomputed after the delete; only its RegisteredOptions array is
                    // copied into this response.
                    WebflowGetAllRegisteredOptionsJSONResponse registeredOptionsResponse =
                        this.WebflowGetAllRegisteredOptionsJSON(new WebflowGetAllRegisteredOptionsJSONRequest(request.UserInfo));
                    response.RegisteredOptions = registeredOptionsResponse.RegisteredOptions;
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = ResultInfoAuth;
                }
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowOptionRemoveJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Builds the list of registered option names from two sources: a license flag and a
        /// Register check against the license serial number. Unlike the other methods it makes no
        /// admin authentication call of its own; the register and remove methods call it only after
        /// passing their own check.
        /// </summary>
        public WebflowGetAllRegisteredOptionsJSONResponse WebflowGetAllRegisteredOptionsJSON(WebflowGetAllRegisteredOptionsJSONRequest request)
        {
            WebflowGetAllRegisteredOptionsJSONResponse response = new WebflowGetAllRegisteredOptionsJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            int i = 0;

            ArrayList slistRegisteredOptions;
            DORLERIARegister.Register oRegistration;
            DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest licRequestGet;
            DORLERIA.FortisBlue.DataContracts.LicenseInfoGetResponse licResponseGet;

            try
            {
                slistRegisteredOptions = new ArrayList();
                oRegistration = new DORLERIARegister.Register();
                licRequestGet = new DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest();
                licRequestGet.UserInfo = request.UserInfo;
                // The serial number is read from this license lookup; if it fails by throwing, the
                // catch below returns an empty list with "-5".
                licResponseGet = this.LicenceInfoGetJSONProxy(licRequestGet);


                // The first option name comes from the license's HasFormIt flag, not from a
                // Register call.
                if (licResponseGet.Info.HasFormIt)  //FormIt
                {
                    slistRegisteredOptions.Add("FormIt");
                }

                // This Register overload takes three arguments and returns a bool used as the
                // registration test; the key passed is the same one WebflowOptionRegisterJSON and
                // WebflowOptionRemoveJSON handle.
                if (oRegistration.Register("087101098102108111119032067117115116111109", false, licResponseGet.Info.SerialNumber.ToString()))  //Webflow Custom
                {
                    slistRegisteredOptions.Add("Webflow Custom");
                }


                // The list holds zero, one or two names, in the order they were checked, copied
                // into a string array of exactly that size.
                response.RegisteredOptions = new string[slistRegisteredOptions.Count];
                for (i = 0; i <= (slistRegisteredOptions.Count - 1); i++)
                {
                    response.RegisteredOptions[i] = slistRegisteredOptions[i].ToString();
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            catch (System.Exception ex)
            {
                DebugOut oDebugOut = new DebugOut();
                oDebugOut.LogError("WebflowGetAllRegisteredOptionsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                oDebugOut.LogError(" " + ex.Source, "Webflow");
                oDebugOut.LogError(" " + ex.StackTrace, "Webflow");
                oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
                // On any error the list is set to an empty array rather than left null, so callers
                // that copy RegisteredOptions get an empty list.
                response.RegisteredOptions = new string[0];
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            return response;
        }

        #endregion
    }
}
