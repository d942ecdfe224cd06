/*
 * Administrative service operations: deleting system log entries, creating, updating, deleting and
 * purging inboxes, reading license flags, managing SharePoint repository and server records, and
 * checking whether a SharePoint server machine is authorized. Every public method except
 * SharePointServerAuthorized builds an OAL.NOAL from the request's user info, makes one or two
 * calls on it, converts server-side contracts into the client DataContracts types, and fills a
 * ResultInfo with code "0" and "Success". No method catches exceptions, so a failure in NOAL or in
 * the checks here propagates to the caller and no response is built. Only inbox creation touches
 * the file system: GetInboxFolderPath checks the name against the configured inbox root, then a
 * folder is created. Each response returns the caller's user info with the token replaced and the
 * password blanked.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
	/// <summary>
	/// Contains service operations related to the administration like license information retrieval.
	/// </summary>
	public partial class AdminServiceOperations
	{
		/// <summary>
		/// Builds the inbox folder path and rejects any name whose resolved path is not strictly
		/// inside entryPath. For example, entryPath "C:\Inboxes" with "Sales" resolves to
		/// "C:\Inboxes\Sales", which starts with "C:\Inboxes\" and is longer, so "C:\Inboxes\Sales"
		/// is returned. "..\Other" resolves to "C:\Other", which fails the prefix test and throws.
		/// An empty or null name resolves to the root itself and throws on the length test. The
		/// unnormalized concatenation is returned, not the resolved full path.
		/// </summary>
		private static string GetInboxFolderPath(string entryPath, string inboxName)
		{
			string folder = entryPath + @"\" + inboxName;
			// Resolving the root the same way as the candidate lets both strings be compared in
			// one normalized form.
			string baseFull = Path.GetFullPath(entryPath + @"\");
			// The trailing separator keeps the prefix test to whole folder names. Without it,
			// "C:\Inboxes" would also match the sibling "C:\InboxesOld\x".
			if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				baseFull += Path.DirectorySeparatorChar;
			}
			string full = Path.GetFullPath(folder);
			// The comparison is ordinal and ignores case. The length check rejects a name that
			// resolves back to the root, such as "" or ".".
			if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) || full.Length == baseFull.Length)
			{
				throw new ArgumentException("Invalid inbox name.", "inboxName");
			}
			return folder;
		}

		/// <summary>
		/// Deletes the given system log entries through NOAL and returns a success result. An
		/// exception from DeleteSystemLogs ends the call before any result is set.
		/// </summary>
		public DataContracts.SystemLogDeleteResponse SystemLogDelete(DataContracts.SystemLogDeleteRequest request)
		{
			DataContracts.SystemLogDeleteResponse response = new DORLERIA.FortisBlue.DataContracts.SystemLogDeleteResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			// populate user info
			OAL.NOAL oal = new OAL.NOAL(request.UserInfo, null,false);

			// delete system logs
			oal.DeleteSystemLogs( request.SystemLogIds );

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			// This shape repeats in every method. The response's user info is the request's own
			// user info object, with the authentication token set to the one NOAL holds after the
			// call and the password set to empty, so the password is not sent back.
			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			response.UserInfo.AuthenticationToken = oal.Token;
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;
			return response;
		}

		/// <summary>
		/// Creates an inbox record whose storage location is derived on the server from the
		/// configured inbox path plus the inbox name. Any storage location in the request is not
		/// used. After the record is created, the physical folder is created, and the stored inbox
		/// is read back for the response.
		/// </summary>
		public DataContracts.InboxCreateResponse InboxCreate( DataContracts.InboxCreateRequest request )
		{

            DataContracts.InboxCreateResponse response = new DORLERIA.FortisBlue.DataContracts.InboxCreateResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			// make the admin call
			OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
			Server.DataContracts.Inbox newInbox = new DORLERIA.FortisBlue.Server.DataContracts.Inbox();
            newInbox.Closed = request.InboxInfo.Closed;

            // Reads the inbox root from the DB settings section of the Fortis configuration and
            // converts it with ToString.
            string strEntryPath = Fortis.ConfigurationManager.Item(Fortis.FortisConstants.CONFIG_SECTION_FORTIS_DB_SETTINGS, Fortis.FortisConstants.CONFIG_KEY_INBOX_PATH).ToString();
            // This runs before CreateInbox, so an invalid name throws ArgumentException before any
            // record is created.
            string strInboxFolder = GetInboxFolderPath(strEntryPath, request.InboxInfo.Name);
            newInbox.StorageLocation = strInboxFolder;

            newInbox.StorageLocationIsInherited = request.InboxInfo.StorageLocationIsInherited;
			newInbox.SecurityPolicyID   = request.InboxInfo.SecurityPolicyID;
			newInbox.SecurityPolicyName = request.InboxInfo.SecurityPolicyName;
			newInbox.Name = request.InboxInfo.Name;
			newInbox.Description = request.InboxInfo.Description;
			// The Guid returned here is the only link to the new record. It is used below to read
			// the inbox back.
			Guid newInboxId = oal.CreateInbox(newInbox);

			// Create physical folder
			string   strMessage;
			// createFolder reports failure through its return value and a message key rather than
			// by throwing.
			if (!Fortis.Utils.createFolder(strInboxFolder, out strMessage))
			{
				// An existing folder counts as success, so an inbox can be created over a folder
				// that is already on disk. Any other message key is turned into localized text and
				// thrown as an OALSafeException.
				if (strMessage != "DirectoryAlreadyExists")
				{
					throw new Fortis.OALSafeException(Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText(strMessage));
				}
			}

			// The response carries the inbox as stored and read back by ID, not the object built
			// above, so any values the store fills in reach the caller.
			Server.DataContracts.Inbox outInbox = oal.GetInbox(newInboxId);
			DataContracts.Inbox refInbox = new DataContracts.Inbox(outInbox);

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			response.UserInfo.AuthenticationToken = oal.Token;
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;

			response.InboxInfo = refInbox;
			
			return response;
		}

        /// <summary>
        /// Updates an existing inbox from the client's values, including its ID, timestamp and
        /// storage location. Unlike InboxCreate, the storage location is passed through as given,
        /// without a path check or folder creation. The stored inbox is then read back for the
        /// response.
        /// </summary>
        public DataContracts.InboxUpdateResponse InboxUpdate( DataContracts.InboxUpdateRequest request )
        {
            DataContracts.InboxUpdateResponse response = new DORLERIA.FortisBlue.DataContracts.InboxUpdateResponse();
            DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            // make the admin call
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
            Server.DataContracts.Inbox newInbox = new DORLERIA.FortisBlue.Server.DataContracts.Inbox();
            newInbox.Closed = request.InboxInfo.Closed;
            newInbox.Closed = request.InboxInfo.Closed;
            // The timestamp the client last read is sent back unchanged with the update.
            newInbox.Timestamp = request.InboxInfo.Timestamp;
            newInbox.StorageLocation = request.InboxInfo.StorageLocation;

            newInbox.StorageLocationIsInherited = request.InboxInfo.StorageLocationIsInherited;
            newInbox.SecurityPolicyID   = request.InboxInfo.SecurityPolicyID;
            newInbox.SecurityPolicyName = request.InboxInfo.SecurityPolicyName;
            newInbox.ID = request.InboxInfo.ID;
            newInbox.Name = request.InboxInfo.Name;
            newInbox.Description = request.InboxInfo.Description;
            oal.UpdateInbox(newInbox);

            // The inbox is read back by the request's ID because UpdateInbox returns nothing here.
            Server.DataContracts.Inbox outInbox = oal.GetInbox(request.InboxInfo.ID);
            DataContracts.Inbox refInbox = new DataContracts.Inbox(outInbox);

            // populate result infos
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;	
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            response.InboxInfo = refInbox;
			
            return response;
        }

        /// <summary>
        /// Deletes the inbox identified by the request's InboxID through NOAL. No file system
        /// folder is touched in this method.
        /// </summary>
        public DataContracts.InboxDeleteResponse InboxDelete( DataContracts.InboxDeleteRequest request )
        {
            DataContracts.InboxDeleteResponse response = new DORLERIA.FortisBlue.DataContracts.InboxDeleteResponse();
            DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            // make the admin call
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);

            // delete inbox
            oal.DeleteInbox( request.InboxID );

            // populate result infos
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;	
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Purges the inbox identified by InboxID through NOAL and reports success once the call
        /// returns.
        /// </summary>
        public DataContracts.InboxPurgeResponse InboxPurge( DataContracts.InboxPurgeRequest request )
        {
            DataContracts.InboxPurgeResponse response = new DORLERIA.FortisBlue.DataContracts.InboxPurgeResponse();
            DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            // make the admin call
            OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);

            // purge inbox
            oal.PurgeInbox( request.InboxID );

            // populate result infos
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;	
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return response;
        }

        #region LicenseInfoGet
        /// <remarks>
        /// Calls OAL for LicenseInfo
        /// </remarks>
		public DataContracts.LicenseInfoGetResponse LicenseInfoGet(DataContracts.LicenseInfoGetRequest request)		
		{
			// create response
			DataContracts.LicenseInfoGetResponse response = new DORLERIA.FortisBlue.DataContracts.LicenseInfoGetResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();			

			// make the admin call
			OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
			DataContracts.LicenseInfo client = new DORLERIA.FortisBlue.DataContracts.LicenseInfo();
			
			// The server-side license object is copied field by field into the client contract. A
			// license field added on one side shows up in responses only once it is copied here.
			DORLERIA.FortisBlue.LicenseInfo info = oal.GetLicenseInfo();
            client.HasOCR = info.HasOCR;
			client.HasSharePoint = info.HasSharePoint;
			client.HasECopy      = info.HasECopy;
			client.HasPlanetPress = info.HasPlanetPress;
			client.HasDatabaseLookup = info.HasDatabaseLookup;
			client.HasFormIt = info.HasFormIt;
			client.HasmForms = info.HasmForms;
			client.HasKofax = info.HasKofax;
			client.HasWorkflow = info.HasWorkflow;
			client.HasUserWorkflow = info.HasUserWorkflow;
			client.HasScheduledWorkflow = info.HasScheduledWorkflow;
			client.NumConcurrentSeats = info.NumConcurrentSeats;
			client.NumSharePointServers = info.NumSharePointServers;
			client.ActivationKey = info.ActivationKey;
			client.SerialNumber = info.SerialNumber;
			// The client's SaaS flag is taken from DisableMachineIdentification; the two fields
			// have different names but carry the same value.
			client.SaaS = info.DisableMachineIdentification;
			client.NumDocumentTypeLimit = info.NumDocumentTypeLimit;
			client.DisableAudit = info.DisableAudit;
			client.DisableBatchImport = info.DisableBatchImport;
			client.NumDocumentTypeLimit = info.NumDocumentTypeLimit;
			client.DemoExpireDate = info.DemoExpireDate;
	
			response.Info = client;

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			response.UserInfo.AuthenticationToken = oal.Token;
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;
			return response;
		}
		#endregion
		#region SharePoint Repository
        /// <summary>
        /// Reads one SharePoint repository by SPID and wraps it in the client contract through that
        /// contract's copying constructor.
        /// </summary>
        public DataContracts.SharePointRepositoryGetResponse SharePointRepositoryGet(DataContracts.SharePointRepositoryGetRequest request)
        {
            DataContracts.SharePointRepositoryGetResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointRepositoryGetResponse();
            DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
            Server.DataContracts.SharePointRepository spRepo = oal.GetSharePointRepository(request.SPID);
            DataContracts.SharePointRepository cSPRepo = new DataContracts.SharePointRepository(spRepo);

            // populate result infos
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;	
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.SharePointRepository = cSPRepo;
            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Lists all SharePoint repositories and converts each one in order, so the response array
        /// has the same length and order as the NOAL result.
        /// </summary>
        public DataContracts.SharePointRepositoryGetListResponse SharePointRepositoryGetList(DataContracts.SharePointRepositoryGetListRequest request)
        {
            DataContracts.SharePointRepositoryGetListResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointRepositoryGetListResponse();
            DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
            Server.DataContracts.SharePointRepository[] spRepos = oal.GetSharePointRepositories();
            DataContracts.SharePointRepository [] cSPRepo = new DataContracts.SharePointRepository [spRepos.Length];
            // An empty result from NOAL gives an empty array in the response.
            for (int i=0; i<cSPRepo.Length; i++)
            {
                cSPRepo [i] = new DataContracts.SharePointRepository(spRepos[i]);
            }

            // populate result infos
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;	
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.SharePointRepositories = cSPRepo;
            response.ResultInfo = resultInfo;
			
            return response;
        }

        /// <summary>
        /// Saves a SharePoint repository built from the client's values and returns the Guid that
        /// SetSharePointRepository produces. The request's SPID and TimeStamp are passed along with
        /// the other fields.
        /// </summary>
        public DataContracts.SharePointRepositorySetResponse SharePointRepositorySet(DataContracts.SharePointRepositorySetRequest request)
        {

            DataContracts.SharePointRepositorySetResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointRepositorySetResponse();
            DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            // populate sp repo
            Server.DataContracts.SharePointRepository newRepo = new DORLERIA.FortisBlue.Server.DataContracts.SharePointRepository();
            newRepo.SPID = request.SharePointRepository.SPID;
            newRepo.Name = request.SharePointRepository.Name;
            newRepo.Description = request.SharePointRepository.Description;
            newRepo.SPAddress = request.SharePointRepository.SPAddress;
            newRepo.SPIntegrationEPAddress = request.SharePointRepository.SPIntegrationEPAddress;
            newRepo.SPVersion = request.SharePointRepository.SPVersion;
            newRepo.SPSharedFolder = request.SharePointRepository.SPSharedFolder;
            newRepo.TimeStamp = request.SharePointRepository.TimeStamp;
            newRepo.SPServerID = request.SharePointRepository.SPServerID;
            newRepo.SPAdminName = request.SharePointRepository.SPAdminName;
            // The admin password from the request is copied into the server contract along with
            // the other connection settings.
            newRepo.SPAdminPassword = request.SharePointRepository.SPAdminPassword;
            newRepo.SPServerPortNumber = request.SharePointRepository.SPServerPortNumber;

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
            // The SPID in the response comes from this call, not from the request, so the client
            // learns the ID the store assigned or kept.
            Guid spid = oal.SetSharePointRepository(newRepo);

            // populate result infos
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;	
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.SPID = spid;
            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Deletes the SharePoint repository with the given SPID and reports success once the call
        /// returns.
        /// </summary>
        public DataContracts.SharePointRepositoryDeleteResponse SharePointRepositoryDelete(DataContracts.SharePointRepositoryDeleteRequest request)
        {
            DataContracts.SharePointRepositoryDeleteResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointRepositoryDeleteResponse();
            DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
            oal.DeleteSharePointRepository(request.SPID);

            // populate result infos
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;	
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return response;
        }
		#endregion

		#region SharePoint Server
		/// <summary>
		/// Reads one SharePoint server record by ServerID and converts it to the client contract.
		/// </summary>
		public DataContracts.SharePointServerGetResponse SharePointServerGet(DataContracts.SharePointServerGetRequest request)
		{
			DataContracts.SharePointServerGetResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointServerGetResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
			Server.DataContracts.SharePointServer spServer = oal.GetSharePointServer( request.ServerID );
			DataContracts.SharePointServer cSpServer = new DataContracts.SharePointServer( spServer );
			response.Server = cSpServer;

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			response.UserInfo.AuthenticationToken = oal.Token;
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;

			return response;
		}

		/// <summary>
		/// Lists all SharePoint server records, converting each one in order into a client contract
		/// of the same index.
		/// </summary>
		public DataContracts.SharePointServerGetListResponse SharePointServerGetList(DataContracts.SharePointServerGetListRequest request)
		{
			DataContracts.SharePointServerGetListResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointServerGetListResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
			Server.DataContracts.SharePointServer[] spServers = oal.GetSharePointServers();
			DataContracts.SharePointServer [] cSpServer = new DataContracts.SharePointServer [spServers.Length];
			for (int i=0; i<cSpServer.Length; i++)
			{
				cSpServer [i] = new DataContracts.SharePointServer(spServers[i]);
			}
			response.Servers = cSpServer;

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			response.UserInfo.AuthenticationToken = oal.Token;
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;

			return response;
		}

		/// <summary>
		/// Saves a SharePoint server record from the client's ID, name, description, machine ID,
		/// authorized flag and timestamp. Unlike SharePointRepositorySet, the response carries no
		/// ID.
		/// </summary>
		public DataContracts.SharePointServerSetResponse SharePointServerSet(DataContracts.SharePointServerSetRequest request)
		{
			DataContracts.SharePointServerSetResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointServerSetResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			// populate sp server
			Server.DataContracts.SharePointServer newServer = new DORLERIA.FortisBlue.Server.DataContracts.SharePointServer();
			newServer.ID = request.Server.ID;
			newServer.Name = request.Server.Name;
			newServer.Description = request.Server.Description;
			newServer.MachineID = request.Server.MachineID;
			newServer.Authorized = request.Server.Authorized;
			newServer.TimeStamp = request.Server.TimeStamp;

			OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
			// Any value SetSharePointServer returns is not used; success is reported whenever it
			// returns without throwing.
			oal.SetSharePointServer(newServer);

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			response.UserInfo.AuthenticationToken = oal.Token;
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;

			return response;
		}

		/// <summary>
		/// Deletes the SharePoint server record with the given ServerID through NOAL.
		/// </summary>
		public DataContracts.SharePointServerDeleteResponse SharePointServerDelete(DataContracts.SharePointServerDeleteRequest request)
		{
			DataContracts.SharePointServerDeleteResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointServerDeleteResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			OAL.NOAL oal = new OAL.NOAL(request.UserInfo,null,false);
			oal.DeleteSharePointServer( request.ServerID );

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			response.UserInfo.AuthenticationToken = oal.Token;
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;

			return response;
		}
		#endregion

		#region SharePoint Server Auth
		/// <summary>
		/// Checks whether the machine in the request is an authorized SharePoint server. A machine
		/// ID of zero is rejected with a localized not-authorized OALException before NOAL is
		/// created. Otherwise NOAL is built without the request's user info, and success is
		/// reported whenever IsSPServerAuthorized returns without throwing.
		/// </summary>
		public DataContracts.SharePointServerAuthorizedResponse SharePointServerAuthorized(DataContracts.SharePointServerAuthorizedRequest request)
		{
			DataContracts.SharePointServerAuthorizedResponse response = new DORLERIA.FortisBlue.DataContracts.SharePointServerAuthorizedResponse();
			DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			if( request.MachineID == 0 ) 
			{
				throw new Fortis.OALException(Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized"));
			}

			// This NOAL overload takes a flag instead of the request's user info, unlike every
			// other method here.
			OAL.NOAL oal = new OAL.NOAL(true);
			// Any value IsSPServerAuthorized returns is not used, so a negative outcome reaches
			// the caller only as an exception.
			oal.IsSPServerAuthorized( request.MachineID );

			// populate result infos
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			response.UserInfo = request.UserInfo;	
			// The token is set to empty rather than to oal.Token, so this response never carries
			// an authentication token.
			response.UserInfo.AuthenticationToken = "";
			response.UserInfo.Password = "";
			response.ResultInfo = resultInfo;

			return response;
		}
		#endregion
	}
}
