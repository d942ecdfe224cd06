/*
 * Serves an administration client through JSON-style request and response pairs. Each public entry
 * point builds a response with a ResultInfo and most first pass the caller through
 * IsFortisUserAuthenticated. They then read or write local XML settings through Settings, and most
 * turn any exception into ResultCode "-5" after logging it. FortisInstallType picks the path:
 * "blue" reaches remote administration and document services through the proxy methods at the end,
 * "fortis" skips most remote work, and any other value uses the stored standalone users. Several
 * settings are packed strings using "*&*", "*|*" and "*^*" separators, built by the save methods
 * and split by the get methods. Tag helpers fill **F:**, **D:** and **O:** placeholders for the
 * validation endpoints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using FormIt.ResourceMgr;
using AccountLevel = DORLERIA.FortisBlue.DataContracts.AccountLevel;
using AuthenticateAdminRequest = DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest;
using AuthenticateAdminResponse = DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse;
using ConfigAdminGetRequest = DORLERIA.FortisBlue.DataContracts.ConfigAdminGetRequest;
using ConfigAdminGetResponse = DORLERIA.FortisBlue.DataContracts.ConfigAdminGetResponse;
using DatabaseInfo = DORLERIA.FortisBlue.DataContracts.DatabaseInfo;
using FolderCreateRequest = DORLERIA.FortisBlue.DataContracts.FolderCreateRequest;
using FolderCreateResponse = DORLERIA.FortisBlue.DataContracts.FolderCreateResponse;
using FolderGetListRequest = DORLERIA.FortisBlue.DataContracts.FolderGetListRequest;
using FolderGetListRespond = DORLERIA.FortisBlue.DataContracts.FolderGetListRespond;
using GroupGetRequest = DORLERIA.FortisBlue.DataContracts.GroupGetRequest;
using GroupGetResponse = DORLERIA.FortisBlue.DataContracts.GroupGetResponse;
using GroupNamesOfUserGetRequest = DORLERIA.FortisBlue.DataContracts.GroupNamesOfUserGetRequest;
using GroupNamesOfUserGetResponse = DORLERIA.FortisBlue.DataContracts.GroupNamesOfUserGetResponse;
using GroupsAndUsersGetRequest = DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest;
using GroupsAndUsersGetResponse = DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse;
using ImportRequest = DORLERIA.FortisBlue.DataContracts.ImportRequest;
using ImportResponse = DORLERIA.FortisBlue.DataContracts.ImportResponse;
using LicenseInfoGetRequest = DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest;
using LicenseInfoGetResponse = DORLERIA.FortisBlue.DataContracts.LicenseInfoGetResponse;
using TypesGetDefinitionRequest = DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionRequest;
using TypesGetDefinitionResponse = DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionResponse;
using UploadRequest = DORLERIA.FortisBlue.DataContracts.UploadRequest;
using UploadResponse = DORLERIA.FortisBlue.DataContracts.UploadResponse;

/// <summary>
///     The FormIt Service. The public methods in this class constitute the FormIt Service.
/// </summary>
public class FormItService : IFormItService
{
    /// <summary>
    /// One instance taken from ResourceMgr.GetInstance when the class is first used, held in a
    /// static field, so every service instance reads the same object. Every method looks up its
    /// localized result texts through it by key, such as the success text placed in both
    /// ResultDetail and ResultMessage, and the not-admin, not-registered and invalid-credential
    /// texts.
    /// </summary>
    protected static ResourceMgr rsMgr = ResourceMgr.GetInstance();

    #region FormIt Client Entry Points

    /// <summary>
    ///     Logs the detailed client side error and returns the Result Information.
    /// </summary>
    /// <param name="request">FormItLogClientErrorJSONRequest</param>
    /// <returns>FormItLogClientErrorJSONResponse</returns>
    public FormItLogClientErrorJSONResponse FormItLogClientErrorJSON(FormItLogClientErrorJSONRequest request)
    {
        // Writes the client's message, name and detail into the client log under Data\Logs of the
        // base data directory and answers with ResultCode "0". No credential check is made here,
        // unlike most entry points in this class.
        FormItLogClientErrorJSONResponse response = new FormItLogClientErrorJSONResponse();
        response.ResultInfo = new ResultInfo();

        // DebugOut is created before the try so the catch block can use the same object to record
        // a failure of the logging itself.
        DebugOut doError = new DebugOut();
        try
        {
            Settings settings = new Settings();
            // The target folder is the base data directory plus Data\Logs\, passed to each of the
            // four LogError calls below so all lines of one client error land in the same log.
            string strErrorDirectory = settings.GetBaseDataDirectory() + @"\Data\Logs\";

            // Message, name, detail and a dashed separator are written in that order, so each
            // client error appears as one block that is easy to tell from the next.
            doError.LogError("FormItLogClientErrorJSON - FormItService.cs - Error Caught:" + request.Message,
                "FormIt-Client", strErrorDirectory);
            doError.LogError(" " + request.Name, "FormIt-Client", strErrorDirectory);
            doError.LogError(" " + request.Detail, "FormIt-Client", strErrorDirectory);
            doError.LogError("---------------------------------------------------------------------", "FormIt-Client",
                strErrorDirectory);


            // Success is reported only after all four writes have returned; a throw from any of
            // them skips these lines and lands in the catch.
            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
        }
        catch (Exception ex)
        {
            // Unlike the writes above, no directory is passed here, so the failure is recorded
            // through LogError's two-argument form under the "FormIt" name rather than in the
            // client log folder.
            doError.LogError("FormItLogClientErrorJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            // "-5" is the generic failure code used throughout this class. The stack trace goes to
            // ResultDetail and the exception text to ResultMessage, so the client sees the raw
            // exception details.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    #region FormItWindow Admin 

    /// <summary>
    ///     Authenticates the admin user, checks the license, updates the list of FormIt admin users and returns
    ///     whether the user is registered, is an admin and whether the configured user can log in.
    /// </summary>
    /// <param name="request">FormItAdminLoginJSONRequest</param>
    /// <returns>FormItAdminLoginJSONResponse</returns>
    public FormItAdminLoginJSONResponse FormItAdminLoginJSON(FormItAdminLoginJSONRequest request)
    {
        // Settings is created up front because the standalone branch needs it before
        // authentication, and the later steps reuse it to merge the admin lists into the general
        // settings file.
        Settings settings = new Settings();
        FormItAdminLoginJSONResponse response = new FormItAdminLoginJSONResponse();
        response.ResultInfo = new ResultInfo();

        // Set true only by a successful "blue" license lookup or by the standalone branch. For
        // "fortis" it is never set, so a fortis login always ends in the not-registered branch
        // further down.
        bool bLicenseValid = false;

        try
        {
            // Step one is authentication. For "blue" the remote administration service
            // authenticates the admin, and its result and returned user info, which can carry a
            // token or session, replace the response's own.
            if (request.FortisInstallType == "blue")
            {
                AuthenticateAdminRequest arAuthenticateAdmin = new AuthenticateAdminRequest();
                arAuthenticateAdmin.UserInfo = CreateFBAdminUserInfo(request.UserInfo);
                AuthenticateAdminResponse aarAuthenticateAdminResponse = AuthenticateAdminJSONProxy(arAuthenticateAdmin);
                response.ResultInfo = ConvertResultInfo(aarAuthenticateAdminResponse.ResultInfo);
                response.UserInfo = ConvertUserInfo(aarAuthenticateAdminResponse.UserInfo);
            }
            else if (request.FortisInstallType == "fortis")
            {
                //nothing to do for the fortis install
            }
            else
            {
                // Any install type other than "blue" and "fortis" is treated as standalone. If no
                // standalone users file exists yet, one default user is written first, so a fresh
                // install always has an account to log in with.
                if (!File.Exists(settings.GetBaseDirectory() + @"\Settings\StandaloneUsersSettings.xml"))
                {
                    settings.SetStandaloneUserValue("admin", "Password", "admin");
                }

                ResultInfo riTemp = new ResultInfo();
                response.UserInfo = request.UserInfo;
                // On success the client gets a token made by encrypting the password.
                // IsFortisUserAuthenticated later accepts either the plain password or this token
                // after decrypting it, so later calls can authenticate with the token alone.
                if (IsFortisUserAuthenticated(request.UserInfo, ref riTemp, request.FortisInstallType))
                {
                    response.UserInfo.AuthenticationToken = settings.EncryptString(request.UserInfo.Password);
                }
                // The standalone result, success or failure, becomes the response's ResultInfo and
                // decides at the next check whether step two runs.
                response.ResultInfo = riTemp;
            }

            // Step two runs only after a successful authentication. It builds strFormItAdminUsers,
            // the current set of administrator names joined with "*&*", from the source that suits
            // the install type.
            if (response.ResultInfo.ResultCode == "0")
            {
                string strFormItAdminUsers = "";
                if (request.FortisInstallType == "blue")
                {
                    // A "blue" login also needs a license. The license lookup again replaces
                    // ResultInfo and UserInfo, so a failure here is seen by the check further down
                    // and leads to the license error texts.
                    LicenseInfoGetRequest liGetRequest = new LicenseInfoGetRequest();
                    liGetRequest.UserInfo = CreateFBAdminUserInfo(request.UserInfo);
                    LicenseInfoGetResponse lgrLicenseInfoGet = LicenceInfoGetJSONProxy(liGetRequest);
                    response.ResultInfo = ConvertResultInfo(lgrLicenseInfoGet.ResultInfo);
                    response.UserInfo = ConvertUserInfo(lgrLicenseInfoGet.UserInfo);
                    if (response.ResultInfo.ResultCode == "0")
                    {
                        // Either product flag makes the license valid; mFormsOnly is set only when
                        // HasmForms is true and HasFormIt is false. Example: HasFormIt false and
                        // HasmForms true gives a valid license with mFormsOnly true, while both
                        // true gives mFormsOnly false.
                        bLicenseValid = lgrLicenseInfoGet.Info.HasFormIt || lgrLicenseInfoGet.Info.HasmForms;
                        response.mFormsOnly = lgrLicenseInfoGet.Info.HasmForms && !lgrLicenseInfoGet.Info.HasFormIt;
                    }
                    else
                    {
                        // A failed license lookup leaves bLicenseValid false, and the admin list
                        // below stays empty.
                        bLicenseValid = false;
                    }
                    if (bLicenseValid)
                    {
                        // The service configuration is fetched with a fixed ConfigId and
                        // ConfigType "Service". Its AppConfig entries decide below whether
                        // administrators are found by group membership or by account level.
                        ConfigAdminGetRequest cagCongUserInfoGetRequest = new ConfigAdminGetRequest();
                        cagCongUserInfoGetRequest.ConfigId = new Guid("11111111-1111-1111-1111-111111111111");
                        cagCongUserInfoGetRequest.ConfigType = "Service";
                        cagCongUserInfoGetRequest.UserInfo =
                            CreateFBAdminUserInfo(request.UserInfo);
                        ConfigAdminGetResponse cagrConfigUserInfoGet =
                            ConfigAdminGetJSONProxy(cagCongUserInfoGetRequest);

                        // The full list of users and groups is fetched once. It is reused both to
                        // map group member IDs to names and to filter users by account level.
                        GroupsAndUsersGetRequest gaurGroupsAndUsersGetRequest = new GroupsAndUsersGetRequest();
                        gaurGroupsAndUsersGetRequest.UserInfo = CreateFBAdminUserInfo(request.UserInfo);
                        GroupsAndUsersGetResponse gaurGroupsAndUsersGetResponse =
                            GroupsAndUsersGetJSONProxy(gaurGroupsAndUsersGetRequest);

                        // Both remote calls must succeed for the list to be built from server
                        // data. Otherwise the else branch further down puts only the logged-in
                        // user's own name in the list.
                        if (cagrConfigUserInfoGet.ResultInfo.ResultCode == "0" &&
                            gaurGroupsAndUsersGetResponse.ResultInfo.ResultCode == "0")
                        {
                            //Set FortisAdminAuthenticationType
                            bool bUseFortisGroup = false;
                            string fortisAdminGroupName = "";
                            // Keys are matched case-insensitively. A UserGroupAssembly value of
                            // "objectaccesslayer" switches to account-level checks, and
                            // FortisAdminGroupName gives the group name, kept in lowercase for the
                            // case-insensitive comparison in the group scan.
                            for (int i = 0; i <= cagrConfigUserInfoGet.Config.AppConfig.Length - 1; i++)
                            {
                                if (cagrConfigUserInfoGet.Config.AppConfig[i].Key.ToLower() == "usergroupassembly")
                                {
                                    bUseFortisGroup =
                                        cagrConfigUserInfoGet.Config.AppConfig[i].Value.ToLower() ==
                                        "objectaccesslayer";
                                }
                                else if (cagrConfigUserInfoGet.Config.AppConfig[i].Key.ToLower() ==
                                         "fortisadmingroupname")
                                {
                                    fortisAdminGroupName = cagrConfigUserInfoGet.Config.AppConfig[i].Value.ToLower();
                                }
                            }

                            // Group mode: the administrators are the members of the configured
                            // admin group, including members of groups nested inside it.
                            if (!bUseFortisGroup)
                            {
                                Dictionary<Guid, string> dicUsersToIDs = new Dictionary<Guid, string>();
                                Dictionary<Guid, string> dicGroupsToIDs = new Dictionary<Guid, string>();

                                // Stays Guid.Empty when no group name matches the configured name,
                                // and GetGroupMembers is then called with that value.
                                Guid gdFortisAdminGuid = Guid.Empty;
                                // Builds separate ID-to-name maps for users and groups in one
                                // pass. A repeated ID makes Dictionary.Add throw, and the outer
                                // catch reports that as "-5".
                                for (int i = 0;
                                     i < gaurGroupsAndUsersGetResponse.GroupsAndUsers.Length;
                                     i++)
                                {
                                    DORLERIA.FortisBlue.DataContracts.User userTemp =
                                        gaurGroupsAndUsersGetResponse.GroupsAndUsers[i];
                                    if (userTemp.Type == "User")
                                    {
                                        dicUsersToIDs.Add(userTemp.ID, userTemp.DomainUserName);
                                    }
                                    else if (userTemp.Type == "Group")
                                    {
                                        // The group name is lowercased before comparing because
                                        // fortisAdminGroupName was lowercased when read from the
                                        // configuration.
                                        if (userTemp.DomainUserName.ToLower() == fortisAdminGroupName)
                                        {
                                            gdFortisAdminGuid = userTemp.ID;
                                        }
                                        dicGroupsToIDs.Add(userTemp.ID, userTemp.DomainUserName);
                                    }
                                }

                                // A fresh cache dictionary is passed, so every login resolves the
                                // groups again. The user info from the license response is
                                // converted for the group lookups.
                                List<string> lstMembers = GetGroupMembers(gdFortisAdminGuid, dicUsersToIDs, dicGroupsToIDs, new Dictionary<Guid, List<string>>(), CreateFBAdminUserInfo(response.UserInfo));
                                // Sorting before joining gives a stable order. For example members
                                // "b" and "a" are joined as "a*&*b".
                                lstMembers.Sort();
                                foreach (string strMember in lstMembers)
                                {
                                    // The separator goes only between names, so one member gives
                                    // just that name and no members give an empty string.
                                    if (strFormItAdminUsers.Length > 0)
                                    {
                                        strFormItAdminUsers += "*&*";
                                    }
                                    strFormItAdminUsers += strMember;
                                }
                            }
                            else
                            {
                                // Account-level mode: every entry of Type "User" whose UserLevel
                                // is ApplicationAdministrator or SystemAdministrator is added, in
                                // the order the server returned them and without sorting.
                                for (int i = 0; i <= gaurGroupsAndUsersGetResponse.GroupsAndUsers.Length - 1; i++)
                                {
                                    if (gaurGroupsAndUsersGetResponse.GroupsAndUsers[i].Type == "User")
                                    {
                                        if (
                                            gaurGroupsAndUsersGetResponse.GroupsAndUsers[i].UserLevel ==
                                            AccountLevel.ApplicationAdministrator
                                            ||
                                            gaurGroupsAndUsersGetResponse.GroupsAndUsers[i].UserLevel ==
                                            AccountLevel.SystemAdministrator)
                                        {
                                            string strFullUserName =
                                                gaurGroupsAndUsersGetResponse.GroupsAndUsers[i].DomainUserName;
                                            if (strFormItAdminUsers.Length > 0)
                                            {
                                                strFormItAdminUsers += "*&*";
                                            }
                                            strFormItAdminUsers += strFullUserName;
                                        }
                                    }
                                }
                            }


                            // Neither mode guarantees any names, so the logged-in user's own name
                            // is used when nothing was found. This keeps the caller in the list
                            // the admin check reads below.
                            if (strFormItAdminUsers.Length == 0)
                            {
                                // Make sure we at least see ourselves
                                strFormItAdminUsers = response.UserInfo.UserName;
                            }
                        }
                        else
                        {
                            // Fallback when either remote call failed: the caller alone forms the
                            // admin list.
                            strFormItAdminUsers = response.UserInfo.UserName;
                        }
                    }
                }
                else if (request.FortisInstallType == "fortis")
                {
                    // For "fortis" the admin list is the single fixed name "SYSADM".
                    strFormItAdminUsers = "SYSADM";
                }
                else
                {
                    // Standalone installs need no license. Every standalone user counts as an
                    // administrator, so the list is made of all stored user names joined with
                    // "*&*".
                    bLicenseValid = true;
                    ArrayList alUsers = settings.GetAllStandaloneUsers();

                    for (int iCount = 0; iCount <= alUsers.Count - 1; iCount++)
                    {
                        if (strFormItAdminUsers.Length > 0)
                        {
                            strFormItAdminUsers += "*&*";
                        }

                        strFormItAdminUsers += ((StandaloneUserSettings)alUsers[iCount]).strUsername;
                    }
                }

                // ResultCode may have been replaced by the license lookup since the last check, so
                // it is tested again before registration is decided.
                if (response.ResultInfo.ResultCode == "0")
                {
                    if (bLicenseValid)
                    {
                        // Registered is set before the admin check. A non-admin who is not
                        // embedded has it cleared again further down.
                        response.Registered = true;

                        #region Verify GeneralSettings

                        // General settings keep two lists. AllFortisAdminUsers is the admin set
                        // seen at the last login. FormItAdminUsers is the set actually let in, and
                        // an administrator can edit it with FormItSaveGeneralJSON.
                        GeneralSettings generalSettings = new GeneralSettings();
                        string strSettingsVersion = "";

                        settings.MakeFormItDirectories();

                        // When general settings already exist, only names that are new since the
                        // last login are appended to FormItAdminUsers. A name an administrator
                        // removed earlier stays removed as long as it is still in
                        // AllFortisAdminUsers.
                        if (settings.GeneralExists())
                        {
                            generalSettings = settings.GetGeneral("");
                            strSettingsVersion = generalSettings.strSettingsVersion;

                            ArrayList alFormItAdminAdd = new ArrayList();
                            string strNewFormItAdminUsers = generalSettings.strFormItAdminUsers;
                            // Both lists are split with RemoveEmptyEntries, so stray or doubled
                            // separators produce no empty names in the comparison.
                            string[] arrAllFortisAdminUsers = generalSettings.strAllFortisAdminUsers.Split(new[] { "*&*" },
                                StringSplitOptions.RemoveEmptyEntries);
                            string[] arrFormItFortisUsers = strFormItAdminUsers.Split(new[] { "*&*" },
                                StringSplitOptions.RemoveEmptyEntries);
                            // Example: stored All "a*&*b", stored allowed "a", current list
                            // "a*&*b*&*c". Only "c" is new, so allowed becomes "a*&*c" and All
                            // becomes "a*&*b*&*c". The Contains test is case-sensitive.
                            for (int i = 0; i <= arrFormItFortisUsers.Length - 1; i++)
                            {
                                if (!arrAllFortisAdminUsers.Contains(arrFormItFortisUsers[i]))
                                {
                                    alFormItAdminAdd.Add(arrFormItFortisUsers[i]);
                                }
                            }
                            for (int i = 0; i <= alFormItAdminAdd.Count - 1; i++)
                            {
                                strNewFormItAdminUsers += @"*&*" + alFormItAdminAdd[i];
                            }
                            // Both values are written before GetGeneral is called again, so
                            // generalSettings holds the merged list that the admin check below
                            // reads.
                            settings.SetGeneralValue("FormItAdminUsers", strNewFormItAdminUsers);
                            settings.SetGeneralValue("AllFortisAdminUsers", strFormItAdminUsers);
                            generalSettings = settings.GetGeneral("");
                        }
                        else
                        {
                            // First run: both lists start equal to the current admin set, the
                            // settings version starts at "1.0", and CollectionMode starts as
                            // "Configuration".
                            strSettingsVersion = "1.0";
                            settings.SetGeneralValue("FormItAdminUsers", strFormItAdminUsers);
                            settings.SetGeneralValue("AllFortisAdminUsers", strFormItAdminUsers);
                            settings.SetGeneralValue("SettingsVersion", strSettingsVersion);
                            settings.SetGeneralValue("CollectionMode", "Configuration");
                            generalSettings = settings.GetGeneral("");
                        }

                        #endregion

                        #region Handle Admin User

                        // The admin test reads the stored allowed list, not the freshly built one,
                        // so names an administrator removed stay locked out.
                        string strFormItAdminList = generalSettings.strFormItAdminUsers;
                        // This split keeps empty entries, unlike the merge above. That does not
                        // matter here because only exact name matches count.
                        string[] arrFormItAdminList = strFormItAdminList.Split(new[] { "*&*" }, StringSplitOptions.None);

                        bool bFormItAdmin = false;
                        for (int i = 0; i <= arrFormItAdminList.Length - 1; i++)
                        {
                            // Unlike the case-sensitive merge above, matching here ignores case,
                            // so "Admin" matches a stored "admin". The loop stops at the first
                            // match.
                            if (arrFormItAdminList[i].ToLower() == request.UserInfo.UserName.ToLower())
                            {
                                bFormItAdmin = true;
                                break;
                            }
                        }

                        if (bFormItAdmin)
                        {
                            response.AdminUser = true;
                            // Admins on non-standalone installs also learn whether the service
                            // account stored in general settings works.
                            // IsGeneralSettingsFortisUserAuthenticated checks it with a real login
                            // and logout. Standalone installs always report it as configured.
                            if (request.FortisInstallType != "standalone")
                            {
                                if (IsGeneralSettingsFortisUserAuthenticated(request.FortisInstallType))
                                {
                                    response.FortisUserConfigured = true;
                                }
                                else
                                {
                                    response.FortisUserConfigured = false;
                                }
                            }
                            else
                            {
                                response.FortisUserConfigured = true;
                            }
                        }
                        else
                        {
                            response.AdminUser = false;
                            // Embedded callers who are not admins keep ResultCode "0" and
                            // Registered true, with only AdminUser false. A non-embedded login is
                            // refused with code "1".
                            if (request.Embedded == false)
                            {
                                if (request.FortisInstallType == "blue")
                                {
                                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest auRequestDocument =
                                        new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                                    auRequestDocument.UserInfo =
                                        CreateFBDocumentUserInfo(response.UserInfo);
                                    // For "blue" the session returned by the authentication or
                                    // license call is logged out on the server before the refusal
                                    // is returned.
                                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse auLogoutUser =
                                        LogoutUserJSONProxy(auRequestDocument);
                                }
                                else if (request.FortisInstallType == "fortis")
                                {
                                }
                                response.Registered = false;
                                response.ResultInfo.ResultCode = "1";
                                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcNotAdminDetail");
                                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcNotAdminMsg");
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        // Without a valid license the user is neither admin nor registered. A
                        // non-embedded caller is logged out and gets code "1" with the
                        // not-registered texts, while an embedded caller keeps the current
                        // ResultInfo.
                        response.AdminUser = false;
                        response.Registered = false;

                        if (request.Embedded == false)
                        {
                            if (request.FortisInstallType == "blue")
                            {
                                DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest auRequestDocument =
                                    new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                                auRequestDocument.UserInfo =
                                    CreateFBDocumentUserInfo(response.UserInfo);
                                DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse auLogoutUser =
                                    LogoutUserJSONProxy(auRequestDocument);
                            }
                            else if (request.FortisInstallType == "fortis")
                            {
                            }
                            response.Registered = false;
                            response.ResultInfo.ResultCode = "1";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcNotRegisteredDetail");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcNotRegisteredMsg");
                        }
                    }
                }
                else
                {
                    // Reached when the license lookup itself failed. The non-embedded handling
                    // matches the branch above but with the license error texts.
                    response.AdminUser = false;
                    response.Registered = false;

                    if (request.Embedded == false)
                    {
                        if (request.FortisInstallType == "blue")
                        {
                            DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest auRequestDocument =
                                new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                            auRequestDocument.UserInfo = CreateFBDocumentUserInfo(response.UserInfo);
                            DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse auLogoutUser =
                                LogoutUserJSONProxy(auRequestDocument);
                        }
                        else if (request.FortisInstallType == "fortis")
                        {
                        }
                        response.Registered = false;
                        response.ResultInfo.ResultCode = "1";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcLicenseErrorDetail");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcLicenseErrorMsg");
                    }
                }
            }
            else
            {
                // Failed authentication: ResultInfo already holds the failure from step one, so
                // only Registered is set.
                response.Registered = false;
            }
        }
        catch (Exception ex)
        {
            // An exception anywhere in the login, including inside the remote calls, is logged and
            // returned as "-5". Flags already set on the response before the throw keep their
            // values.
            DebugOut doError = new DebugOut();
            doError.LogError("FormItAdminLoginJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// Returns the distinct user names inside a group, walking nested groups depth-first.
    /// groupMembers maps group IDs to their member lists and is shared through the whole recursion,
    /// so each group is fetched at most once per top-level call.
    /// </summary>
    private List<string> GetGroupMembers(Guid groupID, Dictionary<Guid, string> userMapping, Dictionary<Guid, string> groupMapping, Dictionary<Guid, List<string>> groupMembers, DORLERIA.FortisBlue.DataContracts.UserInfo uInfo)
    {
        List<string> uList = new List<string>();
        // A cached list is returned as it is, even one still being filled. That stops a cycle,
        // such as group A containing B and B containing A, from recursing without end.
        if (groupMembers.ContainsKey(groupID))
        {
            return groupMembers[groupID];
        }

        GroupGetRequest request = new GroupGetRequest();
        request.GroupID = groupID;
        request.UserInfo = uInfo;
        // Each group not yet cached costs one GroupGet call to the administration service with the
        // session user info passed in.
        GroupGetResponse grResponse = GroupGetJSONProxy(request);
        if (grResponse.ResultInfo.ResultCode == "0")
        {
            // The empty list is cached before members are added, so a nested reference back to
            // this group already finds it at the check above.
            groupMembers.Add(groupID, uList);
            // Each member ID is looked up first among users, then among groups. IDs found in
            // neither map are skipped.
            foreach (Guid gdCheckItem in grResponse.Group.UsersAndGroups)
            {
                if (userMapping.ContainsKey(gdCheckItem))
                {
                    // Duplicates are dropped with a linear Contains, so a user reached through two
                    // nested groups appears only once.
                    if (!uList.Contains(userMapping[gdCheckItem]))
                    {
                        uList.Add(userMapping[gdCheckItem]);
                    }
                }
                else if (groupMapping.ContainsKey(gdCheckItem))
                {
                    // The nested group's members are merged into this group's list with the same
                    // duplicate check.
                    List<string> lstTempMembers = GetGroupMembers(gdCheckItem, userMapping, groupMapping, groupMembers, uInfo);
                    foreach (string strMemberCheck in lstTempMembers)
                    {
                        if (!uList.Contains(strMemberCheck))
                        {
                            uList.Add(strMemberCheck);
                        }
                    }
                }
            }
        }
        else
        {
            // A failed lookup is logged and gives an empty list that is not cached, so another
            // reference to the same group tries the server again.
            DebugOut doError = new DebugOut();
            doError.LogError("GetGroupMembers - FormItService.cs - Error:" + grResponse.ResultInfo.ResultMessage, "FormIt");
            doError.LogError(" " + grResponse.ResultInfo.ResultDetail, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }
        return uList;
    }

    /// <summary>
    ///     Gets data for FormIt Administration Caching Settings page.
    /// </summary>
    /// <param name="request">FormItAdminCacheSettingsJSONRequest</param>
    /// <returns>FormItAdminCacheSettingsJSONResponse</returns>
    public FormItAdminCacheSettingsJSONResponse FormItAdminCacheSettingsJSON(
        FormItAdminCacheSettingsJSONRequest request)
    {
        // Databases starts as an empty array, so the response never carries null there, even when
        // no lookup runs.
        FormItAdminCacheSettingsJSONResponse response = new FormItAdminCacheSettingsJSONResponse();
        response.ResultInfo = new ResultInfo();
        response.Databases = new DatabaseInfo[0];
        UserInfo uiUserInfo = new UserInfo();
        ResultInfo riResultInfo = new ResultInfo();

        bool bAuthenticated = false;

        try
        {
            // With AlreadyAuthenticated the request's user info is used as the session directly.
            // No credential check is made, and no logout happens at the end.
            if (request.AlreadyAuthenticated)
            {
                uiUserInfo = request.UserInfo;
                bAuthenticated = true;
            }
            else
            {
                // Otherwise the caller must pass IsFortisUserAuthenticated. A new session is then
                // opened with the service account stored in general settings, and only a
                // successful "blue" login sets bAuthenticated.
                if (IsFortisUserAuthenticated(request.UserInfo, ref riResultInfo, request.FortisInstallType))
                {
                    Settings settings = new Settings();
                    GeneralSettings gsGeneralSettings = settings.GetGeneral("");

                    uiUserInfo.UserName = gsGeneralSettings.strFortisUser;
                    uiUserInfo.Password = gsGeneralSettings.strFortisPassword;

                    if (request.FortisInstallType == "blue")
                    {
                        DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest auRequest =
                            new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                        auRequest.UserInfo =
                            CreateFBDocumentUserInfo(uiUserInfo);
                        DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse auResponse =
                            AuthenticateUserJSONProxy(auRequest);
                        // The session values returned by the login replace the stored credentials
                        // in uiUserInfo, so the list calls and the final logout use that session.
                        uiUserInfo = ConvertUserInfo(auResponse.UserInfo);

                        if (auResponse.ResultInfo.ResultCode == "0")
                        {
                            bAuthenticated = true;
                        }
                    }
                    else if (request.FortisInstallType == "fortis")
                    {
                        //nothing to do in fortis
                    }

                    // Success is reported once the caller passes, even if the stored account then
                    // fails to log in. In that case Databases stays empty.
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                }
                else
                {
                    response.ResultInfo = riResultInfo;
                }
            }

            if (bAuthenticated)
            {
                DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest dbRequest =
                    new DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest();
                dbRequest.UserInfo = CreateFBDocumentUserInfo(uiUserInfo);
                DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond dbRespond = DatabaseGetListJSONProxy(dbRequest);
                // Databases is replaced only when the list call succeeds. On failure it stays
                // empty and the type loop below does nothing.
                if (dbRespond.ResultInfo.ResultCode == "0")
                {
                    response.Databases = dbRespond.Databases;
                }

                DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionRequest tgdRequest =
                    new DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionRequest();
                tgdRequest.UserInfo = CreateFBDocumentUserInfo(uiUserInfo);
                // One TypesGetDefinition call is made per database, reusing one request object
                // with only DatabaseID changed between calls.
                for (int i = 0; i <= response.Databases.Length - 1; i++)
                {
                    tgdRequest.DatabaseID = dbRespond.Databases[i].ID;
                    DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionResponse tgdResponse = TypesGetDefinitionJSONProxy(tgdRequest);
                    if (tgdResponse.ResultInfo.ResultCode == "0")
                    {
                        // Every type first gets empty Fields and FieldGroups, so a type that the
                        // definition call did not return ends up with empty arrays rather than
                        // null.
                        for (int j = 0; j <= response.Databases[i].TypeInfos.Length - 1; j++)
                        {
                            response.Databases[i].TypeInfos[j].Fields = new DORLERIA.FortisBlue.Server.DataContracts.Field[0];
                            response.Databases[i].TypeInfos[j].FieldGroups =
                                new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[0];
                            for (int z = 0; z < tgdResponse.Types.Length; z++)
                            {
                                // Types are matched by ID. ServerFields.From converts the
                                // definition's fields and field groups into the server data
                                // contract types, and the inner loop stops at the first match.
                                if (response.Databases[i].TypeInfos[j].ID == tgdResponse.Types[z].TypeID)
                                {
                                    response.Databases[i].TypeInfos[j].Fields = ServerFields.From(tgdResponse.Types[z].Fields);
                                    response.Databases[i].TypeInfos[j].FieldGroups = ServerFields.From(tgdResponse.Types[z].FieldGroups);
                                    break;
                                }
                            }
                        }
                    }
                }

                // Only a session opened by this method is logged out. A session supplied by the
                // caller is left open.
                if (request.AlreadyAuthenticated == false)
                {
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest auRequestDocument =
                        new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                    auRequestDocument.UserInfo =
                        CreateFBDocumentUserInfo(uiUserInfo);
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse auLogoutUser =
                        LogoutUserJSONProxy(auRequestDocument);
                }
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItAdminCacheSettingsJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Returns the general settings.
    /// </summary>
    /// <param name="request">FormItGetGeneralJSONRequest</param>
    /// <returns>FormItGetGeneralJSONResponse</returns>
    public FormItGetGeneralJSONResponse FormItGetGeneralJSON(FormItGetGeneralJSONRequest request)
    {
        FormItGetGeneralJSONResponse response = new FormItGetGeneralJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo riTemp = new ResultInfo();

        try
        {
            // Most endpoints below share this shape: authenticate the caller, act on local
            // settings, fill the success texts, or else return the authentication failure from
            // IsFortisUserAuthenticated unchanged.
            if (IsFortisUserAuthenticated(request.UserInfo, ref riTemp, request.FortisInstallType))
            {
                Settings settings = new Settings();
                response.GSSettings = settings.GetGeneral("");

                // Split uses StringSplitOptions.None, so "a*&*b" gives two names and an empty
                // stored list gives one empty string rather than an empty array.
                response.FormItAdminUsers = response.GSSettings.strFormItAdminUsers.Split(new[] { "*&*" },
                    StringSplitOptions.None);

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");                
            }
            else
            {
                response.ResultInfo = riTemp;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetGeneralJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Saves general settings
    /// </summary>
    /// <param name="request">FormItSaveGeneralJSONRequest</param>
    /// <returns>FormItSaveGeneralJSONResponse</returns>
    public FormItSaveGeneralJSONResponse FormItSaveGeneralJSON(FormItSaveGeneralJSONRequest request)
    {
        FormItSaveGeneralJSONResponse response = new FormItSaveGeneralJSONResponse();
        response.ResultInfo = new ResultInfo();

        ResultInfo riTemp = new ResultInfo();
        int iCount = 0;
        string strUsers = "";

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref riTemp, request.FortisInstallType))
            {
                Settings settings = new Settings();
                iCount = 0;
                // The admin names from the client are joined with "*&*", so two names "a" and "b"
                // are stored as "a*&*b" and an empty array as an empty string. This replaces the
                // allowed list that logins check.
                for (; iCount <= request.FormItAdminUsers.Length - 1; iCount++)
                {
                    if (strUsers.Length > 0)
                    {
                        strUsers += "*&*";
                    }
                    strUsers += request.FormItAdminUsers[iCount];
                }

                // The service account is saved first because
                // IsGeneralSettingsFortisUserAuthenticated reads it back from the settings file to
                // test it.
                settings.SetGeneralValue("FormItAdminUsers", strUsers);
                settings.SetGeneralValue("FortisUser", request.FortisUser);
                settings.SetGeneralValue("FortisPassword", request.FortisPassword);
                if (request.FortisInstallType != "standalone")
                {
                    // Credentials that fail the test login are cleared again, so only a working
                    // account stays stored. FortisUserConfigured tells the client which of the two
                    // happened.
                    if (!IsGeneralSettingsFortisUserAuthenticated(request.FortisInstallType))
                    {
                        response.FortisUserConfigured = false;
                        settings.SetGeneralValue("FortisUser", "");
                        settings.SetGeneralValue("FortisPassword", "");
                    }
                    else
                    {
                        response.FortisUserConfigured = true;
                    }
                }
                else
                {
                    // Standalone installs never keep a service account. It is cleared and reported
                    // as not configured.
                    response.FortisUserConfigured = false;
                    settings.SetGeneralValue("FortisUser", "");
                    settings.SetGeneralValue("FortisPassword", "");
                }
                // SMTP values are stored as sent. SMTPUseSSL is later read by the send method with
                // Convert.ToBoolean, and SMTPServer may carry a port after a colon.
                settings.SetGeneralValue("SMTPServer", request.SMTPServer);
                settings.SetGeneralValue("SMTPUser", request.SMTPUser);
                settings.SetGeneralValue("SMTPPassword", request.SMTPPassword);
                settings.SetGeneralValue("SMTPUseSSL", request.SMTPUseSSL);

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = riTemp;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItSaveGeneralJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Upgrades the settings if a previous version settings exist.
    /// </summary>
    /// <param name="request">FormItUpgradeSettingsJSONRequest</param>
    /// <returns>FormItUpgradeSettingsJSONResponse</returns>
    public FormItUpgradeSettingsJSONResponse FormItUpgradeSettingsJSON(
        FormItUpgradeSettingsJSONRequest request)
    {
        FormItUpgradeSettingsJSONResponse response = new FormItUpgradeSettingsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // When general settings exist, only their version string is read. Nothing is
                // written, and success is reported after authentication.
                if (settings.GeneralExists())
                {
                    GeneralSettings generalSettings = settings.GetGeneral("");
                    string version = generalSettings.strSettingsVersion;
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItUpgradeSettingsJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Tests impersonation credentials.
    /// </summary>
    /// <param name="request">FormItTestImpersonateJSONRequest</param>
    /// <returns>FormItTestImpersonateJSONResponse</returns>
    public FormItTestImpersonateJSONResponse FormItTestImpersonateJSON(
        FormItTestImpersonateJSONRequest request)
    {
        FormItTestImpersonateJSONResponse response = new FormItTestImpersonateJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();
        // Created before the try so that the catch and finally blocks can undo an impersonation
        // started inside it.
        ImpersonateUser impUser = new ImpersonateUser();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                string strDomain = "";
                // Account type "Local" uses this machine's name as the domain. Any other type uses
                // AccountDomain from the request.
                if (request.AccountType == "Local")
                {
                    strDomain = Environment.MachineName;
                }
                else
                {
                    strDomain = request.AccountDomain;
                }
                // A successful impersonation is the proof that the credentials work. It is undone
                // at once because nothing has to run under the account here.
                if (impUser.impersonateValidUser(request.AccountUser, strDomain, request.AccountPass))
                {
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                    if (impUser.bImpersonating)
                    {
                        impUser.undoImpersonation();
                    }
                }
                else
                {
                    // Rejected credentials are reported with "-5" and the invalid-credential
                    // texts. FormItSaveServiceJSON passes this result on when it uses this method
                    // as its check.
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcInvalidUserCredDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcInvalidUserCredMsg");
                }
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            // Every undo is guarded by bImpersonating, and the finally block checks the flag once
            // more as the last step of every path.
            if (impUser.bImpersonating)
            {
                impUser.undoImpersonation();
            }
            doError.LogError("FormItTestImpersonateJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        finally
        {
            if (impUser.bImpersonating)
            {
                impUser.undoImpersonation();
            }
        }

        return response;
    }

    /// <summary>
    ///     Returns all Fortis Blue users.
    /// </summary>
    /// <param name="request">FormItGetAllUsersJSONRequest</param>
    /// <returns>FormItGetAllUsersJSONResponse</returns>
    public FormItGetAllUsersJSONResponse FormItGetAllUsersJSON(FormItGetAllUsersJSONRequest request)
    {
        FormItGetAllUsersJSONResponse response = new FormItGetAllUsersJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                // Only "blue" installs return users: every entry of Type "User" from the server,
                // by its domain user name, with groups left out. For other install types the
                // response keeps the ResultInfo it was created with.
                if (request.FortisInstallType == "blue")
                {
                    GroupsAndUsersGetRequest gaurGroupsAndUsersGetRequest = new GroupsAndUsersGetRequest();
                    gaurGroupsAndUsersGetRequest.UserInfo = CreateFBAdminUserInfo(request.UserInfo);
                    GroupsAndUsersGetResponse gaurGroupsAndUsersGetResponse =
                        GroupsAndUsersGetJSONProxy(gaurGroupsAndUsersGetRequest);
                    // ResultInfo first mirrors the server's result, so a failed lookup passes its
                    // own code and texts to the client.
                    response.ResultInfo = ConvertResultInfo(gaurGroupsAndUsersGetResponse.ResultInfo);

                    if (gaurGroupsAndUsersGetResponse.ResultInfo.ResultCode == "0")
                    {
                        ArrayList alUsers = new ArrayList();
                        for (int i = 0; i <= gaurGroupsAndUsersGetResponse.GroupsAndUsers.Length - 1; i++)
                        {
                            if (gaurGroupsAndUsersGetResponse.GroupsAndUsers[i].Type == "User")
                            {
                                alUsers.Add(gaurGroupsAndUsersGetResponse.GroupsAndUsers[i].DomainUserName);
                            }
                        }
                        // ArrayList.ToArray with typeof(string) builds a string[] that can be cast
                        // directly.
                        response.Users = (string[])alUsers.ToArray(typeof(string));

                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                    }
                }
                else if (request.FortisInstallType == "fortis")
                {
                    //nothing to do here for Fortis
                }
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetAllUsersJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Returns if SMTP is configured.
    /// </summary>
    /// <param name="request">FormItSMTPConfiguredJSONRequest</param>
    /// <returns>FormItSMTPConfiguredJSONResponse</returns>
    public FormItSMTPConfiguredJSONResponse FormItSMTPConfiguredJSON(
        FormItSMTPConfiguredJSONRequest request)
    {
        FormItSMTPConfiguredJSONResponse response = new FormItSMTPConfiguredJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                GeneralSettings generalSettings = settings.GetGeneral("");
                response.SMTPServer = generalSettings.strSMTPServer;
                // Configured simply means a non-empty server string. The raw value is returned
                // too, so the client can show it.
                if (generalSettings.strSMTPServer.Length > 0)
                {
                    response.SMTPConfigured = true;
                }
                else
                {
                    response.SMTPConfigured = false;
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItSMTPConfiguredJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Returns collection mode setting
    /// </summary>
    /// <param name="request">FormItGetCollectionModeJSONRequest</param>
    /// <returns>FormItGetCollectionModeJSONResponse</returns>
    public FormItGetCollectionModeJSONResponse FormItGetCollectionModeJSON(
        FormItGetCollectionModeJSONRequest request)
    {
        FormItGetCollectionModeJSONResponse response = new FormItGetCollectionModeJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // Reads the value that FormItAdminLoginJSON sets to "Configuration" on first run
                // and FormItSaveCollectionModeJSON changes.
                response.CollectionMode = settings.GetGeneral("").strCollectionMode;

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetCollectionModeJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Saves collection mode setting
    /// </summary>
    /// <param name="request">FormItSaveCollectionModeJSONRequest</param>
    /// <returns>FormItSaveCollectionModeJSONResponse</returns>
    public FormItSaveCollectionModeJSONResponse FormItSaveCollectionModeJSON(
        FormItSaveCollectionModeJSONRequest request)
    {
        FormItSaveCollectionModeJSONResponse response = new FormItSaveCollectionModeJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The mode is stored as given, with no check on its value.
                settings.SetGeneralValue("CollectionMode", request.CollectionMode);

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItSaveGeneralJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Exports settings
    /// </summary>
    /// <param name="request">FormItExportSettingsJSONRequest</param>
    /// <returns>FormItExportSettingsJSONResponse</returns>
    public FormItExportSettingsJSONResponse FormItExportSettingsJSON(FormItExportSettingsJSONRequest request)
    {
        FormItExportSettingsJSONResponse response = new FormItExportSettingsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();


        int iCount = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                CZip zipUtils = new CZip();

                // The staging folder under Data\Temp is deleted whole, including the zip from any
                // earlier export, and then rebuilt.
                string strTempFolder = settings.GetBaseDataDirectory() + @"\Data\Temp\";
                if (Directory.Exists(strTempFolder))
                {
                    Directory.Delete(strTempFolder, true);
                }
                // After the delete this test always succeeds, so the three staging subfolders are
                // always created empty.
                if (!Directory.Exists(strTempFolder))
                {
                    Directory.CreateDirectory(strTempFolder);
                    Directory.CreateDirectory(strTempFolder + @"\Settings");
                    Directory.CreateDirectory(strTempFolder + @"\Templates");
                    Directory.CreateDirectory(strTempFolder + @"\Configuration Data");
                }

                // Each part is exported only when its flag converts to true. General export takes
                // both GeneralSettings.xml and StandaloneUsersSettings.xml, each only if the file
                // exists.
                if (Convert.ToBoolean(request.ExportGeneral))
                {
                    if (File.Exists(settings.GetBaseDirectory() + @"\Settings\GeneralSettings.xml"))
                    {
                        File.Copy(settings.GetBaseDirectory() + @"\Settings\GeneralSettings.xml",
                            strTempFolder + @"\Settings\GeneralSettings.xml", true);
                    }
                    if (File.Exists(settings.GetBaseDirectory() + @"\Settings\StandaloneUsersSettings.xml"))
                    {
                        File.Copy(settings.GetBaseDirectory() + @"\Settings\StandaloneUsersSettings.xml",
                            strTempFolder + @"\Settings\StandaloneUsersSettings.xml", true);
                    }
                }
                // Processing export takes the service settings file, which holds the service
                // account, email error and polling values.
                if (Convert.ToBoolean(request.ExportProcessing))
                {
                    if (File.Exists(settings.GetBaseDirectory() + @"\Settings\ServiceSettings.xml"))
                    {
                        File.Copy(settings.GetBaseDirectory() + @"\Settings\ServiceSettings.xml",
                            strTempFolder + @"\Settings\ServiceSettings.xml", true);
                    }
                }
                if (Convert.ToBoolean(request.ExportConfigurationData))
                {
                    // The folder tree is created first because File.Copy does not create missing
                    // target folders. Each path is mapped by replacing the source root prefix with
                    // the staging root.
                    string[] arrConfigDirectories =
                        Directory.GetDirectories(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\", "*",
                            SearchOption.AllDirectories);
                    foreach (string strDirectory in arrConfigDirectories)
                    {
                        Directory.CreateDirectory(strDirectory.Replace(
                            settings.GetBaseDataDirectory() + @"\Data\Configuration Data\",
                            strTempFolder + @"\Configuration Data\"));
                    }
                    // Files are copied with overwrite. For example <data>\Data\Configuration
                    // Data\FormA\id\id.xml goes to the same relative place under the staging
                    // Configuration Data folder.
                    string[] arrConfigFiles = Directory.GetFiles(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\", "*.*",
                        SearchOption.AllDirectories);
                    foreach (string strNewPath in arrConfigFiles)
                    {
                        File.Copy(strNewPath,
                            strNewPath.Replace(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\",
                                strTempFolder + @"\Configuration Data\"), true);
                    }
                }

                // Each chosen template's file is copied once, and its four properties are written
                // into a fresh TemplateSettings.xml inside the staging folder through the
                // overloads that take a settings file path.
                if (Convert.ToBoolean(request.ExportTemplates.Length > 0))
                {
                    iCount = 0;
                    for (; iCount <= request.ExportTemplates.Length - 1; iCount++)
                    {
                        TemplateSettings tGetTemplate = settings.GetTemplate(request.ExportTemplates[iCount], "");
                        // The existence check avoids File.Copy throwing when two templates share a
                        // file or the file was already staged.
                        if (!File.Exists(strTempFolder + @"\Templates\" + tGetTemplate.strFile))
                        {
                            File.Copy(settings.GetBaseDataDirectory() + @"\Data\Templates\" + tGetTemplate.strFile,
                                strTempFolder + @"\Templates\" + tGetTemplate.strFile);
                        }
                        string strTempGUID = tGetTemplate.strGUID;
                        settings.SetTemplateValue(strTempGUID, "Name", tGetTemplate.strName, strTempFolder + @"\Settings\TemplateSettings.xml");
                        settings.SetTemplateValue(strTempGUID, "Description", tGetTemplate.strDescription, strTempFolder + @"\Settings\TemplateSettings.xml");
                        settings.SetTemplateValue(strTempGUID, "Type", tGetTemplate.strType, strTempFolder + @"\Settings\TemplateSettings.xml");
                        settings.SetTemplateValue(strTempGUID, "File", tGetTemplate.strFile, strTempFolder + @"\Settings\TemplateSettings.xml");
                    }
                }

                if (Convert.ToBoolean(request.ExportForms.Length > 0))
                {
                    iCount = 0;
                    for (; iCount <= request.ExportForms.Length - 1; iCount++)
                    {
                        // Each chosen form submission is written field by field into a staging
                        // FormSubmissionSettings.xml under its own GUID, so the import can merge
                        // it by GUID.
                        FormSubmissionSettings fSettings = settings.GetFormSubmission(request.ExportForms[iCount], "");
                        string strGUID = fSettings.strGUID;
                        settings.SetFormSubmissionValue(strGUID, "Name", fSettings.strName, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "Description", fSettings.strDescription, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "TemplateGUID", fSettings.strTemplateGUID, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        if (!settings.TemplateExists(fSettings.strTemplateGUID, strTempFolder + @"\Settings\TemplateExists.xml"))
                        {
                            TemplateSettings tGetTemplate = settings.GetTemplate(fSettings.strTemplateGUID, "");
                            // An empty strGUID from GetTemplate is taken as no template found, so
                            // a submission with a dangling TemplateGUID is exported without one.
                            if (tGetTemplate.strGUID.Length > 0)
                            {
                                if (!File.Exists(strTempFolder + @"\Templates\" + tGetTemplate.strFile))
                                {
                                    File.Copy(settings.GetBaseDataDirectory() + @"\Data\Templates\" + tGetTemplate.strFile,
                                        strTempFolder + @"\Templates\" + tGetTemplate.strFile);
                                }
                                settings.SetTemplateValue(tGetTemplate.strGUID, "Name", tGetTemplate.strName, strTempFolder + @"\Settings\TemplateSettings.xml");
                                settings.SetTemplateValue(tGetTemplate.strGUID, "Description", tGetTemplate.strDescription, strTempFolder + @"\Settings\TemplateSettings.xml");
                                settings.SetTemplateValue(tGetTemplate.strGUID, "Type", tGetTemplate.strType, strTempFolder + @"\Settings\TemplateSettings.xml");
                                settings.SetTemplateValue(tGetTemplate.strGUID, "File", tGetTemplate.strFile, strTempFolder + @"\Settings\TemplateSettings.xml");   
                            }
                        }
                        settings.SetFormSubmissionValue(strGUID, "WebForm", fSettings.strWebForm, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "CleanOutput", fSettings.strCleanOutput, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "Conversion", fSettings.strConversion, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "OutputFileName", fSettings.strOutputFileName, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "FortisAction", fSettings.strFortisAction, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "DatabaseGUID", fSettings.strDatabaseGUID, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "DocTypeGUID", fSettings.strDocTypeGUID, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "StartFolderGUID", fSettings.strStartFolderGUID, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "AdditionalFolderPath", fSettings.strAdditionalFolderPath, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "FieldMapping", fSettings.strFieldMapping, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "FieldGroupMapping", fSettings.strFieldGroupMapping, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "EmailTo", fSettings.strEmailTo, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "EmailFrom", fSettings.strEmailFrom, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "EmailCC", fSettings.strEmailCC, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "EmailBCC", fSettings.strEmailBCC, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "EmailSubject", fSettings.strEmailSubject, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "EmailBody", fSettings.strEmailBody, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "EmailAttachments", fSettings.strEmailAttachments, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                        settings.SetFormSubmissionValue(strGUID, "Barcodes", fSettings.strBarcodes, strTempFolder + @"\Settings\FormSubmissionSettings.xml");
                    }
                }

                // Each row pairs a staging folder with the path it gets inside the zip, for
                // settings, templates and configuration data.
                object[][] exportData = new object[3][];
                exportData[0] = new object[2];
                exportData[0][0] = strTempFolder + "Settings";
                exportData[0][1] = @"\Settings";
                exportData[1] = new object[2];
                exportData[1][0] = strTempFolder + "Templates";
                exportData[1][1] = @"\Templates";
                exportData[2] = new object[2];
                exportData[2][0] = strTempFolder + "Configuration Data";
                exportData[2][1] = @"\Configuration Data";

                // A failed zip gives an empty ExportFilePath, while ResultCode still reports
                // success, so the client has to check the path.
                if (zipUtils.CreateZip(strTempFolder + "FormitExportSettings.zip", exportData))                
                {
                    response.ExportFilePath = strTempFolder + "FormitExportSettings.zip";
                }
                else
                {
                    response.ExportFilePath = "";
                }

                // The staged folders are removed after zipping. The zip stays in the staging
                // folder for the client to fetch from the returned path, and the next export
                // deletes it.
                Directory.Delete(strTempFolder + @"\Settings", true);
                Directory.Delete(strTempFolder + @"\Templates", true);
                Directory.Delete(strTempFolder + @"\Configuration Data", true);
                
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItExportSettingsJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Imports settings.
    /// </summary>
    /// <param name="request">FormItImportSettingsJSONRequest</param>
    /// <returns>FormItImportSettingsJSONResponse</returns>
    public FormItImportSettingsJSONResponse FormItImportSettingsJSON(FormItImportSettingsJSONRequest request)
    {
        FormItImportSettingsJSONResponse response = new FormItImportSettingsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                CZip zipUtils = new CZip();
                // The uploaded zip is looked for in the Settings folder under the base directory.
                // It is extracted into a Temp subfolder there, and both are deleted at the end.
                string strSettingsFolder = settings.GetBaseDirectory() + @"\Settings\";
                string strDataFolder = settings.GetBaseDataDirectory() + @"\Data\";

                if (!Directory.Exists(strSettingsFolder))
                {
                    Directory.CreateDirectory(strSettingsFolder);
                }

                // The file name comes from the client, so the combined path is resolved and has to
                // stay inside the settings folder. A name such as "..\x.zip" is rejected with an
                // ArgumentException, which the catch reports as "-5".
                if (!IsPathInDirectory(strSettingsFolder + request.ImportFileName, strSettingsFolder))
                {
                    throw new ArgumentException("Invalid import file name.");
                }
                zipUtils.ExtractZip(strSettingsFolder + request.ImportFileName, strSettingsFolder + @"Temp");

                // Configuration data and template files are copied over the live folders,
                // overwriting files with the same names and keeping all others.
                if (Directory.Exists(strSettingsFolder + @"Temp\Configuration Data"))
                {
                    CopyDirectory(strSettingsFolder + @"Temp\Configuration Data",
                        strDataFolder + "Configuration Data");
                }
                if (Directory.Exists(strSettingsFolder + @"Temp\Templates"))
                {
                    CopyDirectory(strSettingsFolder + @"Temp\Templates",
                        strDataFolder + "Templates");
                }

                // Each imported form submission is written into the live settings by GUID, so one
                // with an existing GUID overwrites that entry and new GUIDs are added.
                ArrayList alFormSubmissions =
                    settings.GetAllFormSubmissions(strSettingsFolder + @"Temp\Settings\FormSubmissionSettings.xml");
                for (int i = 0; i <= alFormSubmissions.Count - 1; i++)
                {
                    FormSubmissionSettings fsUpdate = (FormSubmissionSettings)alFormSubmissions[i];
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "Name", fsUpdate.strName);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "Description", fsUpdate.strDescription);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "TemplateGUID", fsUpdate.strTemplateGUID);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "WebForm", fsUpdate.strWebForm);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "CleanOutput", fsUpdate.strCleanOutput);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "Conversion", fsUpdate.strConversion);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "OutputFileName", fsUpdate.strOutputFileName);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "FortisAction", fsUpdate.strFortisAction);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "DatabaseGUID", fsUpdate.strDatabaseGUID);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "DocTypeGUID", fsUpdate.strDocTypeGUID);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "StartFolderGUID", fsUpdate.strStartFolderGUID);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "AdditionalFolderPath", fsUpdate.strAdditionalFolderPath);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "FieldMapping", fsUpdate.strFieldMapping);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "FieldGroupMapping", fsUpdate.strFieldGroupMapping);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "EmailTo", fsUpdate.strEmailTo);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "EmailFrom", fsUpdate.strEmailFrom);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "EmailCC", fsUpdate.strEmailCC);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "EmailBCC", fsUpdate.strEmailBCC);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "EmailSubject", fsUpdate.strEmailSubject);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "EmailBody", fsUpdate.strEmailBody);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "EmailAttachments", fsUpdate.strEmailAttachments);
                    settings.SetFormSubmissionValue(fsUpdate.strGUID, "Barcodes", fsUpdate.strBarcodes);
                }

                // Templates are merged the same way, by GUID, after their files were copied above.
                ArrayList alTemplates =
                    settings.GetAllTemplates(strSettingsFolder + @"Temp\Settings\TemplateSettings.xml");
                for (int i = 0; i <= alTemplates.Count - 1; i++)
                {
                    TemplateSettings tsUpdate = (TemplateSettings)alTemplates[i];
                    settings.SetTemplateValue(tsUpdate.strGUID, "Name", tsUpdate.strName);
                    settings.SetTemplateValue(tsUpdate.strGUID, "Description", tsUpdate.strDescription);
                    settings.SetTemplateValue(tsUpdate.strGUID, "Type", tsUpdate.strType);
                    settings.SetTemplateValue(tsUpdate.strGUID, "File", tsUpdate.strFile);
                }

                if (File.Exists(strSettingsFolder + @"Temp\Settings\GeneralSettings.xml"))
                {
                    // With existing general settings the import only fills gaps: admin names are
                    // added, and the service account and SMTP values are taken only where the
                    // current ones are empty.
                    if (settings.GeneralExists())
                    {
                        GeneralSettings gsCurrent = settings.GetGeneral("");
                        GeneralSettings gsImported =
                            settings.GetGeneral(strSettingsFolder + @"Temp\Settings\GeneralSettings.xml");

                        // Example: current "a*&*b" and imported "b*&*c" give "a*&*b*&*c". Current
                        // names are never removed, and the comparison is case-sensitive.
                        if (gsCurrent.strFormItAdminUsers.Length > 0)
                        {
                            ArrayList alFormItAdminAdd = new ArrayList();
                            string strFormItAdminUsers = gsCurrent.strFormItAdminUsers;
                            string[] arrFormItAdminUsers = strFormItAdminUsers.Split(new[] { "*&*" },
                                StringSplitOptions.RemoveEmptyEntries);
                            string strFormItFortisUsers = gsImported.strFormItAdminUsers;
                            string[] arrFormItFortisUsers = strFormItFortisUsers.Split(new[] { "*&*" },
                                StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i <= arrFormItFortisUsers.Length - 1; i++)
                            {
                                if (!arrFormItAdminUsers.Contains(arrFormItFortisUsers[i]))
                                {
                                    alFormItAdminAdd.Add(arrFormItFortisUsers[i]);
                                }
                            }
                            strFormItAdminUsers = gsCurrent.strFormItAdminUsers;
                            for (int i = 0; i <= alFormItAdminAdd.Count - 1; i++)
                            {
                                strFormItAdminUsers += @"*&*" + alFormItAdminAdd[i];
                            }
                            settings.SetGeneralValue("FormItAdminUsers", strFormItAdminUsers);
                        }
                        else
                        {
                            // With an empty current admin list the imported list is taken as it
                            // is.
                            settings.SetGeneralValue("FormItAdminUsers", gsImported.strFormItAdminUsers);
                        }

                        // User and password are copied as a pair when no user is set. The SMTP
                        // server, user, password and SSL flag likewise move together when no
                        // server is set.
                        if (gsCurrent.strFortisUser.Length == 0)
                        {
                            settings.SetGeneralValue("FortisUser", gsImported.strFortisUser);
                            settings.SetGeneralValue("FortisPassword", gsImported.strFortisPassword);
                        }
                        if (gsCurrent.strSMTPServer.Length == 0)
                        {
                            settings.SetGeneralValue("SMTPServer", gsImported.strSMTPServer);
                            settings.SetGeneralValue("SMTPUser", gsImported.strSMTPUser);
                            settings.SetGeneralValue("SMTPPassword", gsImported.strSMTPPassword);
                            settings.SetGeneralValue("SMTPUseSSL", gsImported.strSMTPUseSSL);
                        }
                    }
                    else
                    {
                        // Without current general settings the imported file is copied whole.
                        File.Copy(strSettingsFolder + @"Temp\Settings\GeneralSettings.xml",
                            settings.GetBaseDirectory() + @"\Settings\GeneralSettings.xml", true);
                    }
                }

                // The standalone users file is always replaced by the imported one, so existing
                // standalone accounts and their passwords are overwritten.
                if (File.Exists(strSettingsFolder + @"Temp\Settings\StandaloneUsersSettings.xml"))
                {
                    File.Copy(strSettingsFolder + @"Temp\Settings\StandaloneUsersSettings.xml",
                        settings.GetBaseDirectory() + @"\Settings\StandaloneUsersSettings.xml", true);
                }

                if (File.Exists(strSettingsFolder + @"Temp\Settings\ServiceSettings.xml"))
                {
                    // Service settings merge in the same way. The account is taken only when none
                    // is set, and the error email group only when both To and From are empty. The
                    // polling and processing options always take the imported values.
                    if (settings.ServiceExists())
                    {
                        ServiceSettings ssCurrent = settings.GetService("");
                        ServiceSettings ssImported =
                            settings.GetService(strSettingsFolder + @"Temp\Settings\ServiceSettings.xml");

                        if (ssCurrent.strAccountUser.Length == 0)
                        {
                            settings.SetServiceValue("AccountType", ssImported.strAccountType);
                            settings.SetServiceValue("AccountUser", ssImported.strAccountUser);
                            settings.SetServiceValue("AccountPass", ssImported.strAccountPass);
                            settings.SetServiceValue("AccountDomain", ssImported.strAccountDomain);
                        }
                        if (ssCurrent.strEmailErrorsSMTPTo.Length == 0 && ssCurrent.strEmailErrorsSMTPFrom.Length == 0)
                        {
                            settings.SetServiceValue("EmailErrors", ssImported.strEmailErrors);
                            settings.SetServiceValue("EmailErrorsSMTPTo", ssImported.strEmailErrorsSMTPTo);
                            settings.SetServiceValue("EmailErrorsSMTPFrom", ssImported.strEmailErrorsSMTPFrom);
                            settings.SetServiceValue("EmailErrorsSMTPCC", ssImported.strEmailErrorsSMTPCC);
                            settings.SetServiceValue("EmailErrorsSMTPBCC", ssImported.strEmailErrorsSMTPBCC);
                        }
                        settings.SetServiceValue("AttachServiceLog", ssImported.strAttachServiceLog);
                        settings.SetServiceValue("PollingInterval", ssImported.strPollingInterval);
                        settings.SetServiceValue("RestartServiceApplySettings", ssImported.strRestartServiceApplySettings);
                        settings.SetServiceValue("ReprocessFormSubmission", ssImported.strReprocessFormSubmission);
                    }
                    else
                    {
                        File.Copy(strSettingsFolder + @"Temp\Settings\ServiceSettings.xml",
                            settings.GetBaseDirectory() + @"\Settings\ServiceSettings.xml", true);
                    }
                }

                // Cleanup deletes the extracted Temp folder and the uploaded zip. An exception
                // earlier leaves both in place.
                Directory.Delete(strSettingsFolder + @"Temp", true);
                File.Delete(strSettingsFolder + request.ImportFileName);

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItImportSettingsJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Returns the web form URL.
    /// </summary>
    /// <param name="request">FormItGetWebFormURLJSONRequest</param>
    /// <returns>FormItGetWebFormURLJSONResponse</returns>
    public FormItGetWebFormURLJSONResponse FormItGetWebFormURLJSON(
        FormItGetWebFormURLJSONRequest request)
    {
        FormItGetWebFormURLJSONResponse response = new FormItGetWebFormURLJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                response.WebFormURL = settings.GetGeneral("").strFormItWebURL;

                if (response.WebFormURL.Length == 0)
                {
                    string Url = "http://" + Environment.MachineName.ToLower() + ":8080";
                    response.WebFormURL = Url;
                    settings.SetGeneralValue("FormItWebURL", Url);
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetWebFormURLJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Sets the web form URL.
    /// </summary>
    /// <param name="request">FormItSetWebFormURLJSONRequest</param>
    /// <returns>FormItSetWebFormURLJSONResponse</returns>
    public FormItSetWebFormURLJSONResponse FormItSetWebFormURLJSON(
        FormItSetWebFormURLJSONRequest request)
    {
        FormItSetWebFormURLJSONResponse response = new FormItSetWebFormURLJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The value is saved only when general settings already exist. Either way the
                // response returns whatever is stored afterwards.
                if (settings.GeneralExists())
                {
                    string sFormItWebURL = request.WebFormURL;
                    if (!sFormItWebURL.ToLower().StartsWith(@"http://") &&
                        !sFormItWebURL.ToLower().StartsWith(@"https://"))
                    {
                        sFormItWebURL = @"http://" + sFormItWebURL;
                    }
                    settings.SetGeneralValue("FormItWebURL", sFormItWebURL);
                }
                response.WebFormURL = settings.GetGeneral("").strFormItWebURL;

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItSetWebFormURLJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Adds a standalone users
    /// </summary>
    /// <param name="request">FormItAddStandaloneUserJSONRequest</param>
    /// <returns>FormItAddStandaloneUserJSONResponse</returns>
    public FormItAddStandaloneUserJSONResponse FormItAddStandaloneUserJSON(
        FormItAddStandaloneUserJSONRequest request)
    {
        FormItAddStandaloneUserJSONResponse response = new FormItAddStandaloneUserJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // A name that StandaloneUserExists already knows is refused with "-5" and the
                // standalone user texts.
                if (!settings.StandaloneUserExists(request.Username))
                {
                    settings.SetStandaloneUserValue(request.Username, "Password", request.Password);

                    // After the add both admin lists are rebuilt from all standalone users, so
                    // every standalone user is an administrator. FormItAdminLoginJSON follows the
                    // same rule for standalone logins.
                    string strFormItAdminUsers = "";
                    ArrayList alUsers = settings.GetAllStandaloneUsers();
                    for (int i = 0; i <= alUsers.Count - 1; i++)
                    {
                        if (strFormItAdminUsers.Length > 0)
                        {
                            strFormItAdminUsers += "*&*";
                        }
                        strFormItAdminUsers += ((StandaloneUserSettings)alUsers[i]).strUsername;
                    }

                    settings.SetGeneralValue("FormItAdminUsers", strFormItAdminUsers);
                    settings.SetGeneralValue("AllFortisAdminUsers", strFormItAdminUsers);

                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                }
                else
                {
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcStandaloneUserDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcStandaloneUserMsg");
                }
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItAddStandaloneUserJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Removes a standalone users
    /// </summary>
    /// <param name="request">FormItRemoveStandaloneUserJSONRequest</param>
    /// <returns>FormItRemoveStandaloneUserJSONResponse</returns>
    public FormItRemoveStandaloneUserJSONResponse FormItRemoveStandaloneUserJSON(
        FormItRemoveStandaloneUserJSONRequest request)
    {
        FormItRemoveStandaloneUserJSONResponse response = new FormItRemoveStandaloneUserJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The rebuild after the delete drops the removed name from both admin lists, so
                // that user can no longer pass the admin check at login.
                settings.DeleteStandaloneUser(request.Username);

                string strFormItAdminUsers = "";
                ArrayList alUsers = settings.GetAllStandaloneUsers();
                for (int i = 0; i <= alUsers.Count - 1; i++)
                {
                    if (strFormItAdminUsers.Length > 0)
                    {
                        strFormItAdminUsers += "*&*";
                    }
                    strFormItAdminUsers += ((StandaloneUserSettings)alUsers[i]).strUsername;
                }

                settings.SetGeneralValue("FormItAdminUsers", strFormItAdminUsers);
                settings.SetGeneralValue("AllFortisAdminUsers", strFormItAdminUsers);

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItRemoveStandaloneUserJSON - FormItService.cs - Error Caught:" + ex.Message,
                "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Sets the standalone users password.
    /// </summary>
    /// <param name="request">FormItChangeStandaloneUserPasswordJSONRequest</param>
    /// <returns>FormItChangeStandaloneUserPasswordJSONResponse</returns>
    public FormItChangeStandaloneUserPasswordJSONResponse FormItChangeStandaloneUserPasswordJSON(
        FormItChangeStandaloneUserPasswordJSONRequest request)
    {
        FormItChangeStandaloneUserPasswordJSONResponse response = new FormItChangeStandaloneUserPasswordJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The password is set for request.Username. The returned UserInfo is the caller's,
                // with its token rebuilt from the new password in the same form
                // FormItAdminLoginJSON hands out for standalone logins.
                settings.SetStandaloneUserValue(request.Username, "Password", request.Password);
                response.UserInfo = request.UserInfo;
                response.UserInfo.AuthenticationToken = settings.EncryptString(request.Password);

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItChangeStandaloneUserPasswordJSON - FormItService.cs - Error Caught:" + ex.Message,
                "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Returns the current service settings.
    /// </summary>
    /// <param name="request">FormItGetServiceJSONRequest</param>
    /// <returns>FormItGetServiceJSONResponse</returns>
    public FormItGetServiceJSONResponse FormItGetServiceJSON(FormItGetServiceJSONRequest request)
    {
        FormItGetServiceJSONResponse response = new FormItGetServiceJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The first call creates service settings with defaults: polling interval "30",
                // restart on apply "true", reprocess "false". The account and email fields are not
                // set here.
                if (!settings.ServiceExists())
                {
                    settings.SetServiceValue("PollingInterval", "30");
                    settings.SetServiceValue("RestartServiceApplySettings", "true");
                    settings.SetServiceValue("ReprocessFormSubmission", "false");
                }
                response.SSSettings = settings.GetService("");

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetServiceJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Save Service Settings
    /// </summary>
    /// <param name="request">FormItSaveServiceJSONRequest</param>
    /// <returns>
    ///     FormItSaveServiceJSONResponse
    /// </returns>
    public FormItSaveServiceJSONResponse FormItSaveServiceJSON(FormItSaveServiceJSONRequest request)
    {
        FormItSaveServiceJSONResponse response = new FormItSaveServiceJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                // The account is tested by calling FormItTestImpersonateJSON with the same
                // credentials and caller. Nothing is saved unless that impersonation succeeds.
                FormItTestImpersonateJSONRequest request1 = new FormItTestImpersonateJSONRequest();
                FormItTestImpersonateJSONResponse response1 = new FormItTestImpersonateJSONResponse();

                request1.FortisInstallType = request.FortisInstallType;
                request1.AccountType = request.AccountType;
                request1.AccountUser = request.AccountUser;
                request1.AccountPass = request.AccountPass;
                request1.AccountDomain = request.AccountDomain;
                request1.UserInfo = request.UserInfo;
                response1 = FormItTestImpersonateJSON(request1);

                if (response1.ResultInfo.ResultCode == "0")
                {
                    Settings settings = new Settings();
                    // All service values are written only after the account test passed, including
                    // the email and polling options that the test does not involve.
                    settings.SetServiceValue("AccountType", request.AccountType);
                    settings.SetServiceValue("AccountUser", request.AccountUser);
                    settings.SetServiceValue("AccountPass", request.AccountPass);
                    settings.SetServiceValue("AccountDomain", request.AccountDomain);
                    settings.SetServiceValue("EmailErrors", request.EmailErrors);
                    settings.SetServiceValue("EmailErrorsSMTPTo", request.EmailErrorsSMTPTo);
                    settings.SetServiceValue("EmailErrorsSMTPFrom", request.EmailErrorsSMTPFrom);
                    settings.SetServiceValue("EmailErrorsSMTPCC", request.EmailErrorsSMTPCC);
                    settings.SetServiceValue("EmailErrorsSMTPBCC", request.EmailErrorsSMTPBCC);
                    settings.SetServiceValue("AttachServiceLog", request.AttachServiceLog);
                    settings.SetServiceValue("PollingInterval", request.PollingInterval);
                    settings.SetServiceValue("RestartServiceApplySettings", request.RestartServiceApplySettings);
                    settings.SetServiceValue("ReprocessFormSubmission", request.ReprocessFormSubmission);

                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                }
                else
                {
                    // On a failed test the impersonation result, with its invalid-credential texts
                    // or exception details, is returned as it is.
                    response.ResultInfo = response1.ResultInfo;
                    return response;
                }
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItSaveServiceJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Gets the Service Status
    /// </summary>
    /// <returns>
    ///     FormItGetServiceStatusJSONResponse
    /// </returns>
    public FormItGetServiceStatusJSONResponse FormItGetServiceStatusJSON(
        FormItGetServiceStatusJSONRequest request)
    {
        // No credential check is made. The status of the Windows service with the fixed name
        // below, on this machine, is returned as text in ResultMessage.
        FormItGetServiceStatusJSONResponse response = new FormItGetServiceStatusJSONResponse();
        response.ResultInfo = new ResultInfo();
        DebugOut doError = new DebugOut();

        try
        {
            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
            ServiceController cServiceController = new ServiceController();
            cServiceController.MachineName = Environment.MachineName;
            cServiceController.ServiceName = "FortisBlue FormIt Service";
            // The ServiceControllerStatus enum name, such as Running or Stopped, becomes
            // ResultMessage.
            response.ResultInfo.ResultMessage = cServiceController.Status.ToString();
        }
        catch (Exception ex)
        {
            doError.LogError("FormItGetServiceStatusJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            // Any exception, for example when no service of that name is installed, is logged but
            // reported as code "0" with the text "Service Not Found", so the client shows a status
            // instead of an error.
            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
            response.ResultInfo.ResultMessage = "Service Not Found";
        }

        return response;
    }

    /// <summary>
    ///     Does a service action (start, stop, restart)
    /// </summary>
    /// <param name="request">FormItServiceActionJSONRequest</param>
    /// <returns>FormItServiceActionJSONResponse</returns>
    public FormItServiceActionJSONResponse FormItServiceActionJSON(
        FormItServiceActionJSONRequest request)
    {
        FormItServiceActionJSONResponse response = new FormItServiceActionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();
        DebugOut doError = new DebugOut();
        ImpersonateUser impUser = new ImpersonateUser();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {

                // The service is controlled under the account stored in service settings, not the
                // caller's. When no service settings exist, a new ServiceSettings object is used.
                Settings settings = new Settings();
                ServiceSettings ssSettings = new ServiceSettings();
                string strDomain = "";
                if (settings.ServiceExists())
                {
                    ssSettings = settings.GetService("");
                }
                // Account type "Local" uses this machine's name as the domain, the same rule
                // FormItTestImpersonateJSON applies.
                if (ssSettings.strAccountType == "Local")
                {
                    strDomain = Environment.MachineName;
                }
                else
                {
                    strDomain = ssSettings.strAccountDomain;
                }
                // Impersonation has to succeed before any ServiceController call. A failure
                // returns "-5" with the invalid-credential texts.
                if (impUser.impersonateValidUser(ssSettings.strAccountUser, strDomain, ssSettings.strAccountPass))
                {
                    //The following lines of code use impersonation
                    ServiceController cServiceController = new ServiceController();
                    cServiceController.MachineName = Environment.MachineName;
                    cServiceController.ServiceName = @"FortisBlue FormIt Service";
                    // Restart stops the service, waits until the status is Stopped, then starts
                    // it. WaitForStatus has no timeout here, so the call blocks until the service
                    // stops. Start and Stop return without waiting. Any other action does nothing
                    // and still reports success.
                    switch (request.Action)
                    {
                        case "Start":
                            cServiceController.Start();
                            break;
                        case "Stop":
                            cServiceController.Stop();
                            break;
                        case "Restart":
                            cServiceController.Stop();
                            cServiceController.WaitForStatus(ServiceControllerStatus.Stopped);
                            cServiceController.Start();
                            break;
                    }

                    if (impUser.bImpersonating)
                    {
                        impUser.undoImpersonation();
                    }

                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                }
                else
                {
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcInvalidUserCredDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcInvalidUserCredMsg");
                }
            }
            else
            {
                response.ResultInfo = ri;

            }
        }
        catch (Exception ex)
        {
            if (impUser.bImpersonating)
            {
                impUser.undoImpersonation();
            }
            doError.LogError("FormItServiceActionJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            if (ex.Message.Contains("Cannot open FortisBlue FormIt Service service on computer"))
            {
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
            else
            {
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = ex.StackTrace;
                response.ResultInfo.ResultMessage = ex.Message;
            }
        }
        finally
        {
            if (impUser.bImpersonating)
            {
                impUser.undoImpersonation();
            }
        }

        return response;
    }

    /// <summary>
    ///     Used by monitoring page to start monitoring Service.
    /// </summary>
    /// <param name="request">FormItStartMonitoringJSONRequest</param>
    /// <returns>FormItStartMonitoringJSONResponse</returns>
    public FormItStartMonitoringJSONResponse FormItStartMonitoringJSON(
        FormItStartMonitoringJSONRequest request)
    {
        FormItStartMonitoringJSONResponse response = new FormItStartMonitoringJSONResponse();
        response.ResultInfo = new ResultInfo();
        DebugOut doError = new DebugOut();

        try
        {
            Settings settings = new Settings();
            // A new GUID is registered as a monitoring task and returned.
            // FormItGetMonitoringLogJSON and FormItStopMonitoringJSON later use it to find the log
            // file FormItWindowsService-<GUID>.log in Data\Logs. No credential check is made.
            string guid = Guid.NewGuid().ToString();
            settings.SetMonitoringTaskValue(guid, "GUID", guid);
            response.GUID = guid;

            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
        }
        catch (Exception ex)
        {
            doError.LogError("FormItStartMonitoringJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Returns monitoring log and delete log files older than 30 minutes.
    /// </summary>
    /// <param name="request">FormItGetMonitoringLogJSONRequest</param>
    /// <returns>FormItGetMonitoringLogJSONResponse</returns>
    public FormItGetMonitoringLogJSONResponse FormItGetMonitoringLogJSON(
        FormItGetMonitoringLogJSONRequest request)
    {
        FormItGetMonitoringLogJSONResponse response = new FormItGetMonitoringLogJSONResponse();
        response.ResultInfo = new ResultInfo();
        DebugOut doError = new DebugOut();
        int iCount = 0;

        try
        {
            Settings settings = new Settings();
            ServiceSettings ssSSettings = settings.GetService("");

            FileStream fsTempStream = null;
            StreamReader srTempReader = null;

            string strLogDirectory = settings.GetBaseDataDirectory() + @"\Data\Logs\";
            response.Log = "";
            // The GUID comes from the client, so the log path has to resolve inside the logs
            // folder before the file is opened.
            if (IsPathInDirectory(strLogDirectory + "FormItWindowsService-" + request.GUID + ".log", strLogDirectory) &&
                File.Exists(strLogDirectory + "FormItWindowsService-" + request.GUID + ".log"))
            {
                fsTempStream = new FileStream(
                    strLogDirectory + "FormItWindowsService-" + request.GUID + ".log", FileMode.Open,
                    FileAccess.Read);
                srTempReader = new StreamReader(fsTempStream);
                // The file is read whole and then deleted, so the next poll sees only text written
                // to a new file after this one.
                response.Log = srTempReader.ReadToEnd();
                srTempReader.Close();
                fsTempStream.Close();
                File.Delete(strLogDirectory + "FormItWindowsService-" + request.GUID + ".log");
            }

            // Housekeeping runs on every poll: any task whose log file was last accessed more than
            // 30 minutes ago loses both its task entry and its file. Tasks without a log file are
            // left alone.
            ArrayList alMonitoringTasks = settings.GetAllMonitoringTasks();
            iCount = 0;
            for (; iCount <= alMonitoringTasks.Count - 1; iCount++)
            {
                string strTempLogFile = strLogDirectory + "FormItWindowsService-" + ((MonitoringTask)alMonitoringTasks[iCount]).strGUID + ".log";
                if (File.Exists(strTempLogFile))
                {
                    FileInfo fiTemp = new FileInfo(strTempLogFile);
                    // A file last accessed 31 minutes ago falls before the cutoff and is removed;
                    // one accessed 29 minutes ago is kept.
                    if (fiTemp.LastAccessTime < DateTime.Now.Subtract(new TimeSpan(0, 30, 0)))
                    {
                        settings.DeleteMonitoringTask(((MonitoringTask)alMonitoringTasks[iCount]).strGUID);
                        File.Delete(strTempLogFile);
                    }
                }
            }

            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
        }
        catch (Exception ex)
        {
            doError.LogError("FormItGetMonitoringLogJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Used by monitoring page to stop monitoring Service.
    /// </summary>
    /// <param name="request">FormItStopMonitoringJSONRequest</param>
    /// <returns>FormItStopMonitoringJSONResponse</returns>
    public FormItStopMonitoringJSONResponse FormItStopMonitoringJSON(
        FormItStopMonitoringJSONRequest request)
    {
        FormItStopMonitoringJSONResponse response = new FormItStopMonitoringJSONResponse();
        response.ResultInfo = new ResultInfo();
        DebugOut doError = new DebugOut();

        try
        {
            Settings settings = new Settings();
            ServiceSettings ssSSettings = settings.GetService("");
            // The task entry is removed first. The log file is deleted only when its path, built
            // from the client's GUID, stays inside the logs folder.
            settings.DeleteMonitoringTask(request.GUID);
            string strLogDirectory = settings.GetBaseDataDirectory() + @"\Data\Logs\";
            string strLogFile = strLogDirectory + "FormItWindowsService-" + request.GUID + ".log";
            if (IsPathInDirectory(strLogFile, strLogDirectory))
            {
                File.Delete(strLogFile);
            }

            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
        }
        catch (Exception ex)
        {
            doError.LogError("FormItStopMonitoringJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Used by monitoring page to send logs to configured email.
    /// </summary>
    /// <param name="request">FormItServiceMonitorSendEmailJSONRequest</param>
    /// <returns>FormItServiceMonitorSendEmailJSONResponse</returns>
    public FormItServiceMonitorSendEmailJSONResponse FormItServiceMonitorSendEmailJSON(
        FormItServiceMonitorSendEmailJSONRequest request)
    {
        FormItServiceMonitorSendEmailJSONResponse response = new FormItServiceMonitorSendEmailJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();
        DebugOut doError = new DebugOut();
        int iCount = 0;

        char[] delimiter = new char[] { ';' };

        MailMessage mMailMessage = new MailMessage();
        try
        {
            // Success is set first and overwritten by each later failure, so the last failing step
            // decides what the client sees.
            response.ResultInfo.ResultCode = "0";
            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");

            Settings settings = new Settings();
            GeneralSettings generalSettings = settings.GetGeneral("");

            // General settings are read before the credential check. An unauthenticated caller
            // gets the authentication failure and nothing is sent.
            if (!IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                response.ResultInfo = ri;
            }
            else if (!String.IsNullOrEmpty(generalSettings.strSMTPServer))
            {
                if (request.To.Length > 0 && request.From.Length > 0)
                {
                    SmtpClient scMailClient = new SmtpClient();
                    // The stored server may carry a port as "host:port": "host:587" gives Host
                    // "host" and Port 587, while a plain host keeps SmtpClient's default port. A
                    // port that is not a number throws into the outer catch.
                    if (generalSettings.strSMTPServer.Contains(":"))
                    {
                        string[] arrSMTPValues = generalSettings.strSMTPServer.Split(':');

                        scMailClient.Host = arrSMTPValues[0];
                        scMailClient.Port = Convert.ToInt32(arrSMTPValues[1]);
                    }
                    else
                    {
                        scMailClient.Host = generalSettings.strSMTPServer;
                    }
                    // SMTPUseSSL is stored as text and parsed here. Credentials are always set
                    // from the stored user and password.
                    scMailClient.EnableSsl = Convert.ToBoolean(generalSettings.strSMTPUseSSL);
                    scMailClient.Credentials = new System.Net.NetworkCredential(generalSettings.strSMTPUser,
                        generalSettings.strSMTPPassword);


                    if (request.To.Length > 0)
                    {
                        // Recipients are split on ';' and every space inside each part is removed,
                        // so two addresses separated by "; " become two recipients. A bad address
                        // records an error, but the remaining ones are still added.
                        string[] strAddress = request.To.Split(delimiter);
                        iCount = 0;
                        for (; iCount <= strAddress.Length - 1; iCount++)
                        {
                            try
                            {
                                if (strAddress[iCount].Replace(" ", "").Length > 0)
                                {
                                    mMailMessage.To.Add(new MailAddress(strAddress[iCount].Replace(" ", "")));
                                }
                            }
                            catch (Exception ex)
                            {
                                response.ResultInfo.ResultCode = "-5";
                                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcToAddrMsg") + ex.Message;
                            }
                        }
                    }
                    else
                    {
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcToAddrMissingMsg");
                    }
                    if (request.From.Length > 0)
                    {
                        try
                        {
                            mMailMessage.From = new MailAddress(request.From);
                        }
                        catch (Exception ex)
                        {
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcFromAddrMsg") + ex.Message;
                        }
                    }
                    else
                    {
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcFromAddrMissingMsg");
                    }
                    // The body is the client's log text, sent as HTML under the localized log
                    // subject.
                    mMailMessage.Subject = rsMgr.GetText("FormItSvcFormItLogSubject");

                    mMailMessage.IsBodyHtml = true;

                    mMailMessage.Body = request.Log;
                    // The message is sent even if an address step failed above. A send failure
                    // replaces the message with the SMTP exception text.
                    try
                    {
                        scMailClient.Send(mMailMessage);
                    }
                    catch (Exception ex)
                    {
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                        response.ResultInfo.ResultMessage = ex.Message;
                    }
                    mMailMessage.Dispose();
                }
                else
                {
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcToFromReqMsg");
                }
            }
            else
            {
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSMTPEmptyMsg");
            }
        }
        catch (Exception ex)
        {
            doError.LogError("FormItServiceMonitorSendEmailJSON - FormItService.cs - Error Caught:" + ex.Message,
                "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    #endregion

    #region Form Setup

    /// <summary>
    ///     Gets all templates.
    /// </summary>
    /// <param name="request">FormItGetAllTemplatesJSONRequest</param>
    /// <returns>FormItGetAllTemplatesJSONResponse</returns>
    public FormItGetAllTemplatesJSONResponse FormItGetAllTemplatesJSON(
        FormItGetAllTemplatesJSONRequest request)
    {
        FormItGetAllTemplatesJSONResponse response = new FormItGetAllTemplatesJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        int iCount = 0;
        int iCount1 = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                CMSWord words = new CMSWord();
                // The template registry is first brought in line with the files in Data\Templates,
                // then read again for the response.
                ArrayList alExistingTemplates = settings.GetAllTemplates("");
                // OfficeInstalled is always reported as true.
                response.OfficeInstalled = true;

                DirectoryInfo diTemplateFolder = new DirectoryInfo(settings.GetBaseDataDirectory() + @"\Data\Templates\");
                FileInfo[] fTemplateFiles = diTemplateFolder.GetFiles();
                for (iCount = 0; iCount <= fTemplateFiles.Length - 1; iCount++)
                {
                    bool bExists = false;
                    string strFile = fTemplateFiles[iCount].Name;
                    // Only .doc, .docx and .pdf files count, by extension in any case. An
                    // unregistered file gets a new GUID, with its file name as name and
                    // description and its lowercased extension as type, so "Order.DOCX" gets type
                    // "docx".
                    if (strFile.ToLower().EndsWith(".doc") || strFile.ToLower().EndsWith(".docx") || strFile.ToLower().EndsWith(".pdf"))
                    {
                        for (iCount1 = 0; iCount1 <= alExistingTemplates.Count - 1; iCount1++)
                        {
                            // Files are matched to entries by exact, case-sensitive file name.
                            if (((TemplateSettings)alExistingTemplates[iCount1]).strFile == strFile)
                            {
                                bExists = true;
                                break;
                            }
                        }
                        if (!bExists)
                        {
                            string strGUID = Guid.NewGuid().ToString();
                            settings.SetTemplateValue(strGUID, "Name", strFile);
                            settings.SetTemplateValue(strGUID, "Description", strFile);
                            settings.SetTemplateValue(strGUID, "Type", strFile.ToLower().Split('.').Last());
                            settings.SetTemplateValue(strGUID, "File", strFile);
                        }
                    }
                }
                // Entries whose file no longer exists are deleted. This pass walks the list read
                // before new files were registered, so those new entries are not checked.
                iCount = 0;
                for (; iCount <= alExistingTemplates.Count - 1; iCount++)
                {
                    string strTemplateFullPath = settings.GetBaseDataDirectory() + @"\Data\Templates\" +
                                                 ((TemplateSettings)alExistingTemplates[iCount]).strFile;
                    if (!File.Exists(strTemplateFullPath))
                    {
                        settings.DeleteTemplate(((TemplateSettings)alExistingTemplates[iCount]).strGUID);
                    }
                }
                // Reading again picks up both the additions and the deletions made above.
                alExistingTemplates = settings.GetAllTemplates("");
                response.TSettings = new TemplateSettings[alExistingTemplates.Count];
                iCount = 0;
                for (; iCount <= alExistingTemplates.Count - 1; iCount++)
                {
                    response.TSettings[iCount] = (TemplateSettings)alExistingTemplates[iCount];
                }
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetAllTemplatesJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Saves or modify template.
    /// </summary>
    /// <param name="request">FormItSaveTemplateJSONRequest</param>
    /// <returns>FormItSaveTemplateJSONResponse</returns>
    public FormItSaveTemplateJSONResponse FormItSaveTemplateJSON(FormItSaveTemplateJSONRequest request)
    {
        FormItSaveTemplateJSONResponse response = new FormItSaveTemplateJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // Action "Modify" rewrites an existing entry, "Copy" duplicates the template file
                // under a free name and registers the copy, and any other action registers a new
                // entry for the given file name.
                if (request.Action == "Modify")
                {
                    settings.SetTemplateValue(request.GUID, "Name", request.Name);
                    settings.SetTemplateValue(request.GUID, "Description", request.Description);
                    // Type is the text after the last dot of the file name, so "form.v2.pdf" gives
                    // "pdf", and a name without a dot gives the whole name.
                    settings.SetTemplateValue(request.GUID, "Type", request.File.Split('.').Last());
                    settings.SetTemplateValue(request.GUID, "File", request.File);
                }
                else if (request.Action == "Copy")
                {
                    string strGUID = Guid.NewGuid().ToString();

                    string strDirectory = settings.GetBaseDataDirectory() + @"\Data\Templates\";

                    string strFileName = request.File;
                    bool bIsFree = false;
                    int iCount = 0;
                    // The copy loop tries names until one is free. From "a.docx" the first clash,
                    // the source itself, gives "a - Copy.docx". Further clashes append to the
                    // current name, giving "a - Copy (2).docx" and then "a - Copy (2) (3).docx".
                    while (!bIsFree)
                    {
                        if (!File.Exists(strDirectory + strFileName))
                        {
                            // The source is always request.File; only the target name changes
                            // between tries.
                            File.Copy(strDirectory + request.File, strDirectory + strFileName);
                            bIsFree = true;
                            break;
                        }
                        else
                        {
                            iCount++;
                            if (iCount == 1)
                            {
                                strFileName = Path.GetFileNameWithoutExtension(strFileName) + " - Copy." + strFileName.Split('.').Last();
                            }
                            else
                            {
                                strFileName = Path.GetFileNameWithoutExtension(strFileName) + " (" + iCount + ")." + strFileName.Split('.').Last();
                            }
                        }
                    }
                    settings.SetTemplateValue(strGUID, "Name", request.Name);
                    settings.SetTemplateValue(strGUID, "Description", request.Description);
                    settings.SetTemplateValue(strGUID, "Type", strFileName.Split('.').Last());
                    settings.SetTemplateValue(strGUID, "File", strFileName);
                }
                else
                {
                    string strGUID = Guid.NewGuid().ToString();
                    settings.SetTemplateValue(strGUID, "Name", request.Name);
                    settings.SetTemplateValue(strGUID, "Description", request.Description);
                    settings.SetTemplateValue(strGUID, "Type", request.File.Split('.').Last());
                    settings.SetTemplateValue(strGUID, "File", request.File);
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItSaveTemplateJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Delete template.
    /// </summary>
    /// <param name="request">FormItDeleteTemplateJSONRequest</param>
    /// <returns>FormItDeleteTemplateJSONResponse</returns>
    public FormItDeleteTemplateJSONResponse FormItDeleteTemplateJSON(
        FormItDeleteTemplateJSONRequest request)
    {
        FormItDeleteTemplateJSONResponse response = new FormItDeleteTemplateJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The file name is read before the entry is deleted, because it cannot be looked
                // up afterwards. The file is removed only when the entry delete succeeded.
                string strFileName = settings.GetTemplate(request.GUID, "").strFile;
                if (settings.DeleteTemplate(request.GUID))
                {
                    if (strFileName.Length > 0)
                    {
                        File.Delete(settings.GetBaseDataDirectory() + @"\Data\Templates\" + strFileName);
                    }
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                }
                else
                {
                    // Code "50" marks a settings delete that reported failure, kept apart from the
                    // "-5" used for exceptions.
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcErrorDeletingTemplateDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcErrorDeletingMsg");
                }
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItDeleteTemplateJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    #endregion

    #region Form Submissions

    /// <summary>
    ///     Gets list of web forms
    /// </summary>
    /// <param name="request">FormItGetWebFormListJSONRequest</param>
    /// <returns>FormItGetWebFormListJSONResponse</returns>
    public FormItGetWebFormListJSONResponse FormItGetWebFormListJSON(
        FormItGetWebFormListJSONRequest request)
    {
        FormItGetWebFormListJSONResponse response = new FormItGetWebFormListJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                DirectoryInfo diSubmissionsFolder =
                    new DirectoryInfo(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\");
                // Each subfolder of Data\Configuration Data is one web form, and its folder name
                // is returned as the form name.
                DirectoryInfo[] dWebForms = diSubmissionsFolder.GetDirectories();
                response.WebFormList = new string[dWebForms.Length];
                for (int i = 0; i <= dWebForms.Length - 1; i++)
                {
                    response.WebFormList[i] = dWebForms[i].Name;
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetWebFormListJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Returns all settings for form submissions
    /// </summary>
    /// <param name="request">FormItGetAllFormSubmissionsJSONRequest</param>
    /// <returns>FormItGetAllFormSubmissionsJSONResponse</returns>
    public FormItGetAllFormSubmissionsJSONResponse FormItGetAllFormSubmissionsJSON(
        FormItGetAllFormSubmissionsJSONRequest request)
    {
        FormItGetAllFormSubmissionsJSONResponse response = new FormItGetAllFormSubmissionsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();
        int iCount = 0;
        int iCount2 = 0;
        int iCount3 = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The four response arrays run in parallel, one slot per stored form submission in
                // the order GetAllFormSubmissions returns them.
                ArrayList alFormSubmissions = settings.GetAllFormSubmissions("");
                response.FSSettings = new FormSubmissionSettings[alFormSubmissions.Count];
                response.FieldMapping = new object[alFormSubmissions.Count][][];
                response.FieldGroupMapping = new FieldGroup[alFormSubmissions.Count][];
                response.Barcodes = new object[alFormSubmissions.Count][][];
                iCount = 0;
                for (; iCount <= alFormSubmissions.Count - 1; iCount++)
                {
                    FormSubmissionSettings fsCurrent = (FormSubmissionSettings)alFormSubmissions[iCount];
                    // Conversion is stored as "key*|*value" pairs joined by "*&*", and keys match
                    // in any case. "Convert*|*true*&*Type*|*tiff*&*DPI*|*300" sets strConversion
                    // to "true", strConversionType to "tiff" and strConversionDPI to "300".
                    if (fsCurrent.strConversion.Length > 0)
                    {
                        string[] arrConversion = fsCurrent.strConversion.Split(new[] { "*&*" }, StringSplitOptions.None);
                        iCount2 = 0;
                        for (; iCount2 <= arrConversion.Length - 1; iCount2++)
                        {
                            string[] arrConversionItem = arrConversion[iCount2].Split(new[] { "*|*" }, StringSplitOptions.None);
                            if (arrConversionItem[0].ToLower() == "convert")
                            {
                                fsCurrent.strConversion = arrConversionItem[1];
                            }
                            if (arrConversionItem[0].ToLower() == "type")
                            {
                                fsCurrent.strConversionType = arrConversionItem[1];
                            }
                            if (arrConversionItem[0].ToLower() == "dpi")
                            {
                                fsCurrent.strConversionDPI = arrConversionItem[1];
                            }
                            if (arrConversionItem[0].ToLower() == "color")
                            {
                                fsCurrent.strConversionColor = arrConversionItem[1];
                            }
                        }
                    }
                    response.FSSettings[iCount] = fsCurrent;
                    if (fsCurrent.strFieldMapping.Length > 0)
                    {
                        // Field mapping entries are joined by "*&*" and each entry's parts by
                        // "*|*", keeping empty parts. "A*|*1*|*X*&*B*|*2*|*" becomes the rows
                        // A,1,X and B,2,"". FormItSaveFormSubmissionJSON writes this format.
                        string[] arrMapping = fsCurrent.strFieldMapping.Split(new[] { "*&*" }, StringSplitOptions.None);
                        response.FieldMapping[iCount] = new object[arrMapping.Length][];
                        iCount2 = 0;
                        for (; iCount2 <= arrMapping.Length - 1; iCount2++)
                        {
                            string[] arrMappingItem = arrMapping[iCount2].Split(new[] { "*|*" }, StringSplitOptions.None);
                            response.FieldMapping[iCount][iCount2] = new object[arrMappingItem.Length];
                            iCount3 = 0;
                            for (; iCount3 <= arrMappingItem.Length - 1; iCount3++)
                            {
                                response.FieldMapping[iCount][iCount2][iCount3] = arrMappingItem[iCount3];
                            }
                        }
                    }
                    else
                    {
                        response.FieldMapping[iCount] = new object[0][];
                    }
                    if (fsCurrent.strFieldGroupMapping.Length > 0)
                    {
                        // Field groups are separated by "*^*". Inside a group the first "*&*" part
                        // is the header "name*|*id" and each further part is
                        // "field*|*fieldID*|*mapName", so "G*|*7*&*F*|*1*|*M" gives group G with
                        // ID 7 and one MapField F, 1, M.
                        string[] arrGroups = fsCurrent.strFieldGroupMapping.Split(new[] { "*^*" }, StringSplitOptions.None);
                        response.FieldGroupMapping[iCount] = new FieldGroup[arrGroups.Length];
                        for (int iCount1 = 0; iCount1 < arrGroups.Length; iCount1++)
                        {
                            string[] arrGroup = arrGroups[iCount1].Split(new[] { "*&*" }, StringSplitOptions.None);
                            string[] arrGroupItems = arrGroup[0].Split(new[] { "*|*" }, StringSplitOptions.None);
                            response.FieldGroupMapping[iCount][iCount1] = new FieldGroup();
                            response.FieldGroupMapping[iCount][iCount1].FieldGroupName = arrGroupItems[0];
                            response.FieldGroupMapping[iCount][iCount1].FieldGroupID = arrGroupItems[1];
                            // The MapFields array holds one slot per part after the header, so a
                            // group with only its header gets an empty array.
                            response.FieldGroupMapping[iCount][iCount1].MapFields = new FieldGroup.MapField[arrGroup.Length - 1];

                            iCount2 = 1;
                            for (; iCount2 < arrGroup.Length; iCount2++)
                            {
                                string[] arrField = arrGroup[iCount2].Split(new[] { "*|*" }, StringSplitOptions.None);
                                response.FieldGroupMapping[iCount][iCount1]
                                    .MapFields[iCount2 - 1] = new FieldGroup.MapField();
                                response.FieldGroupMapping[iCount][iCount1]
                                    .MapFields[iCount2 - 1].FieldName = arrField[0];
                                response.FieldGroupMapping[iCount][iCount1]
                                    .MapFields[iCount2 - 1].FieldID = arrField[1];
                                response.FieldGroupMapping[iCount][iCount1]
                                    .MapFields[iCount2 - 1].MapFieldName = arrField[2];
                            }
                        }
                    }
                    else
                    {
                        // Unlike the other mappings, a submission without field groups gets null
                        // here instead of an empty array.
                        response.FieldGroupMapping[iCount] = null;
                    }
                    // Barcodes use the same two-level format as the field mapping.
                    if (fsCurrent.strBarcodes.Length > 0)
                    {
                        string[] arrMapping = fsCurrent.strBarcodes.Split(new[] { "*&*" }, StringSplitOptions.None);
                        response.Barcodes[iCount] = new object[arrMapping.Length][];
                        iCount2 = 0;
                        for (; iCount2 <= arrMapping.Length - 1; iCount2++)
                        {
                            string[] arrMappingItem = arrMapping[iCount2].Split(new[] { "*|*" }, StringSplitOptions.None);
                            response.Barcodes[iCount][iCount2] = new object[arrMappingItem.Length];
                            iCount3 = 0;
                            for (; iCount3 <= arrMappingItem.Length - 1; iCount3++)
                            {
                                response.Barcodes[iCount][iCount2][iCount3] = arrMappingItem[iCount3];
                            }
                        }
                    }
                    else
                    {
                        response.Barcodes[iCount] = new object[0][];
                    }
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetAllFormSubmissionsJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Saves Form Submission Setting.
    /// </summary>
    /// <param name="request">FormItSaveFormSubmissionJSONRequest</param>
    /// <returns>FormItSaveFormSubmissionJSONResponse</returns>
    public FormItSaveFormSubmissionJSONResponse FormItSaveFormSubmissionJSON(
        FormItSaveFormSubmissionJSONRequest request)
    {
        FormItSaveFormSubmissionJSONResponse response = new FormItSaveFormSubmissionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                string strGUID = "";
                // Add creates a new GUID and Modify reuses request.GUID; both then write every
                // field from the request. Copy clones a stored submission under a new GUID, taking
                // only name and description from the request. Any other action writes nothing but
                // still reports success.
                if (request.Action == "Add" || request.Action == "Modify")
                {
                    if (request.Action == "Modify")
                    {
                        strGUID = request.GUID;
                    }
                    else
                    {
                        strGUID = Guid.NewGuid().ToString();
                    }
                    settings.SetFormSubmissionValue(strGUID, "Name", request.Name);
                    settings.SetFormSubmissionValue(strGUID, "Description", request.Description);
                    settings.SetFormSubmissionValue(strGUID, "TemplateGUID", request.TemplateGUID);
                    settings.SetFormSubmissionValue(strGUID, "WebForm", request.WebForm);
                    settings.SetFormSubmissionValue(strGUID, "CleanOutput", request.CleanOutput);
                    string strConversion = "";
                    // Conversion is packed in the format the get method unpacks. Enabled with type
                    // "pdf" gives "Convert*|*true*&*Type*|*pdf"; type "tiff" in any case adds
                    // "*&*DPI*|*<dpi>*&*Color*|*<color>"; disabled gives "Convert*|*false".
                    if (Convert.ToBoolean(request.Conversion))
                    {
                        strConversion = "Convert*|*true" + "*&*" + "Type*|*" + request.ConversionType;
                        if (request.ConversionType.ToLower() == "tiff")
                        {
                            strConversion += "*&*" + "DPI*|*" + request.ConversionDPI + "*&*" + "Color*|*" +
                                             request.ConversionColor;
                        }
                    }
                    else
                    {
                        strConversion = "Convert*|*false";
                    }
                    settings.SetFormSubmissionValue(strGUID, "Conversion", strConversion);
                    settings.SetFormSubmissionValue(strGUID, "OutputFileName", request.OutputFileName);
                    settings.SetFormSubmissionValue(strGUID, "FortisAction", request.FortisAction);
                    settings.SetFormSubmissionValue(strGUID, "DatabaseGUID", request.DatabaseGUID);
                    settings.SetFormSubmissionValue(strGUID, "DocTypeGUID", request.DocTypeGUID);
                    settings.SetFormSubmissionValue(strGUID, "StartFolderGUID", request.StartFolderGUID);
                    settings.SetFormSubmissionValue(strGUID, "AdditionalFolderPath", request.AdditionalFolderPath);
                    string strFieldMapping = "";
                    // Each field mapping entry has to be an object[] of at least three items.
                    // Items 0, 1 and 2 are joined with "*|*" and entries with "*&*", and any
                    // further items are dropped.
                    for (int iCount = 0; iCount <= request.FieldMapping.Length - 1; iCount++)
                    {
                        if (strFieldMapping.Length > 0)
                        {
                            strFieldMapping += "*&*";
                        }
                        strFieldMapping += ((object[])((object[])request.FieldMapping)[iCount])[0] + "*|*" +
                                           ((object[])((object[])request.FieldMapping)[iCount])[1] + "*|*" +
                                           ((object[])((object[])request.FieldMapping)[iCount])[2];
                    }
                    settings.SetFormSubmissionValue(strGUID, "FieldMapping", strFieldMapping);
                    string strFieldGroupMapping = "";
                    // Groups are joined with "*^*". Each starts with "name*|*id" and appends
                    // "*&*field*|*id*|*map" per field; the length test before "*&*" is always true
                    // after the header, so every field gets its separator.
                    foreach (FieldGroup mapGroup in request.FieldGroupMapping)
                    {
                        FieldGroup fgCheckGroup = mapGroup;
                        if (strFieldGroupMapping.Length > 0)
                        {
                            strFieldGroupMapping += "*^*";
                        }
                        strFieldGroupMapping += fgCheckGroup.FieldGroupName + "*|*" + fgCheckGroup.FieldGroupID;

                        FieldGroup.MapField[] arrFields = fgCheckGroup.MapFields;
                        for (int iCount = 0; iCount < arrFields.Length; iCount++)
                        {
                            if (strFieldGroupMapping.Length > 0)
                            {
                                strFieldGroupMapping += "*&*";
                            }
                            strFieldGroupMapping += arrFields[iCount].FieldName + "*|*" + arrFields[iCount].FieldID +
                                                    "*|*" + arrFields[iCount].MapFieldName;
                        }
                    }
                    settings.SetFormSubmissionValue(strGUID, "FieldGroupMapping", strFieldGroupMapping);
                    settings.SetFormSubmissionValue(strGUID, "EmailTo", request.EmailTo);
                    settings.SetFormSubmissionValue(strGUID, "EmailFrom", request.EmailFrom);
                    settings.SetFormSubmissionValue(strGUID, "EmailCC", request.EmailCC);
                    settings.SetFormSubmissionValue(strGUID, "EmailBCC", request.EmailBCC);
                    settings.SetFormSubmissionValue(strGUID, "EmailSubject", request.EmailSubject);
                    settings.SetFormSubmissionValue(strGUID, "EmailBody", request.EmailBody);
                    settings.SetFormSubmissionValue(strGUID, "EmailAttachments", request.EmailAttachments);
                    string strBarcodes = "";
                    // Barcodes are packed exactly like field mappings, three items per entry.
                    for (int iCount = 0; iCount <= request.Barcodes.Length - 1; iCount++)
                    {
                        if (strBarcodes.Length > 0)
                        {
                            strBarcodes += "*&*";
                        }
                        strBarcodes += ((object[])((object[])request.Barcodes)[iCount])[0] + "*|*" +
                                       ((object[])((object[])request.Barcodes)[iCount])[1] + "*|*" +
                                       ((object[])((object[])request.Barcodes)[iCount])[2];
                    }
                    settings.SetFormSubmissionValue(strGUID, "Barcodes", strBarcodes);
                }
                else if (request.Action == "Copy")
                {
                    // The source's stored strings are copied verbatim, including the packed
                    // conversion and mapping values, so no repacking is needed.
                    FormSubmissionSettings fsCopyFrom = settings.GetFormSubmission(request.GUID, "");
                    strGUID = Guid.NewGuid().ToString();
                    settings.SetFormSubmissionValue(strGUID, "Name", request.Name);
                    settings.SetFormSubmissionValue(strGUID, "Description", request.Description);
                    settings.SetFormSubmissionValue(strGUID, "TemplateGUID", fsCopyFrom.strTemplateGUID);
                    settings.SetFormSubmissionValue(strGUID, "WebForm", fsCopyFrom.strWebForm);
                    settings.SetFormSubmissionValue(strGUID, "CleanOutput", fsCopyFrom.strCleanOutput);
                    settings.SetFormSubmissionValue(strGUID, "Conversion", fsCopyFrom.strConversion);
                    settings.SetFormSubmissionValue(strGUID, "OutputFileName", fsCopyFrom.strOutputFileName);
                    settings.SetFormSubmissionValue(strGUID, "FortisAction", fsCopyFrom.strFortisAction);
                    settings.SetFormSubmissionValue(strGUID, "DatabaseGUID", fsCopyFrom.strDatabaseGUID);
                    settings.SetFormSubmissionValue(strGUID, "DocTypeGUID", fsCopyFrom.strDocTypeGUID);
                    settings.SetFormSubmissionValue(strGUID, "StartFolderGUID", fsCopyFrom.strStartFolderGUID);
                    settings.SetFormSubmissionValue(strGUID, "AdditionalFolderPath", fsCopyFrom.strAdditionalFolderPath);
                    settings.SetFormSubmissionValue(strGUID, "FieldMapping", fsCopyFrom.strFieldMapping);
                    settings.SetFormSubmissionValue(strGUID, "FieldGroupMapping", fsCopyFrom.strFieldGroupMapping);
                    settings.SetFormSubmissionValue(strGUID, "EmailTo", fsCopyFrom.strEmailTo);
                    settings.SetFormSubmissionValue(strGUID, "EmailFrom", fsCopyFrom.strEmailFrom);
                    settings.SetFormSubmissionValue(strGUID, "EmailCC", fsCopyFrom.strEmailCC);
                    settings.SetFormSubmissionValue(strGUID, "EmailBCC", fsCopyFrom.strEmailBCC);
                    settings.SetFormSubmissionValue(strGUID, "EmailSubject", fsCopyFrom.strEmailSubject);
                    settings.SetFormSubmissionValue(strGUID, "EmailBody", fsCopyFrom.strEmailBody);
                    settings.SetFormSubmissionValue(strGUID, "EmailAttachments", fsCopyFrom.strEmailAttachments);
                    settings.SetFormSubmissionValue(strGUID, "Barcodes", fsCopyFrom.strBarcodes);
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItSaveFormSubmissionJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Deletes form submission.
    /// </summary>
    /// <param name="request">FormItDeleteFormSubmissionJSONRequest</param>
    /// <returns>FormItDeleteFormSubmissionJSONResponse</returns>
    public FormItDeleteFormSubmissionJSONResponse FormItDeleteFormSubmissionJSON(
        FormItDeleteFormSubmissionJSONRequest request)
    {
        FormItDeleteFormSubmissionJSONResponse response = new FormItDeleteFormSubmissionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();

                // Only the settings entry is removed; submission data under Configuration Data is
                // not touched here.
                if (settings.DeleteFormSubmission(request.GUID))
                {
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                }
                else
                {
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcErrorDeletingFormSubmissionDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcErrorDeletingMsg");
                }
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItDeleteFormSubmissionJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    #endregion

    #region Mapping Options

    /// <summary>
    ///     Returns all fields for all templates
    /// </summary>
    /// <param name="request">FormItGetAllTemplateFieldsJSONRequest</param>
    /// <returns>FormItGetAllTemplateFieldsJSONResponse</returns>
    public FormItGetAllTemplateFieldsJSONResponse FormItGetAllTemplateFieldsJSON(
        FormItGetAllTemplateFieldsJSONRequest request)
    {
        FormItGetAllTemplateFieldsJSONResponse response = new FormItGetAllTemplateFieldsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        int iCount = 0;
        int iCount2 = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                // The monitoring task list is read once and passed to each field reader call
                // below.
                ArrayList alMonitoringTasks = settings.GetAllMonitoringTasks();
                ArrayList alTemplates = settings.GetAllTemplates("");
                response.TemplateFields = new TemplateFieldList[alTemplates.Count];
                iCount = 0;
                for (; iCount <= alTemplates.Count - 1; iCount++)
                {
                    ArrayList alTFields = new ArrayList();
                    response.TemplateFields[iCount] = new TemplateFieldList();
                    response.TemplateFields[iCount].strTemplateGUID =
                        ((TemplateSettings)alTemplates[iCount]).strGUID;
                    response.TemplateFields[iCount].strTemplateType =
                        ((TemplateSettings)alTemplates[iCount]).strType;
                    // Templates of type "pdf" in any case are read with CPDF. Every other type
                    // goes to CMSWord, so a type that is neither is also handed to the Word
                    // reader.
                    if (response.TemplateFields[iCount].strTemplateType.ToLower() == "pdf")
                    {
                        CPDF pdf = new CPDF();
                        pdf.strPDFTemplatePath = settings.GetBaseDataDirectory() + @"\Data\Templates\" +
                                                 ((TemplateSettings)alTemplates[iCount]).strFile;
                        alTFields = pdf.GetPDFFormFieldList(alMonitoringTasks);
                    }
                    else
                    {
                        CMSWord word = new CMSWord();
                        word.objWordTemplatePath = settings.GetBaseDataDirectory() + @"\Data\Templates\" +
                                                   ((TemplateSettings)alTemplates[iCount]).strFile;
                        alTFields = word.GetWordFormFieldList(alMonitoringTasks);
                    }
                    // One TemplateFieldList is made per registered template, in registry order,
                    // and each field is stored by its ToString value.
                    response.TemplateFields[iCount].arrTemplateFields =
                        new TemplateFieldList.TemplateField[alTFields.Count];
                    iCount2 = 0;
                    for (; iCount2 <= alTFields.Count - 1; iCount2++)
                    {
                        response.TemplateFields[iCount].arrTemplateFields[iCount2] =
                            new TemplateFieldList.TemplateField();
                        response.TemplateFields[iCount].arrTemplateFields[iCount2].strFieldName =
                            alTFields[iCount2].ToString();
                    }
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetAllTemplateFieldsJSON - FormItService.cs - Error Caught:" + ex.Message,
                "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Returns all the web form fields for all web forms.
    /// </summary>
    /// <param name="request">FormItGetAllWebFormFieldsJSONRequest</param>
    /// <returns>FormItGetAllWebFormFieldsJSONResponse</returns>
    public FormItGetAllWebFormFieldsJSONResponse FormItGetAllWebFormFieldsJSON(
        FormItGetAllWebFormFieldsJSONRequest request)
    {
        FormItGetAllWebFormFieldsJSONResponse response = new FormItGetAllWebFormFieldsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        int iCount = 0;
        int iCount2 = 0;
        int iCount3 = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                XMLParse xmlUtil = new XMLParse();

                DirectoryInfo diSubmissionsFolder =
                    new DirectoryInfo(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\");
                DirectoryInfo[] dWebForms = diSubmissionsFolder.GetDirectories();

                ArrayList alWebForms = new ArrayList();

                iCount = 0;
                // For each web form folder, every submission subfolder is read from
                // "<sub>\<sub>.xml" when that file exists, and the union of field names over all
                // submissions is kept.
                for (; iCount <= dWebForms.Length - 1; iCount++)
                {
                    WebFormFieldList wffWebFormFields = new WebFormFieldList();
                    wffWebFormFields.strWebFormName = dWebForms[iCount].Name;

                    DirectoryInfo diFormDataFolder =
                        new DirectoryInfo(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\" +
                                          dWebForms[iCount].Name);
                    DirectoryInfo[] dDirs = diFormDataFolder.GetDirectories();
                    ArrayList alFields = new ArrayList();
                    iCount2 = 0;
                    for (; iCount2 <= dDirs.Length - 1; iCount2++)
                    {
                        ArrayList alFormValues = new ArrayList();
                        ArrayList alFieldValuesRadioCheck = new ArrayList();
                        ArrayList alFormFields = new ArrayList();
                        string strFile = dDirs[iCount2].FullName + @"\" + dDirs[iCount2].Name + ".xml";
                        if (File.Exists(strFile))
                        {
                            // Only the first list that GetXML fills is collected here, as field
                            // names; the other two are filled and discarded.
                            xmlUtil.GetXML(strFile, ref alFormValues, ref alFieldValuesRadioCheck, ref alFormFields);
                            iCount3 = 0;
                            for (; iCount3 <= alFormValues.Count - 1; iCount3++)
                            {
                                // Duplicates are skipped with ArrayList.Contains, and the list is
                                // sorted after each file, so the final list is sorted.
                                if (!alFields.Contains(alFormValues[iCount3]))
                                {
                                    alFields.Add(alFormValues[iCount3]);
                                }
                            }
                            alFields.Sort();
                        }
                    }
                    wffWebFormFields.alWebFormFields = alFields;
                    // The "SignatureTemp" folder is scanned like the others but left out of the
                    // result.
                    if (wffWebFormFields.strWebFormName != "SignatureTemp")
                    {
                        alWebForms.Add(wffWebFormFields);
                    }
                }
                response.WebFormFields = new WebFormFieldList[alWebForms.Count];
                iCount = 0;
                for (; iCount <= alWebForms.Count - 1; iCount++)
                {
                    response.WebFormFields[iCount] = (WebFormFieldList)alWebForms[iCount];
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetAllWebFormFieldsJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    #endregion

    #region Validate Form Submissions

    /// <summary>
    ///     Returns the fields and datafor the given form guid.
    /// </summary>
    /// <param name="request">FormItGetValidationFormDataJSONRequest</param>
    /// <returns>FormItGetValidationFormDataJSONResponse</returns>
    public FormItGetValidationFormDataJSONResponse FormItGetValidationFormDataJSON(
        FormItGetValidationFormDataJSONRequest request)
    {
        FormItGetValidationFormDataJSONResponse response = new FormItGetValidationFormDataJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();

        int iCount = 0;
        int iCount1 = 0;
        int iCount2 = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                XMLParse xmlUtil = new XMLParse();

                DirectoryInfo diSubmissionsFolder =
                    new DirectoryInfo(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\");
                DirectoryInfo[] dWebForms = diSubmissionsFolder.GetDirectories();

                ArrayList alWebForms = new ArrayList();

                bool bFound = false;
                // Looks for a web form folder whose name matches exactly. After the break iCount
                // still points at the match, which the lookup below uses.
                for (iCount = 0; iCount <= dWebForms.Length - 1; iCount++)
                {
                    if (dWebForms[iCount].Name == request.WebFormName)
                    {
                        bFound = true;
                        break;
                    }
                }

                if (bFound)
                {
                    DirectoryInfo[] diSubmissions =
                        new DirectoryInfo(settings.GetBaseDataDirectory() + @"\Data\Configuration Data\" +
                                          dWebForms[iCount].Name).GetDirectories();
                    // One entry per submission subfolder, with the expected XML path and the
                    // folder name as submission GUID even when the file is missing. In that case
                    // arrFormSubmissionFields stays unset.
                    response.FSSubmissions = new WebFormSubmissions[diSubmissions.Length];
                    iCount1 = 0;
                    for (; iCount1 <= diSubmissions.Length - 1; iCount1++)
                    {
                        ArrayList alFormFields = new ArrayList();
                        ArrayList alFormFieldData = new ArrayList();
                        ArrayList alFormValues = new ArrayList();
                        string strFile = diSubmissions[iCount1].FullName + @"\" + diSubmissions[iCount1].Name + ".xml";
                        response.FSSubmissions[iCount1] = new WebFormSubmissions();
                        response.FSSubmissions[iCount1].strWebFormSubmissionFullPath = strFile;
                        response.FSSubmissions[iCount1].strWebFormSubmissionGUID = diSubmissions[iCount1].Name;
                        if (File.Exists(strFile))
                        {
                            // The first two GetXML lists are treated as parallel: field name i
                            // goes with value i.
                            xmlUtil.GetXML(strFile, ref alFormFields, ref alFormFieldData, ref alFormValues);
                            response.FSSubmissions[iCount1].arrFormSubmissionFields =
                                new WebFormSubmissions.WebFormSubmissionField[alFormFields.Count];
                            iCount2 = 0;
                            for (; iCount2 <= alFormFields.Count - 1; iCount2++)
                            {
                                response.FSSubmissions[iCount1].arrFormSubmissionFields[iCount2] =
                                    new WebFormSubmissions.WebFormSubmissionField();
                                response.FSSubmissions[iCount1].arrFormSubmissionFields[iCount2].strFieldName =
                                    alFormFields[iCount2].ToString();
                                response.FSSubmissions[iCount1].arrFormSubmissionFields[iCount2].strFieldValue =
                                    alFormFieldData[iCount2].ToString();
                            }
                        }
                    }
                }
                else
                {
                    // An unknown web form gives an empty array rather than null.
                    response.FSSubmissions = new WebFormSubmissions[0];
                }

                // TemplateName is looked up only for a non-empty TemplateGUID; otherwise an empty
                // name is returned.
                if (request.TemplateGUID != null && request.TemplateGUID.Length > 0)
                {
                    response.TemplateName = settings.GetTemplate(request.TemplateGUID, "").strName;
                }
                else
                {
                    response.TemplateName = "";
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItGetValidationFormDataJSON - FormItService.cs - Error Caught:" + ex.Message,
                "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Validates template
    /// </summary>
    /// <param name="request">FormItValidateTemplateJSONRequest</param>
    /// <returns>FormItValidateTemplateJSONResponse</returns>
    public FormItValidateTemplateJSONResponse FormItValidateTemplateJSON(
        FormItValidateTemplateJSONRequest request)
    {
        FormItValidateTemplateJSONResponse response = new FormItValidateTemplateJSONResponse();
        response.ResultInfo = new ResultInfo();
        response.DetailsHTML = "";
        ResultInfo ri = new ResultInfo();

        int iCount = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                XMLParse xmlUtil = new XMLParse();
                COutput output = new COutput();

                // The submission file lives at Configuration Data\<web form>\<GUID>\<GUID>.xml. If
                // it is missing the call still succeeds with empty details.
                string strWebFormDataFile = settings.GetBaseDataDirectory() + @"\Data\Configuration Data\" +
                                            request.FSSettings.strWebForm + @"\" + request.SubmissionDataGUID + @"\" +
                                            request.SubmissionDataGUID + ".xml";
                ArrayList alFormFieldNames = new ArrayList();
                ArrayList alFormFieldData = new ArrayList();
                ArrayList alFormValues = new ArrayList();
                if (File.Exists(strWebFormDataFile))
                {
                    xmlUtil.GetXML(strWebFormDataFile, ref alFormFieldNames, ref alFormFieldData, ref alFormValues);

                    // The tag values gathered here feed ReplaceAllTags: field names and values
                    // from the submission, database and document type names resolved from
                    // request.Databases, and fixed values such as the server name, the current
                    // time and a fresh GUID.
                    TagReplacementValues trvTagData = new TagReplacementValues();
                    trvTagData.WebFormTags.FormFieldNames =
                        (string[])alFormFieldNames.ToArray(typeof(string));
                    trvTagData.WebFormTags.FormFieldData = (string[])alFormFieldData.ToArray(typeof(string));

                    trvTagData.FortisTags.Database = GetDatabaseName(request.FSSettings.strDatabaseGUID,
                        request.Databases);
                    trvTagData.FortisTags.DatabaseID = request.FSSettings.strDatabaseGUID;
                    trvTagData.FortisTags.DocumentType = GetDocTypeName(request.FSSettings.strDatabaseGUID,
                        request.FSSettings.strDocTypeGUID, request.Databases);
                    trvTagData.FortisTags.DocumentTypeID = request.FSSettings.strDocTypeGUID;

                    trvTagData.OtherTags.TemplateName =
                        settings.GetTemplate(request.FSSettings.strTemplateGUID, "").strName;
                    trvTagData.OtherTags.WebFormName = request.FSSettings.strWebForm;
                    trvTagData.OtherTags.WebFormSubmissionGUID = request.SubmissionDataGUID;

                    trvTagData.OtherTags.DateAndTime = DateTime.Now;
                    trvTagData.OtherTags.ServerName = Environment.MachineName;
                    trvTagData.OtherTags.ServerDomain = Environment.UserDomainName;
                    trvTagData.OtherTags.GUID = Guid.NewGuid().ToString();

                    // The replacements are written back into request.FSSettings, which is then
                    // handed to COutput, so the test output uses the resolved file name, folder
                    // and email texts.
                    request.FSSettings.strOutputFileName = ReplaceAllTags(request.FSSettings.strOutputFileName,
                        trvTagData);
                    request.FSSettings.strAdditionalFolderPath = ReplaceAllTags(
                        request.FSSettings.strAdditionalFolderPath,
                        trvTagData);
                    request.FSSettings.strEmailTo = ReplaceAllTags(request.FSSettings.strEmailTo, trvTagData);
                    request.FSSettings.strEmailFrom = ReplaceAllTags(request.FSSettings.strEmailFrom, trvTagData);
                    request.FSSettings.strEmailCC = ReplaceAllTags(request.FSSettings.strEmailCC, trvTagData);
                    request.FSSettings.strEmailBCC = ReplaceAllTags(request.FSSettings.strEmailBCC, trvTagData);
                    request.FSSettings.strEmailSubject = ReplaceAllTags(request.FSSettings.strEmailSubject,
                        trvTagData);
                    request.FSSettings.strEmailBody = ReplaceAllTags(request.FSSettings.strEmailBody, trvTagData);

                    // COutput gets the submission values, the general settings, the mappings and
                    // the barcodes, and runs in test mode. MakeForm returns the generated file
                    // path, and an empty path is taken as failure.
                    output.alFFWithMultiValue = alFormValues;
                    output.alFormValues = alFormFieldData;
                    output.gsGeneral = settings.GetGeneral("");
                    output.fsSelectedForm = request.FSSettings;
                    output.objFieldMapping = request.FieldMapping;
                    output.objBarcodes = request.Barcodes;
                    output.strInputGUID = request.SubmissionDataGUID;
                    output.strFormName = request.FSSettings.strWebForm;
                    output.bTestMode = true;

                    response.GeneratedFilePath = output.MakeForm();


                    // The output name is the last backslash-separated part of the path, so an
                    // empty path gives an empty name.
                    string[] strParts = response.GeneratedFilePath.Split('\\');
                    response.OutputFileName = strParts[strParts.Length - 1];
                    if (response.GeneratedFilePath.Length == 0)
                    {
                        response.DetailsHTML = response.DetailsHTML + "Error Generating Test PDF." + System.Environment.NewLine;
                    }
                    // Details are plain text lines: general log lines first, then the found,
                    // not-found and unmapped template fields. Each section has its count and
                    // indented items, and a blank line follows once there is any text.
                    if (output.alGeneralLogging.Count > 0)
                    {
                        iCount = 0;
                        for (; iCount <= output.alGeneralLogging.Count - 1; iCount++)
                        {
                            response.DetailsHTML += output.alGeneralLogging[iCount] + System.Environment.NewLine;
                        }
                    }
                    
                    if (output.alFoundInTemplate.Count > 0)
                    {
                        response.DetailsHTML += "Form Fields Found In Template (" + output.alFoundInTemplate.Count +
                                                ")" + System.Environment.NewLine;
                        iCount = 0;
                        for (; iCount <= output.alFoundInTemplate.Count - 1; iCount++)
                        {
                            response.DetailsHTML += "    " + output.alFoundInTemplate[iCount] + System.Environment.NewLine;
                        }
                    }
                    if (response.DetailsHTML.Length > 0)
                    {
                        response.DetailsHTML += System.Environment.NewLine;
                    }
                    if (output.alNotFoundInTemplate.Count > 0)
                    {
                        response.DetailsHTML += "Form Fields Not Found In Template (" +
                                                output.alNotFoundInTemplate.Count + ")" + System.Environment.NewLine;
                        iCount = 0;
                        for (; iCount <= output.alNotFoundInTemplate.Count - 1; iCount++)
                        {
                            response.DetailsHTML += "    " + output.alNotFoundInTemplate[iCount] + System.Environment.NewLine;
                        }
                    }
                    if (response.DetailsHTML.Length > 0)
                    {
                        response.DetailsHTML += System.Environment.NewLine;
                    }
                    if (output.alFieldsInTemplateNotMapped.Count > 0)
                    {
                        response.DetailsHTML += "Unmapped Template Fields (" + output.alFieldsInTemplateNotMapped.Count +
                                                ")" + System.Environment.NewLine;
                        iCount = 0;
                        for (; iCount <= output.alFieldsInTemplateNotMapped.Count - 1; iCount++)
                        {
                            response.DetailsHTML += "    " + output.alFieldsInTemplateNotMapped[iCount] +
                                                    System.Environment.NewLine;
                        }
                    }
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItValidateTemplateJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }

    /// <summary>
    ///     Validate Fortis
    /// </summary>
    /// <param name="request">FormItValidateFortisJSONRequest</param>
    /// <returns>FormItValidateFortisJSONResponse</returns>
    public FormItValidateFortisJSONResponse FormItValidateFortisJSON(
        FormItValidateFortisJSONRequest request)
    {
        FormItValidateFortisJSONResponse response = new FormItValidateFortisJSONResponse();
        response.ResultInfo = new ResultInfo();
        response.DetailsHTML = "";
        ResultInfo ri = new ResultInfo();

        int iCount = 0;
        int iCount1 = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                XMLParse xmlUtil = new XMLParse();

                string strWebFormDataFile = settings.GetBaseDataDirectory() + @"\Data\Configuration Data\" +
                                            request.FSSettings.strWebForm + @"\" + request.SubmissionDataGUID + @"\" +
                                            request.SubmissionDataGUID + ".xml";
                ArrayList alFormFieldNames = new ArrayList();
                ArrayList alFormFieldData = new ArrayList();
                ArrayList alFormValues = new ArrayList();

                ArrayList alMappedFields = new ArrayList();
                ArrayList alNotFoundInSubmit = new ArrayList();
                ArrayList alNotMappedFortisFields = new ArrayList();

                if (File.Exists(strWebFormDataFile))
                {
                    xmlUtil.GetXML(strWebFormDataFile, ref alFormFieldNames, ref alFormFieldData, ref alFormValues);

                    TagReplacementValues trvTagData = new TagReplacementValues();
                    trvTagData.WebFormTags.FormFieldNames =
                        (string[])alFormFieldNames.ToArray(typeof(string));
                    trvTagData.WebFormTags.FormFieldData = (string[])alFormFieldData.ToArray(typeof(string));

                    trvTagData.FortisTags.Database = GetDatabaseName(request.FSSettings.strDatabaseGUID,
                        request.Databases);
                    trvTagData.FortisTags.DatabaseID = request.FSSettings.strDatabaseGUID;
                    trvTagData.FortisTags.DocumentType = GetDocTypeName(request.FSSettings.strDatabaseGUID,
                        request.FSSettings.strDocTypeGUID, request.Databases);
                    trvTagData.FortisTags.DocumentTypeID = request.FSSettings.strDocTypeGUID;

                    trvTagData.OtherTags.TemplateName =
                        settings.GetTemplate(request.FSSettings.strTemplateGUID, "").strName;
                    trvTagData.OtherTags.WebFormName = request.FSSettings.strWebForm;
                    trvTagData.OtherTags.WebFormSubmissionGUID = request.SubmissionDataGUID;

                    trvTagData.OtherTags.DateAndTime = DateTime.Now;
                    trvTagData.OtherTags.ServerName = Environment.MachineName;
                    trvTagData.OtherTags.ServerDomain = Environment.UserDomainName;
                    trvTagData.OtherTags.GUID = Guid.NewGuid().ToString();

                    // Only the folder path is tag-replaced here, and it is returned as
                    // FullFolderPath.
                    response.FullFolderPath = ReplaceAllTags(request.FullFolderPath, trvTagData);

                    iCount = 0;
                    // Each mapping row is read as [0] target field name and [2] web form field
                    // name. A row with a web form field is matched by exact name against the
                    // submission; rows with an empty [2] are listed as unmapped.
                    for (; iCount <= request.FieldMapping.Length - 1; iCount++)
                    {
                        if (request.FieldMapping[iCount][2].ToString().Length > 0)
                        {
                            bool bFoundFormValue = false;
                            iCount1 = 0;
                            for (; iCount1 <= alFormFieldNames.Count - 1; iCount1++)
                            {
                                if (alFormFieldNames[iCount1].ToString() == request.FieldMapping[iCount][2].ToString())
                                {
                                    bFoundFormValue = true;
                                    break;
                                }
                            }
                            // iCount1 still holds the matched position after the break and picks
                            // the value at the same position in the data list.
                            if (bFoundFormValue)
                            {
                                alMappedFields.Add(new [] { request.FieldMapping[iCount][0].ToString(), alFormFieldData[iCount1].ToString() });    
                            }
                            else
                            {
                                alNotFoundInSubmit.Add(request.FieldMapping[iCount][0].ToString());

                            }
                        }
                        else
                        {
                            alNotMappedFortisFields.Add(request.FieldMapping[iCount][0].ToString());
                        }
                    }

                    // Each mapped row becomes one indented line "Field: <name>    Value: <value>"
                    // under a header that carries the count, and blank lines separate the three
                    // sections.
                    if (alMappedFields.Count > 0)
                    {
                        response.DetailsHTML += System.Environment.NewLine;
                        response.DetailsHTML += "Mapped Fortis Blue Fields (" + alMappedFields.Count + ")" +
                                                System.Environment.NewLine;
                        iCount = 0;
                        for (; iCount <= alMappedFields.Count - 1; iCount++)
                        {
                            response.DetailsHTML += "    Field: " + ((string[])alMappedFields[iCount])[0] +
                                                    "    Value: " + ((string[])alMappedFields[iCount])[1] + System.Environment.NewLine;
                        }
                    }
                    if (alNotFoundInSubmit.Count > 0)
                    {
                        if (response.DetailsHTML.Length > 0)
                        {
                            response.DetailsHTML += System.Environment.NewLine;
                        }
                        response.DetailsHTML += "Form Fields Not Found In Submission Data (" + alNotFoundInSubmit.Count +
                                                ")" + System.Environment.NewLine;
                        iCount = 0;
                        for (; iCount <= alNotFoundInSubmit.Count - 1; iCount++)
                        {
                            response.DetailsHTML += "    " + alNotFoundInSubmit[iCount] + System.Environment.NewLine;
                        }
                    }
                    if (alNotMappedFortisFields.Count > 0)
                    {
                        if (response.DetailsHTML.Length > 0)
                        {
                            response.DetailsHTML += System.Environment.NewLine;
                        }
                        response.DetailsHTML += "Unmapped Fortis Blue Fields (" + alNotMappedFortisFields.Count +
                                                ")" + System.Environment.NewLine;
                        iCount = 0;
                        for (; iCount <= alNotMappedFortisFields.Count - 1; iCount++)
                        {
                            response.DetailsHTML += "    " + alNotMappedFortisFields[iCount] +
                                                    System.Environment.NewLine;
                        }
                    }
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItValidateFortisJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Validates email.
    /// </summary>
    /// <param name="request">FormItValidateEmailJSONRequest</param>
    /// <returns>FormItValidateEmailJSONResponse</returns>
    public FormItValidateEmailJSONResponse FormItValidateEmailJSON(
        FormItValidateEmailJSONRequest request)
    {
        FormItValidateEmailJSONResponse response = new FormItValidateEmailJSONResponse();
        response.ResultInfo = new ResultInfo();
        response.DetailsHTML = "";
        ResultInfo ri = new ResultInfo();

        int iCount = 0;

        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                Settings settings = new Settings();
                XMLParse xmlUtil = new XMLParse();
                CEmail email = new CEmail();

                string strWebFormDataFile = settings.GetBaseDataDirectory() + @"\Data\Configuration Data\" +
                                            request.FSSettings.strWebForm + @"\" + request.SubmissionDataGUID + @"\" +
                                            request.SubmissionDataGUID + ".xml";
                ArrayList alFormFieldNames = new ArrayList();
                ArrayList alFormFieldData = new ArrayList();
                ArrayList alFormValues = new ArrayList();
                if (File.Exists(strWebFormDataFile))
                {
                    xmlUtil.GetXML(strWebFormDataFile, ref alFormFieldNames, ref alFormFieldData, ref alFormValues);

                    TagReplacementValues trvTagData = new TagReplacementValues();
                    trvTagData.WebFormTags.FormFieldNames =
                        (string[])alFormFieldNames.ToArray(typeof(string));
                    trvTagData.WebFormTags.FormFieldData = (string[])alFormFieldData.ToArray(typeof(string));

                    trvTagData.FortisTags.Database = GetDatabaseName(request.FSSettings.strDatabaseGUID,
                        request.Databases);
                    trvTagData.FortisTags.DatabaseID = request.FSSettings.strDatabaseGUID;
                    trvTagData.FortisTags.DocumentType = GetDocTypeName(request.FSSettings.strDatabaseGUID,
                        request.FSSettings.strDocTypeGUID, request.Databases);
                    trvTagData.FortisTags.DocumentTypeID = request.FSSettings.strDocTypeGUID;

                    trvTagData.OtherTags.TemplateName =
                        settings.GetTemplate(request.FSSettings.strTemplateGUID, "").strName;
                    trvTagData.OtherTags.WebFormName = request.FSSettings.strWebForm;
                    trvTagData.OtherTags.WebFormSubmissionGUID = request.SubmissionDataGUID;

                    trvTagData.OtherTags.DateAndTime = DateTime.Now;
                    trvTagData.OtherTags.ServerName = Environment.MachineName;
                    trvTagData.OtherTags.ServerDomain = Environment.UserDomainName;
                    trvTagData.OtherTags.GUID = Guid.NewGuid().ToString();

                    request.FSSettings.strOutputFileName = ReplaceAllTags(request.FSSettings.strOutputFileName,
                        trvTagData);
                    request.FSSettings.strAdditionalFolderPath = ReplaceAllTags(
                        request.FSSettings.strAdditionalFolderPath,
                        trvTagData);
                    request.FSSettings.strEmailTo = ReplaceAllTags(request.FSSettings.strEmailTo, trvTagData);
                    request.FSSettings.strEmailFrom = ReplaceAllTags(request.FSSettings.strEmailFrom, trvTagData);
                    request.FSSettings.strEmailCC = ReplaceAllTags(request.FSSettings.strEmailCC, trvTagData);
                    request.FSSettings.strEmailBCC = ReplaceAllTags(request.FSSettings.strEmailBCC, trvTagData);
                    request.FSSettings.strEmailSubject = ReplaceAllTags(request.FSSettings.strEmailSubject,
                        trvTagData);
                    request.FSSettings.strEmailBody = ReplaceAllTags(request.FSSettings.strEmailBody, trvTagData);

                    // CEmail is set up like COutput in the template check: test mode, submission
                    // values, mappings and no form file. CreateEmail's result decides the final
                    // success or failure line.
                    email.alFFWithMultiValue = alFormValues;
                    email.alFormValues = alFormFieldData;
                    email.gsGeneral = settings.GetGeneral("");
                    email.fsSelectedForm = request.FSSettings;
                    email.objFieldMapping = request.FieldMapping;
                    email.objBarcodes = request.Barcodes;
                    email.strInputGUID = request.SubmissionDataGUID;
                    email.strFormName = request.FSSettings.strWebForm;
                    email.strFormFile = "";
                    email.bTestMode = true;

                    bool bReturn = email.CreateEmail();

                    if (email.alEmailLog.Count > 0)
                    {
                        iCount = 0;
                        for (; iCount <= email.alEmailLog.Count - 1; iCount++)
                        {
                            response.DetailsHTML += email.alEmailLog[iCount] + System.Environment.NewLine;
                        }
                    }
                    // A blank line separates the email log from the result line only when there is
                    // log text.
                    if (response.DetailsHTML.Length > 0)
                    {
                        response.DetailsHTML += System.Environment.NewLine;
                    }
                    if (bReturn)
                    {
                        response.DetailsHTML += "Email Send: Successful" + System.Environment.NewLine;
                    }
                    else
                    {
                        response.DetailsHTML += "Email Send: Not Successful" + System.Environment.NewLine;
                    }
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                response.ResultInfo = ri;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("FormItValidateEmailJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }
        return response;
    }

    /// <summary>
    ///     Used by validation test email.
    /// </summary>
    /// <param name="request">FormItTestEmailJSONRequest</param>
    /// <returns>FormItTestEmailJSONResponse</returns>
    public FormItTestEmailJSONResponse FormItTestEmailJSON(FormItTestEmailJSONRequest request)
    {
        FormItTestEmailJSONResponse response = new FormItTestEmailJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo ri = new ResultInfo();
        DebugOut doError = new DebugOut();

        int iCount = 0;

        char[] delimiter = new char[] {';'};

        MailMessage mMailMessage = new MailMessage();
        try
        {
            if (IsFortisUserAuthenticated(request.UserInfo, ref ri, request.FortisInstallType))
            {
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
                
                // Same flow as the monitor email method, but server, port, SSL flag and
                // credentials all come from the request, so SMTP settings can be tried before they
                // are saved.
                if (!String.IsNullOrEmpty(request.Server))
                {
                    if (request.To.Length > 0 && request.From.Length > 0)
                    {
                        SmtpClient scMailClient = new SmtpClient();
                        if (request.Server.Contains(":"))
                        {
                            string[] arrSMTPValues = request.Server.Split(':');

                            scMailClient.Host = arrSMTPValues[0];
                            scMailClient.Port = Convert.ToInt32(arrSMTPValues[1]);
                        }
                        else
                        {
                            scMailClient.Host = request.Server;
                        }
                        scMailClient.EnableSsl = Convert.ToBoolean(request.UseSSL);
                        scMailClient.Credentials = new System.Net.NetworkCredential(request.Username,
                            request.Password);


                        if (request.To.Length > 0)
                        {
                            string[] strAddress = request.To.Split(delimiter);
                            iCount = 0;
                            for (; iCount <= strAddress.Length - 1; iCount++)
                            {
                                try
                                {
                                    if (strAddress[iCount].Replace(" ", "").Length > 0)
                                    {
                                        mMailMessage.To.Add(new MailAddress(strAddress[iCount].Replace(" ", "")));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    response.ResultInfo.ResultCode = "-5";
                                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcToAddrMsg") + ex.Message;
                                }
                            }
                        }
                        else
                        {
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcToAddrMissingMsg");
                        }
                        if (request.From.Length > 0)
                        {
                            try
                            {
                                mMailMessage.From = new MailAddress(request.From);
                            }
                            catch (Exception ex)
                            {
                                response.ResultInfo.ResultCode = "-5";
                                response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                                response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcFromAddrMsg") + ex.Message;
                            }
                        }
                        else
                        {
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcFromAddrMissingMsg");
                        }
                        mMailMessage.Subject = rsMgr.GetText("FormItSvcTestEmailSubject");

                        mMailMessage.IsBodyHtml = true;

                        // The body is a fixed HTML snippet wrapped around the localized test text.
                        mMailMessage.Body = "<P><FONT color=#339966 size=4><STRONG><FONT size=5>" + rsMgr.GetText("FormItSvcTestEmailBody") + "</FONT></STRONG></FONT></P>";
                        try
                        {
                            scMailClient.Send(mMailMessage);
                        }
                        catch (Exception ex)
                        {
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                            response.ResultInfo.ResultMessage = ex.Message;
                        }
                        mMailMessage.Dispose();
                    }
                    else
                    {
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcToFromReqMsg");
                    }
                }
                else
                {
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSMTPServer");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSMTPEmptyMsg");
                }
            }
            else
            {
                response.ResultInfo = ri;
            }

        }
        catch (Exception ex)
        {
            doError.LogError("FormItTestEmailJSON - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = ex.StackTrace;
            response.ResultInfo.ResultMessage = ex.Message;
        }

        return response;
    }


    #endregion

    #endregion

    #region Util Methods

    #region Fortis

    /// <summary>
    /// Shared gate for nearly every endpoint: returns true and writes success texts into
    /// riResultInfo when the user is accepted. "blue" asks the administration service; "fortis"
    /// leaves riResultInfo as passed in, so the outcome rests on the code it already holds; any
    /// other type checks the standalone users file. Exceptions are logged and give false.
    /// </summary>
    public bool IsFortisUserAuthenticated(UserInfo uiUserInfo, ref ResultInfo riResultInfo, string strInstallType)
    {
        bool bReturn = false;
        try
        {
            if (strInstallType == "blue")
            {
                AuthenticateAdminRequest arAuthenticateAdmin = new AuthenticateAdminRequest();
                arAuthenticateAdmin.UserInfo = CreateFBAdminUserInfo(uiUserInfo);
                AuthenticateAdminResponse aarAuthenticateAdminResponse = AuthenticateAdminJSONProxy(arAuthenticateAdmin);
                riResultInfo = ConvertResultInfo(aarAuthenticateAdminResponse.ResultInfo);
                
            } 
            else if (strInstallType == "fortis")
            {
                
            }
            else
            {
                Settings settings = new Settings();
                bool bIsValid = false;
                var uArray = settings.GetAllStandaloneUsers();
                for (int i = 0; i <= uArray.Count - 1; i++)
                {
                    StandaloneUserSettings sSettings = (StandaloneUserSettings)uArray[i];
                    // User names must match exactly, including case. The password check accepts
                    // either the plain password or the login token after decrypting it, so one
                    // stored user serves both kinds of request.
                    if (sSettings.strUsername == uiUserInfo.UserName)
                    {
                        if (settings.CheckStandaloneUserPassword(sSettings.strPassword, uiUserInfo.Password) || settings.CheckStandaloneUserPassword(sSettings.strPassword, settings.DecryptString(uiUserInfo.AuthenticationToken)))
                        {
                            riResultInfo.ResultCode = "0";
                            bIsValid = true;
                            break;
                        }
                    }
                }

                // Failure texts are set here only for standalone; for "blue" the server's own
                // texts are kept.
                if (!bIsValid)
                {
                    riResultInfo.ResultCode = "-1";
                    riResultInfo.ResultDetail = rsMgr.GetText("FormItSvcInvalidUserCredDetail");
                    riResultInfo.ResultMessage = rsMgr.GetText("FormItSvcStandaloneUserMsg");
                }
            }
            // On every accepted path the server or standalone texts are replaced with the local
            // success texts, so callers see one uniform success message.
            if (riResultInfo.ResultCode == "0")
            {
                bReturn = true;
                riResultInfo.ResultCode = "0";
                riResultInfo.ResultDetail = rsMgr.GetText("FormItSvcSuccess");
                riResultInfo.ResultMessage = rsMgr.GetText("FormItSvcSuccess");
            }
            else
            {
                bReturn = false;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("IsFortisBlueAdminAuthenticated - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }

        return bReturn;
    }

    /// <summary>
    /// Tests the service account stored in general settings. For "blue" an empty user or password
    /// fails at once; otherwise a real login is made and, when it succeeds, the session is logged
    /// out again. For other install types ri keeps its initial code, which then decides the result.
    /// </summary>
    public bool IsGeneralSettingsFortisUserAuthenticated(string strInstallType)
    {
        bool bReturn = false;
        try
        {
            Settings settings = new Settings();
            GeneralSettings gsSettings = settings.GetGeneral("");
            ResultInfo ri = new ResultInfo();

            UserInfo uiAuthenticateUser = new UserInfo();
            uiAuthenticateUser.UserName = gsSettings.strFortisUser;
            uiAuthenticateUser.Password = gsSettings.strFortisPassword;

            if (strInstallType == "blue")
            {
                if (String.IsNullOrEmpty(uiAuthenticateUser.UserName) || String.IsNullOrEmpty(uiAuthenticateUser.Password))
                {
                    ri.ResultCode = "-1";
                }
                else
                {
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest auUser =
                        new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                    auUser.UserInfo = CreateFBDocumentUserInfo(uiAuthenticateUser);
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse auResponse =
                    AuthenticateUserJSONProxy(auUser);
                    ri = ConvertResultInfo(auResponse.ResultInfo);
                    uiAuthenticateUser = ConvertUserInfo(auResponse.UserInfo);
                }
            }
            else if (strInstallType == "fortis")
            {
                
            }
            if (ri.ResultCode == "0")
            {
                bReturn = true;
                // The logout uses the user info that the login returned, which carries that
                // session's details.
                if (strInstallType == "blue")
                {
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest auRequest =
                        new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                    auRequest.UserInfo = CreateFBDocumentUserInfo(uiAuthenticateUser);
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse auLogout =
                    LogoutUserJSONProxy(auRequest);
                }
                else if (strInstallType == "fortis")
                {
                }
            }
            else
            {
                bReturn = false;
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("IsGeneralSettingsFortisUserAuthenticated - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }

        return bReturn;
    }

    /// <summary>
    /// Copies the local UserInfo into the remote contract type for administration calls, filling a
    /// fixed ProductID when the caller sent none.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.UserInfo CreateFBAdminUserInfo(UserInfo ui)
    {
        DORLERIA.FortisBlue.DataContracts.UserInfo uiReturn = new DORLERIA.FortisBlue.DataContracts.UserInfo();

        uiReturn.UserName = ui.UserName;
        uiReturn.Password = ui.Password;
        if (ui.ProductID == null)
        {
            uiReturn.ProductID = "FormIt";
        }
        else
        {
            uiReturn.ProductID = ui.ProductID;
        }
        uiReturn.IPAddress = ui.IPAddress;
        uiReturn.AuthenticationToken = ui.AuthenticationToken;
        uiReturn.SessionID = ui.SessionID;

        return uiReturn;
    }

    /// <summary>
    /// Same field copy and ProductID default as CreateFBAdminUserInfo, used for document service
    /// requests.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.UserInfo CreateFBDocumentUserInfo(UserInfo ui)
    {
        DORLERIA.FortisBlue.DataContracts.UserInfo uiReturn = new DORLERIA.FortisBlue.DataContracts.UserInfo();

        uiReturn.UserName = ui.UserName;
        uiReturn.Password = ui.Password;
        if (ui.ProductID == null)
        {
            uiReturn.ProductID = "FormIt";
        }
        else
        {
            uiReturn.ProductID = ui.ProductID;
        }
        uiReturn.IPAddress = ui.IPAddress;
        uiReturn.AuthenticationToken = ui.AuthenticationToken;
        uiReturn.SessionID = ui.SessionID;

        return uiReturn;
    }

    /// <summary>
    /// Reverse copy from the remote contract back to the local UserInfo. ProductID is taken as it
    /// is, null included.
    /// </summary>
    public UserInfo ConvertUserInfo(DORLERIA.FortisBlue.DataContracts.UserInfo ui)
    {
        UserInfo uiReturn = new UserInfo();

        uiReturn.UserName = ui.UserName;
        uiReturn.Password = ui.Password;
        uiReturn.ProductID = ui.ProductID;
        uiReturn.IPAddress = ui.IPAddress;
        uiReturn.AuthenticationToken = ui.AuthenticationToken;
        uiReturn.SessionID = ui.SessionID;

        return uiReturn;
    }

    /// <summary>
    /// Builds a new instance of the same contract type, with the six fields copied one by one.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.UserInfo FBConvertUserInfo(DORLERIA.FortisBlue.DataContracts.UserInfo ui)
    {
        DORLERIA.FortisBlue.DataContracts.UserInfo uiReturn = new DORLERIA.FortisBlue.DataContracts.UserInfo();

        uiReturn.AuthenticationToken = ui.AuthenticationToken;
        uiReturn.IPAddress = ui.IPAddress;
        uiReturn.Password = ui.Password;
        uiReturn.ProductID = ui.ProductID;
        uiReturn.SessionID = ui.SessionID;
        uiReturn.UserName = ui.UserName;

        return uiReturn;
    }

    /// <summary>
    /// Copies code, detail and message from the remote result into the local ResultInfo, so
    /// responses carry only local types.
    /// </summary>
    public ResultInfo ConvertResultInfo(DORLERIA.FortisBlue.DataContracts.ResultInfo ri)
    {
        ResultInfo riReturn = new ResultInfo();

        riReturn.ResultCode = ri.ResultCode;
        riReturn.ResultDetail = ri.ResultDetail;
        riReturn.ResultMessage = ri.ResultMessage;

        return riReturn;
    }

    #endregion

    #region ReplaceTags

    /// <summary>
    /// Fills placeholders in a fixed order: web form tags **F:name**, then the document tags
    /// **D:...**, then the other **O:...** tags. Null or empty input is returned unchanged.
    /// </summary>
    public string ReplaceAllTags(string strInputString, TagReplacementValues tvTagValues)
    {
        string strWork = strInputString;

        try
        {
            if (!String.IsNullOrEmpty(strWork))
            {
                strWork = ReplaceWebFormTag(strWork, "F:", tvTagValues.WebFormTags);
                strWork = ReplaceFortisTag(strWork, "D:", tvTagValues.FortisTags);
                strWork = ReplaceOtherTag(strWork, tvTagValues.OtherTags);
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("ReplaceAllTags - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }

        return strWork;
    }

    /// <summary>
    /// Replaces each **&lt;prefix&gt;&lt;field&gt;** with the value at the same index in
    /// FormFieldData, then removes any **F:...** tag left over. With field City set to "North",
    /// "**F:City**\**F:Zip**" gives "North\".
    /// </summary>
    private string ReplaceWebFormTag(string strInputString, string strPrefix, WebFormTagValues wftWebFormTags)
    {
        string strWork = strInputString;

        try
        {
            int iCount = 0;
            for (iCount = 0; iCount <= wftWebFormTags.FormFieldNames.Length - 1; iCount++)
            {
                if (strWork.Contains(@"**" + strPrefix + wftWebFormTags.FormFieldNames[iCount] + @"**"))
                {
                    strWork = strWork.Replace(@"**" + strPrefix + wftWebFormTags.FormFieldNames[iCount] + @"**",
                        wftWebFormTags.FormFieldData[iCount]);
                }
            }
            // The cleanup pattern is fixed to "F:" whatever strPrefix is, and it is non-greedy, so
            // "**F:a** x **F:b**" loses both tags but keeps " x ".
            strWork = Regex.Replace(strWork, @"\*\*F\:.+?\*\*", "");
            // A lone backslash, as left by "**F:A**\**F:B**" when neither field has data, becomes
            // an empty string.
            if (strWork == @"\")
            {
                strWork = "";
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("ReplaceWebFormTag - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }
        return strWork;
    }

    /// <summary>
    /// Replaces the four fixed tags Database, Database ID, Document Type and Document Type ID after
    /// the prefix. Each tag includes its closing "**", so "**D:Database**" never matches inside
    /// "**D:Database ID**".
    /// </summary>
    private string ReplaceFortisTag(string strInputString, string strPrefix, FortisTagValues ftFortisTags)
    {
        string strWork = strInputString;

        try
        {
            if (strWork.Contains(@"**" + strPrefix + @"Database**"))
            {
                strWork = strWork.Replace(@"**" + strPrefix + @"Database**", ftFortisTags.Database);
            }
            if (strWork.Contains(@"**" + strPrefix + @"Database ID**"))
            {
                strWork = strWork.Replace(@"**" + strPrefix + @"Database ID**", ftFortisTags.DatabaseID);
            }
            if (strWork.Contains(@"**" + strPrefix + @"Document Type**"))
            {
                strWork = strWork.Replace(@"**" + strPrefix + @"Document Type**", ftFortisTags.DocumentType);
            }
            if (strWork.Contains(@"**" + strPrefix + @"Document Type ID**"))
            {
                strWork = strWork.Replace(@"**" + strPrefix + @"Document Type ID**", ftFortisTags.DocumentTypeID);
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("ReplaceFortisTag - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }
        return strWork;
    }

    /// <summary>
    /// Replaces the fixed **O:** tags with the values in otOtherTags; unknown **O:** tags are left
    /// in the text.
    /// </summary>
    private string ReplaceOtherTag(string strInputString, OtherTagValues otOtherTags)
    {
        string strWork = strInputString;

        try
        {
            if (strWork.Contains(@"**O:Template Name**"))
            {
                strWork = strWork.Replace(@"**O:Template Name**", otOtherTags.TemplateName);
            }
            if (strWork.Contains(@"**O:Web Form Name**"))
            {
                strWork = strWork.Replace(@"**O:Web Form Name**", otOtherTags.WebFormName);
            }
            if (strWork.Contains(@"**O:Web Form Submission GUID**"))
            {
                strWork = strWork.Replace(@"**O:Web Form Submission GUID**", otOtherTags.WebFormSubmissionGUID);
            }
            // The date and time tags share one computed value. CalculateDateTime gets the whole
            // text, takes any offsets in parentheses from it, and its result is formatted with
            // DateTime.ToString under the current culture.
            if (strWork.Contains(@"**O:System Date And Time**") || strWork.Contains(@"**O:System Date**") ||
                strWork.Contains(@"**O:System Time**"))
            {
                string strMathDetail = "";

                string strNewDateTime =
                    CalculateDateTime(strWork, ref strMathDetail, otOtherTags.DateAndTime).ToString();
                if (strWork.Contains(@"**O:System Date And Time**"))
                {
                    strWork = strWork.Replace(@"**O:System Date And Time**", strNewDateTime);
                }
                if (strWork.Contains(@"**O:System Date**"))
                {
                    // System Date is the text before the first space of that string and System
                    // Time everything after it, so both rely on the culture's format putting a
                    // space between date and time.
                    strWork = strWork.Replace(@"**O:System Date**", strNewDateTime.Split(' ')[0]);
                }
                if (strWork.Contains(@"**O:System Time**"))
                {
                    strWork = strWork.Replace(@"**O:System Time**",
                        strNewDateTime.Substring(strNewDateTime.IndexOf(' ') + 1));
                }
            }
            if (strWork.Contains(@"**O:Server Name**"))
            {
                strWork = strWork.Replace(@"**O:Server Name**", otOtherTags.ServerName);
            }
            if (strWork.Contains(@"**O:Server Domain**"))
            {
                strWork = strWork.Replace(@"**O:Server Domain**", otOtherTags.ServerDomain);
            }
            if (strWork.Contains(@"**O:GUID**"))
            {
                strWork = strWork.Replace(@"**O:GUID**", otOtherTags.GUID);
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("ReplaceOtherTag - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }

        return strWork;
    }

    /// <summary>
    /// Applies offsets written in parentheses after the date tags. Each group is a unit letter and
    /// a signed number: Y years, M months, D days, h hours, m minutes, s seconds. An unknown letter
    /// changes nothing. strMathDetail receives a readable account of what was applied.
    /// </summary>
    private DateTime CalculateDateTime(string strTimeMask, ref string strMathDetail, DateTime dtSearch)
    {
        int iCount = 0;
        int iFirstParen = 0;
        int iLastParen = 0;
        try
        {
            // The tags are removed first, so only the offset text and any other words remain.
            strTimeMask = strTimeMask.Replace(@"**O:System Date And Time**", "");
            strTimeMask = strTimeMask.Replace(@"**O:System Date**", "");
            strTimeMask = strTimeMask.Replace(@"**O:System Time**", "");
            iCount = 0;
            if (strTimeMask.Length > 0)
            {
                // Spaces are stripped, and everything up to the first "(" and after the last ")"
                // is cut. "Due **O:System Date**(D+5)(h-2)" becomes "Due(D+5)(h-2)", then
                // "D+5)(h-2)", and is split into "D+5)" and "h-2)".
                strTimeMask = strTimeMask.Replace(" ", "");
                iFirstParen = strTimeMask.IndexOf("(");
                strTimeMask = strTimeMask.Remove(0, iFirstParen + 1);
                iLastParen = strTimeMask.LastIndexOf(")");
                strTimeMask = strTimeMask.Remove(iLastParen + 1, strTimeMask.Length - iLastParen - 1);
                string[] strteMask = strTimeMask.Split('(');
                for (iCount = 0; iCount <= strteMask.Length - 1; iCount++)
                {
                    string strItemMath = "";
                    if (strteMask[iCount].EndsWith(")"))
                    {
                        strteMask[iCount] = strteMask[iCount].Replace(")", "");
                        // The number is parsed as a double for days, hours, minutes and seconds,
                        // and as an int for years, months and the detail text. "D+5" and "h-2"
                        // give detail "(Days + 5)  (Hours + -2)". A fraction such as "D+1.5" fails
                        // the int parse, and the date changed so far is returned.
                        double dAdd = Convert.ToDouble(strteMask[iCount].Substring(1, strteMask[iCount].Length - 1));
                        int iAddInt = Convert.ToInt32(strteMask[iCount].Substring(1, strteMask[iCount].Length - 1));

                        switch (strteMask[iCount][0])
                        {
                            case 'Y':
                                dtSearch = dtSearch.AddYears(iAddInt);
                                strItemMath = "(Years + " + iAddInt + ")";
                                break;
                            case 'M':
                                dtSearch = dtSearch.AddMonths(iAddInt);
                                strItemMath = "(Months + " + iAddInt + ")";
                                break;
                            case 'D':
                                dtSearch = dtSearch.AddDays(dAdd);
                                strItemMath = "(Days + " + iAddInt + ")";
                                break;
                            case 'h':
                                dtSearch = dtSearch.AddHours(dAdd);
                                strItemMath = "(Hours + " + iAddInt + ")";
                                break;
                            case 'm':
                                dtSearch = dtSearch.AddMinutes(dAdd);
                                strItemMath = "(Minutes + " + iAddInt + ")";
                                break;
                            case 's':
                                dtSearch = dtSearch.AddSeconds(dAdd);
                                strItemMath = "(Seconds + " + iAddInt + ")";
                                break;
                        }
                    }
                    else
                    {
                        // A part without a closing ")" is reported as not valid and skipped. Text
                        // with neither parenthesis is cut to nothing, leaving one empty part that
                        // is reported this way.
                        strMathDetail += "(" + strteMask[iCount] + "  NOT VALID";
                    }
                    if (strMathDetail.Length == 0)
                    {
                        strMathDetail += strItemMath;
                    }
                    else
                    {
                        strMathDetail += "  " + strItemMath;
                    }
                }
            }
            // When nothing was recorded, the detail says that date math is not configured.
            if (strMathDetail.Length == 0)
            {
                strMathDetail = rsMgr.GetText("FormItSvcDTMathNotConfig");
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("CalculateDateTime - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }

        return dtSearch;
    }

    /// <summary>
    /// Finds the database whose ID, as text, equals strDatabaseGUID exactly and returns its name.
    /// No match gives an empty string, and so does a null array, after its exception is logged.
    /// </summary>
    public string GetDatabaseName(string strDatabaseGUID, DatabaseInfo[] arrDatabases)
    {
        string strReturn = "";

        int iCount = 0;
        try
        {
            for (iCount = 0; iCount <= arrDatabases.Length - 1; iCount++)
            {
                if (arrDatabases[iCount].ID.ToString() == strDatabaseGUID)
                {
                    strReturn = arrDatabases[iCount].Name;
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("GetDatabaseName - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }

        return strReturn;
    }

    /// <summary>
    /// Searches the matching database's TypeInfos for the document type ID and returns its name,
    /// stopping both loops at the first hit. No match gives an empty string.
    /// </summary>
    public string GetDocTypeName(string strDatabaseGUID, string strDocTypeGUID, DatabaseInfo[] arrDatabases)
    {
        string strReturn = "";

        int iCount = 0;
        int iCount1 = 0;

        try
        {
            bool bFound = false;
            for (iCount = 0; iCount <= arrDatabases.Length - 1; iCount++)
            {
                if (arrDatabases[iCount].ID.ToString() == strDatabaseGUID)
                {
                    for (iCount1 = 0; iCount1 <= arrDatabases[iCount].TypeInfos.Length - 1; iCount1++)
                    {
                        if (arrDatabases[iCount].TypeInfos[iCount1].ID.ToString() == strDocTypeGUID)
                        {
                            strReturn = arrDatabases[iCount].TypeInfos[iCount1].Name;
                            bFound = true;
                            break;
                        }
                    }
                    if (bFound)
                    {
                        break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            DebugOut doError = new DebugOut();
            doError.LogError("GetDocTypeName - FormItService.cs - Error Caught:" + ex.Message, "FormIt");
            doError.LogError(" " + ex.Source, "FormIt");
            doError.LogError(" " + ex.StackTrace, "FormIt");
            doError.LogError("---------------------------------------------------------------------", "FormIt");
        }

        return strReturn;
    }

    #endregion

    #region Proxies

    /// <summary>
    /// Resolves both paths to full form and checks, ignoring case, that the path starts with the
    /// directory plus a trailing separator. The separator keeps a sibling like "Logs2" from passing
    /// for "Logs", and resolving collapses "..", so "Settings\..\x.zip" counts as outside Settings.
    /// </summary>
    private static bool IsPathInDirectory(string strPath, string strDirectory)
    {
        string strFullDirectory = Path.GetFullPath(strDirectory);
        if (!strFullDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            strFullDirectory += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(strPath).StartsWith(strFullDirectory, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Copies every file and subfolder of the source into the target, creating folders as needed
    /// and overwriting files of the same name.
    /// </summary>
    private static void CopyDirectory(string sourceDirectory, string targetDirectory)
    {
        DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
        DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

        CopyAll(diSource, diTarget);
    }

    private static void CopyAll(DirectoryInfo diSource, DirectoryInfo diTarget)
    {
        if (!Directory.Exists(diTarget.FullName))
        {
            Directory.CreateDirectory(diTarget.FullName);
        }

        foreach (FileInfo fileTemp in diSource.GetFiles())
        {
            fileTemp.CopyTo(Path.Combine(diTarget.ToString(), fileTemp.Name), true);
        }

        foreach (DirectoryInfo diSourceSubDir in diSource.GetDirectories())
        {
            // CreateSubdirectory returns the folder if it already exists, so repeated imports
            // merge into the same tree.
            DirectoryInfo nextTargetSubDir = diTarget.CreateSubdirectory(diSourceSubDir.Name);
            CopyAll(diSourceSubDir, nextTargetSubDir);
        }
    }

    /// <summary>
    /// Each proxy method builds a new service client from a named endpoint configuration and makes
    /// one call. Administration calls use "BasicHttpBinding_IAdministrationService" and document
    /// calls "BasicHttpBinding_IDocumentService"; no client is reused between calls.
    /// </summary>
    public AuthenticateAdminResponse AuthenticateAdminJSONProxy(AuthenticateAdminRequest request)
    {
        FormItServiceProxy.FBAdministrationService.AdministrationServiceClient proxy = new FormItServiceProxy.FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
        return proxy.AuthenticateAdminJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse AuthenticateUserJSONProxy(DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.AuthenticateUserJSON(request);
    }

    public LicenseInfoGetResponse LicenceInfoGetJSONProxy(LicenseInfoGetRequest request)
    {
        FormItServiceProxy.FBAdministrationService.AdministrationServiceClient proxy = new FormItServiceProxy.FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
        return proxy.LicenseInfoGetJSON(request);
    }

    /// <summary>
    /// Logout goes through the document service's LogoutUser operation and reuses the authenticate
    /// request and response types.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse LogoutUserJSONProxy(DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.LogoutUser(request);
    }

    public ConfigAdminGetResponse ConfigAdminGetJSONProxy(ConfigAdminGetRequest request)
    {
        FormItServiceProxy.FBAdministrationService.AdministrationServiceClient proxy = new FormItServiceProxy.FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
        return proxy.ConfigAdminGetJSON(request);
    }

    /// <summary>
    /// The database list comes from the DatabaseFolderTreeGetList operation.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabaseGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.DatabaseFolderTreeGetList(request);
    }

    public GroupsAndUsersGetResponse GroupsAndUsersGetJSONProxy(GroupsAndUsersGetRequest request)
    {
        FormItServiceProxy.FBAdministrationService.AdministrationServiceClient proxy = new FormItServiceProxy.FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
        return proxy.GroupsAndUsersGetJSON(request);
    }

    public GroupNamesOfUserGetResponse GroupNamesOfUserGetJSONProxy(GroupNamesOfUserGetRequest request)
    {
        FormItServiceProxy.FBAdministrationService.AdministrationServiceClient proxy = new FormItServiceProxy.FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
        return proxy.GroupNamesOfUserGetJSON(request);
    }

    public GroupGetResponse GroupGetJSONProxy(GroupGetRequest request)
    {
        FormItServiceProxy.FBAdministrationService.AdministrationServiceClient proxy = new FormItServiceProxy.FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
        return proxy.GroupGetJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.FolderGetListRespond FolderGetListJSONProxy(DORLERIA.FortisBlue.DataContracts.FolderGetListRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.FolderGetListJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.FolderCreateResponse FolderCreateJSONProxy(DORLERIA.FortisBlue.DataContracts.FolderCreateRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.FolderCreateJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.TypeGetInfoResponse TypeGetInfoJSONProxy(DORLERIA.FortisBlue.DataContracts.TypeGetInfoRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.TypeGetInfoJSON(request);
    }

    public DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionResponse TypesGetDefinitionJSONProxy(DORLERIA.FortisBlue.DataContracts.TypesGetDefinitionRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.TypesGetDefinition(request);
    }

    public ImportResponse ImportJSONProxy(ImportRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.ImportJSON(request);
    }

    public UploadResponse UploadJSONProxy(UploadRequest request)
    {
        FormItServiceProxy.FBDocumentService.DocumentServiceClient proxy = new FormItServiceProxy.FBDocumentService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
        return proxy.UploadJSON(request);
    }

    #endregion

    #endregion
}
