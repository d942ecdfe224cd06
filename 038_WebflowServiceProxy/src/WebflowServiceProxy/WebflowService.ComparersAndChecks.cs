/*
 * Holds the shared state, comparers and helper checks of the partial WebflowService class: probing
 * a configured WCF client endpoint, checking a caller's authentication level, building the
 * FortisBlue client URL and document links, and fetching, sorting and searching FortisBlue users
 * and groups. The comparers come in pairs, where one orders two elements and its partner compares
 * an element with a string key so ArrayList.BinarySearch can look up a name or ID.
 * GetSortedBlueUsersAndGroups and FindBlueUsersOrGroupByNameOrID are meant to be used together
 * with the same SortType, because a binary search only works on a list sorted by the matching key.
 * Failures in the lookup helpers are swallowed or logged and reported as false, an empty list or
 * an empty string rather than thrown.
 */
using System;
using System.Diagnostics;
using System.IO.Compression;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Reflection;
using System.Web;
using System.Web.Configuration;
using System.Web.Util;
using System.Web.Management;


using DORLERIARegister;


using DORLERIA.Fortis;
using DORLERIA.Fortis.Server;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.ServiceModel.Web;



namespace WebflowServiceProxy
{
    public partial class WebflowService : IWebflowService
    {
        /// <summary>
        /// Static, so every WebflowService instance in the process shares this one list.
        /// </summary>
        public static System.Collections.ArrayList alLoggedInUsers = new System.Collections.ArrayList();
        /// <summary>
        /// Singleton resource manager that supplies the localized error texts set in
        /// MinimumPermissionsCheck.
        /// </summary>
        protected static ResourceMgr rsMgr = ResourceMgr.GetInstance();
        public static System.Threading.Mutex mutexMarshalRunHistoryLog = new System.Threading.Mutex();
        public static System.Threading.Mutex mutexMarshalDDExport = new System.Threading.Mutex();
        /// <summary>
        /// Orders UserSettings by strName without regard to case, since both names are lowercased
        /// before comparing.
        /// </summary>
        public class UserSettingsComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                UserSettings lhs = (UserSettings)x;
                UserSettings rhs = (UserSettings)y;
                return (string.Compare(lhs.strName.ToLower(), rhs.strName.ToLower()));
            }
        }
        /// <summary>
        /// Search partner of UserSettingsComparer: the casts expect the list element as x and the
        /// search string as y, both lowercased.
        /// </summary>
        public class UserSettingsStringComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                UserSettings lhs = (UserSettings)x;
                String rhs = (String)y;
                return (string.Compare(lhs.strName.ToLower(), rhs.ToLower()));
            }
        }
        /// <summary>
        /// Sort comparer for the list built by GetSortedBlueUsersAndGroups; it must order by the
        /// same lowercased DomainUserName that BlueUsersByNameComparer searches on.
        /// </summary>
        public class BlueUsersSortByNameComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                DORLERIA.FortisBlue.DataContracts.User lhs = (DORLERIA.FortisBlue.DataContracts.User)x;
                DORLERIA.FortisBlue.DataContracts.User rhs = (DORLERIA.FortisBlue.DataContracts.User)y;

                return (string.Compare(lhs.DomainUserName.ToLower(), rhs.DomainUserName.ToLower()));
            }
        }
        /// <summary>
        /// Element-to-key comparer for BinarySearch by name; it is only correct on a list sorted
        /// with BlueUsersSortByNameComparer.
        /// </summary>
        public class BlueUsersByNameComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                DORLERIA.FortisBlue.DataContracts.User lhs = (DORLERIA.FortisBlue.DataContracts.User)x;
                String rhs = (String)y;

                return (string.Compare(lhs.DomainUserName.ToLower(), rhs.ToLower()));
            }
        }
        /// <summary>
        /// Orders users by the string form of their Guid rather than by the Guid value itself, so
        /// the order matches the string keys that BlueUsersByIDComparer compares.
        /// </summary>
        public class BlueUsersSortByIDComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                DORLERIA.FortisBlue.DataContracts.User lhs = (DORLERIA.FortisBlue.DataContracts.User)x;
                DORLERIA.FortisBlue.DataContracts.User rhs = (DORLERIA.FortisBlue.DataContracts.User)y;

                Guid lhsUID = lhs.ID;
                return (string.Compare(lhsUID.ToString(), rhs.ID.ToString()));
            }
        }
        /// <summary>
        /// The key is not lowercased here, so it must be in the same form Guid.ToString() produces
        /// (lowercase, hyphenated) to match.
        /// </summary>
        public class BlueUsersByIDComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                DORLERIA.FortisBlue.DataContracts.User lhs = (DORLERIA.FortisBlue.DataContracts.User)x;
                String rhs = (String)y;

                return (string.Compare(lhs.ID.ToString(), rhs));
            }
        }
        /// <summary>
        /// Orders UserSettings by strUserID as given, with case counting, unlike the name
        /// comparers.
        /// </summary>
        public class UserSettingsByIDComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                UserSettings lhs = (UserSettings)x;
                UserSettings rhs = (UserSettings)y;

                return (string.Compare(lhs.strUserID, rhs.strUserID));
            }
        }
        public class UserSettingsStringByIDComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                UserSettings lhs = (UserSettings)x;
                String rhs = (String)y;
                return (string.Compare(lhs.strUserID, rhs));
            }
        }

        /// <summary>
        /// Selects both the sort key and the search key; any value other than UserName is treated
        /// as UserID by the methods below.
        /// </summary>
        public enum SortType
        {
            UserName = 0,
            UserID = 1,
        }

        private enum enumFormatType
        {
            Character = 0,
            Numeric = 1
        }

        /// <summary>
        /// Returns true only if an endpoint with this name exists in system.serviceModel/client and
        /// a channel to it opens and closes within 30 seconds; a missing endpoint or any exception
        /// gives false.
        /// </summary>
        public bool IsServiceRunning(string strEndpointName)
        {
            bool bRetVal = false;
            int nEPIndex;

            try
            {
                ClientSection clientSection = (ClientSection)System.Configuration.ConfigurationManager.GetSection("system.serviceModel/client");

                for (nEPIndex = 0; nEPIndex <= (clientSection.Endpoints.Count - 1); nEPIndex++)
                {
                    if (clientSection.Endpoints[nEPIndex].Name == strEndpointName)
                    {
                        String sSvc = clientSection.Endpoints[nEPIndex].Contract;
                        // The endpoint's contract name must be a type in the WebflowServiceProxy
                        // namespace; if it is not found, GetType returns null, MakeGenericType
                        // then throws, and the catch turns that into false.
                        Type tSvc = Type.GetType("WebflowServiceProxy." + sSvc);
                        Type[] tTypes = { tSvc };
                        Type tFac = typeof(ChannelFactory<>).MakeGenericType(tTypes);

                        // Uses the ChannelFactory<T>(string endpointConfigurationName)
                        // constructor, so binding and address come from the same named config
                        // entry.
                        Object oFac = Activator.CreateInstance(tFac, strEndpointName);

                        // The empty type array picks the parameterless CreateChannel overload;
                        // looking it up by name alone would be ambiguous because the method is
                        // overloaded.
                        MethodInfo mInfo = tFac.GetMethod("CreateChannel", new Type [] { });

                        ICommunicationObject oTestClient = (ICommunicationObject)mInfo.Invoke(oFac, new Object[] { });

                        oTestClient.Open(new System.TimeSpan(0, 0, 30));

                        oTestClient.Close();

                        bRetVal = true;
                        // Only the first endpoint with a matching name is probed.
                        break;
                    }
                }

                clientSection = null;
            }
            catch (Exception)
            {
                bRetVal = false;
            }

            return bRetVal;
        }
        /// <summary>
        /// Minimum security requierement check
        /// </summary>
        /// <param name="authLevel">minimum authorization level</param>
        /// <param name="bIsUser">caller is a user</param>
        /// <param name="bIsAdmin">caller is an administrator</param>
        /// <param name="strErrorMsg">system error message</param>
        /// <param name="strErrorDetail">detailed error message</param>
        /// <returns>true if passes minimum Auth Level</returns>
        public bool MinimumPermissionsCheck(AuthenticationLevel authLevel, bool bIsUser, bool bIsAdmin, ref string strErrorMsg, ref string strErrorDetail)
        {
            // Both message outputs are cleared first, so a caller that passes sees empty strings
            // and a caller that fails sees only this call's texts.
            bool bRetVal = false;
            strErrorMsg = "";
            strErrorDetail = "";
            try
            {

                switch (authLevel)
                {
                    // ANY and USER accept the same callers (user or admin); they differ only in
                    // the detail text returned on failure.
                    case AuthenticationLevel.ANY:
                        {
                            if (bIsUser == true || bIsAdmin == true)
                            {
                                bRetVal = true;
                            }
                            else
                            {
                                strErrorMsg = rsMgr.GetText("WebflowSvcInvalidAuthCredMsg");
                                strErrorDetail = rsMgr.GetText("WebflowSvcInvalidAuthAnyDetail");
                            }
                            break;
                        }
                    case AuthenticationLevel.ADMIN:
                        {
                            if (bIsAdmin == true)
                            {
                                bRetVal = true;
                            }
                            else
                            {
                                strErrorMsg = rsMgr.GetText("WebflowSvcInvalidAuthCredMsg");
                                strErrorDetail = rsMgr.GetText("WebflowSvcInvalidAuthAdminDetail");
                            }
                            break;
                        }
                    case AuthenticationLevel.USER:
                        {
                            if (bIsUser == true || bIsAdmin == true)
                            {
                                bRetVal = true;
                            }
                            else
                            {
                                strErrorMsg = rsMgr.GetText("WebflowSvcInvalidAuthCredMsg");
                                strErrorDetail = rsMgr.GetText("WebflowSvcInvalidAuthUserDetail");
                            }
                            break;
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // An authLevel outside the three cases falls through the switch and returns false with
            // empty messages.
            return bRetVal;
        }
        public static string GetFortisBlueURL()
        {
            string strServerName = "Invalid Config";
            string strServerProtocol = "http";

            try
            {
                // Get the server name from the configuration files
                string[] arrSections = { "appSettings" };
                ArrayList arrFortisClientSettings = DORLERIA.Fortis.ConfigurationManager.GetAllSectionsAndItems("/FortisBlueClient", arrSections);
                // Each item is read as a string array whose index 1 is the setting key and index 2
                // its value.
                foreach (string[] ub in arrFortisClientSettings)
                {
                    if (ub[1] == "PrivirexNOALWebServiceHostName")
                    {
                        strServerName = ub[2];
                        break;
                    }
                }

                // Get the server protocol (http/https) from the configuration files
                ClientSection clientSection = (ClientSection)System.Configuration.ConfigurationManager.GetSection("system.serviceModel/client");

                for (int nEPIndex = 0; nEPIndex <= (clientSection.Endpoints.Count - 1); nEPIndex++)
                {
                    if (clientSection.Endpoints[nEPIndex].Name == "BasicHttpBinding_IDocumentService")
                    {
                        // The protocol is taken from the scheme of the
                        // BasicHttpBinding_IDocumentService endpoint address, not from the host
                        // setting.
                        strServerProtocol = clientSection.Endpoints[nEPIndex].Address.Scheme;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            string strURL = string.Format("{0}://{1}/FortisBlueClient/", strServerProtocol, strServerName);

            strURL = HttpUtility.UrlPathEncode(strURL);

            return strURL;
        }

        public static void PopulateURLTags(TagReplacementValues tagReplace)
        {
            // URL must be assigned before Hyperlink, which reads it. documentId carries
            // DocumentVersionID while originalDocumentId carries DocumentID; only DocumentName is
            // URL-encoded, and the other values are formatted as they are.
            tagReplace.DocumentTags.URL = GetFortisBlueURL() + "Default.aspx?" +
                string.Format("documentId={0}&databaseId={1}&typeId={2}&pageCount={3}&documentName={4}&originalDocumentId={5}",
                tagReplace.DocumentTags.DocumentVersionID,
                tagReplace.DocumentTags.DatabaseID,
                tagReplace.DocumentTags.DocumentTypeID,
                tagReplace.DocumentTags.PageCount,
                HttpUtility.UrlEncode(tagReplace.DocumentTags.DocumentName),
                tagReplace.DocumentTags.DocumentID
                );

            // The link text is HTML-encoded; the href uses the URL string exactly as built above.
            tagReplace.DocumentTags.Hyperlink = "<a href=\"" + tagReplace.DocumentTags.URL + "\">" + HttpUtility.HtmlEncode(tagReplace.DocumentTags.DocumentName) + "</a>";
        }
        /// <summary>
        /// Returns the FortisBlue groups and users sorted for FindBlueUsersOrGroupByNameOrID. A
        /// result code other than "0" or an exception gives an empty list, except that if the
        /// exception comes from the sort, the unsorted copy already assigned is returned.
        /// </summary>
        public ArrayList GetSortedBlueUsersAndGroups(DORLERIA.FortisBlue.DataContracts.UserInfo ui, SortType st)
        {
            ArrayList alRetVal = new ArrayList();

            try
            {
                DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest temp = new DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest();
                temp.UserInfo = ui;
                DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse response = GroupsAndUsersGetJSONProxy(temp);
                if (response.ResultInfo.ResultCode == "0")
                {
                    // Copies the response array into an ArrayList so it can be sorted with the
                    // non-generic comparers; a null array throws here and ends up as an empty
                    // result.
                    alRetVal = new ArrayList(response.GroupsAndUsers);

                    BlueUsersSortByNameComparer sortByName = new BlueUsersSortByNameComparer();
                    BlueUsersSortByIDComparer sortByID = new BlueUsersSortByIDComparer();
                    if (st == SortType.UserName)
                    {
                        alRetVal.Sort(sortByName);
                    }
                    else
                    {
                        alRetVal.Sort(sortByID);
                    }
                }
            }
            catch (Exception e)
            {
                DebugOut debug = new DebugOut();
                debug.LogError("GetSortedBlueUsers - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                debug.LogError(" " + e.Source, "Webflow");
                debug.LogError(" " + e.StackTrace, "Webflow");
                debug.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return alRetVal;
        }
        /// <summary>
        /// Binary-searches a list that must already be sorted by the same SortType, and returns the
        /// other field of the match: a name search yields the user's ID string, an ID search yields
        /// the DomainUserName. Searching "jdoe" by UserName on a list sorted by name returns that
        /// user's Guid text; no match or an error returns "".
        /// </summary>
        public string FindBlueUsersOrGroupByNameOrID(ArrayList alBlueUsers, String strSearchValue, SortType st)
        {
            string strRetVal = "";

            try
            {
                int nIndex = -1;

                BlueUsersByNameComparer BlueUsersByName = new BlueUsersByNameComparer();
                BlueUsersByIDComparer BlueUsersByID = new BlueUsersByIDComparer();

                if (st == SortType.UserName)
                {
                    nIndex = alBlueUsers.BinarySearch(strSearchValue, BlueUsersByName);
                }
                else
                {
                    nIndex = alBlueUsers.BinarySearch(strSearchValue, BlueUsersByID);
                }

                // BinarySearch returns a negative value when the key is absent; with duplicate
                // keys any one matching index may be returned.
                if (nIndex >= 0)
                {
                    DORLERIA.FortisBlue.DataContracts.User uUser = (DORLERIA.FortisBlue.DataContracts.User)alBlueUsers[nIndex];

                    if (st == SortType.UserName)
                    {
                        strRetVal = uUser.ID.ToString();
                    }
                    else
                    {
                        strRetVal = uUser.DomainUserName;
                    }

                }
            }
            catch (Exception e)
            {
                DebugOut debug = new DebugOut();
                debug.LogError("FindBlueUsersOrGroupByNameOrID - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                debug.LogError(" " + e.Source, "Webflow");
                debug.LogError(" " + e.StackTrace, "Webflow");
                debug.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return strRetVal;
        }
    }
}
