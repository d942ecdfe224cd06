/*
 * Exposes the admin service operations for picklists, formats, admin authentication, sessions,
 * user refresh and the data dictionary. Each one opens a NOAL with the caller's UserInfo, calls
 * one or more of its methods, and maps the server-side contract types into the client-facing
 * DataContracts types. The using aliases give the short names Picklist, Format and others to the
 * server types, so the client types are always written with their full namespace. Most methods end
 * the same way: result code "0" with "Success" text, the NOAL's current token echoed back, and the
 * password blanked. No state is kept between calls, and only LogoutAdminUser catches exceptions.
 */
namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    using System;
    using DORLERIA.FortisBlue.DataContracts;
    using DORLERIA.FortisBlue.OAL;
    using DORLERIA.Fortis.Server.ResourceMgr;
    using DORLERIA.Fortis;
    using Picklist = DORLERIA.FortisBlue.Server.DataContracts.Picklist;
    using PicklistItem = DORLERIA.FortisBlue.Server.DataContracts.PicklistItem;
    using Format = DORLERIA.FortisBlue.Server.DataContracts.Format;
    using LoggedInUserInfo = DORLERIA.FortisBlue.Server.DataContracts.LoggedInUserInfo;
    using DataDictionaryFieldDataType = DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryFieldDataType;

    public partial class AdminServiceOperations
    {
        /// <summary>
        /// Returns every picklist the server reports, each wrapped in the client Picklist type. If
        /// the server returns an empty array, the result is an empty array and still reports
        /// success.
        /// </summary>
        public PicklistsGetResponse PicklistsGet(PicklistsGetRequest request)
        {
            PicklistsGetResponse response = new PicklistsGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            Picklist[] p1 = n.GetPicklists();
            // The output array is sized to the server result, and the manual counter fills it in
            // the same order, so index n in the response matches index n from GetPicklists.
            DORLERIA.FortisBlue.DataContracts.Picklist[] returnedArray = new DORLERIA.FortisBlue.DataContracts.Picklist[p1.Length];
            int i = 0;
            foreach (Picklist p2 in p1)
            {
                returnedArray[i] = new DORLERIA.FortisBlue.DataContracts.Picklist(p2);
                i++;
            }
            // Reaching this point means no call above threw, so success is reported
            // unconditionally; failures surface only as exceptions.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            // This replaces the fresh UserInfo from the previous line, so the response carries the
            // request's own UserInfo with its token and password fields overwritten below.
            response.UserInfo = request.UserInfo;
            // The token is taken from the NOAL after the work is done, so the caller gets whatever
            // token the session ended up with.
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.PickLists = returnedArray;
            return response;
        }

        /// <summary>
        /// Saves a picklist and its items in one SetPickList call, then echoes the request's
        /// definition back with the ID the server returned.
        /// </summary>
        public PicklistUpdateResponse PicklistUpdate(PicklistUpdateRequest request)
        {
            PicklistUpdateResponse response = new PicklistUpdateResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            Picklist p = new Picklist();
            // Convert.ToDateTime turns a null into DateTime.MinValue and throws FormatException
            // for text it cannot parse, so bad dates fail the whole update before anything is
            // saved.
            p.DateCreated = Convert.ToDateTime(request.PickListDefinition.PickList.DateCreated);
            p.DateModified =
                Convert.ToDateTime(request.PickListDefinition.PickList.DateModified);
            p.Description = request.PickListDefinition.PickList.Description;
            p.PicklistType = request.PickListDefinition.PickList.PicklistType;
            p.ID = request.PickListDefinition.PickList.ID;
            p.Name = request.PickListDefinition.PickList.Name;
            p.Timestamp = request.PickListDefinition.PickList.Timestamp;
            // Items must not be null, because Length is read here. An empty Items array saves the
            // picklist with no items.
            PicklistItem[] items = new PicklistItem[request.PickListDefinition.Items.Length];
            for (int i = 0; i < request.PickListDefinition.Items.Length; i++)
            {
                PicklistItem item = new PicklistItem();
                // Only the value, the five alias fields and the inactive flag are copied into each
                // server item; any other fields on the incoming item are not passed on.
                item.ValueField = request.PickListDefinition.Items[i].ValueField;
                item.Alias1Field =
                    request.PickListDefinition.Items[i].Alias1Field;
                item.Alias2Field =
                    request.PickListDefinition.Items[i].Alias2Field;
                item.Alias3Field =
                    request.PickListDefinition.Items[i].Alias3Field;
                item.Alias4Field =
                    request.PickListDefinition.Items[i].Alias4Field;
                item.Alias5Field =
                    request.PickListDefinition.Items[i].Alias5Field;
                item.InactiveField = request.PickListDefinition.Items[i].InactiveField;
                items[i] = item;
            }
            // The ID returned by SetPickList overwrites the ID sent in the request, and that same
            // request object is returned, so the caller learns the stored ID.
            request.PickListDefinition.PickList.ID = n.SetPickList(p, items);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            // The response returns the caller's own definition object, not a re-read from the
            // store; only its ID has been updated.
            response.PickListDefinition = request.PickListDefinition;
            return response;
        }

        /// <summary>
        /// Loads one picklist and its items through a single call, then packs both into a client
        /// PicklistDefinition.
        /// </summary>
        public PicklistGetByIDResponse PicklistGetByID(PicklistGetByIDRequest request)
        {
            PicklistGetByIDResponse response =
                new PicklistGetByIDResponse();
            ResultInfo result = new ResultInfo();
            PicklistItem[] items;
            NOAL n = new NOAL(request.UserInfo);
            // The items arrive through the out parameter, so the picklist header and its items
            // come from the same lookup.
            Picklist p1 = n.GetPicklistDefinition(request.PicklistID, out items);
            DORLERIA.FortisBlue.DataContracts.Picklist p = new DORLERIA.FortisBlue.DataContracts.Picklist(p1);
            DORLERIA.FortisBlue.DataContracts.PicklistItem[] returnedArray;
            // The client item array matches the server item array in length and order.
            returnedArray = new DORLERIA.FortisBlue.DataContracts.PicklistItem[items.Length];
            int i = 0;
            foreach (PicklistItem item in items)
            {
                returnedArray[i] = new DORLERIA.FortisBlue.DataContracts.PicklistItem(item);
                i++;
            }
            DORLERIA.FortisBlue.DataContracts.PicklistDefinition pd = new DORLERIA.FortisBlue.DataContracts.PicklistDefinition();
            pd.PickList = p;
            pd.Items = returnedArray;
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.PickListDefinition = pd;
            return response;
        }
        /// <summary>
        /// Deletes the picklist with the given ID. No result comes back from DeletePicklist, so
        /// success means only that the call did not throw.
        /// </summary>
        public PicklistDeleteResponse PicklistDelete(PicklistDeleteRequest request)
        {
            PicklistDeleteResponse response = new PicklistDeleteResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            n.DeletePicklist(request.PicklistID);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Lists the formats for the requested data type, converting each server Format into the
        /// client Format in the same order.
        /// </summary>
        public FormatsGetResponse FormatsGet(FormatsGetRequest request)
        {
            FormatsGetResponse response = new FormatsGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            Format[] n1 = n.GetFormats(request.FormatDataType);
            DORLERIA.FortisBlue.DataContracts.Format[] returnedArray = new DORLERIA.FortisBlue.DataContracts.Format[n1.Length];
            int i = 0;
            foreach (Format f in n1)
            {
                returnedArray[i] = new DORLERIA.FortisBlue.DataContracts.Format(f);
                i++;
            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Formats = returnedArray;
            return response;
        }

        /// <summary>
        /// Saves a single format definition and returns it with the ID the server assigned or
        /// confirmed.
        /// </summary>
        public FormatUpdateResponse FormatUpdate(FormatUpdateRequest request)
        {
            FormatUpdateResponse response = new FormatUpdateResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            Format f = new Format();
            f.Attributes = request.FormatDefinition.Attributes;
            // The same Convert.ToDateTime rules apply as in PicklistUpdate: null becomes MinValue
            // and unparsable text throws.
            f.DateCreated = Convert.ToDateTime(request.FormatDefinition.DateCreated);
            f.DateModified =
                Convert.ToDateTime(request.FormatDefinition.DateModified);
            f.Description = request.FormatDefinition.Description;
            // The incoming FormatType is cast to int because the server Format stores it as an
            // integer.
            f.FormatType = (int)request.FormatDefinition.FormatType;
            f.ID = request.FormatDefinition.ID;
            f.Mask = request.FormatDefinition.Mask;
            f.Name = request.FormatDefinition.Name;
            f.Timestamp = request.FormatDefinition.Timestamp;
            // The ID from SetFormat replaces the one in the request, and the request's
            // FormatDefinition is returned as the response body.
            request.FormatDefinition.ID = n.SetFormat(f);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.FormatDefinition = request.FormatDefinition;
            return response;
        }

        /// <summary>
        /// Deletes the format with the given ID; as with PicklistDelete, success only means no
        /// exception was thrown.
        /// </summary>
        public FormatDeleteResponse FormatDelete(FormatDeleteRequest request)
        {
            FormatDeleteResponse response = new FormatDeleteResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            n.DeleteFormat(request.FormatID);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Checks that the caller is an administrator and, if so, returns their user record
        /// together with a token and user ID.
        /// </summary>
        public AuthenticateAdminResponse AuthenticateAdmin(AuthenticateAdminRequest request)
        {
            AuthenticateAdminResponse response = new AuthenticateAdminResponse();
            ResultInfo result = new ResultInfo();
            // Unlike the other operations, this NOAL is built with a null second argument and true
            // as a third.
            NOAL n = new NOAL(request.UserInfo, null, true);
            // A non-admin never gets a response object. Setting IsAdmin to false is followed by a
            // throw, so only the exception reaches the caller.
            if (n.CheckAdmin())
            {
                response.IsAdmin = true;
            }
            else
            {
                response.IsAdmin = false;
                // The exception text is looked up by the key "NotAdministrator" through the
                // ResourceMgr singleton.
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("NotAdministrator"));
            }
            DORLERIA.FortisBlue.Server.DataContracts.User u1 = n.GetUserObject();
            DORLERIA.FortisBlue.DataContracts.User u = new DORLERIA.FortisBlue.DataContracts.User(u1);
            response.AuthenticatedUser = u;
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            // Only this operation sets UserID, taken from the server user record, so later calls
            // can carry the authenticated ID.
            response.UserInfo.UserID = u1.ID;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Ends an admin session, reusing the AuthenticateAdmin request and response types. The
        /// caller always receives success with an empty token, whether or not the NOAL calls
        /// succeed.
        /// </summary>
        public AuthenticateAdminResponse LogoutAdminUser(AuthenticateAdminRequest request)
        {
            AuthenticateAdminResponse response = new AuthenticateAdminResponse();
            ResultInfo result = new ResultInfo();
            try
            {
                NOAL n = new NOAL(request.UserInfo);
                // A second NOAL is built from the same UserInfo and the first NOAL instance, and
                // assigned over the first.
                n = new NOAL(request.UserInfo, n);
                result.ResultCode = "0";
                result.ResultDetail = "Success";
                result.ResultMessage = "Success";
                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                // The token is set to an empty string rather than read from a NOAL, so the caller
                // holds no token after logout.
                response.UserInfo.AuthenticationToken = "";
                response.UserInfo.Password = "";
            }
            catch (Exception)
            {
                // Any exception from the NOAL calls is swallowed and the same success result is
                // built. Here UserInfo is a new, empty object rather than the request's, so user
                // fields from the request are not echoed.
                result.ResultCode = "0";
                result.ResultDetail = "Success";
                result.ResultMessage = "Success";
                response.UserInfo = new UserInfo();
                response.UserInfo.AuthenticationToken = "";
                response.UserInfo.Password = "";
            }
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Lists current sessions for administrators and reports whether reserved licensing is
        /// configured.
        /// </summary>
        public GetLoggedInUsersResponse GetLoggedInUsers(GetLoggedInUsersRequest request)
        {
            GetLoggedInUsersResponse response = new GetLoggedInUsersResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            // For a non-admin the session list is never assigned, but the call still reports
            // success and still fills UsingReservedLicenses.
            if (n.CheckAdmin())
            {
                LoggedInUserInfo[] liui = n.GetLoggedInUsers();
                DORLERIA.FortisBlue.DataContracts.LoggedInUserInfo[] returnedArray = new DORLERIA.FortisBlue.DataContracts.LoggedInUserInfo[liui.Length];
                for (int i = 0; i < liui.Length; i++)
                {
                    returnedArray[i] =
                        new DORLERIA.FortisBlue.DataContracts.LoggedInUserInfo(liui[i]);
                    // The comparison is exact and case-sensitive. For example, a session with
                    // ProductID "Base Client" is returned as "User Client", while "base client" is
                    // left unchanged.
                    if (returnedArray[i].ProductID == "Base Client")
                    {
                        returnedArray[i].ProductID = "User Client";
                    }
                }
                response.LoggedInUserInfo = returnedArray;
            }
            // This is read for every caller, admin or not, after the admin-only block.
            response.UsingReservedLicenses = n.IsReservedLicensingConfigured();
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Invalidates one session token, but only when the caller is an administrator.
        /// </summary>
        public InvalidateUserTokenResponse InvalidateToken(InvalidateUserTokenRequest request)
        {
            InvalidateUserTokenResponse response = new InvalidateUserTokenResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            // If the caller is not an admin, nothing is invalidated, yet the response still
            // reports success.
            if (n.CheckAdmin())
            {
                LoggedInUserInfo lui = new LoggedInUserInfo();
                // Only user name, product ID, token ID and session ID are copied into the
                // server-side LoggedInUserInfo handed to InvalidateToken.
                lui.UserName = request.LoggedInUserInfo.UserName;
                lui.ProductID = request.LoggedInUserInfo.ProductID;
                lui.TokenID = request.LoggedInUserInfo.TokenID;
                lui.SessionID =
                    request.LoggedInUserInfo.SessionID;
                n.InvalidateToken(lui);
            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Refreshes users and groups, unless the configured user/group class names the built-in
        /// class, in which case nothing is refreshed but success is still reported.
        /// </summary>
        public RefreshUsersResponse RefreshUsers(RefreshUsersRequest request)
        {
            RefreshUsersResponse response = new RefreshUsersResponse();
            ResultInfo result = new ResultInfo();
            // The value is read before the NOAL is created, so a missing setting fails here.
            // ToString on a null result throws NullReferenceException.
            String class1 =
                ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS,
                                          FortisConstants.CONFIG_KEY_USER_GROUP_CLASS).ToString();
            NOAL n = new NOAL(request.UserInfo);
            // ToUpper makes the check case-insensitive. For example,
            // "Dorleria.FortisBlue.Server.FortisUserGrpInfo" matches and skips the refresh, while
            // any other class name triggers RefreshUsersAndGroups.
            if (class1.ToUpper() != "DORLERIA.FORTISBLUE.SERVER.FORTISUSERGRPINFO")
            {
                n.RefreshUsersAndGroups();
            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Returns the data types that data dictionary fields may use, converted one-to-one into
        /// the client type in the same order.
        /// </summary>
        public DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGet(DataDictionaryGetFieldDataTypesRequest request)
        {
            DataDictionaryGetFieldDataTypesResponse response = new DataDictionaryGetFieldDataTypesResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            DataDictionaryFieldDataType[] ret = n.GetDataTypes();
            DORLERIA.FortisBlue.DataContracts.DataDictionaryFieldDataType[] returnedArray;
            returnedArray = new DORLERIA.FortisBlue.DataContracts.DataDictionaryFieldDataType[ret.Length];
            // The short index is promoted to int for the comparison with Length.
            for (short i = 0; i < ret.Length; i++)
            {
                returnedArray[i] = new DORLERIA.FortisBlue.DataContracts.DataDictionaryFieldDataType(ret[i]);
            }
            response.DataDictionaryFieldDataTypes = returnedArray;
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Returns the full data dictionary. The list from GetDataDictionary serves only for the
        /// IDs; each returned field comes from a separate lookup.
        /// </summary>
        public DataDictionariesGetResponse DataDictionariesGet(DataDictionariesGetRequest request)
        {
            DataDictionariesGetResponse response = new DataDictionariesGetResponse();
            ResultInfo result = new ResultInfo();
            NOAL n = new NOAL(request.UserInfo);
            DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField[] d1 = n.GetDataDictionary();
            DORLERIA.FortisBlue.DataContracts.DataDictionaryField[] returnedArray = new DORLERIA.FortisBlue.DataContracts.DataDictionaryField[d1.Length];
            int i = 0;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField field in d1)
            {
                // Each field is fetched again by ID and the re-fetched copy is what gets
                // converted, so N fields cost N+1 NOAL calls. For example, 3 listed fields lead to
                // 1 list call and 3 GetDataDictionaryField calls.
                DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField field1 =
                    n.GetDataDictionaryField(field.ID);
                returnedArray[i] =
                    new DORLERIA.FortisBlue.DataContracts.DataDictionaryField(field1);
                i++;
            }
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = n.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.DataDictionaryFields = returnedArray;
            return response;
        }
    }
}
