/*
 * Service operations that answer client requests about types, picklists, databases, folder trees
 * and SharePoint repositories by reading from the NOAL access layer and from SPFactoryManager.
 * Each public operation builds a NOAL from the request's UserInfo and fetches server-side contract
 * objects. It wraps each one in its matching DataContracts type through that type's constructor
 * and sets a success ResultInfo. It returns the request's user info carrying the NOAL token and a
 * blank password. Two private helpers turn SharePoint repositories, their lists and nested folders
 * into a repository, web and folder tree; the recursive folder helper is called from the
 * repository helper.
 */
using System;
using System.Collections;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
	public partial class ServiceOperations
	{

		#region "Operation below relates to TypesPicklistGetDefinition"

		/// <summary>
		/// Returns full type definitions together with the definitions of every picklist those
		/// types reference, so a client can build capture forms in one round trip. Types are
		/// gathered first, then their picklist IDs are de-duplicated, then each picklist is fetched
		/// once.
		/// </summary>
		public DORLERIA.FortisBlue.DataContracts.TypesPicklistGetDefinitionResponse TypesPicklistGetDefinition(DORLERIA.FortisBlue.DataContracts.TypesPicklistGetDefinitionRequest request)
		{
			DORLERIA.FortisBlue.DataContracts.TypesPicklistGetDefinitionResponse typesPicklistGetDefinitionResponse = new DORLERIA.FortisBlue.DataContracts.TypesPicklistGetDefinitionResponse();
			DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			DORLERIA.FortisBlue.DataContracts.FortisType[] types;
			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo);

			// A null TypeIDArray means every type in the database; otherwise only the listed IDs
			// are returned, in the order given. For example, two IDs yield a types array of length
			// 2 with the first ID's type at index 0.
			if (request.TypeIDArray == null)
			{
				DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] serverTypes = oal.GetAllTypes(request.DatabaseID);
				types = new DORLERIA.FortisBlue.DataContracts.FortisType[serverTypes.Length];

				int index = 0;
				foreach (DORLERIA.FortisBlue.Server.DataContracts.TypeInfo serverType in serverTypes)
				{
					// GetAllTypes yields only summary TypeInfo records, so each full Type, which
					// carries Fields and FieldGroups, is fetched separately by ID.
					DORLERIA.FortisBlue.Server.DataContracts.Type type = oal.GetType(request.DatabaseID, serverType.ID);
					DORLERIA.FortisBlue.DataContracts.FortisType newType = new DORLERIA.FortisBlue.DataContracts.FortisType(type);

					// Capture templates are looked up by type ID alone, with no database ID, and
					// attached to the wrapped type.
					DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] serverCaptureTemplates = oal.GetTypeTemplates(serverType.ID);
					DORLERIA.FortisBlue.DataContracts.CaptureTemplate[] captureTemplates = new DORLERIA.FortisBlue.DataContracts.CaptureTemplate[serverCaptureTemplates.Length];

					int ctIndex = 0;
					foreach (DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate serverCaptureTemplate in serverCaptureTemplates)
					{
						DORLERIA.FortisBlue.DataContracts.CaptureTemplate captureTemplate = new DORLERIA.FortisBlue.DataContracts.CaptureTemplate(serverCaptureTemplate);
						captureTemplates[ctIndex] = captureTemplate;
						ctIndex++;
					}

					newType.CaptureTemplates = captureTemplates;
					types[index] = newType;
					index++;
				}
			}
			else
			{
				types = new DORLERIA.FortisBlue.DataContracts.FortisType[request.TypeIDArray.Length];
				int index = 0;
				foreach (Guid typeID in request.TypeIDArray)
				{
					DORLERIA.FortisBlue.Server.DataContracts.Type serverType = oal.GetType(request.DatabaseID, typeID);
					DORLERIA.FortisBlue.DataContracts.FortisType newType = new DORLERIA.FortisBlue.DataContracts.FortisType(serverType);

					// Same template wrapping as the all-types branch, keyed by the requested ID
					// instead of a listed TypeInfo.
					DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] serverCaptureTemplates = oal.GetTypeTemplates(typeID);
					DORLERIA.FortisBlue.DataContracts.CaptureTemplate[] captureTemplates = new DORLERIA.FortisBlue.DataContracts.CaptureTemplate[serverCaptureTemplates.Length];

					int ctIndex = 0;
					foreach (DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate serverCaptureTemplate in serverCaptureTemplates)
					{
						DORLERIA.FortisBlue.DataContracts.CaptureTemplate captureTemplate = new DORLERIA.FortisBlue.DataContracts.CaptureTemplate(serverCaptureTemplate);
						captureTemplates[ctIndex] = captureTemplate;
						ctIndex++;
					}

					newType.CaptureTemplates = captureTemplates;
					types[index] = newType;
					index++;
				}
			}

			//Get the unique picklist IDs from type.aField
			System.Collections.ArrayList picklistIDArray = new System.Collections.ArrayList();
			// Picklist IDs come from both top-level fields and fields inside field groups;
			// Guid.Empty marks a field without a picklist and is skipped. ArrayList.Contains keeps
			// the list unique in first-seen order, so fields using P1, P1 and a group field using
			// P2 give [P1, P2].
			int i;
			for (i = 0; i < types.Length; i++)
			{
				if (types[i].Fields != null)
				{
					foreach (DORLERIA.FortisBlue.DataContracts.Field field in types[i].Fields)
						if (field.PicklistID != System.Guid.Empty)
						{
							if (picklistIDArray.Contains(field.PicklistID) == false)
								picklistIDArray.Add(field.PicklistID);
						}
				}

				//Get the unique picklist IDs from type.FieldGroups.Field[]
				if (types[i].FieldGroups != null)
				{
					// Group fields go into the same ID list, so a picklist used both directly and
					// inside a group is fetched only once.
					foreach (DORLERIA.FortisBlue.DataContracts.FieldGroup fieldGroup in types[i].FieldGroups)
					{
						for (int k = 0; k < fieldGroup.Fields.Length; k++)
						{
							if (fieldGroup.Fields[k].PicklistID != System.Guid.Empty)
							{
								if (picklistIDArray.Contains(fieldGroup.Fields[k].PicklistID) == false)
									picklistIDArray.Add(fieldGroup.Fields[k].PicklistID);
							}
						}
					}
				}
			}

			DORLERIA.FortisBlue.DataContracts.PicklistDefinition[] picklistDefinition;
			// With no referenced picklists the response carries null PicklistDefinitions rather
			// than an empty array.
			if (picklistIDArray.Count > 0)
			{
				picklistDefinition = new DORLERIA.FortisBlue.DataContracts.PicklistDefinition[picklistIDArray.Count];

				int j = 0;
				foreach (Guid pickListDefID in picklistIDArray)
				{
					DORLERIA.FortisBlue.Server.DataContracts.PicklistItem[] serverPicklistDefinitionItems;

					// GetPicklistDefinition returns the picklist header and, through the out
					// parameter, its items; both are wrapped and paired in one PicklistDefinition.
					DORLERIA.FortisBlue.Server.DataContracts.Picklist serverPicklist = oal.GetPicklistDefinition(pickListDefID, out serverPicklistDefinitionItems);
					DORLERIA.FortisBlue.DataContracts.Picklist newPicklist = new DORLERIA.FortisBlue.DataContracts.Picklist(serverPicklist);

					DORLERIA.FortisBlue.DataContracts.PicklistItem[] r_items = new DORLERIA.FortisBlue.DataContracts.PicklistItem[serverPicklistDefinitionItems.Length];
					int r_index = 0;
					foreach (DORLERIA.FortisBlue.Server.DataContracts.PicklistItem r_item in serverPicklistDefinitionItems)
					{
						r_items[r_index] = new DORLERIA.FortisBlue.DataContracts.PicklistItem(r_item);
						r_index++;
					}

					// Definitions are stored in the same order as the de-duplicated ID list, so
					// index j matches the j-th distinct picklist found.
					picklistDefinition[j] = new DORLERIA.FortisBlue.DataContracts.PicklistDefinition();
					picklistDefinition[j].PickList = newPicklist;
					picklistDefinition[j].Items = r_items;
					j++;
				}
			}
			else
				picklistDefinition = null;

			// The result is set to success unconditionally; there is no catch in this method, so a
			// failing NOAL call leaves by exception rather than through a failure ResultInfo.
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			typesPicklistGetDefinitionResponse.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			// The response's UserInfo ends up as the request's UserInfo object, then receives the
			// NOAL token and an empty password.
			typesPicklistGetDefinitionResponse.UserInfo = request.UserInfo;
			typesPicklistGetDefinitionResponse.UserInfo.AuthenticationToken = oal.Token;
			typesPicklistGetDefinitionResponse.UserInfo.Password = "";
			typesPicklistGetDefinitionResponse.DatabaseID = request.DatabaseID;
			typesPicklistGetDefinitionResponse.ResultInfo = resultInfo;
			typesPicklistGetDefinitionResponse.Types = types;
			typesPicklistGetDefinitionResponse.PicklistDefinitions = picklistDefinition;


			return typesPicklistGetDefinitionResponse;
		}

		#endregion


		#region DatabasesGetList

		/// <summary>
		/// Builds the database and folder tree, with a synthetic Inboxes database first when
		/// inboxes exist, and then keeps only the databases that have folders. SharePoint
		/// repositories are returned as null here.
		/// </summary>
		public DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabaseFolderTreeGetList(DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest request)
		{
			DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond databasesGetListRespond = new DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond();
			DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] databases;
			int i = 0;

			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo);

			DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo[] allDatabases = oal.GetDatabases();

			Guid inboxDatabaseId;
			// GetInboxList returns the inboxes and, through the out parameter, the database ID
			// that holds them; a null result means no Inboxes entry is added.
			DORLERIA.FortisBlue.Server.DataContracts.Inbox[] inboxes = oal.GetInboxList(out inboxDatabaseId);

			// The first item will be the inboxes, so shift everything down.
			if (inboxes != null)
			{
				// The synthetic Inboxes database has one root folder with ID Guid.Empty, and the
				// individual inboxes hang below it as child folders.
				DORLERIA.FortisBlue.DataContracts.DatabaseInfo inboxesDatabase = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo(inboxDatabaseId, "Inboxes", "Inboxes", (int)(FileSiteDatabaseStatusEnum.Active), 0);
				inboxesDatabase.Folders = new DORLERIA.FortisBlue.DataContracts.Folder[1];
				inboxesDatabase.Folders[0] = new DORLERIA.FortisBlue.DataContracts.Folder();
				inboxesDatabase.Folders[0].ID = Guid.Empty;
				inboxesDatabase.Folders[0].Name = "Inboxes";

				// With an empty inbox array the root folder stays without children, but the
				// database still has a Folders array and so survives the later folder filter.
				if (inboxes.Length > 0)
				{
					DORLERIA.FortisBlue.DataContracts.Folder[] boxes = new DORLERIA.FortisBlue.DataContracts.Folder[inboxes.Length];
					for (int r_index = 0; r_index < inboxes.Length; r_index++)
					{
						DORLERIA.FortisBlue.DataContracts.Folder folder = new DORLERIA.FortisBlue.DataContracts.Folder(inboxes[r_index]);
						boxes[r_index] = folder;
					}
					inboxesDatabase.Folders[0].Folders = boxes;
				}

				// Types of the inbox database are wrapped as TypeInfo so the Inboxes entry offers
				// types like any other database.
				DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] inboxTypes = oal.GetAllTypes(inboxDatabaseId);
				DORLERIA.FortisBlue.DataContracts.TypeInfo[] types = new DORLERIA.FortisBlue.DataContracts.TypeInfo[inboxTypes.Length];
				for (int index = 0; index < inboxTypes.Length; index++)
				{
					DORLERIA.FortisBlue.DataContracts.TypeInfo type = new DORLERIA.FortisBlue.DataContracts.TypeInfo(inboxTypes[index]);
					types[index] = type;
				}
				inboxesDatabase.TypeInfos = types;


				// One extra slot holds the Inboxes entry at index 0, and i = 1 shifts the real
				// databases down. With 3 databases the array has length 4 and they land at indices
				// 1 to 3.
				databases = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo[allDatabases.Length + 1];
				databases[0] = inboxesDatabase;
				i = 1;
			}
			else
				databases = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo[allDatabases.Length];
			// end inbox setup

			if (databases.Length > i)
			{
				for (int index = 0; index < allDatabases.Length; index++)
				{
					DORLERIA.FortisBlue.DataContracts.DatabaseInfo database = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo(allDatabases[index]);

					// Guid.Empty as the parent asks for the top-level folders of the database.
					DORLERIA.FortisBlue.Server.DataContracts.Folder[] serverFolders = oal.GetFolderList(database.ID, Guid.Empty);
					DORLERIA.FortisBlue.DataContracts.Folder[] folders = serverFolders == null ? null : new DORLERIA.FortisBlue.DataContracts.Folder[serverFolders.Length];

					// Folders are attached only when the first returned folder has a non-empty ID.
					// Otherwise Folders stays as the DatabaseInfo constructor left it, which
					// decides whether the database passes the filter below.
					if (serverFolders != null && serverFolders.Length > 0 && serverFolders[0].ID != Guid.Empty)
					{
						for (int r_index = 0; r_index < serverFolders.Length; r_index++)
						{
							DORLERIA.FortisBlue.DataContracts.Folder folder = new DORLERIA.FortisBlue.DataContracts.Folder(serverFolders[r_index]);
							folders[r_index] = folder;
						}

						database.Folders = folders;
					}
				
					DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] serverTypes = oal.GetAllTypes(database.ID);
					DORLERIA.FortisBlue.DataContracts.TypeInfo[] types = new DORLERIA.FortisBlue.DataContracts.TypeInfo[serverTypes.Length];

					for (int index2 = 0; index2 < serverTypes.Length; index2++)
					{
						DORLERIA.FortisBlue.DataContracts.TypeInfo type = new DORLERIA.FortisBlue.DataContracts.TypeInfo(serverTypes[index2]);
						types[index2] = type;
					}

					database.TypeInfos = types;
					// Every real database is tagged with DbType 1; the Inboxes entry keeps the
					// value given by its constructor.
					database.DbType = 1;
					databases[index + i] = database;
				}
			}

			// Two passes are used, one counting and one copying, so the filtered array can be
			// sized exactly. For example, 4 entries where 2 have Folders give an array of length 2
			// in the original order.
			int numDatabasesWithFolders = 0;
			for (int index = 0; index < databases.Length; index++)
			{
				if (databases[index].Folders != null)
					numDatabasesWithFolders++;
			}

			/* Now take the database and just get the ones that have folders */
			DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] databasesWithFolders = null;
			// When no database has folders, the response's Databases is null rather than empty.
			if (numDatabasesWithFolders > 0)
			{
				databasesWithFolders = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo[numDatabasesWithFolders];
				int index2 = 0;

				for (int index = 0; index < databases.Length; index++)
				{
					if (databases[index].Folders != null)
					{
						databasesWithFolders[index2] = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo();
						databasesWithFolders[index2] = databases[index];
						index2++;
					}
				}
			}

			DORLERIA.FortisBlue.DataContracts.SharePointRepository[] sharePointResponse = null;

			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			databasesGetListRespond.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			databasesGetListRespond.UserInfo = request.UserInfo;
			databasesGetListRespond.UserInfo.AuthenticationToken = oal.Token;
			databasesGetListRespond.UserInfo.Password = "";

			databasesGetListRespond.ResultInfo = resultInfo;
			databasesGetListRespond.Databases = databasesWithFolders;
			databasesGetListRespond.SharePointRepositories = sharePointResponse;

			return databasesGetListRespond;
		}

		/// <summary>
		/// Builds one SharePointRepository per configured repository, each holding its content type
		/// names and a tree of webs, lists and folders. Lists of all repositories are fetched and
		/// flattened first, then split again per repository by SPAddress.
		/// </summary>
		private DORLERIA.FortisBlue.DataContracts.SharePointRepository[] sharePointRepositoryGetList(DORLERIA.FortisBlue.DataContracts.UserInfo userInfo)
		{
			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(userInfo);
			DORLERIA.FortisBlue.Server.DataContracts.SharePointRepository[] sps = oal.GetSharePointRepositories();

			int numLists = 0;
			DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPList[] lists = null;
			if (sps.Length > 0) {
				ArrayList listsArrayList = new ArrayList();
				for (int i = 0; i < sps.Length; i++) {
					// Each repository's list fetch is isolated; a failure is logged and that
					// repository contributes no lists, while the rest still load.
					try {
						listsArrayList.Add(DORLERIA.FortisBlue.SharePointFactory.SPFactoryManager.FBSPListFolderGetList(sps[i].SPIntegrationEPAddress, sps[i].SPAddress, userInfo.UserName));
					} catch (Exception e) {
						DORLERIA.Fortis.LogManager.LogError(e);
					}
				}


				// Counting first sizes the flat array and skips null results. If repository A
				// returns 2 lists, B throws and C returns 3, lists has length 5.
				foreach (DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPList[] pl in listsArrayList) {
					if (pl != null) {
						numLists += pl.Length;
					}
				}

				lists = new DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPList[numLists];

				if (numLists > 0) {
					int g = 0;
					foreach (DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPList[] pl in listsArrayList) {
						if (pl != null) {
							foreach (DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPList sl in pl) {
								lists[g] = sl;
								g++;
							}
						}
					}
				}
			}

			// Every repository gets an entry, even one whose list or type calls failed; such an
			// entry simply has empty or unset parts.
			DORLERIA.FortisBlue.DataContracts.SharePointRepository[] dsps = new DORLERIA.FortisBlue.DataContracts.SharePointRepository[sps.Length];

			for (int i = 0; i < sps.Length; i++)
			{
				dsps[i] = new DORLERIA.FortisBlue.DataContracts.SharePointRepository();
				dsps[i].Name = sps[i].Name;
				dsps[i].SPID = sps[i].SPID;

				try
				{
					// Type names come from the integration endpoint under the caller's user name;
					// on failure they are logged and TypeInfos stays unset.
					string[] types = DORLERIA.FortisBlue.SharePointFactory.SPFactoryManager.FBSPGetAllTypes(sps[i].SPIntegrationEPAddress, sps[i].SPAddress, userInfo.UserName);

					if (types != null)
					{
						dsps[i].TypeInfos = new DORLERIA.FortisBlue.DataContracts.TypeInfo[types.Length];
						for (int j = 0; j < types.Length; j++)
						{
							dsps[i].TypeInfos[j] = new  DORLERIA.FortisBlue.DataContracts.TypeInfo();
							dsps[i].TypeInfos[j].Name = types[j].ToString();
						}
					}
				}
				catch (Exception f)
				{
					DORLERIA.Fortis.LogManager.LogError(f);
				}

				// Collect the distinct parent web names of the lists of this repository.
				ArrayList webList = new ArrayList();
				// Webs for this repository are the distinct ParentWebName values among lists whose
				// SPAddress matches it. The address match is what reassigns the flattened lists to
				// their repository.
				for (int j = 0; j < lists.Length; j++)
				{
					if (webList.Contains(lists[j].ParentWebName) == false && lists[j].SPAddress == sps[i].SPAddress)
						webList.Add(lists[j].ParentWebName);
				}

				DORLERIA.FortisBlue.DataContracts.SharePointWeb[] webs = new DORLERIA.FortisBlue.DataContracts.SharePointWeb[webList.Count];

				for (int j = 0; j < webList.Count; j++)
				{
					webs[j] = new DORLERIA.FortisBlue.DataContracts.SharePointWeb();
					webs[j].Name = webList[j].ToString();
					// Web IDs are freshly generated on each call, so they are not stable between
					// responses.
					webs[j].ID = System.Guid.NewGuid();

					// The matching lists are counted first so the folder array can be sized, then
					// filled in a second pass with the same web-name and address test.
					int numlists = 0;
		
					foreach (DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPList l in lists)
					{
						if (l.ParentWebName == webList[j].ToString()  && l.SPAddress == sps[i].SPAddress)
							numlists += 1;
					}
					int currentIndex = 0;
					webs[j].SharePointFolders = new DORLERIA.FortisBlue.DataContracts.SharePointFolder[numlists];

					for (int k = 0; k < lists.Length; k++)
					{
						if (lists[k].ParentWebName == webList[j].ToString() && lists[k].SPAddress == sps[i].SPAddress)
						{
							DORLERIA.FortisBlue.DataContracts.SharePointFolder sharePointFolderInfo = new DORLERIA.FortisBlue.DataContracts.SharePointFolder();
							// Each list is shown as a top-level folder whose ID is the list's root
							// folder UniqueId and whose name is the list title.
							sharePointFolderInfo.ID = lists[k].RootFolder.UniqueId;

							sharePointFolderInfo.Name = lists[k].Title;
							webs[j].SharePointFolders[currentIndex] = sharePointFolderInfo;
							// The recursive helper fills in the folders beneath the list's root
							// folder.
							this.sharePointGetFolders(sharePointFolderInfo, lists[k].RootFolder);
							currentIndex++;
						}

					}
				}

				dsps[i].SharePointWebs = webs;
			}

			return dsps;
		}

		/// <summary>
		/// Copies the subfolders of an FBSPFolder into folderInfo as SharePointFolder entries, each
		/// with ID and name, and descends depth-first. Recursion happens only for children that
		/// have at least one subfolder, so leaf children keep SharePointFolders unset while
		/// folderInfo itself always receives an array, possibly empty.
		/// </summary>
		private void sharePointGetFolders(DORLERIA.FortisBlue.DataContracts.SharePointFolder folderInfo, DORLERIA.FortisBlue.Server.FBSPIntegrationContracts.FBSPFolder folder)
		{
			DORLERIA.FortisBlue.DataContracts.SharePointFolder newSharePointFolderInfo;
			DORLERIA.FortisBlue.DataContracts.SharePointFolder[] sharePointFolderInfos = new DORLERIA.FortisBlue.DataContracts.SharePointFolder[folder.SubFBSPFolder.Length];
			
		
			for (int i = 0; i < folder.SubFBSPFolder.Length; i++)
			{
				newSharePointFolderInfo = new DORLERIA.FortisBlue.DataContracts.SharePointFolder();
				newSharePointFolderInfo.ID = folder.SubFBSPFolder[i].UniqueId;
				newSharePointFolderInfo.Name = folder.SubFBSPFolder[i].Name;
				sharePointFolderInfos[i] = newSharePointFolderInfo;
				
				if (folder.SubFBSPFolder[i].SubFBSPFolder != null && folder.SubFBSPFolder[i].SubFBSPFolder.Length > 0)
					this.sharePointGetFolders(newSharePointFolderInfo, folder.SubFBSPFolder[i]);
			}

			folderInfo.SharePointFolders = sharePointFolderInfos;
		}

		/// <summary>
		/// Providing databases list
		/// </summary>
		/// <param name="request">.</param>
		public DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabasesTypesGetList(DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest request)
		{
			DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond databasesGetListRespond = new DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond();
			DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo);

			DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo[] serverDatabases = oal.GetDatabases();

			Guid inboxDatabaseId;
			DORLERIA.FortisBlue.Server.DataContracts.Inbox[] inboxes = oal.GetInboxList(out inboxDatabaseId);
			// The inboxes are appended as the last item.
			if (inboxes != null)
			{
				// The inbox database is built as a server contract so the ID search below treats
				// it like any other database.
				DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo inboxesDatabase = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo();
				inboxesDatabase.ID = inboxDatabaseId;
				inboxesDatabase.Name = "Inboxes";
				inboxesDatabase.Description = "Inboxes";
				inboxesDatabase.Status = (int)(FileSiteDatabaseStatusEnum.Active);


				// The real databases are copied in order and the Inboxes entry fills the last
				// slot.
				DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo[] newServerDatabases = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo[serverDatabases.Length + 1];
				for (int index = 0; index < serverDatabases.Length; index++)
				{
					newServerDatabases[index] = serverDatabases[index];
				}
				newServerDatabases[newServerDatabases.Length - 1] = inboxesDatabase;

				serverDatabases = newServerDatabases;
			}




			// The result always has exactly one slot. If no database matches DatabaseId, that slot
			// stays null.
			DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] databases = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo[1];

			for (int index = 0; index < serverDatabases.Length; index++)
			{
				if (serverDatabases[index].ID == request.DatabaseId)
				{
					DORLERIA.FortisBlue.DataContracts.DatabaseInfo database = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo();
					database = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo(serverDatabases[index]);

					DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] serverTypes = oal.GetAllTypes(database.ID);
					// Likewise one slot for the type. If TypeId is not found in the database, the
					// matched database is returned with TypeInfos holding a single null.
					DORLERIA.FortisBlue.DataContracts.TypeInfo[] types = new DORLERIA.FortisBlue.DataContracts.TypeInfo[1];

					for (int index2 = 0; index2 < serverTypes.Length; index2++)
					{
						if (serverTypes[index2].ID == request.TypeId)
						{
							DORLERIA.FortisBlue.DataContracts.TypeInfo type = new DORLERIA.FortisBlue.DataContracts.TypeInfo(serverTypes[index2]);
							types[0] = type;
							break;
						}
					}

					database.TypeInfos = types;
					// DbType 1 is set on whichever database matched, including the Inboxes entry.
					database.DbType = 1;
					databases[0] = database;
					break;
				}
			}
			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			databasesGetListRespond.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			databasesGetListRespond.UserInfo = request.UserInfo;
			databasesGetListRespond.UserInfo.AuthenticationToken = oal.Token;
			databasesGetListRespond.UserInfo.Password = "";

			databasesGetListRespond.ResultInfo = resultInfo;
			databasesGetListRespond.Databases = databases;

			return databasesGetListRespond;
		}

		#endregion


		/// <summary>
		/// Looks up the repository by SPID and asks the integration endpoint for the types of one
		/// SharePoint folder, passing the caller's user name and the folder ID as a string. The
		/// returned types go straight into the response.
		/// </summary>
		public DORLERIA.FortisBlue.DataContracts.DocumentGetSharePointFolderTypesListRespond  DocumentGetSharePointFolderTypesList(DORLERIA.FortisBlue.DataContracts.DocumentGetSharePointFolderTypesListRequest request)
		{
			DORLERIA.FortisBlue.DataContracts.DocumentGetSharePointFolderTypesListRespond returnObject = new DORLERIA.FortisBlue.DataContracts.DocumentGetSharePointFolderTypesListRespond();
			DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo);
			DORLERIA.FortisBlue.Server.DataContracts.SharePointRepository sp = oal.GetSharePointRepository(request.SPID);
			returnObject.Types = DORLERIA.FortisBlue.SharePointFactory.SPFactoryManager.FBSPFolderTypesGet (sp.SPIntegrationEPAddress, sp.SPAddress, request.UserInfo.UserName,request.SharePointFolderID.ToString());

			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			returnObject.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			returnObject.UserInfo = request.UserInfo;
			returnObject.UserInfo.AuthenticationToken = oal.Token;
			returnObject.UserInfo.Password = "";

			returnObject.ResultInfo = resultInfo;

			return returnObject;
		}

		/// <summary>
		/// Providing sharepoint types list
		/// </summary>
		/// <param name="request">.</param>
		public DORLERIA.FortisBlue.DataContracts.SharePointTypesListGetRespond GetSharePointTypesList(DORLERIA.FortisBlue.DataContracts.SharePointTypesListGetRequest request)
		{
			DORLERIA.FortisBlue.DataContracts.SharePointTypesListGetRespond sharePointTypesListGetRespond = new DORLERIA.FortisBlue.DataContracts.SharePointTypesListGetRespond();
			DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo);

			// The repository record supplies the address and admin credentials. Each content type
			// name returned is wrapped as a SharePointContentType with only Name set, in the order
			// received.
			DORLERIA.FortisBlue.Server.DataContracts.SharePointRepository sp = oal.GetSharePointRepository(request.SPID);

			// The SharePoint admin account is used for this call.
			sharePointTypesListGetRespond.Types = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(DORLERIA.FortisBlue.SharePointFactory.SPFactoryManager.FBSPGetAllContentTypes(sp.SPAddress, sp.SPAdminName, sp.SPAdminPassword), name => new DORLERIA.FortisBlue.DataContracts.SharePointContentType { Name = name }));

			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			sharePointTypesListGetRespond.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			sharePointTypesListGetRespond.UserInfo = request.UserInfo;
			sharePointTypesListGetRespond.UserInfo.AuthenticationToken = oal.Token;
			sharePointTypesListGetRespond.UserInfo.Password = "";

			sharePointTypesListGetRespond.ResultInfo = resultInfo;

			return sharePointTypesListGetRespond;
		}


		/// <summary>
		/// Providing sharepoint to fortisblue mapping list
		/// </summary>
		/// <param name="request">.</param>
		public DORLERIA.FortisBlue.DataContracts.SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGet(DORLERIA.FortisBlue.DataContracts.SharePointToFortisBlueMappingGetRequest request)
		{
			// Returns the field mappings from a SharePoint content type to FortisBlue for one
			// site, passed through from NOAL without change.
			DORLERIA.FortisBlue.DataContracts.SharePointToFortisBlueMappingGetResponse sharePointToFortisBlueMappingGetResponse = new DORLERIA.FortisBlue.DataContracts.SharePointToFortisBlueMappingGetResponse();
			DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo);

			sharePointToFortisBlueMappingGetResponse.Mappings = oal.GetSharePointToFortisBlueMapping(request.ContentTypeID, request.SharePointSiteID);

			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			// Here the request's UserInfo is assigned directly without first creating a new one;
			// it still receives the NOAL token and an empty password.
			sharePointToFortisBlueMappingGetResponse.UserInfo = request.UserInfo;
			sharePointToFortisBlueMappingGetResponse.UserInfo.AuthenticationToken = oal.Token;
			sharePointToFortisBlueMappingGetResponse.UserInfo.Password = "";

			sharePointToFortisBlueMappingGetResponse.ResultInfo = resultInfo;

			return sharePointToFortisBlueMappingGetResponse;
		}


		/// <summary>
		/// Providing fortisblue to sharepoint mapping list
		/// </summary>
		/// <param name="request">.</param>
		public DORLERIA.FortisBlue.DataContracts.FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGet(DORLERIA.FortisBlue.DataContracts.FortisBlueToSharePointMappingGetRequest request)
		{
			// Mirror of the SharePoint-to-FortisBlue lookup, keyed by a FortisBlue type ID and a
			// SharePoint site ID, with NOAL's mappings returned as they are.
			DORLERIA.FortisBlue.DataContracts.FortisBlueToSharePointMappingGetResponse fortisBlueToSharePointMappingGetResponse = new DORLERIA.FortisBlue.DataContracts.FortisBlueToSharePointMappingGetResponse();
			DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			DORLERIA.FortisBlue.OAL.NOAL oal = new DORLERIA.FortisBlue.OAL.NOAL(request.UserInfo);

			fortisBlueToSharePointMappingGetResponse.Mappings = oal.GetFortisBlueToSharePointMapping(request.TypeID, request.SharePointSiteID);

			resultInfo.ResultCode = "0";
			resultInfo.ResultDetail = "Success";
			resultInfo.ResultMessage = "Success";

			fortisBlueToSharePointMappingGetResponse.UserInfo = request.UserInfo;
			fortisBlueToSharePointMappingGetResponse.UserInfo.AuthenticationToken = oal.Token;
			fortisBlueToSharePointMappingGetResponse.UserInfo.Password = "";

			fortisBlueToSharePointMappingGetResponse.ResultInfo = resultInfo;

			return fortisBlueToSharePointMappingGetResponse;
		}

	}
}
