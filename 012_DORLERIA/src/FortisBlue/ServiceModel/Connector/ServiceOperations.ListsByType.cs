/*
 * Exposes service operations that list documents by type and run queries against the document
 * store, with one SharePoint variant, and returns each result in a public response contract. Every
 * method builds a fresh NOAL from the request's UserInfo, calls one or more of its methods, and
 * converts the server-side results it gets back into public result types. Saved, ad-hoc and
 * federated queries first turn their prompt definitions into server form with createServerPrompts.
 * SimpleQueryRunByType instead builds a one-type query from the type definition. Each method ends
 * the same way: it sets the result code to "0" with a Success message and returns the caller's
 * UserInfo carrying the NOAL token and a blank password.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Xml.Serialization;
using System.ServiceModel;

using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.OAL;
using DocumentResults = DORLERIA.FortisBlue.DataContracts.DocumentResults;
using ContinuationOperators = DORLERIA.FortisBlue.Server.DataContracts.ContinuationOperators;
using CriteriaField = DORLERIA.FortisBlue.Server.DataContracts.CriteriaField;
using FederatedQuery = DORLERIA.FortisBlue.Server.DataContracts.FederatedQuery;
using FTSearchOptions = DORLERIA.FortisBlue.Server.DataContracts.FTSearchOptions;
using QueryPromptFields = DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields;
using QueryResults = DORLERIA.FortisBlue.Server.DataContracts.QueryResults;
using QueryType = DORLERIA.FortisBlue.Server.DataContracts.QueryType;
using SearchOperators = DORLERIA.FortisBlue.Server.DataContracts.SearchOperators;
using SelectField = DORLERIA.FortisBlue.Server.DataContracts.SelectField;
using TypeDefinition = DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
        /// <summary>
        /// Returns one page of documents of the requested type from a SharePoint folder, reshaped
        /// into the same DocumentResults form used for native folders. Every document is labelled
        /// with a fixed type id, and the column list is built from the files that came back.
        /// </summary>
        public DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByType(DocumentGetSharePointFolderListByTypeRequest request)
        {
            var respond = new DocumentGetSharePointFolderListByTypeRespond();
            var resultInfo = new ResultInfo();

            // The NOAL is built from the caller's credentials, and its Token is copied into the
            // response at the end. Building it first lets the later calls run as that user.
            var oal = new NOAL(request.UserInfo);

            //Get the FB SharePoint Repository (wrapper for LibrarySharePoint). Will contain the FB SharePoint Integration Service address and
            //the SharePoint site address.
            var rep = oal.GetSharePointRepository(request.SPID);

            //Call FB SharePoint Integration service directly (don't create a proxy since it's a very simple service) to get the documents. The types
            //have already been retrieved and checked for by this stage.
            Server.FBSPIntegrationContracts.FBSPFile[] fbSPFiles = SharePointFactory.SPFactoryManager.FBSPFolderDocumentsGetListByType(rep.SPIntegrationEPAddress, rep.SPAddress, request.UserInfo.UserName, request.SharePointFolderId.ToString(),
                                                  request.TypeNameOrID.ToString(), request.StartRow, request.EndRow);

            // A one-element array is used only to hold the single result set, which is converted
            // on its own further down.
            var dldresults = new Server.DataContracts.DocumentResults[1];
            dldresults[0] = new Server.DataContracts.DocumentResults();
            dldresults[0].DatabaseID = request.SPID;
            dldresults[0].TypeName = request.TypeNameOrID.ToString();
            dldresults[0].TypeID = new Guid("30BD82F0-F293-4474-B3A6-16A5D4519D92"); //This type id (Unstructured) is used for UI display purposes

            // The total count, and the field list below, are read from the first file only; a
            // page with no files gives a zero count and no fields. Each file is expected to
            // carry the same TotalCount and Fields.
            respond.Count = fbSPFiles.Length > 0 ? fbSPFiles[0].TotalCount : 0;
            // The array is sized to the files actually returned for the StartRow..EndRow page, not
            // to the total count.
            dldresults[0].Documents = new Server.DataContracts.Document[fbSPFiles.Length];

            //Populate the Document objects of return type
            int documentCounter = 0;
            for (; documentCounter < fbSPFiles.Length; documentCounter++)
            {
                Server.DataContracts.Document doc = new Server.DataContracts.Document();
                doc.RepositoryType = "SharePoint";
                doc.FolderID = request.SharePointFolderId; //Folder ID was passed in.
                // The Guid constructor throws a FormatException if the ID from the integration
                // service is not a GUID string, so a single bad ID fails the whole call.
                doc.DocumentID = new Guid(fbSPFiles[documentCounter].ID); //SharePoint document ID (Guid)
                doc.Name = fbSPFiles[documentCounter].Name;
                doc.Location = fbSPFiles[documentCounter].URL;
                doc.FieldData = (object[])fbSPFiles[documentCounter].FieldData;
                dldresults[0].Documents[documentCounter] = doc;
            }

            //Populate the field definitions for the virtual 'Unstructured' type. The list of columns returned from FB SharePoint Integration service
            //are static and hard coded out of the box for now.
            dldresults[0].Fields = new Server.DataContracts.Field[fbSPFiles.Length > 0 ? fbSPFiles[0].Fields.Length : 0];
            // The loop bound comes from the Fields array sized just above, so fbSPFiles[0] is read
            // only when at least one file exists. With no files the bound is zero and the loop
            // body never runs.
            for (int fieldColumnCounter = 0; fieldColumnCounter < dldresults[0].Fields.Length; fieldColumnCounter++)
            {
                dldresults[0].Fields[fieldColumnCounter] = new Server.DataContracts.Field();
                dldresults[0].Fields[fieldColumnCounter].Name = fbSPFiles[0].Fields[fieldColumnCounter].Name;
                dldresults[0].Fields[fieldColumnCounter].ReadOnly = true;
                // Every SharePoint column is exposed as read-only Character data, whatever the
                // column holds.
                dldresults[0].Fields[fieldColumnCounter].DataType = "Character";
            }

            // The alias at the top makes DocumentResults the public contract type, so this call
            // converts the server-side result into the returned form.
            respond.DocumentResults = new DocumentResults(dldresults[0]);

            // A result code of "0" with a Success message is set on every path that reaches this
            // point. A failure anywhere above ends in an exception, and no failure code is
            // returned.
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            // The fresh UserInfo is at once replaced by the request's own instance. The token and
            // blank password below are therefore written onto the object that came in with the
            // request, and that object is what the caller gets back.
            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }
        /// <summary>
        /// Lists the types present in one folder or inbox of the given database, as NOAL's
        /// GetTypesInContainer returns them, with no further filtering.
        /// </summary>
        public DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesList(DocumentGetFolderOrInboxTypesListRequest request)
        {
            var respond = new DocumentGetFolderOrInboxTypesListRespond();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);
            respond.Types = oal.GetTypesInContainer(request.DatabaseId, request.FolderOrInboxId);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            // As in the other operations, the caller's UserInfo is returned with the NOAL token
            // and the password cleared.
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }

        /// <summary>
        /// Returns one page of documents of a single type from a folder or inbox. Sorting, the row
        /// range, version options and whether a total is counted are all passed straight to
        /// GetContainerDocuments.
        /// </summary>
        public DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByType(DocumentGetFolderOrInboxListByTypeRequest request)
        {
            var respond = new DocumentGetFolderOrInboxListByTypeRespond();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);

            // GetContainerDocuments fills this through its out parameter, and its value is
            // returned as respond.Count next to the page of documents.
            long count;

            var res =
                oal.GetContainerDocuments(request.DatabaseId, request.FolderOrInboxId, request.TypeNameOrID,
                    request.SortField, request.StartRow, request.EndRow, request.AllVersions,
                    request.UseSpecialVersionSort, request.GetCount, out count);
            respond.DocumentResults = new DocumentResults(res);
            respond.Count = count;

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }

        /// <summary>
        /// Finds the types a query returns, by one of three routes. A saved query id takes
        /// precedence. Otherwise a query is built on the fly from the type id list. With neither,
        /// Types is null and the call still reports success.
        /// </summary>
        public QueryGetTypesListRespond QueryGetTypesList(QueryGetTypesListRequest request)
        {
            var respond = new QueryGetTypesListRespond();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);

            // Any non-empty QueryId wins, and TypeIds is ignored even when it is supplied.
            if (request.QueryId != Guid.Empty)
            {
                respond.Types = oal.GetTypesInQuery(request.DatabaseId, request.QueryId);
            }
            else if (request.TypeIds != null && request.TypeIds.Length > 0)
            {
                //Generate a query object on the fly then get the types like above
                var query = new Server.DataContracts.Query();
                // Each generated QueryType carries only a type id and the request's database id.
                // Every other query setting is left at its default.
                var queryTypes = new QueryType[request.TypeIds.Length];
                for (int counter = 0; counter < request.TypeIds.Length; counter++)
                {
                    queryTypes[counter] = new QueryType();
                    queryTypes[counter].TypeID = request.TypeIds[counter];
                    queryTypes[counter].DatabaseID = request.DatabaseId;
                }
                query.ResultTypes = queryTypes;
                respond.Types = oal.GetTypesInQuery(request.DatabaseId, query);
            }
            else
            {
                // With no query id and an empty or null TypeIds, no lookup is made and the caller
                // receives null Types, not an empty array.
                respond.Types = null;
            }

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }

        /// <summary>
        /// Runs a saved query for one result type and returns a single page of its documents along
        /// with the count.
        /// </summary>
        public QueryRunByTypeResponse QueryRunByType(QueryRunByTypeRequest request)
        {
            var respond = new QueryRunByTypeResponse();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);

            //Convert the prompt field defintions to server formats.
            QueryPromptFields[] serverPrompts = createServerPrompts(request.QueryPrompts);

            long count;
            // SkipCheckedOutDocuments and GetCount are passed through unchanged. The count comes
            // back through the out parameter whether or not any result type was returned.
            QueryResults results = oal.RunQuery(request.DatabaseId, request.QueryId, serverPrompts,
                                                request.TypeNameOrID, request.SortOverrideField, request.StartRow,
                                                request.EndRow, request.GetCount, out count, request.SkipCheckedOutDocuments);

            // Only the first result type is used. GetSimpleResults chooses which response field is
            // filled, and exactly one is filled. When no result types come back, both stay null
            // while Count is still set.
            if (results.ResultTypes != null && results.ResultTypes.Length > 0)
            {
                if (request.GetSimpleResults)
                {
                    respond.SimpleResults = new SimpleDocumentResults(results.ResultTypes[0]);
                }
                else
                {
                    respond.DocumentResults = new DocumentResults(results.ResultTypes[0]);
                }
            }

            respond.Count = count;

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }

        /// <summary>
        /// Has the same body as QueryRunByType, including the saved-query RunQuery overload and the
        /// first-result-type rule, but it returns the federated response contract.
        /// </summary>
        public FederatedQueryRunByTypeResponse FederatedQueryRunByType(FederatedQueryRunByTypeRequest request)
        {
            var respond = new FederatedQueryRunByTypeResponse();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);

            //Convert the prompt field defintions to server formats.
            QueryPromptFields[] serverPrompts = createServerPrompts(request.QueryPrompts);

            long count;
            QueryResults results = oal.RunQuery(request.DatabaseId, request.QueryId, serverPrompts,
                request.TypeNameOrID, request.SortOverrideField, request.StartRow,
                request.EndRow, request.GetCount, out count, request.SkipCheckedOutDocuments);

            // Takes the first result type only, and fills either SimpleResults or DocumentResults
            // depending on GetSimpleResults.
            if (results.ResultTypes != null && results.ResultTypes.Length > 0)
            {
                if (request.GetSimpleResults)
                {
                    respond.SimpleResults = new SimpleDocumentResults(results.ResultTypes[0]);
                }
                else
                {
                    respond.DocumentResults = new DocumentResults(results.ResultTypes[0]);
                }
            }

            respond.Count = count;

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }

        /// <summary>
        /// Asks NOAL to re-run full-text indexing for a saved query under the given prompt values.
        /// It returns no data, only the success info and the refreshed UserInfo.
        /// </summary>
        public QueryFTReindexResponse QueryFTReindex(QueryFTReindexRequest request)
        {
            var respond = new QueryFTReindexResponse();
            var resultInfo = new ResultInfo();

            //Convert the prompt field defintions to server formats.
            QueryPromptFields[] serverPrompts = createServerPrompts(request.QueryPrompts);

            var oal = new NOAL(request.UserInfo);
            oal.FTReindexQuery(request.DatabaseID, request.QueryID, serverPrompts);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;
 
            return (respond);
        }

        /// <summary>
        /// Runs an ad-hoc query that the caller supplies in QueryDef rather than by saved id.
        /// createServerQuery turns it into a server Query, which then goes to the RunQuery overload
        /// that takes a query object.
        /// </summary>
        public QueryRunByTypeResponse QueryRunAdHocByType(QueryRunByTypeRequest request)
        {
            var respond = new QueryRunByTypeResponse();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);

            //Convert the prompt field defintions to server formats.
            QueryPromptFields[] serverPrompts = createServerPrompts(request.QueryPrompts);
            //Convert AdHoc Query Structure to server format
            Server.DataContracts.Query serverQuery = createServerQuery(request.QueryDef);

            long count;
            QueryResults results = oal.RunQuery(request.DatabaseId, serverQuery, serverPrompts, 
                request.TypeNameOrID, request.SortOverrideField, request.StartRow,
                                                request.EndRow, request.GetCount, out count, request.SkipCheckedOutDocuments);

            // The results are handled the same way as for saved queries: the first result type is
            // used, and GetSimpleResults chooses which field is filled.
            if (results.ResultTypes != null && results.ResultTypes.Length > 0)
            {
                if (request.GetSimpleResults)
                {
                    respond.SimpleResults = new SimpleDocumentResults(results.ResultTypes[0]);
                }
                else
                {
                    respond.DocumentResults = new DocumentResults(results.ResultTypes[0]);
                }
            }

            respond.Count = count;

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }

        /// <summary>
        /// Overload that takes a federated request. Its QueryDef becomes a FederatedQuery through
        /// createServerFedQuery and is passed to the RunQuery overload that accepts one.
        /// </summary>
        public FederatedQueryRunByTypeResponse QueryRunAdHocByType(FederatedQueryRunByTypeRequest request)
        {
            var respond = new FederatedQueryRunByTypeResponse();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);

            //Convert the prompt field defintions to server formats.
            QueryPromptFields[] serverPrompts = createServerPrompts(request.QueryPrompts);
            //Convert AdHoc Query Structure to server format
            FederatedQuery serverQuery = createServerFedQuery(request.QueryDef);

            long count;
            QueryResults results = oal.RunQuery(request.DatabaseId, serverQuery, serverPrompts,
                request.TypeNameOrID, request.SortOverrideField, request.StartRow,
                                                request.EndRow, request.GetCount, out count, request.SkipCheckedOutDocuments);

            // Only the first result type is returned here too, and an empty result leaves both
            // result fields null.
            if (results.ResultTypes != null && results.ResultTypes.Length > 0)
            {
                if (request.GetSimpleResults)
                {
                    respond.SimpleResults = new SimpleDocumentResults(results.ResultTypes[0]);
                }
                else
                {
                    respond.DocumentResults = new DocumentResults(results.ResultTypes[0]);
                }
            }

            respond.Count = count;

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }

        /// <summary>
        /// Builds a one-type query from simple field/value pairs and a full-text string, and
        /// selects every field of the type. It then runs the query, exports it to Excel, or hands
        /// it to DocuWare, as the request flags decide.
        /// </summary>
        public SimpleQueryRunByTypeResponse SimpleQueryRunByType(SimpleQueryRunByTypeRequest request)
        {
            var respond = new SimpleQueryRunByTypeResponse();
            var resultInfo = new ResultInfo();

            var oal = new NOAL(request.UserInfo);

            //Build a Server Structure from the simple params

            var query = new Server.DataContracts.Query();
            // The query has exactly one QueryType. The full-text search text is set on it even
            // when FullTextCriteria is empty or null.
            var queryType = new QueryType();
            queryType.TypeID = request.TypeId;
            queryType.DatabaseID = request.DatabaseId;
            queryType.FTOptions = new FTSearchOptions();
            queryType.FTOptions.SearchText = request.FullTextCriteria;
            // CriteriaFields stays null unless SimpleQueryCriteria is supplied. A request with
            // only full-text text therefore has no field criteria at all.
            queryType.CriteriaFields = null;

            // The type definition is looked up by type id alone. It supplies both the data types
            // that pick the search operators and the complete select-field list below.
            TypeDefinition td = oal.GetTypeDefinition(request.TypeId);

            //Generate and field the Criteria Fields
            if (request.SimpleQueryCriteria != null)
            {
                // The criteria array has one slot per request criterion, so a field id that
                // matches nothing in the type still gets a criterion. Its SearchOperator is left
                // at the enum's default value.
                queryType.CriteriaFields = new CriteriaField[request.SimpleQueryCriteria.Length];
                int i = 0;
                foreach (var sq in request.SimpleQueryCriteria)
                {
                    bool IsFieldFound = false;
                    CriteriaField f = new CriteriaField();
                    f.FieldID = sq.FieldID;
                    f.Criteria = sq.SearchValue;
                    // All criteria are joined with And, and none is marked as prompted.
                    f.ContinuationOperator = ContinuationOperators.And;
                    f.HasPrompt = false;
                    f.IsFieldGroupField = false;

                    // Top-level fields are searched first. A data type containing "CHARACTER" in
                    // any letter case gets Contains, and any other data type gets EQ. For example,
                    // a field of type "Character" searched for "inv" matches values that contain
                    // "inv", while a field of another type must match exactly.
                    for (int fCount = 0; fCount < td.Fields.Length; fCount++)
                    {
                        if (f.FieldID == td.Fields[fCount].ID)
                        {
                            if (td.Fields[fCount].DataType.ToUpper().Contains("CHARACTER"))
                            {
                                f.SearchOperator = SearchOperators.Contains;
                            }
                            else
                            {
                                f.SearchOperator = SearchOperators.EQ;
                            }
                            IsFieldFound = true;
                            break;
                        }
                    }

                    // Field groups are searched only when the id was not found among the top-level
                    // fields. A match there also sets IsFieldGroupField, so a match among
                    // top-level fields takes precedence.
                    if (!IsFieldFound && td.FieldGroups != null)
                    {
                        foreach (var fg in td.FieldGroups)
                        {
                            for (int fCount = 0; fCount < fg.Fields.Length; fCount++)
                            {
                                if (f.FieldID == fg.Fields[fCount].ID)
                                {
                                    if (fg.Fields[fCount].DataType.ToUpper().Contains("CHARACTER"))
                                    {
                                        f.SearchOperator = SearchOperators.Contains;
                                    }
                                    else
                                    {
                                        f.SearchOperator = SearchOperators.EQ;
                                    }
                                    f.IsFieldGroupField = true;
                                    IsFieldFound = true;
                                    break;
                                }
                            }
                            // The break above leaves only the inner loop, and this one ends the
                            // group scan after the first match.
                            if (IsFieldFound) break;
                        }
                    }

                    queryType.CriteriaFields[i] = f;
                    i++;
                }
            }

            //Generate and field the Select Fields

            List<SelectField> selectFieldList = new List<SelectField>();
            // Every top-level field is selected first and every field-group field after it, in
            // definition order. Each is flagged by where it came from and has an empty system
            // column name.
            foreach (var fld in td.Fields)
            {
                SelectField sel = new SelectField();
                sel.FieldID = fld.ID;
                sel.IsFieldGroupField = false;
                sel.SystemFieldColumnName = "";
                selectFieldList.Add(sel);
            }
            if (td.FieldGroups != null)
            {
                foreach (var fg in td.FieldGroups)
                {
                    foreach (var fld in fg.Fields)
                    {
                        SelectField sel = new SelectField();
                        sel.FieldID = fld.ID;
                        sel.IsFieldGroupField = true;
                        sel.SystemFieldColumnName = "";
                        selectFieldList.Add(sel);
                    }
                }
            }

            queryType.SelectFields = selectFieldList.ToArray();

            //We are overloading SearchFolderID to be used to anchor a query where the
            //'From' select is the type id and anchor is the down from the specified Folder/Inbox.
            queryType.SearchFolderID = request.SearchFolderId;

            //Where is SearchSubFolders (AND Typeguid is null)... this is 'from x where y'
            queryType.SearchSubFolders = request.SearchSubFolders;

            // The single QueryType becomes the query's only result type, and its type id string is
            // passed below as the type to return.
            query.ResultTypes = new QueryType[1];
            query.ResultTypes[0] = queryType;

            string typenameortypeguid = request.TypeId.ToString();
            long count;

            // DocuWare takes precedence: Excel export happens only when ExportToExcel is set and
            // ExportToDocuWare is not. With both flags set, the DocuWare branch runs. In both
            // export branches the prompts are null, since the query was built without prompt
            // fields.
            if (request.ExportToExcel && !request.ExportToDocuWare)
            {
                Server.DataContracts.RenditionInfo info =
                    oal.RunQueryExportExcel(request.DatabaseId, query, null,
                        typenameortypeguid, request.SortOverrideField, request.StartRow,
                        request.EndRow, request.GetCount, out count);
                // The export returns a rendition rather than document rows, so DocumentResults
                // stays unset in this branch.
                respond.OutputRendition = new DORLERIA.FortisBlue.DataContracts.RenditionInfo(info);
                respond.Count = count;
            }
            else if (request.ExportToDocuWare)
            {
                //Get the URL of the FortisBlue.Server, we need to own pass this URL
                //back to DW so it knows how to contact us via a seperate channel.
                string ServerURL = GetFortisBlueServerURL();

                Server.DataContracts.RenditionInfo info =
                   oal.RunQueryExportDocuWare(request.UserInfo.UserName, ServerURL, request.DatabaseId, query, null,
                       typenameortypeguid, request.SortOverrideField, request.StartRow,
                       request.EndRow, request.GetCount, out count);
                respond.OutputRendition = new DORLERIA.FortisBlue.DataContracts.RenditionInfo(info);
                respond.Count = count;
            }
            else
            {
                // Plain runs always pass false for skipping checked-out documents, because this
                // request has no such option.
                QueryResults results = oal.RunQuery(request.DatabaseId, query, null,
                    typenameortypeguid, request.SortOverrideField, request.StartRow,
                    request.EndRow, request.GetCount, out count, false);

                if (results.ResultTypes != null && results.ResultTypes.Length > 0)
                {
                    respond.DocumentResults = new DocumentResults(results.ResultTypes[0]);
                }
                else
                {
                    // An empty result gives a null DocumentResults while Count still holds what
                    // RunQuery reported.
                    respond.DocumentResults = null; //No rows found
                }

                respond.Count = count;
            }

            // Every branch above sets Count, and all three reach this common success block.
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            respond.UserInfo = new UserInfo();
            respond.UserInfo = request.UserInfo;
            respond.UserInfo.AuthenticationToken = oal.Token;
            respond.UserInfo.Password = "";
            respond.ResultInfo = resultInfo;

            return (respond);
        }
    }
}
