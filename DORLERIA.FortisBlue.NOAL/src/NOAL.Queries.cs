using System;
using DORLERIA.Fortis;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.Fortis.Server.ResourceMgr;
using S = DORLERIA.FortisBlue.Server.DataContracts;
using DC = DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.OAL
{
	public partial class NOAL
	{
		#region Queries

		private Query GetQueryObject(Guid dbID, Guid queryID)
		{
			return QueryFactory.GetFactory().GetQuery(GetDB(dbID), queryID);
		}

		public S.Query GetQuery(Guid dbID, Guid queryID, bool includeResultTypes)
		{
			return GetQueryObject(dbID, queryID).Get(includeResultTypes);
		}

		public S.FederatedQuery GetFederatedQuery(Guid dbID, Guid queryID, bool includeResultTypes)
		{
			return GetQueryObject(dbID, queryID).GetFederated(includeResultTypes);
		}

		public Guid CreateQuery(Guid dbID, S.Query query)
		{
			return GetQueryObject(dbID, Guid.Empty).Create(query);
		}

		public Guid CreateFederatedQuery(Guid dbID, S.FederatedQuery query)
		{
			return GetQueryObject(dbID, Guid.Empty).Create(query);
		}

		public void UpdateQuery(Guid dbID, S.Query query)
		{
			GetQueryObject(dbID, query.ID).Update(query);
		}

		public void UpdateFederatedQuery(Guid dbID, S.FederatedQuery query)
		{
			GetQueryObject(dbID, query.ID).Update(query);
		}

		public void DeleteQuery(Guid dbID, Guid queryID)
		{
			GetQueryObject(dbID, queryID).DeleteUndelete(true);
		}

		public void PurgeQuery(Guid dbID, Guid queryID)
		{
			GetQueryObject(dbID, queryID).Purge();
		}

		public void CopyQuery(Guid dbID, Guid queryID, Guid newParentFolderID)
		{
			GetQueryObject(dbID, queryID).CopyQuery(dbID, newParentFolderID);
		}

		public void MoveQuery(Guid dbID, Guid queryID, Guid newDbID, Guid newParentFolderID)
		{
			GetQueryObject(dbID, queryID).MoveQuery(dbID, newDbID, queryID, newParentFolderID);
		}

		public S.QueryPrompts GetQueryPrompts(Guid dbID, Guid queryID)
		{
			return GetQueryObject(dbID, queryID).GetQueryPrompts();
		}

		public string[] GetTypesInQuery(Guid dbID, Guid queryID)
		{
			return GetQueryObject(dbID, queryID).GetTypes();
		}

		public string[] GetTypesInQuery(Guid dbID, S.Query query)
		{
			return GetQueryObject(dbID, Guid.Empty).GetTypes(query);
		}

		public S.QueryResults RunQuery(Guid dbID, Guid queryID, S.QueryPromptFields[] promptFields)
		{
			return GetQueryObject(dbID, queryID).Run(promptFields);
		}

		public S.QueryResults RunQuery(Guid dbID, S.Query query, S.QueryPromptFields[] promptFields, bool skipCheckedOutDocs)
		{
			return GetQueryObject(dbID, Guid.Empty).Run(query, promptFields, skipCheckedOutDocs);
		}

		public S.QueryResults RunQuery(Guid dbID, Guid queryID, S.QueryPromptFields[] promptFields, string typeNameOrID, string sortOverride, int startRow, int endRow, bool getCount, out long count, bool skipCheckedOutDocs)
		{
			return GetQueryObject(dbID, queryID).Run(promptFields, typeNameOrID, sortOverride, startRow, endRow, getCount, out count, skipCheckedOutDocs);
		}

		public S.QueryResults RunQuery(Guid dbID, S.Query query, S.QueryPromptFields[] promptFields, string typeNameOrID, string sortOverride, int startRow, int endRow, bool getCount, out long count, bool skipCheckedOutDocs)
		{
			return GetQueryObject(dbID, Guid.Empty).Run(query, promptFields, typeNameOrID, sortOverride, startRow, endRow, getCount, out count, skipCheckedOutDocs);
		}

		public S.RenditionInfo RunQueryExportExcel(Guid dbID, S.Query query, S.QueryPromptFields[] promptFields, string typeNameOrID, string sortOverride, int startRow, int endRow, bool getCount, out long count)
		{
			Query oalQuery = GetQueryObject(dbID, Guid.Empty);
			S.QueryResults results = oalQuery.Run(query, promptFields, typeNameOrID, sortOverride, startRow, endRow, getCount, out count, false);
			return oalQuery.ExportToExcel(promptFields, results);
		}

		public S.RenditionInfo RunQueryExportDocuWare(string userName, string serverURL, Guid dbID, S.Query query, S.QueryPromptFields[] promptFields, string typeNameOrID, string sortOverride, int startRow, int endRow, bool getCount, out long count)
		{
			Query oalQuery = GetQueryObject(dbID, Guid.Empty);
			S.QueryResults results = oalQuery.Run(query, promptFields, typeNameOrID, sortOverride, startRow, endRow, getCount, out count, false);
			return oalQuery.ExportToDocuWare(promptFields, userName, serverURL, results);
		}

		public S.RenditionInfo ExportQuery(DC.QueryExportRequest request, S.QueryPromptFields[] promptFields, bool exportToDocuWare, string serverUrl)
		{
			Query oalQuery = GetQueryObject(request.DatabaseId, request.QueryId);
			if (exportToDocuWare)
			{
				return oalQuery.ExportToDocuWare(promptFields, request.UserInfo.UserName, serverUrl);
			}
			return oalQuery.ExportToExcel(promptFields);
		}

		public void FTReindexQuery(Guid dbID, Guid queryID, S.QueryPromptFields[] promptFields)
		{
			GetQueryObject(dbID, queryID).FTReindexQuery(promptFields);
		}

		public S.FederatedSearchDocumentResult[] DocumentPropertySearch(Guid dbID, string searchText, string documentName, string beginCreatedDate, string endCreatedDate, string beginModifiedDate, string endModifiedDate, int startRow, int endRow, out int count)
		{
			return GetQueryObject(dbID, Guid.Empty).DocumentPropertySearch(searchText, documentName, beginCreatedDate, endCreatedDate, beginModifiedDate, endModifiedDate, startRow, endRow, out count);
		}

		/// <summary>
		/// Resolves "database/folder/.../query" against the caller's folder tree: the first
		/// item names the database, the items between name folders under its root folder and
		/// the last one names the query. Guid.Empty when a name is not found.
		/// </summary>
		public Guid QueryIdFromFriendlyName(string path, DC.DatabaseGetListRespond folderTree)
		{
			string[] names = path.Split('/');
			foreach (DC.DatabaseInfo database in folderTree.Databases)
			{
				if (database.Name != names[0] || database.Folders == null || database.Folders.Length == 0)
				{
					continue;
				}
				DC.Folder folder = database.Folders[0];
				for (int i = 1; i < names.Length - 1 && folder != null; i++)
				{
					DC.Folder child = null;
					foreach (DC.Folder f in folder.Folders ?? new DC.Folder[0])
					{
						if (f.Name == names[i])
						{
							child = f;
						}
					}
					folder = child;
				}
				if (folder == null)
				{
					return Guid.Empty;
				}
				foreach (DC.Query query in folder.Queries ?? new DC.Query[0])
				{
					if (query.Name == names[names.Length - 1])
					{
						return query.ID;
					}
				}
			}
			return Guid.Empty;
		}

		#endregion

		#region Processes

		private Process GetProcessObject(Guid dbID, Guid processID)
		{
			return ProcessFactory.GetFactory().GetProcess(GetDB(dbID), processID);
		}

		public S.Process GetProcess(Guid dbID, Guid processID)
		{
			return GetProcessObject(dbID, processID).GetProcess();
		}

		public S.Process[] GetProcessList(Guid dbID)
		{
			return GetProcessObject(dbID, Guid.Empty).GetProcesses();
		}

		public Guid CreateProcess(Guid dbID, S.Process process)
		{
			return GetProcessObject(dbID, Guid.Empty).CreateProcess(process);
		}

		/// <summary>
		/// A process is a folder under the process root: its properties are updated as a
		/// container's.
		/// </summary>
		public void UpdateProcess(Guid dbID, S.Process process)
		{
			LicenseManager.HasWorkflow();
			GetProcessObject(dbID, process.ID).Update(process);
		}

		public void DeleteProcess(Guid dbID, Guid processID)
		{
			LicenseManager.HasWorkflow();
			GetProcessObject(dbID, processID).DeleteFolder(processID);
		}

		public S.Query[] GetProcessQueries(Guid dbID, Guid processID)
		{
			return GetProcessObject(dbID, processID).GetContainerQueries();
		}

		/// <summary>
		/// Running processes and process rules is not supported by this server (the service
		/// operations refuse it before they get here).
		/// </summary>
		public void RunProcess(Guid dbID, Guid processID, string url)
		{
			throw new OALSafeException(ResourceMgr.GetInstance().GetText("OperationNotSupported"));
		}

		public void RunProcessRule(Guid dbID, Guid processRuleID, string url, S.QueryPromptFields[] promptFields)
		{
			throw new OALSafeException(ResourceMgr.GetInstance().GetText("OperationNotSupported"));
		}

		#endregion
	}
}
