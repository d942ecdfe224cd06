/*
 * Runs document queries, executes SQL Server statements, maintains stored custom SQL entries and
 * reports a Windows service's status as JSON service operations. Each operation builds a fresh
 * response whose ResultInfo carries code "0" on success. A failed authentication check returns
 * that check's own result, and any exception becomes code "-5" with the exception message and
 * stack trace. The SQL operations can take their connection details and statement from a named
 * custom SQL entry held by Settings, the same entries that the list, save and delete operations
 * maintain. Service status retries under a stored service account's impersonation when the first
 * read is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel.Web;
using DORLERIA.FortisBlue.Util;
using System.Data;
using System.Data.SqlClient;
using System.ServiceProcess;
using FBDocumentService = WebflowServiceProxy.FBDocumentService;
using FBAdministrationService = WebflowServiceProxy.FBAdministrationService;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    /// <summary>
    /// WebflowTestQueryJSON - Retrieves Documents And Records Per A Desired Query
    /// </summary>
    /// <param name="request">WebflowTestQueryJSON Request DTO</param>
    /// <returns>Response DTO</returns>
    public WebflowTestQueryJSONResponse WebflowTestQueryJSON(WebflowTestQueryJSONRequest request)
    {
        // ResultInfo is created up front so the unknown-query-type branch and the catch block can
        // write into it; both query branches replace it with the ResultInfo returned by their run
        // call.
        WebflowTestQueryJSONResponse response = new WebflowTestQueryJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // The administrator check fills this through its ref parameter; when the check fails it
        // becomes the response's result after FBConvertResultInfo, and no query runs.
        DORLERIA.FortisBlue.DataContracts.ResultInfo adminResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        int i = 0;

        DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest paramsIn;
        DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond paramsOut;
        DORLERIA.FortisBlue.DataContracts.QueryRunByTypeRequest paramsInDoc;
        DORLERIA.FortisBlue.DataContracts.QueryRunByTypeResponse paramsOutDoc;

        // Federated Search
        int j;
        // Used only by the Browse Query branch; the string and Guid variables below hold one field
        // rule at a time while its criterion is built.
        DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest paramsInFeddoc;
        DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse paramsOutFeddoc;
        int iStartFolderCount;
        string strStrCompareOpr;
        string strStrCriteria;
        string strStrLogicalOpr;
        Guid gFieldID;
        string strDateConvert;
        string strMessage;

        DebugOut dg;
        try
        {
            // Validate User
            if (IsFortisBlueAdminAuthenticated(FBConvertUserInfo(request.UserInfo), ref adminResultInfo, true))
            {
                // Mainline Logic
                if (request.QueryType == "Saved Query")
                {
                    // The saved query's stored prompts are fetched first so the caller's values
                    // can be merged into them before the query runs.
                    paramsIn = new DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest();
                    paramsOut = new DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond();
                    paramsInDoc = new DORLERIA.FortisBlue.DataContracts.QueryRunByTypeRequest();
                    paramsOutDoc = new DORLERIA.FortisBlue.DataContracts.QueryRunByTypeResponse();

                    // new Guid throws FormatException for a DatabaseID or QueryID that is not GUID
                    // text, which ends in the catch block as code "-5".
                    paramsIn.DatabaseId = new Guid(request.DatabaseID);
                    paramsIn.QueryId = new Guid(request.QueryID);
                    paramsIn.UserInfo = request.UserInfo;

                    paramsOut = QueryPromptsGetJSONProxy(paramsIn);

                    paramsInDoc.DatabaseId = new Guid(request.DatabaseID);
                    paramsInDoc.QueryId = new Guid(request.QueryID);

                    // The run request is handed the very prompt object returned by the lookup, so
                    // the PromptResult edits below change what the query runs with.
                    paramsInDoc.QueryPrompts = paramsOut.QueryPrompts;

                    // Do we need to update prompts?
                    for (i = 0; i < ((object[])request.QueryPromptValues).Length; i++)
                    {
                        // QueryPromptValues is read as an array of pairs, each an object array
                        // whose first item is matched against PromptString and whose second item
                        // is the value. Every prompt field with that PromptString takes the value,
                        // and a later pair with the same name overwrites an earlier one. The pair
                        // ["Region", "North"] sets PromptResult to "North" on each field named
                        // "Region"; when PromptFields is null all values are ignored.
                        if (paramsInDoc.QueryPrompts.PromptFields != null)
                        {
                            for (j = 0; j < paramsInDoc.QueryPrompts.PromptFields.Length; j++)
                            {
                                if (paramsInDoc.QueryPrompts.PromptFields[j].PromptString == ((object[])((object[])request.QueryPromptValues)[i])[0].ToString())
                                {
                                    paramsInDoc.QueryPrompts.PromptFields[j].PromptResult = ((object[])((object[])request.QueryPromptValues)[i])[1].ToString();
                                }
                            }
                        }
                    }

                    paramsInDoc.UserInfo = request.UserInfo;
                    paramsInDoc.TypeNameOrID = request.DocType; // Required To Query Documents

                    // StartRow 0, EndRow -1 and GetCount false are passed unchanged to the run
                    // call; the Browse branch sends the same three values.
                    paramsInDoc.StartRow = 0;
                    paramsInDoc.EndRow = -1;
                    paramsInDoc.GetCount = false;

                    paramsOutDoc = QueryRunByTypeJSONProxy(paramsInDoc);
                    // The run returns a single DocumentResults, wrapped in a one-element array so
                    // both branches hand back Documents in the same shape.
                    response.Documents = new DORLERIA.FortisBlue.DataContracts.DocumentResults[1];
                    response.Documents[0] = paramsOutDoc.DocumentResults;
                    // The query service's own ResultInfo replaces the one created at the top, so
                    // its success or failure codes reach the caller as they are.
                    response.ResultInfo = paramsOutDoc.ResultInfo;

                    // Formatting is applied only when the run returned results; otherwise
                    // Documents[0] stays null.
                    if (response.Documents[0] != null)
                    {
                        response.Documents[0] = ApplyFormatsQueryResults(response.Documents[0]);
                    }
                }
                else if (request.QueryType == "Browse Query")
                {
                    // An ad hoc federated query is built from the start folders, one document type
                    // and the field rules. StartFolders[0] supplies the database for the request,
                    // the query definition and the query type, so an empty StartFolders throws
                    // IndexOutOfRangeException into the catch block.
                    paramsInFeddoc = new DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest();
                    paramsInFeddoc.DatabaseId = new Guid(request.StartFolders[0].DatabaseID);
                    paramsInFeddoc.QueryDef = (DORLERIA.FortisBlue.DataContracts.FederatedQuery)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DORLERIA.FortisBlue.DataContracts.FederatedQuery)); // 013's FederatedQuery has only the constructor from the server type
                    // GetUninitializedObject runs no constructor, so every field of the definition
                    // starts at its default and each one the query needs is set explicitly here
                    // and below.
                    paramsInFeddoc.QueryDef.DatabaseId = new Guid(request.StartFolders[0].DatabaseID);
                    paramsInFeddoc.TypeNameOrID = request.DocTypeID;     // Required To Query Documents

                    paramsInFeddoc.StartRow = 0;
                    paramsInFeddoc.EndRow = -1;
                    paramsInFeddoc.GetCount = false;

                    //Location
                    paramsInFeddoc.QueryDef.Locations = new DORLERIA.FortisBlue.DataContracts.Location[request.StartFolders.Length];
                    // Every start folder becomes a Location carrying its own folder and database
                    // GUIDs, in request order.
                    for (iStartFolderCount = 0; iStartFolderCount < request.StartFolders.Length; iStartFolderCount++)
                    {
                        paramsInFeddoc.QueryDef.Locations[iStartFolderCount] = new DORLERIA.FortisBlue.DataContracts.Location();
                        paramsInFeddoc.QueryDef.Locations[iStartFolderCount].ContainerID = new Guid(request.StartFolders[iStartFolderCount].FolderID);
                        paramsInFeddoc.QueryDef.Locations[iStartFolderCount].DatabaseID = new Guid(request.StartFolders[iStartFolderCount].DatabaseID);
                    }

                    // QueryType(s)
                    paramsInFeddoc.QueryDef.QueryTypes = new DORLERIA.FortisBlue.DataContracts.QueryType[1];
                    paramsInFeddoc.QueryDef.QueryTypes[0] = new DORLERIA.FortisBlue.DataContracts.QueryType();
                    // DocTypeID must be GUID text for this parse, while the same value goes to
                    // TypeNameOrID above as plain text.
                    paramsInFeddoc.QueryDef.QueryTypes[0].TypeID = new Guid(request.DocTypeID);
                    paramsInFeddoc.QueryDef.QueryTypes[0].DatabaseID = new Guid(request.StartFolders[0].DatabaseID);
                    // Only the text "true", in any letter case, turns subfolder search on; any
                    // other text turns it off, and a null SubFolders throws into the catch block.
                    paramsInFeddoc.QueryDef.QueryTypes[0].SearchSubFolders = request.SubFolders.ToLower() == "true" ? true : false;
                    // Supporting Only Single Start Folder For Now
                    paramsInFeddoc.QueryDef.QueryTypes[0].SearchFolderID = new Guid(request.StartFolders[0].FolderID);
                    paramsInFeddoc.QueryDef.QueryTypes[0].SelectFields = null;

                    // Setup Query Field Criteria
                    int queryFieldRulesCount = 0;
                    // One CriteriaField is created per rule, in rule order. Each rule is a string
                    // array read at positions 1 to 4: compare operator, criterion, continuation
                    // operator and field GUID. Position 0 is not read here.
                    paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields = new DORLERIA.FortisBlue.DataContracts.CriteriaField[request.QueryFieldRules.Length];
                    for (queryFieldRulesCount = 0; queryFieldRulesCount < request.QueryFieldRules.Length; queryFieldRulesCount++)
                    {
                        paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount] = new DORLERIA.FortisBlue.DataContracts.CriteriaField();
                        strStrCompareOpr = request.QueryFieldRules[queryFieldRulesCount][1];
                        strStrCriteria = request.QueryFieldRules[queryFieldRulesCount][2];
                        strStrLogicalOpr = request.QueryFieldRules[queryFieldRulesCount][3];
                        gFieldID = new Guid(request.QueryFieldRules[queryFieldRulesCount][4]);

                        // The operator strings are numeric codes cast straight to the enum values,
                        // so "3" becomes SearchOperators value 3 and null becomes 0. Text that is
                        // not an integer makes Convert.ToInt32 throw FormatException into the
                        // catch block.
                        paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount].SearchOperator = (DORLERIA.FortisBlue.DataContracts.SearchOperators)Convert.ToInt32(strStrCompareOpr);
                        paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount].ContinuationOperator = (DORLERIA.FortisBlue.DataContracts.ContinuationOperators)Convert.ToInt32(strStrLogicalOpr);
                        paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount].FieldID = gFieldID;

                        // A criterion containing one of the three system date and time tokens is
                        // replaced by a computed value instead of passing through.
                        // CalculateDateTime receives the whole criterion and the current local
                        // time, and its result is turned into text by ToString, whose layout
                        // follows the server's current culture.
                        if (strStrCriteria.Contains("**O:System Date And Time**") || strStrCriteria.Contains("**O:System Date**") || strStrCriteria.Contains("**O:System Time**"))
                        {
                            strMessage = "";
                            strDateConvert = CalculateDateTime(strStrCriteria, ref strMessage, DateTime.Now).ToString();
                            
                            // The token found decides how much of that text is kept. For text made
                            // of a date part, a space and a time part, the Date And Time token
                            // keeps all of it, the Date token keeps the date part and the Time
                            // token keeps the time part.
                            if (strStrCriteria.Contains("**O:System Date And Time**"))
                            {
                                paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount].Criteria = strDateConvert;
                            }
                            else if (strStrCriteria.Contains("**O:System Date**"))
                            {
                                // Split always yields at least one element, so index 0 is the
                                // whole text when it contains no space.
                                paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount].Criteria = strDateConvert.Split(new char[1] { ' ' })[0];
                            }
                            else if (strStrCriteria.Contains("**O:System Time**"))
                            {
                                // IndexOf returns -1 when there is no space, so Substring(0) keeps
                                // the whole text in that case.
                                paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount].Criteria = strDateConvert.Substring(strDateConvert.IndexOf(' ') + 1);
                            }
                        }
                        else
                        {
                            // Any other criterion, including empty text, is passed through
                            // verbatim.
                            paramsInFeddoc.QueryDef.QueryTypes[0].CriteriaFields[queryFieldRulesCount].Criteria = strStrCriteria;
                        }
                    }

                    paramsInFeddoc.UserInfo = request.UserInfo;
                    paramsOutFeddoc = FederatedQueryRunAdHocByTypeJSONProxy(paramsInFeddoc);
                    // Results are handled as in the Saved Query branch: wrapped in a one-element
                    // Documents array, ResultInfo taken from the run, and formatting applied only
                    // to non-null results.
                    response.Documents = new DORLERIA.FortisBlue.DataContracts.DocumentResults[1];
                    response.Documents[0] = paramsOutFeddoc.DocumentResults;
                    response.ResultInfo = paramsOutFeddoc.ResultInfo;

                    if (response.Documents[0] != null)
                    {
                        response.Documents[0] = ApplyFormatsQueryResults(response.Documents[0]);
                    }
                }
                else
                {
                    // Any QueryType other than the two exact, case-sensitive names ends here with
                    // code "500" and localized texts, and Documents stays unset.
                    response.ResultInfo.ResultCode = "500";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcQueryTypeNotFoundDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcQueryTypeNotFoundMsg");
                }
            }
            else
            {
                response.ResultInfo = FBConvertResultInfo(adminResultInfo);
            }
        }
        catch (Exception e)
        {
            // Every exception in the method, including GUID parse and cast failures on request
            // data, is logged as four lines under "Webflow". It is then returned as code "-5" with
            // its message and stack trace instead of propagating to the caller.
            dg = new DebugOut();
            dg.LogError("WebflowTestQueryJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    }

    /// <summary>
    /// Opens a connection from the request's details and returns the database names listed by
    /// sp_databases; a successful open and listing is reported as code "0".
    /// </summary>
    public WebflowSQLServerTestJSONResponse WebflowSQLServerTestJSON(WebflowSQLServerTestJSONRequest request)
    {
        WebflowSQLServerTestJSONResponse response = new WebflowSQLServerTestJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // The administrator check fills this through ref; on failure it is returned directly
        // without FBConvertResultInfo, unlike in the query and SQL command operations.
        DORLERIA.FortisBlue.DataContracts.ResultInfo adminResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        SqlConnection conn;

        DebugOut dg = null;
        try
        {
            // Created as the first step inside the try, so the logger exists before any later call
            // can throw into the catch block.
            dg = new DebugOut();

            // Validate Logged In User
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref adminResultInfo, true))
            {
                //Create connection
                if (request.AuthType == "SQL")
                {
                    // With AuthType "SQL" the connection uses a SQL Server login from Server, User
                    // and Password and sets no InitialCatalog, so the login's default database
                    // applies. Any other AuthType, including null, uses CustomConnectionString as
                    // given.
                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
                    csb.DataSource = request.Server;
                    csb.UserID = request.User;
                    csb.Password = request.Password;
                    conn = new SqlConnection(csb.ConnectionString);
                }
                else
                {
                    conn = new SqlConnection(request.CustomConnectionString);
                }
                conn.Open();

                // A bare procedure name sent as command text runs that procedure; the first column
                // of each returned row is read as a database name.
                string strSelect = "sp_databases";
                SqlCommand cmd = new SqlCommand(strSelect, conn);
                SqlDataReader reader = cmd.ExecuteReader();
                List<string> listDatabases = new List<string>();
                while (reader.Read())
                {
                    listDatabases.Add(reader.GetString(0));
                }
                // The names keep the order in which the procedure returned them; with no rows the
                // array is empty.
                response.Databases = listDatabases.ToArray();
                conn.Close();

                // Setup Success Output
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSQLConnectSuccess");
            }
            else
            {
                // Setup Error Output
                response.ResultInfo = adminResultInfo;
            }
        }
        catch (Exception e)
        {
            dg.LogError("WebflowSQLServerTestJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    }

    /// <summary>
    /// Runs one non-query statement against SQL Server and echoes back the final statement text.
    /// The statement is either the request's own or one loaded from a named custom SQL entry with
    /// its numbered placeholders filled in.
    /// </summary>
    public WebflowSQLServerCommandJSONResponse WebflowSQLServerCommandJSON(WebflowSQLServerCommandJSONRequest request)
    {
        int i = 0;
        WebflowSQLServerCommandJSONResponse response = new WebflowSQLServerCommandJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // This operation checks for an ordinary authenticated user rather than an administrator,
        // and a failed check is converted with FBConvertResultInfo.
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        SqlConnection conn;

        DebugOut dg = null;
        Settings settings = null;
        try
        {
            dg = new DebugOut();
            settings = new Settings();

            // Authenticate User
            if (IsFortisBlueUserAuthenticated(request.UserInfo, ref resultInfo, true))
            {
                //Create Connection String
                if (request.SettingsName.Length > 0)
                {
                    // A non-empty SettingsName replaces every connection field and the statement
                    // in the request with the stored entry's values, so anything the caller sent
                    // in those fields is ignored. A null SettingsName throws on Length into the
                    // catch block.
                    CustomSQLSettings settingsSQL = settings.GetCustomSQL(request.SettingsName);
                    request.AuthType = settingsSQL.strSQLAuthType;
                    request.Server = settingsSQL.strSQLServer;
                    request.Database = settingsSQL.strSQLDatabase;
                    request.User = settingsSQL.strSQLUser;
                    request.Password = settingsSQL.strSQLPassword;
                    request.CustomConnectionString = settingsSQL.strSQLCustomConnectionString;
                    request.CommandStatement = settingsSQL.strSQLStatement;

                    // Variables replacement
                    for (i = 0; i <= request.Variables.Length - 1; i++)
                    {
                        // Placeholders are {0}, {1} and so on, matched by index into Variables,
                        // and each value has its single quotes doubled before insertion, so it's
                        // becomes it''s. Because the closing brace is part of the match, {1} does
                        // not touch {10}. Passes run in index order, so a value that itself
                        // contains a later placeholder is replaced again by that later pass.
                        // Variables must be non-null whenever SettingsName is set.
                        request.CommandStatement = request.CommandStatement.Replace("{" + i + "}", request.Variables[i].Replace("'", "''"));
                    }
                }

                //Create connection
                if (request.AuthType == "SQL")
                {
                    // SQL authentication selects the database through InitialCatalog. The custom
                    // path opens first and then switches with ChangeDatabase, so request.Database
                    // applies in both cases and overrides any catalog named in the custom string.
                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
                    csb.DataSource = request.Server;
                    csb.InitialCatalog = request.Database;
                    csb.UserID = request.User;
                    csb.Password = request.Password;
                    conn = new SqlConnection(csb.ConnectionString);
                    conn.Open();
                }
                else
                {
                    conn = new SqlConnection(request.CustomConnectionString);
                    conn.Open();
                    conn.ChangeDatabase(request.Database);
                }

                //Insert
                SqlCommand cmd = new SqlCommand(request.CommandStatement, conn);
                // The statement runs as plain command text with no parameters, and its
                // affected-row count is not returned.
                cmd.ExecuteNonQuery();
                conn.Close();

                // Statement returns the text actually run, after any settings load and placeholder
                // substitution.
                response.Statement = request.CommandStatement;
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                response.ResultInfo = FBConvertResultInfo(resultInfo);
            }
        }
        catch (Exception e)
        {
            dg.LogError("WebflowSQLServerCommandJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    }

    /// <summary>
    /// Runs a query and returns every result set as nested arrays of column names and values,
    /// together with the final statement text.
    /// </summary>
    public WebflowSQLServerSelectJSONResponse WebflowSQLServerSelectJSON(WebflowSQLServerSelectJSONRequest request)
    {
        int i = 0;
        WebflowSQLServerSelectJSONResponse response = new WebflowSQLServerSelectJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        SqlConnection conn;

        DebugOut dg = null;
        Settings settings = null;
        try
        {
            dg = new DebugOut();
            settings = new Settings();

            // Authenticate User; a statement of the request's own takes an administrator
            if (request.SettingsName.Length > 0 ? IsFortisBlueUserAuthenticated(request.UserInfo, ref resultInfo, true) : IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true))
            {
                //Create Connection String
                if (request.SettingsName.Length > 0)
                {
                    // Loading the stored entry and substituting {n} placeholders work as in
                    // WebflowSQLServerCommandJSON, with SelectStatement taking the stored
                    // statement.
                    CustomSQLSettings settingsSQL = settings.GetCustomSQL(request.SettingsName);
                    request.AuthType = settingsSQL.strSQLAuthType;
                    request.Server = settingsSQL.strSQLServer;
                    request.Database = settingsSQL.strSQLDatabase;
                    request.User = settingsSQL.strSQLUser;
                    request.Password = settingsSQL.strSQLPassword;
                    request.CustomConnectionString = settingsSQL.strSQLCustomConnectionString;
                    request.SelectStatement = settingsSQL.strSQLStatement;

                    // Variables replacement
                    for (i = 0; i <= request.Variables.Length - 1; i++)
                    {
                        request.SelectStatement = request.SelectStatement.Replace("{" + i + "}", request.Variables[i].Replace("'", "''"));
                    }
                }

                //Create connection
                DataSet dsResults = new DataSet();
                // The SQL-authentication path leaves the connection closed, and
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again. On the
                // custom path the connection is already open, so Fill leaves it open and the
                // explicit Close below ends it.
                if (request.AuthType == "SQL")
                {
                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
                    csb.DataSource = request.Server;
                    csb.InitialCatalog = request.Database;
                    csb.UserID = request.User;
                    csb.Password = request.Password;
                    conn = new SqlConnection(csb.ConnectionString);
                }
                else
                {
                    conn = new SqlConnection(request.CustomConnectionString);
                    conn.Open();
                    conn.ChangeDatabase(request.Database);
                }

                // Run Query
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = new SqlCommand(request.SelectStatement, conn);
                // Fill adds one DataTable per result set, named Table, Table1 and so on, so a
                // batch with several SELECT statements yields several entries.
                adapter.Fill(dsResults);
                conn.Close();
                // Each SQLResults entry is a two-item array of table name and rows. One result set
                // with columns Id and Name and one row (1, "a") gives [["Table", [[["Id", 1],
                // ["Name", "a"]]]]].
                object[] arySQLResults = new object[dsResults.Tables.Count];
                for (i = 0; i <= dsResults.Tables.Count - 1; i++)
                {
                    DataTable tbl = dsResults.Tables[i];
                    object[] aryRowsDictionary = new object[2];
                    aryRowsDictionary[0] = tbl.TableName;
                    aryRowsDictionary[1] = RowsToDictionary(tbl);
                    arySQLResults[i] = aryRowsDictionary;
                }

                response.SQLResults = arySQLResults;
                response.Statement = request.SelectStatement;
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                response.ResultInfo = FBConvertResultInfo(resultInfo);
            }
        }
        catch (Exception e)
        {
            dg.LogError("WebflowSQLServerSelectJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    }

    /// <summary>
    /// Turns a table into one array per row, each holding one [column name, value] pair per column
    /// in column order. No dictionary is built, so both entries survive when two columns share a
    /// name. A table with no rows gives an empty array, and SQL NULLs come through as DBNull.Value.
    /// </summary>
    private object[] RowsToDictionary(System.Data.DataTable dtTable)
    {
        int i = 0;
        int j;
        object[] arydoOut = new object[dtTable.Rows.Count];
        for (i = 0; i <= dtTable.Rows.Count - 1; i++)
        {
            DataRow row = dtTable.Rows[i];
            object[] aryRow = new object[dtTable.Columns.Count];
            for (j = 0; j < dtTable.Columns.Count; j++)
            {
                object[] aryColumnData = new object[2];
                aryColumnData[0] = dtTable.Columns[j].ColumnName;
                aryColumnData[1] = row[j];
                aryRow[j] = aryColumnData;
            }
            arydoOut[i] = aryRow;
        }
        return arydoOut;
    }

    /// <summary>
    /// Returns every stored custom SQL entry to an administrator, copied from the untyped list that
    /// Settings returns into a typed array.
    /// </summary>
    public WebflowGetAllCustomSQLSettingsJSONResponse WebflowGetAllCustomSQLSettingsJSON(WebflowGetAllCustomSQLSettingsJSONRequest request)
    {
        WebflowGetAllCustomSQLSettingsJSONResponse response = new WebflowGetAllCustomSQLSettingsJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo adminResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        int i = 0;

        DebugOut dg = null;
        try
        {
            // Validate User
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref adminResultInfo, true))
            {
                Settings settings = new Settings();
                System.Collections.ArrayList alTemp = settings.GetAllCustomSQLs();
                // The array has exactly the list's length, so an empty store gives an empty array;
                // an entry of another type fails the cast and becomes code "-5".
                response.SQLSettings = new CustomSQLSettings[alTemp.Count];
                for (i = 0; i <= alTemp.Count - 1; i++) { response.SQLSettings[i] = (CustomSQLSettings)alTemp[i]; }

                // Setup Success Output
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // Setup Error Output
                response.ResultInfo = adminResultInfo;
            }
        }
        catch (Exception e)
        {
            dg = new DebugOut();
            dg.LogError("WebflowGetAllCustomSQLSettingsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");

            // Setup Exception Output
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    }

    /// <summary>
    /// Creates or overwrites a stored custom SQL entry under request.Name, one named value at a
    /// time.
    /// </summary>
    public WebflowSaveCustomSQLSettingsJSONResponse WebflowSaveCustomSQLSettingsJSON(WebflowSaveCustomSQLSettingsJSONRequest request)
    {
        WebflowSaveCustomSQLSettingsJSONResponse response = new WebflowSaveCustomSQLSettingsJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo adminResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        DebugOut dg = null;
        try
        {
            // Validate User
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref adminResultInfo, true))
            {
                string strSQLName = request.Name;
                Settings settings = new Settings();

                // Save Custom SQL
                if (request.Action == "Modify")
                {
                    // With Action "Modify" all eight values are written whether or not the entry
                    // exists, so this path also creates new entries, and the flag is reported as
                    // false either way.
                    response.CustomSQLSettingsExists = false;
                    // Each value is a separate write, so an exception partway through leaves the
                    // earlier values stored and returns code "-5".
                    settings.SetCustomSQLValue(strSQLName, "Description", request.Description);
                    settings.SetCustomSQLValue(strSQLName, "SQLAuthType", request.SQLAuthType);
                    settings.SetCustomSQLValue(strSQLName, "SQLServer", request.SQLServer);
                    settings.SetCustomSQLValue(strSQLName, "SQLDatabase", request.SQLDatabase);
                    settings.SetCustomSQLValue(strSQLName, "SQLUser", request.SQLUser);
                    settings.SetCustomSQLValue(strSQLName, "SQLPassword", request.SQLPassword);
                    settings.SetCustomSQLValue(strSQLName, "SQLCustomConnectionString", request.SQLCustomConnectionString);
                    settings.SetCustomSQLValue(strSQLName, "SQLStatement", request.SQLStatement);
                }
                else
                {
                    // For any other Action an existing name is left untouched and
                    // CustomSQLSettingsExists is true, and only a new name is written. Both
                    // outcomes report code "0", so callers read the flag to tell them apart.
                    if (settings.CustomSQLExists(strSQLName) == false)
                    {
                        response.CustomSQLSettingsExists = false;
                        settings.SetCustomSQLValue(strSQLName, "Description", request.Description);
                        settings.SetCustomSQLValue(strSQLName, "SQLAuthType", request.SQLAuthType);
                        settings.SetCustomSQLValue(strSQLName, "SQLServer", request.SQLServer);
                        settings.SetCustomSQLValue(strSQLName, "SQLDatabase", request.SQLDatabase);
                        settings.SetCustomSQLValue(strSQLName, "SQLUser", request.SQLUser);
                        settings.SetCustomSQLValue(strSQLName, "SQLPassword", request.SQLPassword);
                        settings.SetCustomSQLValue(strSQLName, "SQLCustomConnectionString", request.SQLCustomConnectionString);
                        settings.SetCustomSQLValue(strSQLName, "SQLStatement", request.SQLStatement);
                    }
                    else
                    {
                        response.CustomSQLSettingsExists = true;
                    }
                }

                // Setup Success Output
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // Setup Error Output
                response.ResultInfo = adminResultInfo;
            }
        }
        catch (Exception e)
        {
            dg = new DebugOut();
            dg.LogError("WebflowSaveCustomSQLSettingsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");

            // Setup Exception Output
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    }

    /// <summary>
    /// Deletes a stored custom SQL entry and, only when Settings reports that the delete succeeded,
    /// calls RemoveActionFromSteps with "SQL Command" and the name. A false result gives code "50".
    /// </summary>
    public WebflowDeleteCustomSQLSettingsJSONResponse WebflowDeleteCustomSQLSettingsJSON(WebflowDeleteCustomSQLSettingsJSONRequest request)
    {
        WebflowDeleteCustomSQLSettingsJSONResponse response = new WebflowDeleteCustomSQLSettingsJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo adminResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        DebugOut dg = null;
        try
        {
            // Validate User
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref adminResultInfo, true))
            {
                Settings settings = new Settings();
                if (settings.DeleteCustomSQL(request.Name))
                {
                    // Setup Success Output
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    // Success is written before the step cleanup runs; if that cleanup throws, the
                    // catch block replaces it with code "-5" even though the entry is already
                    // gone.
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                    // Remove this SQL CMD from any workflow steps tied
                    RemoveActionFromSteps("SQL Command", request.Name);
                }
                else
                {
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingSQLDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                // Setup Error Output
                response.ResultInfo = adminResultInfo;
            }
        }
        catch (Exception e)
        {
            dg = new DebugOut();
            dg.LogError("WebflowDeleteCustomSQLSettingsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");

            // Setup Exception Output
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    }

    /// <summary>
    /// Reports a local service's status as ResultMessage text, with no user check. The first read
    /// runs under the current identity. Only when it fails with an inner exception whose message
    /// contains "access is denied" does it retry while impersonating the service account stored in
    /// Settings.
    /// </summary>
    public WebflowGetServiceStatusJSONResponse WebflowGetServiceStatusJSON(WebflowGetServiceStatusJSONRequest request)
    {
        WebflowGetServiceStatusJSONResponse response = new WebflowGetServiceStatusJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        DebugOut dg = new DebugOut();
        // Created outside the try so the finally block can undo the impersonation on every exit
        // path.
        ImpersonateUser objIU = new ImpersonateUser();

        try
        {
            // Setup Success Output
            response.ResultInfo.ResultCode = "0";
            // Code "0" is set before anything can fail, and the catch block sets it again, so this
            // method always reports code "0".
            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");

            try
            {
                ServiceController sc = new ServiceController();
                sc.MachineName = Environment.MachineName;
                sc.ServiceName = request.ServiceName;
                // Reading Status queries the service, and Status + "" gives the enum name, such as
                // Running or Stopped. A service name that does not exist makes this read throw,
                // which the handler below deals with.
                response.ResultInfo.ResultMessage = sc.Status + "";
            }
            catch (Exception e)
            {
                // Only an access-denied text in the inner exception's lowercased message leads to
                // the retry. Every other error is rethrown unchanged and ends as "Service Not
                // Found".
                if (e.InnerException.Message.ToLower().Contains("access is denied"))
                {
                    // Get Service Account Settings
                    Settings settings = new Settings();
                    // When no service entry exists, the default ServiceSettings is used as it is.
                    ServiceSettings settingsService = new ServiceSettings();
                    string strDomain = "";
                    if (settings.ServiceExists())
                    {
                        settingsService = settings.GetService();
                    }
                    // An account type of "Local" uses the machine name as the domain; any other
                    // type uses the stored domain.
                    if (settingsService.strAccountType == "Local")
                    {
                        strDomain = Environment.MachineName;
                    }
                    else
                    {
                        strDomain = settingsService.strAccountDomain;
                    }

                    // Verify Service Account Credentials
                    string strError = "";
                    bool bIsLocalSysAcct = false;
                    bool bUsingServiceAcct = false;
                    string strErrorMinPerm = "";
                    string sFullErrorMsg = "";
                    // impersonateValidUser reports through its ref arguments whether the local
                    // system account or the service account is in use. These flags feed the
                    // administrator permission check that must pass before the retry.
                    if (objIU.impersonateValidUser(settingsService.strAccountUser, strDomain, settingsService.strAccountPass, ref strError, ref bIsLocalSysAcct, ref bUsingServiceAcct))
                    {
                        //Check Minimum Permissions: Admin
                        if (MinimumPermissionsCheck(AuthenticationLevel.ADMIN, bIsLocalSysAcct, bUsingServiceAcct, ref strErrorMinPerm, ref sFullErrorMsg))
                        {
                            try
                            {
                                // Get Service Information
                                ServiceController sc = new ServiceController();
                                // The retried read is the same call as the first one, now made
                                // under the impersonated identity.
                                sc.MachineName = Environment.MachineName;
                                sc.ServiceName = request.ServiceName;
                                response.ResultInfo.ResultMessage = sc.Status + "";
                            }
                            catch { throw; }
                        }
                        else { throw new Exception(sFullErrorMsg); }
                    }
                    else
                    {
                        // A failed impersonation throws with its own error text when it produced
                        // one, else with a localized invalid-credentials text. Either text is only
                        // logged, because the outer catch replaces the message.
                        if (strError.Length > 0) { throw new Exception(strError); }
                        else { throw new Exception(rsMgr.GetText("WebflowSvcInvalidUserCredDetail")); }
                    }
                }
                else
                {
                    throw;
                }
            }
        }
        catch (Exception e)
        {
            // Every failure, including refused credentials and missing permissions, is logged and
            // then reported as code "0" with the message "Service Not Found".
            dg.LogError("WebflowGetServiceStatusJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            dg.LogError(" " + e.Source, "Webflow");
            dg.LogError(" " + e.StackTrace, "Webflow");
            dg.LogError("---------------------------------------------------------------------", "Webflow");

            // Return Success
            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
            response.ResultInfo.ResultMessage = "Service Not Found";
        }
        finally
        {
            //Undo Impersonation If Successful
            if (objIU.bImpersonating == true) { objIU.undoImpersonation(); }
        }

        return response;
    }
}
}
