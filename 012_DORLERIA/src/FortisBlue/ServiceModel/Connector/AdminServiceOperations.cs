/*
 * Exposes administrative service operations for data dictionary fields, document types and
 * databases. Each one turns a request contract into calls on a NOAL built from the caller's
 * UserInfo, then wraps the outcome in a response contract. Every method follows the same order:
 * build a NOAL, convert or forward the request data, make one NOAL call, then set a ResultInfo
 * with code "0" and return the caller's UserInfo with the NOAL token set and the password blanked.
 * Nothing is caught here, so any exception leaves the method before a success result exists.
 * DatabaseCreate alone adds configuration-driven folder handling, guarded by IsInsideFolder.
 */
namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    using System;
    using System.IO;

    using DORLERIA.Fortis;
    using DORLERIA.Fortis.Server.ResourceMgr;
    using DORLERIA.FortisBlue.DataContracts;
    using DORLERIA.FortisBlue.OAL;

    /// <summary>
    /// Fortis Blue AdminServiceOperations Class
    /// </summary>
    public partial class AdminServiceOperations
    {
        #region Data Dictionary Fields

        /// <summary>
        /// Fetches one field by DDFieldID through NOAL and wraps the OAL contract in the service
        /// DataDictionaryField type before returning it.
        /// </summary>
        public DataDictionaryFieldGetResponse DataDictionaryFieldGet(DataDictionaryFieldGetRequest request)
        {
            DataDictionaryFieldGetResponse response = new DataDictionaryFieldGetResponse();
            ResultInfo resultInfo = new ResultInfo();
            // A new NOAL is built for every call from the request's UserInfo, so no session object
            // is shared between operations; its Token is read only after the operation has run.
            NOAL noal = new NOAL(request.UserInfo);
            Server.DataContracts.DataDictionaryField oalDataDictionaryField = noal.GetDataDictionaryField(request.DDFieldID);


            // Success values are assigned only once the NOAL call has returned; a failure throws
            // past this point, so a "0" code never accompanies a failed operation.
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            // The freshly created UserInfo is immediately replaced by the request's own, so the
            // token and blank password below are written onto the object the caller sent.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            // Blanking the password keeps it from being echoed back in the response while the
            // refreshed token is returned.
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;
            response.DataDictionaryField = new DataDictionaryField(oalDataDictionaryField);
            return response; 
        }

        /// <summary>
        /// Converts the service field to its OAL form with convertToOALDDField, adds it, and
        /// returns only the identifier NOAL assigns; the field itself is not echoed back.
        /// </summary>
        public DataDictionaryFieldAddResponse DataDictionaryFieldAdd(DataDictionaryFieldAddRequest request)
        {
            DataDictionaryFieldAddResponse response = new DataDictionaryFieldAddResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            Server.DataContracts.DataDictionaryField oalDataDictionaryField = convertToOALDDField(request.DataDictionaryField);
            response.DDFieldID = noal.AddDataDictionaryField(oalDataDictionaryField);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Converts the incoming field and passes it to NOAL for update; the response carries no
        /// field data, only the result and user information.
        /// </summary>
        public DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdate(DataDictionaryFieldUpdateRequest request)
        {
            DataDictionaryFieldUpdateResponse response = new DataDictionaryFieldUpdateResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            Server.DataContracts.DataDictionaryField oalDataDictionaryField = convertToOALDDField(request.DataDictionaryField);
            noal.UpdateDataDictionaryField(oalDataDictionaryField);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;
            return response;
        }


        /// <summary>
        /// Deletes by DDFieldID alone, with no lookup or conversion first.
        /// </summary>
        public DataDictionaryFieldDeleteResponse DataDictionaryFieldDelete(DataDictionaryFieldDeleteRequest request)
        {
            DataDictionaryFieldDeleteResponse response = new DataDictionaryFieldDeleteResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            noal.DeleteDataDictionaryField(request.DDFieldID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;
            return response;
        }


        #endregion

        #region Document Types

        /// <summary>
        /// Lists the system-level types from NOAL, wrapping each OAL TypeInfo in the service
        /// TypeInfo.
        /// </summary>
        public DocumentTypesGetListResponse DocumentTypesGetList(DocumentTypesGetListRequest request)
        {
            DocumentTypesGetListResponse response = new DocumentTypesGetListResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            Server.DataContracts.TypeInfo[] oaltypeInfo = noal.GetSystemLevelTypes();
            // The service array is sized to the OAL result, so an empty OAL list yields an empty
            // array rather than null.
            TypeInfo[] serviceTypeList = new TypeInfo[oaltypeInfo.Length];

            // The counter keeps the service array in the same order as the OAL array while foreach
            // walks it.
            int i = 0;

            foreach(Server.DataContracts.TypeInfo oalType in oaltypeInfo)
            {
                serviceTypeList[i] = new TypeInfo(oalType);
                i++;
            }
            
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.TypeList = serviceTypeList;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Returns the full TypeDefinition for TypeID, converted from the OAL contract to the
        /// service one.
        /// </summary>
        public DocumentTypeGetResponse DocumentTypeGet(DocumentTypeGetRequest request)
        {
            DocumentTypeGetResponse response = new DocumentTypeGetResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);

            Server.DataContracts.TypeDefinition oalType = noal.GetTypeDefinition(request.TypeID);
            TypeDefinition serviceTypeInfo = new TypeDefinition(oalType);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.Type = serviceTypeInfo;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Adds a new document type and echoes the caller's TypeInfo back as the response type.
        /// </summary>
        public DocumentTypeCreateResponse DocumentTypeCreate(DocumentTypeCreateRequest request)
        {
            DocumentTypeCreateResponse response = new DocumentTypeCreateResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);

            Server.DataContracts.TypeDefinition oaltypeInfo = convertToOALTypeDefinition(request.TypeInfo);
            // The ID from AddType is written into the request's TypeInfo, which is the object
            // returned as response.Type, so the caller gets its own input back carrying the new
            // ID.
            request.TypeInfo.ID = noal.AddType(oaltypeInfo);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.Type = request.TypeInfo;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Deletes the type by TypeID; the response holds no type data.
        /// </summary>
        public DocumentTypeDeleteResponse DocumentTypeDelete(DocumentTypeDeleteRequest request)
        {
            DocumentTypeDeleteResponse response = new DocumentTypeDeleteResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            noal.DeleteType(request.TypeID);


            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;
            return response;
        }


        public DocumentTypeUpdateResponse DocumentTypeUpdate(DocumentTypeUpdateRequest request)
        {
            DocumentTypeUpdateResponse response = new DocumentTypeUpdateResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            Server.DataContracts.TypeDefinition oaltypeDefinition = convertToOALTypeDefinition(request.TypeInfo);
            // As with create, the ID returned by UpdateType is written onto the request's
            // TypeInfo, which is then returned as response.Type.
            request.TypeInfo.ID = noal.UpdateType(oaltypeDefinition);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.Type = request.TypeInfo;
            response.ResultInfo = resultInfo;

            return response;
        }

        #endregion

        #region Databases
        /// <summary>
        /// Creates a database through NOAL. In SaaS mode it first places the archive folder under a
        /// configured root and creates that folder, and afterwards audits the folder creation
        /// against the new database ID.
        /// </summary>
        public DatabaseCreateResponse DatabaseCreate(DatabaseCreateRequest request)
        {
            DatabaseCreateResponse response = new DatabaseCreateResponse();
            ResultInfo resultInfo = new ResultInfo();
            NOAL noal = new NOAL(request.UserInfo); 

            Server.DataContracts.DatabaseProperties oalDBProps = convertToOALDBDefinition(request.DBProps);

            // The SaaS setting counts as on only when its text upper-cases to "TRUE"; any other
            // value skips the folder steps and the audit.
            string SaaSMode = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, FortisConstants.CONFIG_KEY_SAAS).ToString();
            if (SaaSMode.ToUpper() == "TRUE")
            {
                string databasePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_DB_SETTINGS, FortisConstants.CONFIG_KEY_INDEXFILE_PATH).ToString();
                string serverName = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_DEFAULT_DBSERVER).ToString();
                // The archive path is the configured root joined with the database name, e.g. root
                // "D:\Idx" and name "Sales" give "D:\Idx\Sales".
                oalDBProps.RootFolderArchivePath = databasePath + "\\" + oalDBProps.Name;
                // The containment check runs before any folder is created, so a name such as
                // "..\Other", which resolves outside the root, is rejected without touching the
                // disk.
                if (!IsInsideFolder(databasePath, oalDBProps.RootFolderArchivePath))
                {
                    throw new OALSafeException("Invalid database name.");
                }
                // In SaaS mode the server name always comes from the default database server
                // setting, replacing whatever the conversion produced.
                oalDBProps.ServerName = serverName;

                // createFolder reports failure through its return value and a resource key in
                // resultText, which is turned into localized text for the exception.
                string resultText;
                //Create the folder path
                if (Utils.createFolder(oalDBProps.RootFolderArchivePath, out resultText) == false)
                {
                    throw new OALSafeException(ResourceMgr.GetInstance().GetText(resultText));
                }
                
            }

            // The folder exists before CreateDatabase runs, and the returned ID is stored on the
            // request's DBProps, which is what the response returns.
            request.DBProps.ID = noal.CreateDatabase(oalDBProps);

            // The audit needs the new database ID, so it can only follow CreateDatabase; it uses
            // the same path that was computed and checked above.
            if (SaaSMode.ToUpper() == "TRUE")
            {
                //audit this new db folders creation
                noal.AuditServerFolderCreate(oalDBProps.RootFolderArchivePath, request.DBProps.ID);
            }

            resultInfo.ResultCode  = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.DBProps = request.DBProps;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Converts the caller's properties and updates the database through NOAL, then returns the
        /// caller's DBProps unchanged rather than a fresh read.
        /// </summary>
        public DatabaseUpdateResponse DatabaseUpdate(DatabaseUpdateRequest request)
        {
            DatabaseUpdateResponse response = new DatabaseUpdateResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            
            Server.DataContracts.DatabaseProperties oalDBProps = convertToOALDBDefinition(request.DBProps);
            noal.UpdateDatabase(oalDBProps);
           
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.DBProps = request.DBProps;
            response.ResultInfo = resultInfo;
            return response;
        }

        public DatabaseDeleteResponse DatabaseDelete(DatabaseDeleteRequest request)
        {
            DatabaseDeleteResponse response = new DatabaseDeleteResponse();
            ResultInfo resultInfo = new ResultInfo();

            // The hard-coded restricted (inbox) database can't be deleted
            Guid RestrictedDatabaseID = new Guid("{2E1785D6-FECD-45DA-838A-AC1C4C6FCF9E}");
            // This check runs before any NOAL is built, so a request for the protected ID fails
            // without reaching the data layer.
            if (request.DatabaseID == RestrictedDatabaseID)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("CantDeleteInboxDB"));
            }

            NOAL noal = new NOAL(request.UserInfo);

            noal.DeleteDatabase(request.DatabaseID);
           
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Reads one database by ID and wraps the OAL properties in the service DatabaseProperties
        /// type.
        /// </summary>
        public DatabaseGetResponse DatabaseGet(DatabaseGetRequest request)
        {
            DatabaseGetResponse response = new DatabaseGetResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            Server.DataContracts.DatabaseProperties oalDBProps = noal.GetDatabase(request.DatabaseID);
            DatabaseProperties serviceDBProps = new DatabaseProperties(oalDBProps);
            
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;

            response.DBProps = serviceDBProps;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Lists the databases NOAL returns for administration, converted index by index, and adds
        /// the configured default database server name.
        /// </summary>
        public DatabaseAdminGetListResponse DatabaseAdminGetList(DatabaseAdminGetListRequest request)
        {
            DatabaseAdminGetListResponse response = new DatabaseAdminGetListResponse();
            ResultInfo resultInfo = new ResultInfo();

            NOAL noal = new NOAL(request.UserInfo);
            Server.DataContracts.DatabaseProperties[] oalDatabases = noal.GetAdminDatabases();
            DatabaseProperties[] serviceDatabases = new DatabaseProperties[oalDatabases.Length];
            for (int i = 0; i < oalDatabases.Length; i++)
            {
                serviceDatabases[i] = new DatabaseProperties(oalDatabases[i]);
            }

            // The default server here is read from the same setting DatabaseCreate uses for
            // ServerName in SaaS mode.
            response.DefaultDBServer = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_DEFAULT_DBSERVER).ToString();
            
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noal.Token;
            response.UserInfo.Password = String.Empty;

            response.DBProps = serviceDatabases;
            response.ResultInfo = resultInfo;
            return response;
        }

        /// <summary>
        /// Returns true only when path resolves to something strictly below basePath, comparing
        /// full paths case-insensitively.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string path)
        {
            // The base is normalized to end in exactly one separator, so "D:\Idx" and "D:\Idx\"
            // both become "D:\Idx\", and a sibling such as "D:\Idx2\x" fails the prefix test.
            string baseFull = Path.GetFullPath(basePath + "\\").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Trailing separators are removed from the candidate, so a path equal to the root,
            // such as "D:\Idx\" from an empty name, becomes "D:\Idx".
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The length test rejects the root itself: "D:\Idx" has 6 characters against 7 for
            // "D:\Idx\", while "D:\Idx\Sales" is longer and starts with the base, so it passes.
            return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
