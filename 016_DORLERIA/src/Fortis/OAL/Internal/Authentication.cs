using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Security.Cryptography;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;


namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Signs users in, issues one token per product, session and user, and enforces the concurrent
    /// and group-reserved seat limits for each product.
    /// </summary>
    public class Authentication : ObjectBase
    {
        private const  string BASEPRODUCTNAME = "Base Client";
        private const string SERVICECLIENTNAME = "Service Client";
        private const string SHAREPOINTCLIENTNAME = "SharePoint";
        private const string ADMINCLIENTNAME = "Admin Client";
        private static IUserGrpInfo userGrpInfo = null;

        private AuthenticationDS typedDS;
        private List<String> validProductID = new List<string> { "Base Client", "Admin Client", "Scan Client", "Service Client", "ImageIt Client", "ImageIT", "FormIt", "FortisBlue Drive", "Workflow Admin", "Workflow User", "SharePoint", "Kofax" };

        /// <summary>
        /// Any product name not in the list, including null or empty, is treated as the Base
        /// Client, so it counts against the Base Client's seats.
        /// </summary>
        private string validateProductID(string prodid)
        {
            if (!string.IsNullOrEmpty(prodid) && validProductID.Contains(prodid))
                return prodid;
            else
                return BASEPRODUCTNAME;
        }

        /// <summary>
        /// Get the LDAP database instance.
        /// </summary>
        /// <returns>LDAP database.</returns>
        private static IUserGrpInfo GetUserGrpInfoInstance()
        {
            try
            {
                // Load the LDAP database assembly (DLL file)
                String dll = Configuration.UserGroupAssembly;
                String className = Configuration.UserGroupClass;
                Assembly asm = Assembly.Load(dll);

                // Create an instance of the LDAP database
                Object ldap = asm.CreateInstance(className);
                if (ldap is IUserGrpInfo)
                {
                    return ldap as IUserGrpInfo;
                }
                throw new SystemException(ResourceMgr.GetInstance().GetText("AsmNotImpIUserGrpInfo"));
            }
            catch (Exception e)
            {
                throw new SystemException(ResourceMgr.GetInstance().GetText("UsrGrpInfoInst"), e);
            }
        }


        private Authentication(Database db, AuthenticationDS authDS) : base(db, authDS)
        {
            UseSystemDatabase = true;
            typedDS = (AuthenticationDS)authDS;
        }

        public Authentication() : this(new Database(null), new AuthenticationDS())
        {
        }

        private bool Authenticate(string username, string password)
        {
            // The user and group provider is loaded once into a static field, and every later
            // Authentication instance reuses it.
            if (userGrpInfo == null)
            {
                userGrpInfo = GetUserGrpInfoInstance();
            }
            return userGrpInfo.Authenticate(username, password, "");
        }

        /// <summary>
        /// find out if there is a token
        /// </summary>
        /// <param name="token">we can pass in a token or an empty string</param>
        /// <returns></returns>
        private bool EvaluateToken(string productid, string sessionid, string username, int inactivityTimeout, int sessionExpiredTimeout, ref string token)
        {
            // Normalising here keeps the product name in step with the value SetNewToken stores.
            productid = validateProductID(productid);

            IDataParameter[] myParameterArray = GetParameterArray(7);
            myParameterArray[0] = GetParameter("@token", token);
            myParameterArray[1] = GetParameter("@productid", productid);
            myParameterArray[2] = GetParameter("@sessionid", sessionid);
            myParameterArray[3] = GetParameter("@username", username);
            myParameterArray[4] = GetParameter("@inactivity", inactivityTimeout);
            myParameterArray[5] = GetParameter("@session", sessionExpiredTimeout);
            myParameterArray[6] = GetOutputParameter("@tokenID", DbType.String, 128);
            ExecuteStoredProc("fsp_EvaluateToken", myParameterArray);

            try
            {
                // A null output arrives as DBNull, the cast throws, and the token becomes empty,
                // which reports that no valid token exists.
                token = (string)myParameterArray[6].Value;
            }
            catch (InvalidCastException)
            {
                token = "";
            }

            if (token != "")
                return true;
            else
                return false;
        }

        /// <summary>
        /// removes the token
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="sessionid"></param>
        /// <param name="username"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private bool DeleteToken(string productid, string sessionid, string username, string token)
        {
            productid = validateProductID(productid);

            IDataParameter[] myParameterArray = GetParameterArray(4);
            myParameterArray[0] = GetParameter("@token", token);
            myParameterArray[1] = GetParameter("@productid", productid);
            myParameterArray[2] = GetParameter("@sessionid", sessionid);
            myParameterArray[3] = GetParameter("@username", username);

            ExecuteStoredProc("fsp_DeleteToken", myParameterArray);

            return true;
        }

        /// <summary>
        /// finds out if there is an existing token for a particular combination of productid, sessionid and username
        /// if no tokens exist, then it shows no tokens were found, however it returns how many tokens were found for 
        /// the same username even if that token is not for the combination being searched
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="sessionid"></param>
        /// <param name="username"></param>
        /// <param name="token"></param>
        /// <param name="licensecount">returns the numbers of licenses in play for that user</param>
        /// <returns></returns>
        private bool RetrieveExistingToken(string productid, string sessionid, string username, ref string token, ref int licensecount)
        {
            int tempTime, tempSessionTime;
            int inactivityTimeout, sessionExpiredTimeout;
            string inactivity = Configuration.InactivityTimeout;
            // Inactivity is in minutes and session length in hours; zero means the defaults, and
            // larger values are capped at one day and two days.
            tempTime = System.Convert.ToInt32(inactivity);
            if (tempTime == 0)
            {
                tempTime = 60;
            }
            else if (tempTime > 1440)
            {
                tempTime = 1440;
            }

            string sessionExpire = Configuration.SessionExpiredTimeout;
            tempSessionTime = System.Convert.ToInt32(sessionExpire);
            if (tempSessionTime == 0)
            {
                tempSessionTime = 24;
            }
            else if (tempSessionTime > 48)
            {
                tempSessionTime = 48;
            }

            // Converts inactivity to seconds and session length to minutes, for example 24 hours
            // gives 1440 minutes.
            inactivityTimeout = tempTime * 60;
            sessionExpiredTimeout = tempSessionTime * 60;

            productid = validateProductID(productid);


            IDataParameter[] myParameterArray = GetParameterArray(8);
            myParameterArray[0] = GetParameter("@token", token);
            myParameterArray[1] = GetParameter("@productid", productid);
            myParameterArray[2] = GetParameter("@sessionid", sessionid);
            myParameterArray[3] = GetParameter("@username", username);
            myParameterArray[4] = GetParameter("@inactivity", inactivityTimeout);
            myParameterArray[6] = GetOutputParameter("@tokenID", DbType.String, 128);
            myParameterArray[7] = GetOutputParameter("@licensecount", DbType.Int32);
            ExecuteStoredProc("fsp_FindExistingToken", myParameterArray);

            try
            {
                token = (string)myParameterArray[6].Value;
            }
            catch (InvalidCastException)
            {
                token = "";
            }

            try
            {
                licensecount = (int)myParameterArray[7].Value;
            }
            catch (InvalidCastException)
            {
                licensecount = 0;
            }

            if (token != "")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Picks the client address that goes into the session hash. The address the caller passes
        /// wins only when the request comes from this machine or from loopback, or when no WCF
        /// context is present.
        /// </summary>
        private string getIPaddress(string ipAddress)
        {
            string sourceIP;
            string localIP = getLocalIP();

            var context = OperationContext.Current;

            //check OperationContext for ip address of caller.
            RemoteEndpointMessageProperty endpoint = null;
            if (context != null)
            {
                MessageProperties properties = context.IncomingMessageProperties;
                if (properties != null && properties.ContainsKey(RemoteEndpointMessageProperty.Name))
                {
                    endpoint = properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                }
            }
            if (endpoint == null)
                sourceIP = "";
            else
                sourceIP = endpoint.Address; //ip address of caller

            // The caller's real address differs from the one it passed.
            if (sourceIP != ipAddress && sourceIP != "")
            {
                // If the web service is running remotely, the address will be that of the remote server
                if (string.IsNullOrEmpty(ipAddress))
                {
                    return sourceIP;
                }
                // If passing local server, but the web service is local, then send local address instead
                IPAddress parsedSource;
                // A request from this server or from loopback may give the address of the client
                // it is relaying for.
                if (sourceIP == localIP || (IPAddress.TryParse(sourceIP, out parsedSource) && IPAddress.IsLoopback(parsedSource)))
                {
                    return ipAddress;
                }
                // We don't trust callers other than designated computers
                return sourceIP;
            }

            // passed IP address of localhost can be ignored in all cases
            if (sourceIP != "")
            {
                return ipAddress;
            }
            // Without a WCF context and without a passed address, the server's own address is
            // used.
            if (string.IsNullOrEmpty(ipAddress))
            {
                return localIP;
            }


            return ipAddress;
        }

        private string getLocalIP()
        {
            string localIP = "";

            // Obtain the local host entry for the computer name.
            string strHostName = Dns.GetHostName();
            IPHostEntry localMachine = Dns.GetHostByName(strHostName);
            // Once we have the Host entry, we can get to the IP address list.
            foreach (IPAddress localIPAddr in localMachine.AddressList)
            {
                localIP = localIPAddr.ToString();
            }
            return localIP;
        }

        /// <summary>
        /// The session id is a Base64 SHA-1 of the address followed by the username. Every product
        /// that user opens from the same address shares one session id, and so takes only one seat.
        /// </summary>
        private string hashIP(string username, string ipAddress)
        {
            string localIP = getIPaddress(ipAddress);

            var sha1 = new SHA1CryptoServiceProvider();
            var sha1data = sha1.ComputeHash(Encoding.UTF8.GetBytes(localIP + username));
            string ret = Convert.ToBase64String(sha1data);
            return ret;
        }

        /// <summary>
        /// creates a brand new token, not useful unless you already verified username/passwords
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="sessionid"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        private string SetNewToken(string productid, string sessionid, string username, string ipAddress, int inactivityTimeout)
        {
            AuthenticationDS myds = new AuthenticationDS();
            // Whatever session id the caller gives is replaced, so seats are counted per address
            // and user.
            sessionid = hashIP(username, ipAddress);

            int currentSeatsUsed = 0;
            int seatMax = LicenseManager.GetConcurrentSeats();
            int reservedLicenses = 0;
            string groupID = null;

            // For now, Service client gets a pre-defined number of licenses
            if (productid == SERVICECLIENTNAME)
                seatMax = 5;

            // SharePoint has its own seat limit that gets provided via a certificate
            if (productid == SHAREPOINTCLIENTNAME)
            {
                LicenseManager.HasSharePoint(); // no point getting value
                seatMax = LicenseManager.GetLicenseInfo().NumSharePointServers;
            }

            // Kofax has its own seat limit that gets provided via a certificate

            if (productid == "Kofax")
            {
                LicenseManager.HasKofax(); // no point getting value
            }

            // get all reserved in use and concurrent in use
            GetDataSetRecords(myds, myds.FTBAuthentication, null, myds.FTBAuthentication.ProductIDColumn, FormatLiteral(productid), null, null, new DataColumn[] { myds.FTBAuthentication.GroupIDColumn });

            List<AuthenticationDS.FTBAuthenticationRow> authList = myds.FTBAuthentication.AsEnumerable().Where(row => row.DomainUserName == username && row.SessionID == sessionid).ToList();
            // A seat is a distinct session id, so several rows from the same address and user
            // count once.
            currentSeatsUsed = myds.FTBAuthentication.AsEnumerable().Select(row => row.SessionID).Distinct().Count();
            if (authList.Count > 0)
            {
                // User is already logged in, simply update last activity and return the existing token
                if (currentSeatsUsed <= seatMax)
                {
                    foreach (AuthenticationDS.FTBAuthenticationRow r in authList)
                    {
                        r.LastActivity = DateTime.UtcNow;
                    }
                    UpdateDataTableRecords(myds.FTBAuthentication);
                    return authList[0].TokenID;
                }

                // If no seats are available, then move on to attempt granting a license for this known user
            }

            // At the limit a new session is refused; this test uses >= while the one above uses
            // <=.
            if (currentSeatsUsed >= seatMax)
            {
                if (productid == SHAREPOINTCLIENTNAME)
                    throw new OALSafeException("SharePoint License count exceeded.  Please contact support to purchase additional licenses.");
                else
                    throw new OALSafeException("License count exceeded.  Please contact support to purchase additional licenses.");
            }

            #region RESERVED LICENSES
            // Check reserved licenses - if any based on group
            // if none, check concurrent
            if (productid == SERVICECLIENTNAME || productid == ADMINCLIENTNAME)
            {
                // Service and Admin clients always take a concurrent seat and never use reserved
                // group seats.
                groupID = Guid.Empty.ToString();
            }
            else
            {
                UserGrp sysUserGrp = UserGrp.GetSystemUser();
                int emptyKeyReserved = 0;

                var groups = sysUserGrp.GetReservedLicenseGroups();
                Dictionary<Guid, int> reservedLicenseCount = new Dictionary<Guid, int>();
                // Adding to the dictionary throws if the same group is returned twice.
                foreach (var reservedLicenseGroup in groups)
                {
                    reservedLicenseCount.Add(reservedLicenseGroup.GroupID, reservedLicenseGroup.ReservedCount);
                    reservedLicenses += reservedLicenseGroup.ReservedCount;
                }

                // if no license reserved, set to empty guid
                if (reservedLicenses == 0)
                {
                    groupID = Guid.Empty.ToString();
                }
                else
                {
                    // Counts the distinct sessions held under each group id; Guid.Empty marks
                    // concurrent seats.
                    var reservedUsed = myds.FTBAuthentication.AsEnumerable().GroupBy(r => r.GroupID)
                        .Select(r => new { Group = r.Key, Count = r.Select(x => x.SessionID).Distinct().Count() });

                    foreach (var grp in reservedUsed)
                    {
                        // tracking all the reserved used so far
                        if (reservedLicenseCount.ContainsKey(grp.Group))
                        {
                            // Leaves the free reserved seats for each group; this can go negative
                            // when a group holds more than it reserved.
                            reservedLicenseCount[grp.Group] = reservedLicenseCount[grp.Group] - grp.Count;
                        }
                        // tracking all the concurrent licenses used up (identified by Empty tokenid)
                        else if (grp.Group == Guid.Empty)
                        {
                            emptyKeyReserved = grp.Count;
                        }
                    }

                    // find out what groups this user belongs to
                    // if the tokenid has zero get the groupid of the user
                    var userGroupIDs = sysUserGrp.GetGroupIDsOfUser(UserGrp.GetUserIDFromDomainUsername(username));

                    foreach (Guid userGroupID in userGroupIDs)
                    {
                        // A reserved seat is taken from the first of the user's groups that still
                        // has one free, and the everyone group is never used for this.
                        if (userGroupID != UserGrp.everyoneGroupID && reservedLicenseCount.ContainsKey(userGroupID) && reservedLicenseCount[userGroupID] > 0)
                        {
                            groupID = userGroupID.ToString();
                            break;
                        }
                    }

                    // if the token id is not zero then there is a reserved group consumed by this user
                    if (groupID == null)
                    {
                        // Calculate how many concurrent licenses are needed
                        var general = Math.Min(seatMax - reservedLicenses, seatMax - (currentSeatsUsed - emptyKeyReserved));

                        if (emptyKeyReserved < general)
                            groupID = Guid.Empty.ToString();
                        else
                        {
                            // All concurrent seats are taken, so a concurrent holder who belongs
                            // to a group with a free reserved seat is moved into that group. This
                            // frees a concurrent seat for the new user.
                            var emptyusers = myds.FTBAuthentication.AsEnumerable().Where(row => row.GroupID == Guid.Empty).ToList();
                            foreach (var r in emptyusers)
                            {
                                var groups1 = sysUserGrp.GetGroupIDsOfUser(UserGrp.GetUserIDFromDomainUsername(r.DomainUserName));
                                foreach (var group in groups1)
                                {
                                    if (reservedLicenseCount.ContainsKey(group) && reservedLicenseCount[group] > 0)
                                    {
                                        r.GroupID = group;
                                        // Keeps the local counts in step with the move, so the
                                        // next test sees the freed seat.
                                        emptyKeyReserved--;
                                        reservedLicenseCount[group] = reservedLicenseCount[group] - 1;

                                        // continue shuffling to find users to free up
                                        if (emptyKeyReserved < general)
                                        {
                                            groupID = Guid.Empty.ToString();
                                        }
                                        break;
                                    }
                                }

                                // The moved rows are saved only once a seat has been freed, and
                                // the search stops after the first move that frees one.
                                if (groupID != null)
                                {
                                    UpdateDataTableRecords(myds.FTBAuthentication);
                                    break;
                                }
                            }
                        }
                    }

                    // if granted via shuffling continue on

                    if (groupID == null)
                    {
                        throw new OALSafeException(ResourceMgr.GetInstance().GetText("ReservedNotAvailable"));
                    }

                }
            }

            #endregion

            {
                string tokenID = Guid.NewGuid().ToString();

                IDataParameter[] myParameterArray = GetParameterArray(6);
                myParameterArray[0] = GetParameter("@token", tokenID);
                myParameterArray[1] = GetParameter("@productid", productid);
                myParameterArray[2] = GetParameter("@sessionid", sessionid);
                myParameterArray[3] = GetParameter("@username", username);
                // The inactivity timeout in seconds is stored with the token; CleanTokens later
                // reads it back as the row's Expiration.
                myParameterArray[4] = GetParameter("@timeout", inactivityTimeout);
                myParameterArray[5] = GetParameter("@groupid", groupID);
                ExecuteStoredProc("fsp_SetNewToken", myParameterArray);

                return tokenID;
            }
        }

        public void ReleaseToken(string token, string productid, string sessionid, string username
            , string password, string clientIP)
        {
            sessionid = hashIP(username, clientIP);
            var dt = EvaluateToken(productid, sessionid, username, 0, 0, ref token);
            UserGrp sysUserGrp = UserGrp.GetSystemUser();
        }

        public LoggedInUserInfo[] GetLoggedInUsers()
        {
            string sqlStatement = "Select * FROM [FTBAuthentication] ORDER BY [ProductID], [DomainUserName]";
            DataSet ds = GetRecords(sqlStatement, false);
            // Guid.Empty stands for a concurrent seat and is shown as an empty group name; the
            // other group names are looked up once each and cached.
            var groups = new Dictionary<Guid, String> { { Guid.Empty, "" } };
            LoggedInUserInfo[] ft = new LoggedInUserInfo[ds.Tables[0].Rows.Count];
            if (ds.Tables[0] != null)
            {
                for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                {
                    ft[x] = new LoggedInUserInfo();
                    ft[x].UserName = ds.Tables[0].Rows[x]["DomainUserName"].ToString();
                    ft[x].ProductID = ds.Tables[0].Rows[x]["ProductID"].ToString();
                    ft[x].LoggedInDate = ds.Tables[0].Rows[x]["CreationDate"].ToString();
                    ft[x].LastActivityDate = ds.Tables[0].Rows[x]["LastActivity"].ToString();
                    // Throws if a stored TokenID is not a valid GUID.
                    ft[x].TokenID = new Guid(ds.Tables[0].Rows[x]["TokenID"].ToString());
                    ft[x].SessionID = ds.Tables[0].Rows[x]["SessionID"].ToString();
                    var grp = (Guid)ds.Tables[0].Rows[x]["GroupID"];
                    if (!groups.ContainsKey(grp))
                    {
                        //here we use a fast method.
                        groups.Add(grp, UserGrp.GetUserNameFromID(grp));
                    }
                    ft[x].ReservedLicenseGroup = groups[grp];
                    DateTime t1;
                    TimeSpan t2;

                    var t10 = (DateTime)ds.Tables[0].Rows[x]["LastActivity"];
                    t1 = new DateTime(t10.Ticks);
                    // LastActivity is stored in UTC, so it is compared with UtcNow. Only the
                    // hours, minutes and seconds parts of the gap are formatted.
                    t2 = DateTime.UtcNow.Subtract(t1);
                    ft[x].InactivityTime = String.Format("{0:00}:{1:00}:{2:00}", t2.Hours, t2.Minutes, t2.Seconds);
                }
            }
            return ft;
        }

        public void DeleteUserToken(LoggedInUserInfo userInfo)
        {
            DeleteToken(userInfo.ProductID, userInfo.SessionID
                , userInfo.UserName, userInfo.TokenID.ToString());
        }

        /// <summary>
        /// Authenticate the user.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="productid"></param>
        /// <param name="sessionid"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="clientIP"></param>
        /// <param name="expiration"></param>
        /// <returns></returns>
        public string AuthenticateUser(string token, string productid, string sessionid, string username, string password, string clientIP, int expiration)
        {
            int tempTime, tempSessionTime;
            int inactivityTimeout, sessionExpiredTimeout;
            string inactivity = Configuration.InactivityTimeout;
            tempTime = System.Convert.ToInt32(inactivity);
            if (tempTime == 0)
            {
                tempTime = 20;
            }
            else if (tempTime > 1440)
            {
                tempTime = 1440;
            }
            // A per-request expiration can only shorten the configured inactivity timeout, never
            // lengthen it.
            if (expiration > 0 && expiration < tempTime)
                tempTime = expiration;

            string sessionExpire = Configuration.SessionExpiredTimeout;
            tempSessionTime = System.Convert.ToInt32(sessionExpire);
            if (tempSessionTime == 0)
            {
                tempSessionTime = 24;
            }
            else if (tempSessionTime > 48)
            {
                tempSessionTime = 48;
            }

            inactivityTimeout = tempTime * 60;
            sessionExpiredTimeout = tempSessionTime * 60;

            productid = validateProductID(productid);

            if (sessionid == null)
            {
                sessionid = "";
            }

            string passedin = token;
            // Expired tokens are purged first, so a token that ran out is not found below and is
            // audited as a session timeout.
            CleanTokens(inactivityTimeout, sessionExpiredTimeout);

            bool sessionExpired = false;

            // if we receive a token, evaluate it.  If it's invalid then authenticate the user/password
            if ((token == "" || token == null)) // possible that token was purged because it expired by now
            {
                try
                {
                    if (Authenticate(username, password))
                    {
                        string tokenID = SetNewToken(productid, sessionid, username, clientIP, inactivityTimeout);

                        return tokenID;
                    }
                }
                catch (OALSafeException)
                {
                    Auditing.AuditAuthenticationFailure(username, sessionid, passedin, productid);
                    throw;
                }
            }
            #region Normal methods to check for a token
            else  //token not empty
            {
                // A presented token is checked against the session id of the current address and
                // user, so a token used from another address does not match.
                sessionid = hashIP(username, clientIP);
                AuthenticationDS myds = new AuthenticationDS();

                GetRecords(myds, myds.FTBAuthentication, null, new DataColumn[] { myds.FTBAuthentication.TokenIDColumn, myds.FTBAuthentication.ProductIDColumn }, new DataColumn[] { myds.FTBAuthentication.TokenIDColumn }
                 , new string[] { FormatLiteral(token) }
                 , null, null, false);
                // See if there is an existing token
                if (myds.FTBAuthentication.Rows.Count > 0)
                {
                    string productidfound = myds.FTBAuthentication.Rows[0][myds.FTBAuthentication.ProductIDColumn.ColumnName].ToString();
                    // The token is evaluated under the product it was issued for, not the one
                    // asked for.
                    if (EvaluateToken(productidfound, sessionid, username, inactivityTimeout, sessionExpiredTimeout, ref token))
                    {

                        // we found a token and it's valid but it might be for a different product id
                        // We could end up with different tokens for each product we log into, but that is acceptable.
                        if (productidfound == productid)
                        {
                            return token;
                        }
                        else
                        {
                            // A valid token for another product is not reused as it is. An
                            // existing token for the requested product is returned instead, or a
                            // new one is issued under that product's seat limit.
                            myds.Clear();
                            // if so, check to see if one which is identical exists
                            GetRecords(myds, myds.FTBAuthentication, null, new DataColumn[] { myds.FTBAuthentication.TokenIDColumn }
                                , new DataColumn[] { myds.FTBAuthentication.ProductIDColumn, myds.FTBAuthentication.SessionIDColumn, myds.FTBAuthentication.DomainUserNameColumn }
                                , new string[] { FormatLiteral(productid), FormatLiteral(sessionid), FormatLiteral(username) }
                                , null, null, false, Logical.And);

                            // if so, return that token instead
                            if (myds.FTBAuthentication.Rows.Count > 0)
                            {
                                return myds.FTBAuthentication.Rows[0][myds.FTBAuthentication.TokenIDColumn.ColumnName].ToString();
                            }
                            else
                            {
                                // if not, create a new token for that combination
                                return SetNewToken(productid, sessionid, username, clientIP, inactivityTimeout);
                            }
                        }
                    }
                    else
                    {
                        sessionExpired = true;
                    }
                }
                else
                {
                    // The token is unknown, most likely purged by CleanTokens, so this is audited
                    // as a timeout.
                    token = "";
                    sessionExpired = true;
                }

            }

            #endregion

            // Both paths end in the same exception, with code "1"; only the audit entry differs.
            if (sessionExpired == true)
                Auditing.AuditSessionTimeout(username, sessionid, passedin, productid);
            else
                Auditing.AuditAuthenticationFailure(username, sessionid, passedin, productid);

            throw new OALSafeException(rsMgr.GetText("AuthenticationFailure"), null, "1");
        }

        /// <summary>
        /// Deletes all tokens that have expired based on inactivity & Session Max 
        /// </summary>
        /// <param name="inactivityTimeout"></param>
        /// <param name="sessionExpiredTimeout"></param>
        private void CleanTokens(int inactivityTimeout, int sessionExpiredTimeout)
        {

            string sqlStatement = "Select [TokenID], [ProductID],[SessionID],[DomainUserName] FROM [FTBAuthentication] WHERE (";
            // do not use datediff for inactivity
            sqlStatement += inactivityTimeout.ToString();
            // A zero timeout switches its clause off. The inactivity test uses each row's stored
            // Expiration in seconds, while the session test uses the value passed in, in minutes.
            sqlStatement += " <> 0 AND DATEDIFF(second,[LastActivity],GETUTCDATE()) > ";
            sqlStatement += "[Expiration]) OR (";
            sqlStatement += sessionExpiredTimeout.ToString();
            sqlStatement += " <> 0 AND DATEDIFF(minute,[CreationDate],GETUTCDATE()) > ";
            sqlStatement += sessionExpiredTimeout.ToString();
            sqlStatement += ")";
            DataSet ds = GetRecords(sqlStatement, false);            

            if (ds.Tables[0] != null)
            {
                for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                {
                    // Delete Tokens from the DB
                    
                    string tokenID = ds.Tables[0].Rows[x]["TokenID"].ToString();
                    string productID = ds.Tables[0].Rows[x]["ProductID"].ToString();
                    string sessionid = ds.Tables[0].Rows[x]["SessionID"].ToString();
                    string domainUsername = ds.Tables[0].Rows[x]["DomainUserName"].ToString();

                    // Each expired token is deleted and then audited as a session timeout under
                    // the row's own user, session and product.
                    DeleteToken(productID, sessionid, domainUsername, tokenID);
                    UserGrp sysUserGrp = UserGrp.GetSystemUser();

                    Auditing.AuditSessionTimeout(domainUsername, sessionid, tokenID, productID);
                }
            }
        }
    }// end of Authentication
}
