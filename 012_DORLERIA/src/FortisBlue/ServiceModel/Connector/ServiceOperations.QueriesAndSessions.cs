/*
 * Turns client-side request contracts into calls on a NOAL object built from the caller's
 * UserInfo, then wraps what comes back into response contracts. QueryUpdate copies the client
 * query field by field into the server Query shape, saves it, reads it back, and puts the re-read
 * result types into the order the client sent them. The two federated operations get their server
 * shape from createServerFedQuery and follow the same save, re-read and reorder steps. Every
 * method reports ResultCode "0" and returns the request's UserInfo with NOAL's token and a blanked
 * password. LogoutUser is the only one that catches exceptions; any other NOAL failure reaches the
 * caller.
 */
using System;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.Server.DataContracts;
using FortisDC = DORLERIA.FortisBlue.DataContracts;


namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
        public FortisDC.QueryUpdateResponse QueryUpdate(FortisDC.QueryUpdateRequest request)
        {
            FortisDC.QueryUpdateResponse response = new FortisDC.QueryUpdateResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            // Each operation builds its own NOAL from the request's UserInfo, and the token later
            // returned to the client is read from this instance.
            NOAL noal = new NOAL(request.UserInfo, null, false);

            // Client and server contracts are separate types, so the query is rebuilt member by
            // member rather than passed through.
            DORLERIA.FortisBlue.Server.DataContracts.Query serverQuery = new DORLERIA.FortisBlue.Server.DataContracts.Query();

            // Sized from the request, so QueryTypes must be non-null; an empty array yields a
            // query with no result types.
            serverQuery.ResultTypes = new DORLERIA.FortisBlue.Server.DataContracts.QueryType[request.NewQuery.QueryTypes.Length];
            int i = 0;

            // i tracks the next free slot and advances once per client query type, keeping
            // ResultTypes in the request's order.
            foreach (FortisDC.QueryType queryType in request.NewQuery.QueryTypes)
            {
                DORLERIA.FortisBlue.Server.DataContracts.QueryType serverQueryType =
                    new DORLERIA.FortisBlue.Server.DataContracts.QueryType();

                serverQueryType.TypeID = queryType.TypeID;
                serverQueryType.DatabaseID = queryType.DatabaseID;
                // Criteria are cleared first, so a null client list yields null on the server
                // object. An empty client array yields an empty server array instead.
                serverQueryType.CriteriaFields = null;
                if (queryType.CriteriaFields != null)
                {
                    serverQueryType.CriteriaFields = new DORLERIA.FortisBlue.Server.DataContracts.CriteriaField[queryType.CriteriaFields.Length];
                    int j = 0;
                    foreach (FortisDC.CriteriaField serverCriteria in queryType.CriteriaFields)
                    {
                        DORLERIA.FortisBlue.Server.DataContracts.CriteriaField serverCriteria2 = new DORLERIA.FortisBlue.Server.DataContracts.CriteriaField();

                        serverCriteria2.FieldID = serverCriteria.FieldID;
                        // These enum casts convert by underlying integer value, not by member
                        // name, so the client and server enums must keep matching numeric values.
                        serverCriteria2.ContinuationOperator = (DORLERIA.FortisBlue.Server.DataContracts.ContinuationOperators)serverCriteria.ContinuationOperator;
                        serverCriteria2.HasPrompt = serverCriteria.HasPrompt;
                        serverCriteria2.IsFieldGroupField = serverCriteria.IsFieldGroupField;
                        serverCriteria2.SearchOperator = (DORLERIA.FortisBlue.Server.DataContracts.SearchOperators)serverCriteria.SearchOperator;
                        serverCriteria2.SystemFieldColumnName = serverCriteria.SystemFieldColumnName;
                        serverCriteria2.LeftBracket = serverCriteria.LeftBracket;
                        serverCriteria2.RightBracket = serverCriteria.RightBracket;

                        // Criteria and Prompt are assigned directly, not rebuilt, unlike the
                        // enclosing criteria objects.
                        serverCriteria2.Criteria = serverCriteria.Criteria;
                        serverCriteria2.Prompt = serverCriteria.Prompt;

                        serverQueryType.CriteriaFields[j] = serverCriteria2;
                        j++;
                    }
                }
                // When SelectFields is null nothing is assigned, so the server object keeps
                // whatever its constructor set.
                if (queryType.SelectFields != null)
                {
                    serverQueryType.SelectFields = new DORLERIA.FortisBlue.Server.DataContracts.SelectField[queryType.SelectFields.Length];
                    int j = 0;
                    foreach (FortisDC.SelectField serverSelect in queryType.SelectFields)
                    {
                        DORLERIA.FortisBlue.Server.DataContracts.SelectField serverSelect2 = new DORLERIA.FortisBlue.Server.DataContracts.SelectField();

                        serverSelect2.FieldID = serverSelect.FieldID;
                        serverSelect2.IsFieldGroupField = serverSelect.IsFieldGroupField;
                        serverSelect2.SystemFieldColumnName = serverSelect.SystemFieldColumnName;

                        serverQueryType.SelectFields[j] = serverSelect2;
                        j++;
                    }
                }
                // Sort fields keep their array order, which carries the sort precedence along with
                // each Ascending flag.
                if (queryType.SortFields != null)
                {
                    serverQueryType.SortFields = new DORLERIA.FortisBlue.Server.DataContracts.SortField[queryType.SortFields.Length];
                    int j = 0;
                    foreach (FortisDC.SortField serverSort in queryType.SortFields)
                    {
                        DORLERIA.FortisBlue.Server.DataContracts.SortField serverSort2 = new DORLERIA.FortisBlue.Server.DataContracts.SortField();

                        serverSort2.FieldID = serverSort.FieldID;
                        serverSort2.IsFieldGroupField = serverSort.IsFieldGroupField;
                        serverSort2.SystemFieldColumnName = serverSort.SystemFieldColumnName;
                        serverSort2.Ascending = serverSort.Ascending;

                        serverQueryType.SortFields[j] = serverSort2;
                        j++;
                    }
                }
                // Unlike the other lists, an empty Actions array is treated like null and leaves
                // the server value untouched.
                if (queryType.Actions != null && queryType.Actions.Length > 0)
                {
                    serverQueryType.Actions = new DORLERIA.FortisBlue.Server.DataContracts.ProcessAction[queryType.Actions.Length];
                    int j = 0;
                    foreach (FortisDC.ProcessAction action in queryType.Actions)
                    {
                        DORLERIA.FortisBlue.Server.DataContracts.ProcessAction serverAction
                            = new DORLERIA.FortisBlue.Server.DataContracts.ProcessAction();

                        // The action kind is cast by numeric value. Each payload below is checked
                        // on its own, so one action can carry several payloads or none, whatever
                        // its ActionType.
                        serverAction.ActionType = (DORLERIA.FortisBlue.Server.DataContracts.ProcessActions)action.ActionType;

                        // The email payload is rebuilt member by member. Addresses, Message and
                        // the other values are assigned directly.
                        if (action.EmailData != null)
                        {
                            serverAction.EmailData = new DORLERIA.FortisBlue.Server.DataContracts.EmailAction();
                            serverAction.EmailData.Addresses = action.EmailData.Addresses;
                            serverAction.EmailData.WaitUntilEnd = action.EmailData.WaitUntilEnd;
                            serverAction.EmailData.SendOnEachRun = action.EmailData.SendOnEachRun;
                            serverAction.EmailData.FromAddress = action.EmailData.FromAddress;
                            serverAction.EmailData.Message = action.EmailData.Message;
                            serverAction.EmailData.Subject = action.EmailData.Subject;
                        }

                        // FieldGroupData is assigned directly, not copied element by element.
                        if (action.FGActionData != null)
                        {
                            serverAction.FGActionData = new DORLERIA.FortisBlue.Server.DataContracts.AddFieldGroupAction();
                            serverAction.FGActionData.FieldGroupIndex = action.FGActionData.FieldGroupIndex;
                            serverAction.FGActionData.FieldGroupData = action.FGActionData.FieldGroupData;
                        }

                        if (action.SetData != null)
                        {
                            serverAction.SetData = new DORLERIA.FortisBlue.Server.DataContracts.SetDataAction();
                            serverAction.SetData.FieldID = action.SetData.FieldID;
                            serverAction.SetData.SetData = action.SetData.SetData;
                            serverAction.SetData.TypeID = action.SetData.TypeID;
                        }

                        // A move carries only a target container and database.
                        if (action.MoveData != null)
                        {
                            serverAction.MoveData = new DORLERIA.FortisBlue.Server.DataContracts.MoveAction();
                            serverAction.MoveData.ContainerID = action.MoveData.ContainerID;
                            serverAction.MoveData.DatabaseID = action.MoveData.DatabaseID;
                        }

                        // A run action refers to another query by QueryID and DatabaseID. Always
                        // and RunForEachResult are passed through unchanged.
                        if (action.RunData != null)
                        {
                            serverAction.RunData = new DORLERIA.FortisBlue.Server.DataContracts.RunQueryAction();
                            serverAction.RunData.QueryID = action.RunData.QueryID;
                            serverAction.RunData.DatabaseID = action.RunData.DatabaseID;
                            serverAction.RunData.Always = action.RunData.Always;
                            serverAction.RunData.RunForEachResult = action.RunData.RunForEachResult;
                        }

                        serverQueryType.Actions[j] = serverAction;
                        j++;
                    }
                }
                // Full-text options exist only when the client sent them. Note that the client
                // property is named SearchOperators while the server one is SearchOperator.
                if (queryType.FTOptions != null)
                {
                    serverQueryType.FTOptions = new FTSearchOptions();
                    serverQueryType.FTOptions.SearchText = queryType.FTOptions.SearchText;
                    serverQueryType.FTOptions.FuzzyLevel = queryType.FTOptions.FuzzyLevel;
                    serverQueryType.FTOptions.UseFuzzy = queryType.FTOptions.UseFuzzy;
                    serverQueryType.FTOptions.Stemming = queryType.FTOptions.Stemming;
                    serverQueryType.FTOptions.Synonyms = queryType.FTOptions.Synonyms;
                    serverQueryType.FTOptions.Phonic = queryType.FTOptions.Phonic;
                    // Another integer-based enum cast, this time between the full-text operator
                    // enums.
                    serverQueryType.FTOptions.SearchOperator = (DORLERIA.FortisBlue.Server.DataContracts.FTOperators)queryType.FTOptions.SearchOperators;
                    serverQueryType.FTOptions.ShowPrompt = queryType.FTOptions.ShowPrompt;
                }
                // Each system column is copied with its Order value, and the array keeps the
                // client's sequence.
                if (queryType.SystemFieldsOrder != null)
                {
                    serverQueryType.SystemFieldsOrder = new DORLERIA.FortisBlue.Server.DataContracts.SystemFieldColumn[queryType.SystemFieldsOrder.Length];
                    int j = 0;
                    foreach (FortisDC.SystemFieldColumn field in queryType.SystemFieldsOrder)
                    {
                        serverQueryType.SystemFieldsOrder[j] = new DORLERIA.FortisBlue.Server.DataContracts.SystemFieldColumn();
                        serverQueryType.SystemFieldsOrder[j].Name = field.Name;
                        serverQueryType.SystemFieldsOrder[j].Order = field.Order;
                        j++;
                    }
                }

                // These two search-scope values are copied for every query type, whether or not
                // any of the optional lists above were present.
                serverQueryType.SearchFolderID = queryType.SearchFolderID;
                serverQueryType.SearchSubFolders = queryType.SearchSubFolders;
                serverQuery.ResultTypes[i] = serverQueryType;
                i++;
            }
            // The query-level properties, including ID and Timestamp, come straight from the
            // client. ID is reused below to read the saved query back.
            serverQuery.ParentFolderID = request.NewQuery.ParentFolderId;
            serverQuery.Name = request.NewQuery.Name;
            serverQuery.Description = request.NewQuery.Description;
            serverQuery.Timestamp = request.NewQuery.Timestamp;
            serverQuery.ID = request.NewQuery.ID;
            serverQuery.SecurityPolicyID = request.NewQuery.SecurityPolicyID;

            // The save and the re-read use the same DatabaseId. The response is built from the
            // re-read copy, not from the object that was just sent.
            noal.UpdateQuery(request.NewQuery.DatabaseId, serverQuery);
            serverQuery = noal.GetQuery(request.NewQuery.DatabaseId, serverQuery.ID, true);

            // The reorder array is sized by the server's result-type count, not the client's.
            // Slots that get no match stay null.
            DORLERIA.FortisBlue.Server.DataContracts.QueryType[] queryTypes = new DORLERIA.FortisBlue.Server.DataContracts.QueryType[serverQuery.ResultTypes.Length];
            int k = 0;
            // Each client type takes the first server type with the same TypeID. For example, a
            // request of [B, A] with a server result of [A, B, C] gives [B, A, null]. If the
            // client lists a TypeID twice, that server type is placed twice. When there are more
            // matches than server types, the assignment throws IndexOutOfRangeException.
            foreach (FortisDC.QueryType queryType in request.NewQuery.QueryTypes)
            {
                foreach (DORLERIA.FortisBlue.Server.DataContracts.QueryType serverQueryType in serverQuery.ResultTypes)
                {
                    if (queryType.TypeID == serverQueryType.TypeID)
                    {
                        queryTypes[k] = serverQueryType;
                        k++;
                        break;
                    }
                }
            }

            // This replaces the re-read order with the client's order, so the response matches
            // what the caller sent.
            serverQuery.ResultTypes = queryTypes;

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            // The new UserInfo is replaced at once by the request's own instance. The token and
            // password changes below therefore also apply to the request object.
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            // Blanking the password means the echoed UserInfo never carries the credential back to
            // the client.
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            // DatabaseId is taken from the request after wrapping and is assigned separately from
            // the re-read query.
            response.UpdatedQuery = new FortisDC.Query(serverQuery);
            response.UpdatedQuery.DatabaseId = request.NewQuery.DatabaseId;

            return response;
        }

        public FortisDC.FederatedQueryCreateResponse FederatedQueryCreate(FortisDC.FederatedQueryCreateRequest request)
        {
            FortisDC.FederatedQueryCreateResponse response = new FortisDC.FederatedQueryCreateResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            // createServerFedQuery produces the server-shaped federated query from the client
            // contract, playing the role of the inline copy in QueryUpdate.
            Server.DataContracts.FederatedQuery queryResult = createServerFedQuery(request.NewQuery);
            // Creation returns the new Guid, and the read-back below uses that Guid rather than
            // any ID from the request.
            Guid id = noal.CreateFederatedQuery(request.NewQuery.DatabaseId, queryResult);
            queryResult = noal.GetFederatedQuery(request.NewQuery.DatabaseId, id, true);

            // The same TypeID reorder as in QueryUpdate, sized by the server result. Unmatched
            // slots stay null, and duplicate client TypeIDs can overflow the array.
            Server.DataContracts.QueryType[] queryTypes = new Server.DataContracts.QueryType[queryResult.ResultTypes.Length];
            int k = 0;

            foreach (FortisDC.QueryType type in request.NewQuery.QueryTypes)
            {
                foreach (Server.DataContracts.QueryType serverType in queryResult.ResultTypes)
                {
                    if (type.TypeID == serverType.TypeID)
                    {
                        queryTypes[k] = serverType;
                        k++;
                        break;
                    }
                }
            }

            queryResult.ResultTypes = queryTypes;

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            // The response wraps the re-read, reordered query and takes DatabaseId from the
            // request.
            response.NewQuery = new FortisDC.FederatedQuery(queryResult);
            response.NewQuery.DatabaseId = request.NewQuery.DatabaseId;

            return response;
        }

        public FortisDC.FederatedQueryUpdateResponse FederatedQueryUpdate(FortisDC.FederatedQueryUpdateRequest request)
        {
            FortisDC.FederatedQueryUpdateResponse response = new FortisDC.FederatedQueryUpdateResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);


            // Unlike create, update reads the query back by the ID carried in the converted
            // object. That ID therefore has to come from the client's query.
            Server.DataContracts.FederatedQuery queryResult = createServerFedQuery(request.NewQuery);
            noal.UpdateFederatedQuery(request.NewQuery.DatabaseId, queryResult);
            queryResult = noal.GetFederatedQuery(request.NewQuery.DatabaseId, queryResult.ID, true);

            // Same first-match reorder by TypeID as the other two query operations.
            Server.DataContracts.QueryType[] queryTypes = new Server.DataContracts.QueryType[queryResult.ResultTypes.Length];
            int k = 0;

            foreach (FortisDC.QueryType type in request.NewQuery.QueryTypes)
            {
                foreach (Server.DataContracts.QueryType serverType in queryResult.ResultTypes)
                {
                    if (type.TypeID == serverType.TypeID)
                    {
                        queryTypes[k] = serverType;
                        k++;
                        break;
                    }
                }
            }

            queryResult.ResultTypes = queryTypes;

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            // The updated query goes out under UpdatedQuery, while create uses NewQuery.
            response.UpdatedQuery = new FortisDC.FederatedQuery(queryResult);
            response.UpdatedQuery.DatabaseId = request.NewQuery.DatabaseId;

            return response;
        }

        public FortisDC.AuthenticateUserResponse AuthenticateUser(FortisDC.AuthenticateUserRequest request)
        {
            FortisDC.AuthenticateUserResponse response = new FortisDC.AuthenticateUserResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            // Building NOAL is the only step here that checks the supplied credentials. A failure
            // surfaces as an exception from the constructor, not as a non-zero ResultCode.
            NOAL noal = new NOAL(request.UserInfo, null, false);
            User user = noal.GetUserObject();

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            // UserID is taken from the user object that NOAL resolves, so the client learns its
            // own ID from this call.
            response.UserInfo.UserID = user.ID;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        public FortisDC.AuthenticateUserResponse LogoutUser(FortisDC.AuthenticateUserRequest request)
        {
            FortisDC.AuthenticateUserResponse response = new FortisDC.AuthenticateUserResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();

            try
            {
                // The first NOAL is passed as the second argument when the second one is built.
                // The logout happens inside these constructors; nothing else here calls NOAL.
                NOAL noal = new NOAL(request.UserInfo, null, false);
                noal = new NOAL(request.UserInfo, noal, false);
                result.ResultCode = "0";
                result.ResultDetail = "Success";
                result.ResultMessage = "Success";
                response.UserInfo = new FortisDC.UserInfo();
                response.UserInfo = request.UserInfo;
                // The token is cleared rather than read from NOAL, which tells the client its
                // session is no longer usable.
                response.UserInfo.AuthenticationToken = "";
                response.UserInfo.Password = "";
            }
            catch (Exception)
            {
                result.ResultCode = "0";
                result.ResultDetail = "Success";
                result.ResultMessage = "Success";
                response.UserInfo = new FortisDC.UserInfo();
                response.UserInfo.AuthenticationToken = "";
                response.UserInfo.Password = "";
            }
            response.ResultInfo = result;
            return response;
        }

        public FortisDC.QueryDeleteResponse QueryDelete(FortisDC.QueryDeleteRequest request)
        {
            FortisDC.QueryDeleteResponse response = new FortisDC.QueryDeleteResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            // Only the database and query IDs are sent. Nothing is read back, so the response
            // holds no query data.
            noal.DeleteQuery(request.DatabaseId, request.QueryId);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        public FortisDC.QueryPurgeResponse QueryPurge(FortisDC.QueryPurgeRequest request)
        {
            FortisDC.QueryPurgeResponse response = new FortisDC.QueryPurgeResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            // Same shape as QueryDelete but calls PurgeQuery, and likewise returns only status and
            // user info.
            noal.PurgeQuery(request.DatabaseId, request.QueryId);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        public FortisDC.TypeGetInfoResponse TypeGetInfo(FortisDC.TypeGetInfoRequest request)
        {
            FortisDC.TypeGetInfoResponse response = new FortisDC.TypeGetInfoResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);

            // The server type is looked up by database and type ID and wrapped in the client
            // FortisType.
            DORLERIA.FortisBlue.Server.DataContracts.Type serverType = noal.GetType(request.DatabaseId, request.TypeId);
            FortisDC.FortisType type = new FortisDC.FortisType(serverType);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Type = type;
            return response;
        }

        public FortisDC.UserFeatureAccessGetResponse UserFeatureAccessGet(FortisDC.UserFeatureAccessGetRequest request)
        {
            FortisDC.UserFeatureAccessGetResponse response = new FortisDC.UserFeatureAccessGetResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);
             
            // No input beyond the caller's identity is used; the permissions returned are those
            // NOAL resolves for its own user.
            DORLERIA.FortisBlue.Server.DataContracts.UserEffectiveFaPermissions serverFaPermissions = noal.GetUsersEffectiveFAPermissions();
            FortisDC.UserEffectiveFeatureAccess permissions = new FortisDC.UserEffectiveFeatureAccess(serverFaPermissions);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.UserFeatureAccess = permissions;
            return response;            
        }
        public FortisDC.UserObjectGetResponse UserObjectGet(FortisDC.UserObjectGetRequest request)
        {
            FortisDC.UserObjectGetResponse response = new FortisDC.UserObjectGetResponse();
            FortisDC.ResultInfo result = new FortisDC.ResultInfo();
            NOAL noal = new NOAL(request.UserInfo, null, false);
            // The full user and group list is fetched and searched here, rather than asking NOAL
            // for one user.
            User[] users = noal.GetUserAndGroupNames();
            User curUser = null;

            // This is a linear scan that stops at the first match, so if two entries match, the
            // earlier one wins.
            for (int i = 0; i < users.Length; i++)
            {
                if (users[i].DomainUserName.ToUpper().Equals(request.UserInfo.UserName.ToUpper()))
                {
                    curUser = users[i];
                    break;
                }
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new FortisDC.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            // If nobody matched, UserObject is null and the call still reports success.
            response.UserObject = curUser == null ? null : new FortisDC.User(curUser);
            return response;
        }
    }
}
