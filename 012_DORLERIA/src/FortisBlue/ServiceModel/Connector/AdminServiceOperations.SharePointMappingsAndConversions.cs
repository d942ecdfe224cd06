/*
 * Runs four admin operations on mapping records and provides private converters that copy client
 * data-contract objects into their DORLERIA.FortisBlue.Server.DataContracts counterparts. Each
 * operation follows the same order: it creates the response and a ResultInfo, makes one call on a
 * new NOAL object built from the caller's UserInfo, fills in the success fields, then returns the
 * UserInfo with the NOAL token in it and the password blanked. The converters share no state and
 * build fresh target objects and arrays. The type-definition converter calls the field,
 * field-group, lookup and related-document converters. Several source arrays are sized with Length
 * without a null check, while others are skipped when null.
 */
using System;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using ObjectBase = DORLERIA.FortisBlue.DataContracts.ObjectBase;
using System.ServiceModel;
using OAL = DORLERIA.FortisBlue.OAL;
using SYSTEM = System;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class AdminServiceOperations
    {
        #region SharePointMappings

        /// <summary>
        /// Returns the mappings that NOAL gives back for request.SharePointSiteID; this method does
        /// no filtering or paging of its own.
        /// </summary>
        public SharePointMappingsGetAllResponse SharePointMappingsGetAll(SharePointMappingsGetAllRequest request)
        {
            SharePointMappingsGetAllResponse response = new SharePointMappingsGetAllResponse();
            ResultInfo result = new ResultInfo();
            // A new NOAL object is made for each request, so no NOAL state is shared between the
            // operations here; its Token is read only after the data call has run.
            DORLERIA.FortisBlue.OAL.NOAL noalObj = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null, false);

            // get all mappings
            response.Mappings = noalObj.SharePointMappingsGetAll(request.SharePointSiteID);
            // The success fields are reached only if the NOAL call returns normally; if it throws,
            // the exception leaves this method and no response is built here.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            // The caller's UserInfo is returned. AuthenticationToken is overwritten with the NOAL
            // object's Token, and Password is set to an empty string, so this response carries no
            // password text.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noalObj.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Passes request.Mapping to NOAL and returns the mapping that NOAL hands back, not the one
        /// that was sent, so the caller sees the values NOAL produced.
        /// </summary>
        public SharePointMappingCreateResponse SharePointMappingCreate(SharePointMappingCreateRequest request)
        {
            SharePointMappingCreateResponse response = new SharePointMappingCreateResponse();
            ResultInfo result = new ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL noalObj = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null, false);

            // create mapping
            response.Mapping = noalObj.SharePointMappingCreate(request.Mapping);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noalObj.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Deletes by request.ID. Unlike the other three operations, the response carries no
        /// mapping, only ResultInfo and the returned UserInfo.
        /// </summary>
        public SharePointMappingDeleteResponse SharePointMappingDelete(SharePointMappingDeleteRequest request)
        {
            SharePointMappingDeleteResponse response = new SharePointMappingDeleteResponse();
            ResultInfo result = new ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL noalObj = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null, false);

            // The call's outcome is not inspected. If it returns at all, the response reports
            // success.
            noalObj.DeleteSharePointMapping(request.ID);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noalObj.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        /// <summary>
        /// Same flow as the create operation, but the mapping goes through SharePointMappingUpdate
        /// and the updated object returned by NOAL is sent back.
        /// </summary>
        public SharePointMappingModifyResponse SharePointMappingModify(SharePointMappingModifyRequest request)
        {
            SharePointMappingModifyResponse response = new SharePointMappingModifyResponse();
            ResultInfo result = new ResultInfo();
            DORLERIA.FortisBlue.OAL.NOAL noalObj = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo, null, false);

            // update mapping
            response.Mapping = noalObj.SharePointMappingUpdate(request.Mapping);
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";

            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = noalObj.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            return response;
        }

        #endregion

        /// <summary>
        /// Copies an auditing reason-code list field by field into the server type. Items goes into
        /// a new array of equal length, so changing the returned array leaves the source array
        /// untouched, though the strings are the same instances.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.AuditingReasonCodeList convertToOALreasonCodes(DORLERIA.FortisBlue.DataContracts.AuditingReasonCodeList list)
        {
            DORLERIA.FortisBlue.Server.DataContracts.AuditingReasonCodeList oalList = new DORLERIA.FortisBlue.Server.DataContracts.AuditingReasonCodeList();

            oalList.Name = list.Name;
            oalList.Description = list.Description;
            oalList.Timestamp = list.Timestamp;
            oalList.ID = list.ID;

            // A null Items throws at Length; an empty one gives an empty array. The counter i runs
            // alongside the foreach, so the item {"a","b"} lands at indexes 0 and 1 in source
            // order.
            oalList.Items = new string[list.Items.Length];
            int i = 0;
            foreach (string item in list.Items)
            {
                oalList.Items[i] = item;
                i++;
            }

            return oalList;
        }

        /// <summary>
        /// Deep-copies auditing settings two levels down. Each system event, and each database
        /// together with its own event list, becomes a new server-side object with the six event
        /// properties copied across.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.AuditingEventSettings ConvertToServerAuditSettings(DORLERIA.FortisBlue.DataContracts.AuditingEventSettings settings)
        {
            DORLERIA.FortisBlue.Server.DataContracts.AuditingEventSettings auditSettings = new DORLERIA.FortisBlue.Server.DataContracts.AuditingEventSettings();

            // SystemEvents must be non-null because its Length sizes the target. A null element
            // would throw when its Enabled property is read.
            auditSettings.SystemEvents = new DORLERIA.FortisBlue.Server.DataContracts.AuditingEvent[settings.SystemEvents.Length];
            int i = 0;
            foreach (DORLERIA.FortisBlue.DataContracts.AuditingEvent auditingEvent in settings.SystemEvents)
            {
                auditSettings.SystemEvents[i] = new DORLERIA.FortisBlue.Server.DataContracts.AuditingEvent();
                auditSettings.SystemEvents[i].Enabled = auditingEvent.Enabled;
                auditSettings.SystemEvents[i].EventGroupName = auditingEvent.EventGroupName;
                auditSettings.SystemEvents[i].EventName = auditingEvent.EventName;
                auditSettings.SystemEvents[i].MayBeDisabled = auditingEvent.MayBeDisabled;
                auditSettings.SystemEvents[i].ReasonCodeListName = auditingEvent.ReasonCodeListName;
                auditSettings.SystemEvents[i].ReasonCodeSettingAvailable = auditingEvent.ReasonCodeSettingAvailable;
                i++;
            }

            // The same counter i is reset to zero and reused for the database entries.
            // DatabaseEventsDatabases must also be non-null.
            auditSettings.DatabaseEventsDatabases = new DORLERIA.FortisBlue.Server.DataContracts.AuditingDatabaseEvents[settings.DatabaseEventsDatabases.Length];
            i = 0;
            foreach (DORLERIA.FortisBlue.DataContracts.AuditingDatabaseEvents auditingDbEvents in settings.DatabaseEventsDatabases)
            {
                auditSettings.DatabaseEventsDatabases[i] = new DORLERIA.FortisBlue.Server.DataContracts.AuditingDatabaseEvents();
                auditSettings.DatabaseEventsDatabases[i].DatabaseID = auditingDbEvents.DatabaseID;
                auditSettings.DatabaseEventsDatabases[i].DatabaseName = auditingDbEvents.DatabaseName;

                // Each database's DatabaseEvents array must be non-null. The inner array matches
                // its length exactly.
                auditSettings.DatabaseEventsDatabases[i].DatabaseEvents = new DORLERIA.FortisBlue.Server.DataContracts.AuditingEvent[auditingDbEvents.DatabaseEvents.Length];
                // k restarts at zero for every database, so each inner array is filled from index
                // 0 while i keeps counting databases. For example, two databases with 3 and 1
                // events give inner arrays of length 3 and 1.
                int k = 0;
                foreach (DORLERIA.FortisBlue.DataContracts.AuditingEvent auditingEvent in auditingDbEvents.DatabaseEvents)
                {
                    auditSettings.DatabaseEventsDatabases[i].DatabaseEvents[k] = new DORLERIA.FortisBlue.Server.DataContracts.AuditingEvent();
                    auditSettings.DatabaseEventsDatabases[i].DatabaseEvents[k].Enabled = auditingEvent.Enabled;
                    auditSettings.DatabaseEventsDatabases[i].DatabaseEvents[k].EventGroupName = auditingEvent.EventGroupName;
                    auditSettings.DatabaseEventsDatabases[i].DatabaseEvents[k].EventName = auditingEvent.EventName;
                    auditSettings.DatabaseEventsDatabases[i].DatabaseEvents[k].MayBeDisabled = auditingEvent.MayBeDisabled;
                    auditSettings.DatabaseEventsDatabases[i].DatabaseEvents[k].ReasonCodeListName = auditingEvent.ReasonCodeListName;
                    auditSettings.DatabaseEventsDatabases[i].DatabaseEvents[k].ReasonCodeSettingAvailable = auditingEvent.ReasonCodeSettingAvailable;
                    k++;
                }

                i++;
            }

            return auditSettings;
        }

        /// <summary>
        /// Copies a security policy. Each ObjectPermissions entry is rebuilt flag by flag, along
        /// with the user identity fields (UserID, UserName, UserType).
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.SecurityPolicy convertToOALSecurityPolicy(DORLERIA.FortisBlue.DataContracts.SecurityPolicy policy)
        {
            DORLERIA.FortisBlue.Server.DataContracts.SecurityPolicy oalPolicy = new DORLERIA.FortisBlue.Server.DataContracts.SecurityPolicy();
            oalPolicy.Name = policy.Name;
            oalPolicy.Timestamp = policy.Timestamp;
            oalPolicy.Description = policy.Description;
            // An ID equal to Guid.Empty is not copied, so the target keeps whatever ID its
            // constructor leaves. Any other ID is carried over unchanged.
            if (policy.ID != Guid.Empty)
            {
                oalPolicy.ID = policy.ID;
            }

            // Permissions must be non-null. An empty array gives a policy with an empty
            // permissions array, not a null one.
            oalPolicy.Permissions = new DORLERIA.FortisBlue.Server.DataContracts.ObjectPermissions[policy.Permissions.Length];
            int i = 0;
            foreach (DORLERIA.FortisBlue.DataContracts.ObjectPermissions perms in policy.Permissions)
            {
                oalPolicy.Permissions[i] = new DORLERIA.FortisBlue.Server.DataContracts.ObjectPermissions();
                oalPolicy.Permissions[i].DocumentHistory = perms.DocumentHistory;
                oalPolicy.Permissions[i].DocumentCheckOut = perms.DocumentCheckOut;
                oalPolicy.Permissions[i].DocumentDelete = perms.DocumentDelete;
                oalPolicy.Permissions[i].DocumentManage = perms.DocumentManage;
                oalPolicy.Permissions[i].DocumentModify = perms.DocumentModify;
                oalPolicy.Permissions[i].DocumentView = perms.DocumentView;
                oalPolicy.Permissions[i].DocumentDataModify = perms.DocumentDataModify;
                oalPolicy.Permissions[i].FieldModify = perms.FieldModify;
                oalPolicy.Permissions[i].FieldSet = perms.FieldSet;
                oalPolicy.Permissions[i].FieldView = perms.FieldView;
                oalPolicy.Permissions[i].FolderAdd = perms.FolderAdd;
                oalPolicy.Permissions[i].FolderManage = perms.FolderManage;
                oalPolicy.Permissions[i].FolderView = perms.FolderView;
                oalPolicy.Permissions[i].InboxAdd = perms.InboxAdd;
                oalPolicy.Permissions[i].InboxManage = perms.InboxManage;
                oalPolicy.Permissions[i].InboxView = perms.InboxView;
                oalPolicy.Permissions[i].QueryManage = perms.QueryManage;
                oalPolicy.Permissions[i].QueryView = perms.QueryView;
                oalPolicy.Permissions[i].TypeManage = perms.TypeManage;
                oalPolicy.Permissions[i].TypeView = perms.TypeView;
                oalPolicy.Permissions[i].UserID = perms.UserID;
                oalPolicy.Permissions[i].UserName = perms.UserName;
                oalPolicy.Permissions[i].UserType = perms.UserType;
                i++;
            }

            return oalPolicy;
        }

        /// <summary>
        /// Flat copy of database properties. Only DateCreated and DateModified go through
        /// Convert.ToDateTime; every other property is assigned directly.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.DatabaseProperties convertToOALDBDefinition(DORLERIA.FortisBlue.DataContracts.DatabaseProperties dbProps)
        {
            DORLERIA.FortisBlue.Server.DataContracts.DatabaseProperties oalDBProps = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseProperties();
            oalDBProps.ServerName = dbProps.ServerName;
            oalDBProps.Owner = dbProps.Owner;
            oalDBProps.Provider = dbProps.Provider;
            oalDBProps.DbAdminID = dbProps.DbAdminID;
            oalDBProps.DbUserID = dbProps.DbUserID;
            oalDBProps.DbAdminName = dbProps.DbAdminName;
            oalDBProps.DbUserName = dbProps.DbUserName;
            oalDBProps.Version = dbProps.Version;
            oalDBProps.DBMSName = dbProps.DBMSName;
            oalDBProps.ConnectionOptions = dbProps.ConnectionOptions;
            oalDBProps.RootFolderArchivePath = dbProps.RootFolderArchivePath;
            oalDBProps.RootFolderSecurityPolicyID = dbProps.RootFolderSecurityPolicyID;
            oalDBProps.ID = dbProps.ID;
            oalDBProps.Name = dbProps.Name;
            oalDBProps.Timestamp = dbProps.Timestamp;
            oalDBProps.DateCreated = Convert.ToDateTime(dbProps.DateCreated);
            oalDBProps.DateModified = Convert.ToDateTime(dbProps.DateModified);
            oalDBProps.Description = dbProps.Description;

            return oalDBProps;
        }

        /// <summary>
        /// Converts a type definition and its nested parts through the other converters. Fields is
        /// required, while FieldGroups, RelatedDocuments and DatabaseSecurityPolicies are optional
        /// and stay unset on the target when null.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition convertToOALTypeDefinition(DORLERIA.FortisBlue.DataContracts.TypeDefinition typeDef)
        {
            DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition oalTypeDef = new DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition();
            oalTypeDef.FullText = typeDef.FullText;
            oalTypeDef.Versioned = typeDef.Versioned;
            oalTypeDef.Icon = typeDef.Icon;
            oalTypeDef.AuditField = typeDef.AuditField;
            oalTypeDef.ID = typeDef.ID;
            oalTypeDef.Name = typeDef.Name;
            oalTypeDef.SecurityPolicyID = typeDef.SecurityPolicyID;
            oalTypeDef.SecurityPolicyName = typeDef.SecurityPolicyName;
            oalTypeDef.Timestamp = typeDef.Timestamp;
            // UsersEffPerms is cleared rather than copied. Both dates are stamped with the local
            // DateTime.Now instead of taken from the input, read twice, so the two values can
            // differ slightly.
            oalTypeDef.UsersEffPerms = null;
            oalTypeDef.DateCreated = DateTime.Now;
            oalTypeDef.DateModified = DateTime.Now;
            oalTypeDef.Description = typeDef.Description;

            // Fields is not null-checked, so a type definition without a Fields array throws here.
            // An empty array gives an empty target array.
            oalTypeDef.Fields = new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition[typeDef.Fields.Length];
            int i = 0;
            foreach (DORLERIA.FortisBlue.DataContracts.FieldDefinition fd in typeDef.Fields)
            {
                // Each field goes through convertToOALFieldDefinition, so top-level fields follow
                // the same date parsing and per-database policy rules as fields inside groups.
                oalTypeDef.Fields[i] = convertToOALFieldDefinition(fd);
                i++;
            }
            if (typeDef.FieldGroups != null)
            {
                oalTypeDef.FieldGroups = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition[typeDef.FieldGroups.Length];
                i = 0;
                foreach (DORLERIA.FortisBlue.DataContracts.FieldGroupDefinition fgd in typeDef.FieldGroups)
                {
                    oalTypeDef.FieldGroups[i] = convertToOALFieldGroupDefinition(fgd);
                    i++;
                }
            }
            // No null check is needed here because convertToOALDatabaseLookupDefinition returns
            // null for null input, leaving DatabaseLookup null on the target.
            oalTypeDef.DatabaseLookup = convertToOALDatabaseLookupDefinition(typeDef.DatabaseLookup);
            if (typeDef.RelatedDocuments != null)
            {
                oalTypeDef.RelatedDocuments = new DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition[typeDef.RelatedDocuments.Length];
                i = 0;
                foreach (DORLERIA.FortisBlue.DataContracts.RelatedDocumentDefinition rd in typeDef.RelatedDocuments)
                {
                    // Each related-document entry is rebuilt by convertToOALRelatedDocument. The
                    // index i was reset above so the array fills from 0.
                    oalTypeDef.RelatedDocuments[i] = convertToOALRelatedDocument(rd);
                    i++;
                }
            }

            if (typeDef.DatabaseSecurityPolicies != null)
            {
                oalTypeDef.DatabaseSecurityPolicies = new DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy[typeDef.DatabaseSecurityPolicies.Length];
                i = 0;
                foreach (DORLERIA.FortisBlue.DataContracts.DBSecurityPolicy sp in typeDef.DatabaseSecurityPolicies)
                {
                    // Each per-database policy entry becomes a new object holding DbID plus the
                    // policy ID and name. No other policy data is looked up here.
                    oalTypeDef.DatabaseSecurityPolicies[i] = new DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy();
                    oalTypeDef.DatabaseSecurityPolicies[i].DbID = sp.DbID;
                    oalTypeDef.DatabaseSecurityPolicies[i].SecurityPolicyID = sp.SecurityPolicyID;
                    oalTypeDef.DatabaseSecurityPolicies[i].SecurityPolicyName = sp.SecurityPolicyName;
                    i++;
                }
            }

            return oalTypeDef;
        }

        private DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition convertToOALFieldDefinition(DORLERIA.FortisBlue.DataContracts.FieldDefinition fd)
        {
            DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition oalFd = new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition();
            oalFd.AttributesOverridden = fd.AttributesOverridden;
            oalFd.DataType = fd.DataType;
            oalFd.DDID = fd.DDID;
            oalFd.Description = fd.Description;
            oalFd.FormatID = fd.FormatID;
            oalFd.FormatName = fd.FormatName;
            oalFd.ID = fd.ID;
            oalFd.InputSource = fd.InputSource;
            // MaxDate and MinDate are strings. They are parsed only when neither null nor empty;
            // otherwise the target date keeps its value from construction. Text that
            // Convert.ToDateTime cannot parse under the current culture throws FormatException.
            if (fd.MaxDate != null && fd.MaxDate != "")
            {
                oalFd.MaxDate = Convert.ToDateTime(fd.MaxDate);
            }
            oalFd.MaxReal = fd.MaxReal;
            oalFd.MaxSize = fd.MaxSize;
            if (fd.MinDate != null && fd.MinDate != "")
            {
                oalFd.MinDate = Convert.ToDateTime(fd.MinDate);
            }
            oalFd.MinReal = fd.MinReal;
            oalFd.MinSize = fd.MinSize;
            oalFd.Name = fd.Name;
            oalFd.PicklistID = fd.PicklistID;
            oalFd.PicklistName = fd.PicklistName;
            oalFd.Precision = fd.Precision;
            oalFd.QuickFind = fd.QuickFind;
            oalFd.Required = fd.Required;
            oalFd.Scale = fd.Scale;
            oalFd.Size = fd.Size;
            oalFd.TransferSourceFieldID = fd.TransferSourceFieldID;
            oalFd.Unique = fd.Unique;
            oalFd.UseMinMax = fd.UseMinMax;
            // DatabaseSecurityPolicies is optional on a field. When null, the target's array is
            // left unset rather than made empty.
            if (fd.DatabaseSecurityPolicies != null)
            {
                oalFd.DatabaseSecurityPolicies = new DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy[fd.DatabaseSecurityPolicies.Length];
                int i = 0;
                foreach (DORLERIA.FortisBlue.DataContracts.DBSecurityPolicy sp in fd.DatabaseSecurityPolicies)
                {
                    oalFd.DatabaseSecurityPolicies[i] = new DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy();
                    oalFd.DatabaseSecurityPolicies[i].DbID = sp.DbID;
                    oalFd.DatabaseSecurityPolicies[i].SecurityPolicyID = sp.SecurityPolicyID;
                    oalFd.DatabaseSecurityPolicies[i].SecurityPolicyName = sp.SecurityPolicyName;
                    i++;
                }
            }
            return oalFd;
        }

        /// <summary>
        /// Converts a field group: its ID and name are copied, and each of its fields goes through
        /// convertToOALFieldDefinition. The group's Fields array must be non-null.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition convertToOALFieldGroupDefinition(DORLERIA.FortisBlue.DataContracts.FieldGroupDefinition fgd)
        {
            DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition oalFgd = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition();
            oalFgd.ID = fgd.ID;
            oalFgd.Name = fgd.Name;

            int i = 0;
            oalFgd.Fields = new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition[fgd.Fields.Length];
            foreach (DORLERIA.FortisBlue.DataContracts.FieldDefinition fd in fgd.Fields)
            {
                oalFgd.Fields[i] = convertToOALFieldDefinition(fd);
                i++;
            }

            return oalFgd;
        }

        private DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookup convertToOALDatabaseLookupDefinition(DORLERIA.FortisBlue.DataContracts.DatabaseLookup dblkup)
        {
            // A null lookup maps to null, which lets the type-definition converter pass
            // DatabaseLookup through without checking it first.
            if(dblkup == null)
                return null;

            DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookup oalDbLkup = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookup();

            oalDbLkup.ConnectionString = dblkup.ConnectionString;

            // Table is optional. When it is null, TableName and SchemaName keep their default
            // values on the target.
            if (dblkup.Table != null)
            {
                oalDbLkup.TableName = dblkup.Table.TableName;
                oalDbLkup.SchemaName = dblkup.Table.SchemaName;
            }

            if (dblkup.Mappings != null)
            {
                oalDbLkup.Mappings = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupMapping[dblkup.Mappings.Length];
                // The loop is bounded by the new target array, which has the same length as the
                // source Mappings, so source and target indexes line up one to one.
                for (int i = 0; i < oalDbLkup.Mappings.Length; i++)
                {
                    oalDbLkup.Mappings[i] = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupMapping();
                    oalDbLkup.Mappings[i].DDID = dblkup.Mappings[i].DDID;
                    oalDbLkup.Mappings[i].ForeignDatabaseColumnName = dblkup.Mappings[i].ForeignDatabaseColumnName;
                }
            }

            // SearchOptions becomes Options through an explicit cast rather than by name, so every
            // source value needs a matching value in the target type.
            oalDbLkup.Options = (DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupOptions)dblkup.SearchOptions;

            return oalDbLkup;
        }

        /// <summary>
        /// Copies the related-document link as an object initializer: its own ID and name, its
        /// type, the key field, and the target type and field.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition convertToOALRelatedDocument(DORLERIA.FortisBlue.DataContracts.RelatedDocumentDefinition rd)
        {
            return new DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition
            {
                ID = rd.ID,
                Name = rd.Name,
                TypeID = rd.TypeID,
                KeyFieldID = rd.KeyFieldID,
                TargetDocumentTypeID = rd.TargetDocumentTypeID,
                TargetFieldID = rd.TargetFieldID
            };
        }

        /// <summary>
        /// Copies a data dictionary field. The rules match the field-definition converter for
        /// MaxDate and MinDate, but it also carries Timestamp and converts DateCreated and
        /// DateModified with Convert.ToDateTime. It has no QuickFind, Required or Unique settings.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField convertToOALDDField(DORLERIA.FortisBlue.DataContracts.DataDictionaryField ddField)
        {
            DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField oalDDField = new DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField();

            oalDDField.DataType = ddField.DataType;
            oalDDField.DateCreated = Convert.ToDateTime(ddField.DateCreated);
            oalDDField.DateModified = Convert.ToDateTime(ddField.DateModified);
            oalDDField.Description = ddField.Description;
            oalDDField.FormatID = ddField.FormatID;
            oalDDField.FormatName = ddField.FormatName;
            oalDDField.ID = ddField.ID;
            oalDDField.InputSource = ddField.InputSource;
            // MaxDate and MinDate are parsed only when non-null and non-empty, as in
            // convertToOALFieldDefinition.
            if (ddField.MaxDate != null && ddField.MaxDate != "")
            {
                oalDDField.MaxDate = Convert.ToDateTime(ddField.MaxDate);
            }
            oalDDField.MaxReal = ddField.MaxReal;
            oalDDField.MaxSize = ddField.MaxSize;
            if (ddField.MinDate != null && ddField.MinDate != "")
            {
                oalDDField.MinDate = Convert.ToDateTime(ddField.MinDate);
            }
            oalDDField.MinReal = ddField.MinReal;
            oalDDField.MinSize = ddField.MinSize;
            oalDDField.Name = ddField.Name;
            oalDDField.PicklistID = ddField.PicklistID;
            oalDDField.PicklistName = ddField.PicklistName;
            oalDDField.Precision = ddField.Precision;
            oalDDField.Scale = ddField.Scale;
            oalDDField.Size = ddField.Size;
            oalDDField.Timestamp = ddField.Timestamp;
            oalDDField.UseMinMax = ddField.UseMinMax;

            return oalDDField;
        }

        /// <summary>
        /// Copies an audit report filter directly, except for the two date strings, which get
        /// defaults when they are empty.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.AuditReportFilter convertToOALAuditFilterDefinition(DORLERIA.FortisBlue.DataContracts.AuditReportFilter filter)
        {
            DORLERIA.FortisBlue.Server.DataContracts.AuditReportFilter oalAuditFilter = new DORLERIA.FortisBlue.Server.DataContracts.AuditReportFilter();

            oalAuditFilter.DatabaseName = filter.DatabaseName;
            oalAuditFilter.UserName = filter.UserName;
            oalAuditFilter.EventGroupName = filter.EventGroupName;
            oalAuditFilter.EventName = filter.EventName;
            oalAuditFilter.DocumentID = filter.DocumentID;
            oalAuditFilter.Name = filter.Name;
            oalAuditFilter.FieldData = filter.FieldData;
            oalAuditFilter.SearchArchive = filter.SearchArchive;

            // Only an exactly empty StartDate gets the fixed early date. A null StartDate fails
            // this test and goes to Convert.ToDateTime, whose string overload returns
            // DateTime.MinValue for null.
            if (filter.StartDate == "")
            {
                oalAuditFilter.StartDate = new DateTime(1900, 1, 1);
            }
            else
            {
                oalAuditFilter.StartDate = Convert.ToDateTime(filter.StartDate);
            }

            // An empty EndDate becomes the current UTC time, so an open-ended filter ends at the
            // moment of conversion. For example, StartDate "" and EndDate "" give a range from the
            // fixed early date up to now.
            if (filter.EndDate == "")
            {
                oalAuditFilter.EndDate = DateTime.UtcNow;
            }
            else
            {
                oalAuditFilter.EndDate = Convert.ToDateTime(filter.EndDate);
            }

            return oalAuditFilter;
        }

        /// <summary>
        /// Copies a user record with an object initializer, including Password. UserLevel is
        /// carried into AccountLevel by explicit cast, so the two level types need matching values.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.User converttoOALUserDefinition(DORLERIA.FortisBlue.DataContracts.User usr)
        {
            return new DORLERIA.FortisBlue.Server.DataContracts.User()
            {
                ID = usr.ID,
                Name = usr.Name,
                Type = usr.Type,
                DateCreated = usr.DateCreated,
                DateModified = usr.DateModified,
                DomainUserName = usr.DomainUserName,
                DistinguishedName = usr.DistinguishedName,
                FriendlyName = usr.FriendlyName,
                EmailAddress = usr.EmailAddress,
                TimeStamp = usr.TimeStamp,
                UserLevel = (DORLERIA.FortisBlue.Server.DataContracts.AccountLevel)usr.UserLevel,
                Password = usr.Password
            };
        }
    }
}
