/*
 * Decides whether a workflow action rule's query conditions hold, by running each condition's
 * query and testing the returned documents against the condition's target rules.
 * ActionConditionsPassed walks the conditions in order and stops at the first one that fails. For
 * each condition it builds either a saved query, with its prompts filled from tag values, or an ad
 * hoc browse query by document type, and passes the results to TargetConditionRulePassed. That
 * method loads each document into a shared target tag set. It then evaluates the rules in groups
 * chained by "And", using GetFieldType to type the document's field, SetValueType to type the
 * compare value and EvaluateExpression to compare them. Exceptions are caught and logged, and the
 * affected check returns false.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.ServiceModel.Activation;
using System.Runtime.InteropServices;
using System.ServiceModel;
using SD = System.Data;
using System.Data.SqlClient;
using DORLERIA.Fortis.Server.ResourceMgr;

using WebflowServiceProxy.FBDocumentService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServiceProxy
{
    public partial class WebflowService : IWebflowService
    {
        #region Methods

        public bool ActionConditionsPassed(ActionRule arRule,
                                            UserInfo uiUserInfo,
                                            DORLERIA.FortisBlue.DataContracts.Field[] arrDocTypeFields,
                                            string[] arrFieldData,
                                            ref string strConditionResponseMessage,
                                            ref string strConditionResponseMessageDetails,
                                            TagReplacementValues tvTagValuesSource,
                                            bool bLog,
                                            int iLogLevelStart,
                                            string strLogName,
                                            string strLogPath,
                                            DebugOut dcLog = null, bool bLimitSize = true)
                                    
        {
            // Starts as true, so a rule with no conditions passes. So does a condition whose type
            // is not "Query" or whose query type is neither "Saved Query" nor "Browse Query",
            // since neither case changes the result.
            bool bConditionResult = true;
            // Only the summary message is cleared here. The details string keeps whatever the
            // caller passed in and is written only on the paths that set it.
            strConditionResponseMessage = "";

            // Callers that pass no logger get a fresh DebugOut, so the logging calls below never
            // run on null.
            if (dcLog == null)
                dcLog = new DebugOut();

            // The database list is fetched once per call and turned into an ID-to-name map, which
            // TargetConditionRulePassed uses to fill each document's Database tag.
            DatabaseGetListRequest oFedDBListReq = new DatabaseGetListRequest();
            oFedDBListReq.UserInfo = uiUserInfo;
            DatabaseGetListRespond oFedDBListRsp = DatabaseGetListJSONProxy(oFedDBListReq);
            Dictionary<Guid, string> databaseNameMapping = new Dictionary<Guid, string>();
            // When the list request does not return result code "0", the map stays empty, and
            // every document's Database tag later becomes "".
            if (oFedDBListRsp.ResultInfo.ResultCode == "0")
            {
                foreach (DatabaseInfo database in oFedDBListRsp.Databases)
                {
                    // Dictionary.Add throws on a repeated database ID. This code sits outside the
                    // try block, so that exception goes to the caller instead of producing a false
                    // result.
                    databaseNameMapping.Add(database.ID, database.Name);
                }
            }
            
            try
            {
                // One target tag set is shared by all conditions in this call. A later condition's
                // prompts, criteria and messages can therefore see the documents loaded by an
                // earlier one, while the first condition starts with it empty.
                TagReplacementValues tvTargetTags = new TagReplacementValues();
                QueryCondition qcQueryCondition = new QueryCondition();

                if (bLog)
                {
                    dcLog.Indent(iLogLevelStart);
                    dcLog.LogError("Action Conditions Configured: " + arRule.ConditionDefinition.Length, strLogName, strLogPath, bLimitSize);
                }

                // Conditions run in configured order. Because of the break at the end of the body,
                // the first failing condition ends the loop.
                for (int i = 0; i <= arRule.ConditionDefinition.Length - 1; i++)
                {
                    if (bLog)
                    {
                        dcLog.Indent(iLogLevelStart + 1);
                        dcLog.LogError("Action Condition #: " + (i + 1), strLogName, strLogPath, bLimitSize);
                        dcLog.LogError("Action Condition Type: " + arRule.ConditionDefinition[i].ConditionType, strLogName, strLogPath, bLimitSize);
                    }

                    if (arRule.ConditionDefinition[i].ConditionType == "Query")
                    {
                        // The last evaluated QueryCondition stays in this variable after the loop,
                        // but only its messages are used.
                        qcQueryCondition = arRule.ConditionDefinition[i].QueryCondition;

                        if (bLog)
                        {
                            dcLog.Indent(1);
                            dcLog.LogError("Query Action Condition Name: " + qcQueryCondition.ConditionName, strLogName, strLogPath, bLimitSize);
                            dcLog.LogError("Query Action Condition Type: " + qcQueryCondition.StepQueryType, strLogName, strLogPath, bLimitSize);
                        }

                        // For a saved query, the server's prompt definitions are fetched first and
                        // used as the template for the run request, so only their PromptResult
                        // values are filled in here.
                        if (qcQueryCondition.StepQueryType == "Saved Query")
                        {
                            QueryPromptsGetRequest request = new QueryPromptsGetRequest();
                            QueryPromptsGetRespond respond = new QueryPromptsGetRespond();
                            QueryRunRequest queryRunRequest = new QueryRunRequest();
                            QueryRunResponse queryRunResponse = new QueryRunResponse();

                            // new Guid throws FormatException on a malformed ID. The outer catch
                            // turns that into a false result.
                            request.DatabaseId = new Guid(qcQueryCondition.StepFortisQuery.DatabaseID);
                            request.QueryId = new Guid(qcQueryCondition.StepFortisQuery.Query);
                            request.UserInfo = uiUserInfo;
                            respond = QueryPromptsGetJSONProxy(request);

                            queryRunRequest.DatabaseId = new Guid(qcQueryCondition.StepFortisQuery.DatabaseID);
                            queryRunRequest.QueryId = new Guid(qcQueryCondition.StepFortisQuery.Query);

                            queryRunRequest.QueryPrompts = respond.QueryPrompts;

                            // Each configured prompt is cast to a two-item object array of prompt
                            // string and value template. Another shape throws
                            // InvalidCastException, which is caught below.
                            object[] arrQueryPrompts = (object[])qcQueryCondition.StepFortisQuery.QueryPrompts;

                            // Every configured prompt is compared with every server prompt field.
                            // Each field whose PromptString matches gets the tag-replaced value,
                            // and configured prompts with no match are ignored. For example, the
                            // entry {"Invoice No", "X"} sets PromptResult on every server field
                            // whose PromptString is "Invoice No".
                            for (int iPrompt = 0; iPrompt < arrQueryPrompts.Length; iPrompt++)
                            {
                                // When the server returns no prompt fields, the configured prompts
                                // are skipped and the query runs with the prompts as returned.
                                if (queryRunRequest.QueryPrompts.PromptFields != null)
                                {
                                    for (int iQPI = 0; iQPI < queryRunRequest.QueryPrompts.PromptFields.Length; iQPI++)
                                    {
                                        if (queryRunRequest.QueryPrompts.PromptFields[iQPI].PromptString == ((object[])arrQueryPrompts[iPrompt])[0].ToString())
                                        {
                                            queryRunRequest.QueryPrompts.PromptFields[iQPI].PromptResult = ReplaceAllTags(((object[])arrQueryPrompts[iPrompt])[1].ToString(),
                                                                                                                            tvTagValuesSource,
                                                                                                                            tvTargetTags,
                                                                                                                            false);
                                        }
                                    }
                                }
                            }

                            queryRunRequest.UserInfo = uiUserInfo;
                            queryRunResponse = QueryRunJSONProxy(queryRunRequest);

                            // A null result set is reported as a missing query permission, and the
                            // condition fails without its target rules being evaluated.
                            if (queryRunResponse.DocumentResults == null)
                            {
                                bConditionResult = false;
                                strConditionResponseMessageDetails = rsMgr.GetText("WebflowSvcNoQueryPerm");
                            }
                            else
                            {
                                // Only one document type result set can be tested. More than one
                                // fails the condition. An empty array reaches index 0 below and
                                // throws, which the outer catch turns into false.
                                if (queryRunResponse.DocumentResults.Length > 1)
                                {
                                    bConditionResult = false;
                                    strConditionResponseMessageDetails = rsMgr.GetText("WebflowSvcQueryRetMultDT");
                                }
                                else
                                {
                                    bConditionResult = TargetConditionRulePassed(qcQueryCondition,
                                                                                    queryRunResponse.DocumentResults[0],
                                                                                    tvTagValuesSource,
                                                                                    ref tvTargetTags,
                                                                                    ref strConditionResponseMessageDetails, databaseNameMapping);
                                }
                            }


                        }
                        else if (qcQueryCondition.StepQueryType == "Browse Query")
                        {
                            // For a browse query, an ad hoc query by type is built from the start
                            // folders, the document type and one criteria field per configured
                            // field rule.
                            FederatedQueryRunByTypeRequest request = new FederatedQueryRunByTypeRequest();
                            // The query's database is the first start folder's database. With no
                            // start folders this index throws, and the outer catch turns that into
                            // a false result.
                            request.DatabaseId = new Guid(qcQueryCondition.StepBrowseQuery.StartFolders[0].DatabaseID);
                            // No constructor or field initializer runs on this object, so every
                            // member the request needs is assigned explicitly below.
                            request.QueryDef = (FederatedQuery)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FederatedQuery)); // 013's FederatedQuery has only the constructor from the server type
                            request.QueryDef.DatabaseId = new Guid(qcQueryCondition.StepBrowseQuery.StartFolders[0].DatabaseID);
                            request.TypeNameOrID = qcQueryCondition.StepBrowseQuery.DocTypeID;

                            request.StartRow = 0;
                            request.EndRow = -1;
                            // Each start folder becomes one Location, with its own folder and
                            // database IDs.
                            request.QueryDef.Locations = new Location[qcQueryCondition.StepBrowseQuery.StartFolders.Length];
                            for (int iFolder = 0; iFolder < qcQueryCondition.StepBrowseQuery.StartFolders.Length; iFolder++)
                            {
                                request.QueryDef.Locations[iFolder] = new Location();
                                request.QueryDef.Locations[iFolder].ContainerID = new Guid(qcQueryCondition.StepBrowseQuery.StartFolders[iFolder].FolderID);
                                request.QueryDef.Locations[iFolder].DatabaseID = new Guid(qcQueryCondition.StepBrowseQuery.StartFolders[iFolder].DatabaseID);
                            }

                            // Only one query type is sent. Its database and search folder come
                            // from the first start folder only.
                            request.QueryDef.QueryTypes = new QueryType[1];
                            request.QueryDef.QueryTypes[0] = new QueryType();
                            request.QueryDef.QueryTypes[0].TypeID = new Guid(qcQueryCondition.StepBrowseQuery.DocTypeID);
                            request.QueryDef.QueryTypes[0].DatabaseID = new Guid(qcQueryCondition.StepBrowseQuery.StartFolders[0].DatabaseID);
                            // SubFolders is compared case-insensitively with "true": "True" gives
                            // true, "yes" gives false, and null throws NullReferenceException.
                            request.QueryDef.QueryTypes[0].SearchSubFolders = ((qcQueryCondition.StepBrowseQuery.SubFolders.ToLower() == "true") == true);
                            request.QueryDef.QueryTypes[0].SearchFolderID = new Guid(qcQueryCondition.StepBrowseQuery.StartFolders[0].FolderID);
                            request.QueryDef.QueryTypes[0].SelectFields = null;

                            request.QueryDef.QueryTypes[0].CriteriaFields = new CriteriaField[qcQueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules.Length];

                            for (int iFieldRule = 0; iFieldRule < qcQueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules.Length; iFieldRule++)
                            {
                                request.QueryDef.QueryTypes[0].CriteriaFields[iFieldRule] = new CriteriaField();

                                string strQOperator = qcQueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iFieldRule].QOperator;
                                string strQContinue = qcQueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iFieldRule].QContinue;
                                Guid guidQFieldID = new Guid(qcQueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iFieldRule].QFieldID);

                                // The operator and continuation strings hold numeric enum values,
                                // so "2" becomes the member with value 2. Convert.ToInt32 returns
                                // 0 for a null string and throws FormatException for non-numeric
                                // text.
                                request.QueryDef.QueryTypes[0].CriteriaFields[iFieldRule].SearchOperator = (SearchOperators)Convert.ToInt32(strQOperator);
                                request.QueryDef.QueryTypes[0].CriteriaFields[iFieldRule].ContinuationOperator = (ContinuationOperators)Convert.ToInt32(strQContinue);
                                request.QueryDef.QueryTypes[0].CriteriaFields[iFieldRule].FieldID = guidQFieldID;
                                // The criteria value is tag-replaced with the same false flag used
                                // for the prompts. The messages below use true.
                                request.QueryDef.QueryTypes[0].CriteriaFields[iFieldRule].Criteria = ReplaceAllTags(qcQueryCondition.StepBrowseQuery.StepBrowseQueryFieldRules[iFieldRule].QValue,
                                                                                                            tvTagValuesSource,
                                                                                                            tvTargetTags,
                                                                                                            false);
                            }

                            request.UserInfo = uiUserInfo;
                            // This response carries a single result set, not an array. A null
                            // result set is handled inside TargetConditionRulePassed.
                            FederatedQueryRunByTypeResponse response = FederatedQueryRunAdHocByTypeJSONProxy(request);
                            bConditionResult = TargetConditionRulePassed(qcQueryCondition,
                                                                            response.DocumentResults,
                                                                            tvTagValuesSource,
                                                                            ref tvTargetTags,
                                                                            ref strConditionResponseMessageDetails, databaseNameMapping);
                        }

                        if (bLog)
                        {
                            dcLog.Indent(1);
                            if (bConditionResult)
                                dcLog.LogError("Condition Passed", strLogName, strLogPath, bLimitSize);
                            else
                                dcLog.LogError("Condition Failed", strLogName, strLogPath, bLimitSize);

                        }

                        // Each condition can overwrite the summary message when its matching send
                        // flag is set. A condition without the flag leaves an earlier condition's
                        // message in place. Because of the break below, a failed message always
                        // belongs to the failing condition.
                        if (Convert.ToBoolean(qcQueryCondition.SendFailedMessage))
                            if (!bConditionResult)
                                strConditionResponseMessage = ReplaceAllTags(qcQueryCondition.FailedMessage,
                                                                                tvTagValuesSource,
                                                                                tvTargetTags,
                                                                                true);

                        if (Convert.ToBoolean(qcQueryCondition.SendPassedMessage))
                            if (bConditionResult)
                                strConditionResponseMessage = ReplaceAllTags(qcQueryCondition.PassedMessage,
                                                                                tvTagValuesSource,
                                                                                tvTargetTags,
                                                                                true);

                        // Later conditions are never run, so their messages and target tags are
                        // never produced.
                        if (!bConditionResult)
                            break; //break out of the for loop.
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception fails the whole rule. The details string is not set here, and the
                // error is logged under "Webflow" instead of the caller's log name, after the
                // indent is reset.
                bConditionResult = false;
                dcLog.ResetIndent();
                dcLog.LogError("ActionConditionsPassed - WebflowService.cs - Error Caught:" + err.Message, "Webflow");
                dcLog.LogError(" " + err.Source, "Webflow");
                dcLog.LogError(" " + err.StackTrace, "Webflow");
                dcLog.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return bConditionResult;
        }


        /// <summary>
        /// Tests one condition's target rules against a result set. Rules are split into groups,
        /// and a group is a run of rules joined by QContinue "And". With documents, each document
        /// needs at least one passing group, and every document must pass. Example: rules A(And),
        /// B(Or), C(Or) make the groups {A,B} and {C}, so a document passes when (A and B) or C.
        /// With no documents, every group must pass. The target tags are filled as a side effect.
        /// </summary>
        private bool TargetConditionRulePassed(QueryCondition qcQueryCondition, DocumentResults docResults, TagReplacementValues tvTagValuesSource, ref TagReplacementValues tvTagValuesTarget, ref string strConditionResponseMessageDetails, Dictionary<Guid, string> databaseNameMapping)
        {
            bool bSearchPass = true;
            bool bSearchBetweenOrPasses = false;
            bool bConditionResult = true;
            int iDoc = 0;
            int iRule = 0;
            TargetConditionQuery tqTargetConditionQuery;

            // The field slots and value slots are reset before each rule. GetFieldType and
            // SetValueType fill only the slot that matches the type, so nothing carries over from
            // the previous rule.
            string strFieldType;
            string strField;
            string strQField;
            int? iField;
            double? dField;
            DateTime? dtField;
            string strValue;
            int? iValue;
            double? dValue;
            DateTime? dtValue;

            // Holds the rule's QValue after tag replacement. It is both parsed into a typed value
            // and passed to EvaluateExpression as text.
            string strReplacementData_DocDataPlusValue;

            try
            {
                // A null result set gets the same no-permission message used for saved queries.
                if (docResults == null)
                {
                    strConditionResponseMessageDetails = rsMgr.GetText("WebflowSvcNoQueryPerm");
                    return false;
                }

                //**********start setup document tags
                tvTagValuesTarget.DocumentTags.Database = qcQueryCondition.TargetDatabase;
                // These type-level tags are set once. The Database and DatabaseID tags are
                // overwritten for each document below.
                tvTagValuesTarget.DocumentTags.DatabaseID = docResults.DatabaseID.ToString();
                tvTagValuesTarget.DocumentTags.DocumentType = docResults.TypeName;
                tvTagValuesTarget.DocumentTags.DocumentTypeID = docResults.TypeID.ToString();

                // The target takes the source's user, role and other tags, so replacements against
                // the target resolve those tags to the same values.
                tvTagValuesTarget.UserTags = tvTagValuesSource.UserTags;
                tvTagValuesTarget.RoleTags = tvTagValuesSource.RoleTags;
                tvTagValuesTarget.OtherTags = tvTagValuesSource.OtherTags;

                if (docResults.Documents != null && docResults.Documents.Length > 0) //if >0 results
                {
                    // DocumentCount is stored as text, so message and value templates can include
                    // it.
                    tvTagValuesTarget.OtherTags.DocumentCount = docResults.Documents.Length.ToString();

                    for (iDoc = 0; iDoc <= docResults.Documents.Length - 1; iDoc++)
                    {
                        // The flag is reset for each document, so one document's passing group
                        // does not count for the next.
                        bSearchBetweenOrPasses = false;
                        DORLERIA.FortisBlue.DataContracts.Document docDocument = docResults.Documents[iDoc];

                        // The field definitions are the same for every document, but FieldData is
                        // per document. GetFieldType reads FieldData at the index where it found
                        // the field definition, so the two arrays must line up.
                        tvTagValuesTarget.FieldTags.DocTypeFields = docResults.Fields;
                        tvTagValuesTarget.FieldTags.FieldData = docDocument.FieldData;

                        tvTagValuesTarget.DocumentTags.DocumentID = docDocument.DocumentID.ToString();
                        tvTagValuesTarget.DocumentTags.DocumentVersionID = docDocument.ID.ToString();
                        // Database IDs missing from the map give an empty Database tag.
                        tvTagValuesTarget.DocumentTags.Database = databaseNameMapping.ContainsKey(docDocument.DatabaseID)? databaseNameMapping[docDocument.DatabaseID] : "";
                        tvTagValuesTarget.DocumentTags.DatabaseID = docDocument.DatabaseID.ToString();
                        tvTagValuesTarget.DocumentTags.DateCreated = docDocument.DateCreated;
                        tvTagValuesTarget.DocumentTags.DateModified = docDocument.DateModified;
                        tvTagValuesTarget.DocumentTags.Description = docDocument.Description;
                        tvTagValuesTarget.DocumentTags.DocumentName = docDocument.Name;
                        tvTagValuesTarget.DocumentTags.PageCount = docDocument.PageCount.ToString();
                        tvTagValuesTarget.DocumentTags.Version = docDocument.Version;

                        PopulateURLTags(tvTagValuesTarget);

                        // The outer for visits the start of each group. The do loop below walks
                        // the group's "And" chain, and when that loop ends, the for's own
                        // increment moves to the first rule of the next group.
                        for (iRule = 0; iRule <= qcQueryCondition.TargetConditionRule.Length - 1; iRule++)
                        {
                            // bSearchPass is reset for each group. After the do loop, it is false
                            // if any rule evaluated in the chain failed.
                            bSearchPass = true;

                            do
                            {
                                tqTargetConditionQuery = qcQueryCondition.TargetConditionRule[iRule];

                                strFieldType = "";
                                strField = "";
                                strQField = "";
                                iField = null;
                                dField = null;
                                dtField = null;

                                // This pseudo-field compares the number of returned documents
                                // instead of a document field. It is always treated as an integer.
                                if (tqTargetConditionQuery.QField == "**O:Document Count**")
                                {
                                    strFieldType = "int";
                                    iField = docResults.Documents.Length;
                                    strField = docResults.Documents.Length.ToString();
                                }
                                else
                                {
                                    // The ref arguments are in a different order from their names.
                                    // strField receives the field's raw text (Currency reformatted
                                    // to two decimals), and strQField receives the string slot,
                                    // which is set only for string-typed fields or failed parses.
                                    strFieldType = GetFieldType(tqTargetConditionQuery.QField,
                                                                tvTagValuesTarget,
                                                                ref strField,
                                                                ref strQField,
                                                                ref iField,
                                                                ref dField,
                                                                ref dtField);
                                }

                                // A field that is not among the result's field definitions fails
                                // the current group. The chain still goes on if this rule
                                // continues with "And".
                                if (strFieldType != "missing")
                                {
                                    //***************process compare values
                                    strValue = "";
                                    iValue = null;
                                    dValue = null;
                                    dtValue = null;

                                    // The compare value is replaced against both tag sets, so it
                                    // can refer to the caller's values as well as this document's
                                    // own fields.
                                    strReplacementData_DocDataPlusValue = ReplaceAllTags(tqTargetConditionQuery.QValue,
                                                                            tvTagValuesSource,
                                                                            tvTagValuesTarget,
                                                                            false); 

                                    // The compare value is parsed into the same type as the field.
                                    // If the parse fails, it is stored as a string instead.
                                    SetValueType(strFieldType,
                                                    strReplacementData_DocDataPlusValue,
                                                    ref strValue,
                                                    ref iValue,
                                                    ref dValue,
                                                    ref dtValue);
                                    
                                    // The result is combined with &=, so one failed rule keeps the
                                    // whole group false even when later rules in the chain pass.
                                    bSearchPass &= EvaluateExpression(tqTargetConditionQuery.QOperator,
                                                                        tqTargetConditionQuery.QField,
                                                                        strFieldType,
                                                                        strField,
                                                                        strReplacementData_DocDataPlusValue,
                                                                        strQField,
                                                                        iField,
                                                                        dField,
                                                                        dtField,
                                                                        strValue,
                                                                        iValue,
                                                                        dValue,
                                                                        dtValue,
                                                                        ref strConditionResponseMessageDetails,
                                                                        qcQueryCondition.TargetConditionRule[iRule].QContinue);
                                }
                                else
                                {
                                    bSearchPass = false;
                                    strConditionResponseMessageDetails = rsMgr.GetText("WebflowSvcCouldNotFindField") + tqTargetConditionQuery.QValue;
                                }

                                // Any QContinue other than exactly "And", including null, ends the
                                // group after this rule.
                                if (qcQueryCondition.TargetConditionRule[iRule].QContinue != "And")
                                    break;

                                iRule++; //chained And rule, evaluate the following rule too
                            } while (iRule < qcQueryCondition.TargetConditionRule.Length);

                            // A single passing group is enough for this document. Later groups are
                            // still evaluated and can rewrite the details message.
                            if (bSearchPass)
                            {
                                bSearchBetweenOrPasses = true;
                            }
                        }

                        // One failing document fails the whole condition, but the loop keeps
                        // going. The target tags therefore describe the last document when the
                        // failed message is built.
                        if (bSearchBetweenOrPasses == false)
                        {
                            bConditionResult = false;
                        }
                    }
                }
                else
                {
                    // With no documents, the field tags are cleared and the count is "0", so tags
                    // that refer to document fields have no document behind them.
                    tvTagValuesTarget.OtherTags.DocumentCount = "0";

                    tvTagValuesTarget.FieldTags.DocTypeFields = null;
                    tvTagValuesTarget.FieldTags.FieldData = null;

                    tvTagValuesTarget.DocumentTags.DocumentID = "";

                    // Here any failing group fails the condition, unlike the "at least one group"
                    // rule used for each document above.
                    for (iRule = 0; iRule <= qcQueryCondition.TargetConditionRule.Length - 1; iRule++)
                    {
                        bSearchPass = true;

                        do
                        {
                            tqTargetConditionQuery = qcQueryCondition.TargetConditionRule[iRule];

                            strFieldType = "";
                            strField = "";
                            strQField = "";
                            iField = null;
                            dField = null;
                            dtField = null;

                            if (tqTargetConditionQuery.QField == "**O:Document Count**")
                            {
                                strFieldType = "int";
                                // The pseudo-field compares as the integer 0 when no documents
                                // were returned.
                                iField = 0;
                                strField = "0";
                            }
                            else
                            {
                                // DocTypeFields is null in this branch, so GetFieldType returns an
                                // empty type for any named field. This branch also has no
                                // "missing" check, so the rule goes on to SetValueType, which
                                // fills no slot for an empty type.
                                strFieldType = GetFieldType(tqTargetConditionQuery.QField,
                                                            tvTagValuesTarget,
                                                            ref strField,
                                                            ref strQField,
                                                            ref iField,
                                                            ref dField,
                                                            ref dtField);
                            }


                            //***************process compare values
                            strValue = "";
                            iValue = null;
                            dValue = null;
                            dtValue = null;

                            strReplacementData_DocDataPlusValue = ReplaceAllTags(tqTargetConditionQuery.QValue,
                                                                    tvTagValuesSource,
                                                                    tvTagValuesTarget,
                                                                    false); 

                            SetValueType(strFieldType,
                                            strReplacementData_DocDataPlusValue,
                                            ref strValue,
                                            ref iValue,
                                            ref dValue,
                                            ref dtValue);
                    
                            bSearchPass &= EvaluateExpression(tqTargetConditionQuery.QOperator,
                                                                tqTargetConditionQuery.QField,
                                                                strFieldType,
                                                                strField,
                                                                strReplacementData_DocDataPlusValue,
                                                                strQField,
                                                                iField,
                                                                dField,
                                                                dtField,
                                                                strValue,
                                                                iValue,
                                                                dValue,
                                                                dtValue,
                                                                ref strConditionResponseMessageDetails,
                                                                qcQueryCondition.TargetConditionRule[iRule].QContinue);

                            if (qcQueryCondition.TargetConditionRule[iRule].QContinue != "And")
                                break;

                            iRule++; //chained And rule, evaluate the following rule too
                        } while (iRule < qcQueryCondition.TargetConditionRule.Length);

                        if (bSearchPass == false)
                        {
                            bConditionResult = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // An exception fails the condition, and the details string gets the message,
                // source and stack trace, separated by CRLF.
                bConditionResult = false;
                strConditionResponseMessageDetails = "TargetConditionRulePassed - WebflowService.cs - Error Caught:" + err.Message + "\r\n" + err.Source + "\r\n" + err.StackTrace;
                DebugOut dcLog = new DebugOut();
                dcLog.LogError("TargetConditionRulePassed - WebflowService.cs - Error Caught:" + err.Message, "Webflow");
                dcLog.LogError(" " + err.Source, "Webflow");
                dcLog.LogError(" " + err.StackTrace, "Webflow");
                dcLog.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return bConditionResult;
        }

        /// <summary>
        /// Finds the field by exact, case-sensitive name and returns a type token: "string", "int",
        /// "real", "time" or "date". It returns "missing" when the name is not found. It returns ""
        /// when there are no field definitions, when the data type is not recognised, or when an
        /// exception is thrown before a token is set.
        /// </summary>
        private string GetFieldType(string strFieldName, TagReplacementValues tvTagValues, ref string strFieldValueAsString, ref string strField, ref int? iField, ref double? dField, ref DateTime? dtField)
        {
            string strFieldType = "";
            int i = 0;
            int iFieldIndex = -1;

            try
            {
                if (tvTagValues.FieldTags.DocTypeFields != null)
                {
                    // With duplicate field names, the first definition is used.
                    for (i = 0; i <= tvTagValues.FieldTags.DocTypeFields.Length - 1; i++)
                    {
                        if (tvTagValues.FieldTags.DocTypeFields[i].Name == strFieldName)
                        {
                            iFieldIndex = i;
                            break;
                        }
                    }

                    if (iFieldIndex != -1)
                    {
                        // FieldData is read at the definition's index. A shorter array throws
                        // IndexOutOfRangeException, which the outer catch logs before the token is
                        // set, so "" is returned.
                        strFieldValueAsString = tvTagValues.FieldTags.FieldData[iFieldIndex];

                        // Data types not listed here leave the token empty, and no field slot is
                        // filled.
                        switch (tvTagValues.FieldTags.DocTypeFields[iFieldIndex].DataType)
                        {
                            case "Character":
                            case "Unicode Character":
                                strFieldType = "string";
                                strField = tvTagValues.FieldTags.FieldData[iFieldIndex];
                                break;
                            case "Integer":
                            case "Short Integer":
                                // A value that is not an integer falls back to string comparison.
                                // An overflowing or null value throws an exception other than
                                // FormatException, which only the outer catch handles, so "int" is
                                // returned with iField still null.
                                try
                                {
                                    strFieldType = "int";
                                    iField = int.Parse(tvTagValues.FieldTags.FieldData[iFieldIndex]);
                                }
                                catch (FormatException)
                                {
                                    strFieldType = "string";
                                    strField = tvTagValues.FieldTags.FieldData[iFieldIndex];
                                }
                                break;
                            case "Currency":
                            case "Decimal":
                            case "Real Number":
                                try
                                {
                                    strFieldType = "real";
                                    dField = double.Parse(tvTagValues.FieldTags.FieldData[iFieldIndex]);
                                    // Currency values also replace the raw text with two decimals,
                                    // so "12.5" becomes "12.50". Both this formatting and
                                    // double.Parse use the current culture.
                                    if (tvTagValues.FieldTags.DocTypeFields[iFieldIndex].DataType == "Currency")
                                        strFieldValueAsString = dField.Value.ToString("F2");
                                }
                                catch (FormatException)
                                {
                                    strFieldType = "string";
                                    strField = tvTagValues.FieldTags.FieldData[iFieldIndex];
                                }
                                break;
                            // Date/Time and Date fields are parsed the same way. They differ only
                            // in the returned token, "time" or "date".
                            case "Date/Time":
                                try
                                {
                                    strFieldType = "time";
                                    dtField = DateTime.Parse(tvTagValues.FieldTags.FieldData[iFieldIndex]);
                                }
                                catch (FormatException)
                                {
                                    strFieldType = "string";
                                    strField = tvTagValues.FieldTags.FieldData[iFieldIndex];
                                }
                                break;
                            case "Date":
                                try
                                {
                                    strFieldType = "date";
                                    dtField = DateTime.Parse(tvTagValues.FieldTags.FieldData[iFieldIndex]);
                                }
                                catch (FormatException)
                                {
                                    strFieldType = "string";
                                    strField = tvTagValues.FieldTags.FieldData[iFieldIndex];
                                }
                                break;
                        }
                    }
                    else
                    {
                        strFieldType = "missing";
                    }
                }
            }
            catch (Exception err)
            {
                DebugOut dcLog = new DebugOut();
                dcLog.LogError("GetFieldType - WebflowService.cs - Error Caught:" + err.Message, "Webflow");
                dcLog.LogError(" " + err.Source, "Webflow");
                dcLog.LogError(" " + err.StackTrace, "Webflow");
                dcLog.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return strFieldType;
        }

        /// <summary>
        /// Parses the compare value into the slot that matches the field's type token, so the
        /// compare value and the field value are of the same kind. Example: for "int", "42" sets
        /// iValue to 42, while "abc" leaves iValue null and sets strValue to "abc". The token
        /// "missing", "" or any unknown token fills no slot.
        /// </summary>
        private void SetValueType(string strDataType, string strValueAsString,
                                    ref string strValue, ref int? iValue, ref double? dValue, ref DateTime? dtValue)
        {
            try
            {
                switch (strDataType)
                {
                    // String fields keep the compare value as it is.
                    case "string": strValue = strValueAsString; break;
                    case "int":
                        // When a parse fails, the raw text goes into strValue and the typed slot
                        // stays null. An overflowing or null value skips this handler and is
                        // logged by the outer catch instead, and no slot is filled.
                        try
                        {
                            iValue = int.Parse(strValueAsString);
                        }
                        catch (FormatException)
                        {
                            strValue = strValueAsString;
                        }
                        break;
                    case "real":
                        try
                        {
                            dValue = double.Parse(strValueAsString);
                        }
                        catch (FormatException)
                        {
                            strValue = strValueAsString;
                        }
                        break;
                    case "time":
                        try
                        {
                            dtValue = DateTime.Parse(strValueAsString);
                        }
                        catch (FormatException)
                        {
                            strValue = strValueAsString;
                        }
                        break;
                    case "date":
                        try
                        {
                            dtValue = DateTime.Parse(strValueAsString);
                        }
                        catch (FormatException)
                        {
                            strValue = strValueAsString;
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                DebugOut dcLog = new DebugOut();
                dcLog.LogError("SetValueType - WebflowService.cs - Error Caught:" + err.Message, "Webflow");
                dcLog.LogError(" " + err.Source, "Webflow");
                dcLog.LogError(" " + err.StackTrace, "Webflow");
                dcLog.LogError("---------------------------------------------------------------------", "Webflow");
            }
        }

        #endregion
    }
}
