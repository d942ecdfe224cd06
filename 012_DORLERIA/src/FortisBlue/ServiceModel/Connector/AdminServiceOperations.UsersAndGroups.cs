/*
 * Part of AdminServiceOperations: the admin service operations for browsing and creating server
 * folders, managing users and groups, and reading database lookup metadata. Each public operation
 * builds a response and a ResultInfo, then creates an NOAL from the caller's request.UserInfo and
 * makes one NOAL call or file-system query. It then echoes the caller's UserInfo back with NOAL's
 * Token and a blanked Password. The folder operations read base paths from the configuration and
 * build a tree through getSubFolders and getFolderFiles. The only error path written here is the
 * throw in CreateServerFolder; every ResultInfo set in this file is Success, and other failures
 * leave as exceptions from the calls made.
 */
using System;
using System.Linq;
using System.IO;

using DORLERIA.Fortis;
using DORLERIA.Fortis.Server;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.Fortis.OAL;
using DORLERIA.FortisBlue.OAL;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class AdminServiceOperations
    {      
        #region Manage password related methods
        /// <summary>
        /// Maps a client-side Group contract onto the server-side Group handed to NOAL, field by
        /// field. UserLevel is forced to UserAcount and Password to an empty string whatever the
        /// client sent. The member GUIDs are copied into a new array, so the server object never
        /// shares the client's array. If grp.UsersAndGroups is null, reading its Length throws
        /// NullReferenceException.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.Group converttoOALGroupDefinition(DORLERIA.FortisBlue.DataContracts.Group grp)
        {
            DORLERIA.FortisBlue.Server.DataContracts.Group group = new DORLERIA.FortisBlue.Server.DataContracts.Group();
            group.ID = grp.ID;
            group.Name = grp.Name;
            group.Type = grp.Type;
            group.DateCreated = grp.DateCreated;
            group.DateModified = grp.DateModified;
            group.DomainUserName = grp.DomainUserName;
            group.DistinguishedName = grp.DistinguishedName;
            group.EmailAddress = grp.EmailAddress;
            group.TimeStamp = grp.TimeStamp;
            // This is set here rather than copied, so a group always reaches NOAL at this account
            // level.
            group.UserLevel = DORLERIA.FortisBlue.Server.DataContracts.AccountLevel.UserAcount;
            group.Password = "";
            // The array is sized from the source, so a group with no members becomes an empty
            // array, not null.
            group.UsersAndGroups = new Guid[grp.UsersAndGroups.Length];
            for (int i = 0; i < grp.UsersAndGroups.Length; i++)
            {
                group.UsersAndGroups[i] = grp.UsersAndGroups[i];
            }
            return group;
        }
        #endregion

        #region Server Folder

        /// <summary>
        /// Create a server folder and return the index base path with its subfolders
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.ServerFolderCreateResponse CreateServerFolder(DORLERIA.FortisBlue.DataContracts.ServerFolderCreateRequest request)
        {
            // The new ResultInfo is attached to the response only at the end, after the folder
            // tree has been built.
            DORLERIA.FortisBlue.DataContracts.ServerFolderCreateResponse response = new DORLERIA.FortisBlue.DataContracts.ServerFolderCreateResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            // The NOAL is built from the caller's credentials; its Token is copied into the
            // response below.
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            string resultDetail;
            // Utils.createFolder reports failure through its return value, and resultDetail holds
            // a key for the resource text. That text is looked up and thrown as an
            // OALSafeException, so nothing below runs and no audit entry is written on failure.
            if (!Utils.createFolder(request.FullPath, out resultDetail))
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText(resultDetail));
            }
            // The audit runs only after the folder exists. It gets a freshly constructed Guid, not
            // the ID of any folder in the response.
            oal.AuditServerFolderCreate(request.FullPath, new Guid());

            // The new UserInfo is replaced at once by the request's object. The response therefore
            // shares that instance, and setting the token and blank password below also changes
            // request.UserInfo.
            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            // The returned tree is rooted at the configured index-file path, not at
            // request.FullPath. The new folder appears only if it lies directly under that base.
            response.BasePath = DORLERIA.Fortis.ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_DB_SETTINGS, FortisConstants.CONFIG_KEY_INDEXFILE_PATH).ToString();

            // This is a one-element array for the root, whose Name, Root and FullPath are all the
            // base path itself.
            DORLERIA.FortisBlue.DataContracts.ServerFolder[] folder = new DORLERIA.FortisBlue.DataContracts.ServerFolder[1];
            folder[0] = new DORLERIA.FortisBlue.DataContracts.ServerFolder();
            folder[0].Name = response.BasePath;
            folder[0].Root = response.BasePath;
            folder[0].FullPath = response.BasePath;
            // IDs come from Guid.NewGuid on every call, so the same folder gets a different ID in
            // each response and IDs cannot be matched across calls.
            folder[0].ID = Guid.NewGuid();
            // Index mode lists only the direct children of the base path, each with an empty
            // Folders array.
            folder[0].Folders = getSubFolders(response.BasePath, BaseFilePath.Index);

            response.ServerFolders = folder;

            // GetHashCode on an enum hashes its underlying value; for an int-backed enum this is
            // the numeric value, which is stored here as text. The detail and message both hold
            // the enum name.
            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Get Root base path of Server folder 
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.ServerFolderGetListResponse GetServerFolders(DORLERIA.FortisBlue.DataContracts.ServerFolderGetListRequest request)
        {
            // This returns the folder tree under one of three configured base paths, chosen by
            // request.BasePathType.
            DORLERIA.FortisBlue.DataContracts.ServerFolderGetListResponse response = new DORLERIA.FortisBlue.DataContracts.ServerFolderGetListResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            // ResultInfo is a reference, so attaching it before the Success fields are filled
            // still returns those fields to the caller.
            response.ResultInfo = result;

            // Each case reads a different key from the same configuration section. For any other
            // BasePathType value, BasePath keeps whatever the new response gave it, and the
            // validity check below decides the outcome.
            switch (request.BasePathType)
            {
                case BaseFilePath.Import:
                    response.BasePath = DORLERIA.Fortis.ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_DB_SETTINGS, FortisConstants.CONFIG_KEY_BATCHIMPORT_PATH).ToString();
                    break;
                case BaseFilePath.Index:
                    response.BasePath = DORLERIA.Fortis.ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_DB_SETTINGS, FortisConstants.CONFIG_KEY_INDEXFILE_PATH).ToString();
                    break;
                case BaseFilePath.IDD:
                    response.BasePath = DORLERIA.Fortis.ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_DB_SETTINGS, FortisConstants.CONFIG_KEY_IDDFILE_PATH).ToString();
                    break;
            }

            // If the base path is not a valid server folder, the call still reports Success, with
            // ServerFolders set to null rather than an empty array.
            if (!DORLERIA.Fortis.Utils.isValidServerFolder(response.BasePath))
            {
                response.ServerFolders = null;
            }
            else
            {
                DORLERIA.FortisBlue.DataContracts.ServerFolder[] folder = new DORLERIA.FortisBlue.DataContracts.ServerFolder[1];
                folder[0] = new DORLERIA.FortisBlue.DataContracts.ServerFolder();
                folder[0].Name = response.BasePath;
                folder[0].Root = response.BasePath;
                folder[0].FullPath = response.BasePath;
                folder[0].ID = Guid.NewGuid();
                // The depth of the tree depends on the type: Index lists one level, while Import
                // and IDD recurse through every subdirectory (see getSubFolders).
                folder[0].Folders = getSubFolders(response.BasePath, request.BasePathType);
                folder[0].Files = null;
                // Files are listed only in IDD mode, both at the root here and at each level
                // inside getSubFolders. For other types Files stays null.
                if (request.BasePathType == BaseFilePath.IDD)
                {
                    folder[0].Files = getFolderFiles(response.BasePath, "*.csv;*.xml");
                }
                response.ServerFolders = folder;
            }

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            return response;
        }

        /// <summary>
        /// Get files based on the path passed 
        /// </summary>
        DORLERIA.FortisBlue.DataContracts.ServerFile[] getFolderFiles(string path, string searchPattern)
        {
            // This wraps each FileInfo that Utils.getFiles returns for the pattern into a
            // ServerFile with its name, full path and a new random ID. How the pattern string is
            // matched is left to Utils.getFiles. If it finds no files, the result is an empty
            // array.
            DORLERIA.FortisBlue.DataContracts.ServerFile[] serverFile = null;
            FileInfo[] Files = DORLERIA.Fortis.Utils.getFiles(path, searchPattern);
            // The result array is sized exactly to the files found, and the loop fills every slot,
            // so no entry is left null.
            serverFile = new DORLERIA.FortisBlue.DataContracts.ServerFile[Files.Length];
            for (int i = 0; i < Files.Length; i++)
            {
                serverFile[i] = new DORLERIA.FortisBlue.DataContracts.ServerFile();
                serverFile[i].Name = Files[i].Name.ToString();
                serverFile[i].FullPath = Files[i].FullName.ToString();
                serverFile[i].ID = Guid.NewGuid();
            }
            return serverFile;
        }

        /// <summary>
        /// Get subfolders of a folder based on the path passed 
        /// </summary>
        DORLERIA.FortisBlue.DataContracts.ServerFolder[] getSubFolders(string path, BaseFilePath baseType)
        {
            // This builds ServerFolder entries for the directories directly under path, and it
            // recurses for types other than Index. For example, with Import, a base containing A,
            // and A containing A1, returns [A{Folders=[A1{Folders=[]}]}]. With Index, the same
            // base returns [A{Folders=[]}].
            DORLERIA.FortisBlue.DataContracts.ServerFolder[] serverFolder = null;
            DirectoryInfo[] directories = DORLERIA.Fortis.Utils.getDirectories(path);
            serverFolder = new DORLERIA.FortisBlue.DataContracts.ServerFolder[directories.Length];
            for (int i = 0; i < directories.Length; i++)
            {
                serverFolder[i] = new DORLERIA.FortisBlue.DataContracts.ServerFolder();
                serverFolder[i].Name = directories[i].Name.ToString();
                // Root is the root of the drive or volume, as reported by DirectoryInfo.Root, not
                // the configured base path.
                serverFolder[i].Root = directories[i].Root.ToString();
                serverFolder[i].FullPath = directories[i].FullName.ToString();
                serverFolder[i].ID = Guid.NewGuid();
               // Index stops here with an empty array rather than null, so callers can iterate
               // Folders at every level without a null check.
               if (baseType == BaseFilePath.Index)
                {
                    serverFolder[i].Folders = new DORLERIA.FortisBlue.DataContracts.ServerFolder[0];
                }
                else
                {
                    // The recursion has no depth limit; it walks until a directory has no
                    // subdirectories, so a deep tree produces a deep call stack and a large
                    // response.
                    serverFolder[i].Folders = getSubFolders((string)directories[i].FullName, baseType);
                }
                serverFolder[i].Files = null;
                // In IDD mode each subfolder also gets its files listed with the same pattern used
                // at the root, so files appear at every depth.
                if (baseType == BaseFilePath.IDD)
                {
                    serverFolder[i].Files = getFolderFiles(serverFolder[i].FullPath, "*.csv;*.xml");
                }
            }
            return serverFolder;
        }
        #endregion

        #region User managment and authentication methods

        /// <summary>
        /// This creates a user through NOAL and returns the user that NOAL reports back, not the
        /// one the client sent.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.UserCreateResponse UserCreate(DORLERIA.FortisBlue.DataContracts.UserCreateRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.UserCreateResponse response = new DORLERIA.FortisBlue.DataContracts.UserCreateResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            // The client contract goes through converttoOALUserDefinition before it reaches NOAL.
            DORLERIA.FortisBlue.Server.DataContracts.User usr = converttoOALUserDefinition(request.NewUser);

            // Any failure inside CreateUser leaves this method as an exception before a ResultInfo
            // is attached.
            DORLERIA.FortisBlue.Server.DataContracts.User createdUser = oal.CreateUser(usr);

            // The response user is built from NOAL's return value, so any fields that the server
            // sets when it creates the user are included.
            DORLERIA.FortisBlue.DataContracts.User newUser = new DORLERIA.FortisBlue.DataContracts.User(createdUser);
            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.NewUser = newUser;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This follows the same path as UserCreate, but it calls UpdateUser. The response's
        /// NewUser holds the user as NOAL returns it after the update.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.UserUpdateResponse UserUpdate(DORLERIA.FortisBlue.DataContracts.UserUpdateRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.UserUpdateResponse response = new DORLERIA.FortisBlue.DataContracts.UserUpdateResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            DORLERIA.FortisBlue.Server.DataContracts.User usr = converttoOALUserDefinition(request.NewUser);

            // NOAL receives the whole converted user; which fields it applies, and how it finds
            // the stored user, is decided there.
            DORLERIA.FortisBlue.Server.DataContracts.User newUsr = oal.UpdateUser(usr);

            DORLERIA.FortisBlue.DataContracts.User updatedUser = new DORLERIA.FortisBlue.DataContracts.User(newUsr);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.NewUser = updatedUser;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This fetches a single user by name and ID and wraps it in the client contract.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.UserGetResponse UserGet(DORLERIA.FortisBlue.DataContracts.UserGetRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.UserGetResponse response = new DORLERIA.FortisBlue.DataContracts.UserGetResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            // Both UserName and UserID are passed as given; the request leaves it to NOAL to
            // decide which one identifies the user.
            DORLERIA.FortisBlue.Server.DataContracts.User usr = oal.GetUser(request.UserName, request.UserID);

            // The User constructor is given NOAL's result directly, with no null check here.
            DORLERIA.FortisBlue.DataContracts.User requestedUser = new DORLERIA.FortisBlue.DataContracts.User(usr);


            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.User = requestedUser;
            response.ResultInfo = result;
            return response;
        }


        /// <summary>
        /// This creates a group from the client contract, after converttoOALGroupDefinition has
        /// forced its level and blanked its password, and returns the group that NOAL creates.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.GroupCreateResponse GroupCreate(DORLERIA.FortisBlue.DataContracts.GroupCreateRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.GroupCreateResponse response = new DORLERIA.FortisBlue.DataContracts.GroupCreateResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            DORLERIA.FortisBlue.Server.DataContracts.Group grp = converttoOALGroupDefinition(request.NewGroup);

            // The converted group carries a copy of the member GUID array, so the server call
            // never shares the client's array.
            DORLERIA.FortisBlue.Server.DataContracts.Group createdgroup = oal.CreateGroup(grp);

            DORLERIA.FortisBlue.DataContracts.Group newgroup = new DORLERIA.FortisBlue.DataContracts.Group(createdgroup);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.NewGroup = newgroup;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This updates a group with the same conversion used for creation, so the update also
        /// resets UserLevel and Password to the values forced by converttoOALGroupDefinition.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.GroupUpdateResponse GroupUpdate(DORLERIA.FortisBlue.DataContracts.GroupUpdateRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.GroupUpdateResponse response = new DORLERIA.FortisBlue.DataContracts.GroupUpdateResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            DORLERIA.FortisBlue.Server.DataContracts.Group paramGroup = converttoOALGroupDefinition(request.NewGroup);

            DORLERIA.FortisBlue.Server.DataContracts.Group updatedGroup = oal.UpdateGroup(paramGroup);

            DORLERIA.FortisBlue.DataContracts.Group newgroup = new DORLERIA.FortisBlue.DataContracts.Group(updatedGroup);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.NewGroup = newgroup;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This fetches a group by request.GroupID and wraps it in the client Group contract.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.GroupGetResponse GroupGet(DORLERIA.FortisBlue.DataContracts.GroupGetRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.GroupGetResponse response = new DORLERIA.FortisBlue.DataContracts.GroupGetResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            // Only the ID is passed; whether an unknown ID returns null or throws is decided by
            // NOAL.
            DORLERIA.FortisBlue.Server.DataContracts.Group paramGroup = oal.GetGroup(request.GroupID);

            DORLERIA.FortisBlue.DataContracts.Group reqGroup = new DORLERIA.FortisBlue.DataContracts.Group(paramGroup);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.Group = reqGroup;
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This deletes a user by ID. The response carries no user data, only the echoed UserInfo
        /// and a Success result once DeleteUser returns.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.UserDeleteResponse UserDelete(DORLERIA.FortisBlue.DataContracts.UserDeleteRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.UserDeleteResponse response = new DORLERIA.FortisBlue.DataContracts.UserDeleteResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            // If DeleteUser throws, the exception leaves the method and no response is returned.
            oal.DeleteUser(request.UserID);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This deletes a group by ID with the same pattern as UserDelete: one NOAL call, then a
        /// bare Success response.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.GroupDeleteResponse GroupDelete(DORLERIA.FortisBlue.DataContracts.GroupDeleteRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.GroupDeleteResponse response = new DORLERIA.FortisBlue.DataContracts.GroupDeleteResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            oal.DeleteGroup(request.GroupID);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This lists the users that NOAL reports as deleted, each converted to the client User
        /// contract, in the order NOAL returned them.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.DeletedUsersGetResponse DeletedUsersGet(DORLERIA.FortisBlue.DataContracts.DeletedUsersGetRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.DeletedUsersGetResponse response = new DORLERIA.FortisBlue.DataContracts.DeletedUsersGetResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            DORLERIA.FortisBlue.Server.DataContracts.User[] deletedUsers= oal.GetDeletedUsers();

            // The output array has the same length as NOAL's array. An empty result gives an empty
            // array, and a null result throws when Length is read.
            DORLERIA.FortisBlue.DataContracts.User[] usersInfo = new DORLERIA.FortisBlue.DataContracts.User[deletedUsers.Length];

            // A separate counter is used because foreach gives no index; it advances once per
            // user, so every slot is filled in order.
            int i = 0;
            foreach(DORLERIA.FortisBlue.Server.DataContracts.User user in deletedUsers)
            {
                usersInfo[i] = new DORLERIA.FortisBlue.DataContracts.User(user);
                i++;
            }
            response.DeletedUsers = usersInfo;
            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This restores a deleted user by ID; together with DeletedUsersGet, it lets a client list
        /// deleted users and then pick one to restore.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.UserUnDeleteResponse UserUnDelete(DORLERIA.FortisBlue.DataContracts.UserUnDeleteRequest request)
        {
            DORLERIA.FortisBlue.DataContracts.UserUnDeleteResponse response = new DORLERIA.FortisBlue.DataContracts.UserUnDeleteResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            oal.UnDeleteUser(request.UserID);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = result;
            return response;
        }
        #endregion

        #region Configuration Features related tasks

        /// <summary>
        /// This returns the lookup tables that NOAL reads through the connection string supplied in
        /// the request.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.DatabaseLookupTablesGetResponse DatabaseLookupTablesGet(DORLERIA.FortisBlue.DataContracts.DatabaseLookupTablesGetRequest request)
        {

            DORLERIA.FortisBlue.DataContracts.DatabaseLookupTablesGetResponse response = new DORLERIA.FortisBlue.DataContracts.DatabaseLookupTablesGetResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            // The client-supplied connection string goes straight to NOAL, and the result is
            // stored in the response unchanged.
            response.Tables = oal.DatabaseLookupTablesGet(request.ConnectionString);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// This returns the columns of one table, identified by schema and name, reached through
        /// the request's connection string.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.DatabaseLookupColumnsResponse DatabaseLookupColumnsGet(DORLERIA.FortisBlue.DataContracts.DatabaseLookupColumnsGetRequest request)
        {

            DORLERIA.FortisBlue.DataContracts.DatabaseLookupColumnsResponse response = new DORLERIA.FortisBlue.DataContracts.DatabaseLookupColumnsResponse();
            DORLERIA.FortisBlue.DataContracts.ResultInfo result = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL oal = new NOAL(request.UserInfo, null, false);

            // request.Table must be non-null, because its SchemaName and TableName are read here;
            // a null Table throws before NOAL is called.
            response.Columns = oal.DatabaseLookupColumnsGet(request.ConnectionString, request.Table.SchemaName, request.Table.TableName);

            result.ResultCode = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.GetHashCode().ToString();
            result.ResultDetail = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();
            result.ResultMessage = DORLERIA.FortisBlue.DataContracts.ResultCode.Success.ToString();

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = result;
            return response;
        }

        #endregion
    }
}
