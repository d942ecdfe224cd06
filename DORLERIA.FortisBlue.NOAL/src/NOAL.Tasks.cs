using System;
using DORLERIA.Fortis;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Util;
using S = DORLERIA.FortisBlue.Server.DataContracts;
using DC = DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.OAL
{
	public partial class NOAL
	{
		#region Activities, batch import and full-text index tasks

		public S.ActivityInfo[] GetActivities(Guid dbID, int activityType)
		{
			return ActivityFactory.GetFactory().GetActivity(GetSystemDB(), Guid.Empty).GetActivities(dbID, activityType);
		}

		public void UpdateActivityItemsCompleted(int itemsCompleted, Guid activityID)
		{
			Activity activity = ActivityFactory.GetFactory().GetActivity(GetSystemDB(), activityID);
			S.ActivityInfo info = activity.Get();
			info.ItemsComplete = itemsCompleted;
			activity.Set(info);
		}

		public void UpdateActivityState(S.ActivityState state, Guid activityID)
		{
			Activity activity = ActivityFactory.GetFactory().GetActivity(GetSystemDB(), activityID);
			S.ActivityInfo info = activity.Get();
			info.State = state;
			activity.Set(info);
		}

		public S.BatchImportInfo GetBatchImportTask(Guid taskID)
		{
			return BatchImportTaskFactory.GetFactory().GetBatchImportTask(GetSystemDB(), taskID).Get();
		}

		public S.BatchImportInfo[] GetBatchImportTasks(Guid dbID, Guid typeID)
		{
			return BatchImportTaskFactory.GetFactory().GetBatchImportTask(GetSystemDB(), Guid.Empty).GetBatchImportTasks(dbID, typeID);
		}

		public void CreateBatchImportTask(S.BatchImportInfo task)
		{
			BatchImportTaskFactory.GetFactory().GetBatchImportTask(GetSystemDB(), Guid.Empty).Set(task);
		}

		public void UpdateBatchImportTask(S.BatchImportInfo task)
		{
			BatchImportTaskFactory.GetFactory().GetBatchImportTask(GetSystemDB(), task.TaskID).Set(task);
		}

		public void DeleteBatchImportTask(Guid taskID)
		{
			BatchImportTaskFactory.GetFactory().GetBatchImportTask(GetSystemDB(), taskID).Delete(taskID);
		}

		public S.FullTextIndexInfo GetFullTextIndexTask(Guid taskID)
		{
			return FullTextIndexTaskFactory.GetFactory().GetFullTextIndexTask(GetSystemDB(), taskID).Get();
		}

		public S.FullTextIndexInfo[] GetFullTextIndexTasks(Guid dbID, Guid typeID)
		{
			return FullTextIndexTaskFactory.GetFactory().GetFullTextIndexTask(GetSystemDB(), Guid.Empty).GetFullTextIndexTasks(dbID, typeID);
		}

		public void CreateFullTextIndexTask(S.FullTextIndexInfo task)
		{
			FullTextIndexTaskFactory.GetFactory().GetFullTextIndexTask(GetSystemDB(), Guid.Empty).Set(task);
		}

		public void UpdateFullTextIndexTask(S.FullTextIndexInfo task)
		{
			FullTextIndexTaskFactory.GetFactory().GetFullTextIndexTask(GetSystemDB(), task.TaskID).Set(task);
		}

		public void DeleteFullTextIndexTask(Guid taskID)
		{
			FullTextIndexTaskFactory.GetFactory().GetFullTextIndexTask(GetSystemDB(), taskID).Delete(taskID);
		}

		/// <summary>
		/// Runs a full-text index task over the documents of its database and type.
		/// </summary>
		public void FTReIndex(Guid taskID)
		{
			FullTextIndexTask task = FullTextIndexTaskFactory.GetFactory().GetFullTextIndexTask(GetSystemDB(), taskID);
			GetDocument(task.Get().DatabaseID, Guid.Empty).FTReindexbyTask(task);
		}

		public void FullTextIndexDestroy(Guid dbID, Guid versionID)
		{
			GetDocument(dbID, versionID).FullTextIndexClear();
		}

		#endregion

		#region Queue

		public S.QueueErrorInfo[] GetQueueErrors()
		{
			return QueueErrorFactory.GetFactory().GetQueueError(GetSystemDB(), Guid.Empty).GetErrors();
		}

		public void DeleteError(Guid queueErrorID)
		{
			QueueErrorFactory.GetFactory().GetQueueError(GetSystemDB(), queueErrorID).Delete();
		}

		public void RetryError(Guid queueErrorID)
		{
			QueueErrorFactory.GetFactory().GetQueueError(GetSystemDB(), queueErrorID).Retry();
		}

		public void DeleteErrorAll()
		{
			QueueErrorFactory.GetFactory().GetQueueError(GetSystemDB(), Guid.Empty).DeleteAll();
		}

		public void RetryErrorAll()
		{
			QueueErrorFactory.GetFactory().GetQueueError(GetSystemDB(), Guid.Empty).RetryAll();
		}

		public void AddItemToErrorQueue(string errorText, string itemXML, short itemType, Guid objectID, Guid dbID)
		{
			S.QueueErrorInfo error = new S.QueueErrorInfo();
			error.Name = errorText;
			error.ErrorText = errorText;
			error.ItemXML = itemXML;
			error.ItemType = itemType;
			error.ObjectID = objectID;
			error.DatabaseID = dbID;
			QueueErrorFactory.GetFactory().GetQueueError(GetSystemDB(), Guid.Empty).Add(error);
		}

		public void CopyDocumentForQueue(Guid dbID, Guid[] versionIDs, Guid destDbID, Guid destFolderID, DC.User requester)
		{
			Document doc = GetDocument(dbID, versionIDs[0]);
			doc.CopyDocumentForQueue(versionIDs, doc.Container.ID, destFolderID, destDbID, S.MultiSelectOptions.OAThrowAll, true, UserFactory.GetFactory().GetUserByID(requester.ID).GetUserObj());
		}

		public void MoveDocumentForQueue(Guid dbID, Guid[] versionIDs, Guid destDbID, Guid destFolderID, DC.User requester)
		{
			Document doc = GetDocument(dbID, versionIDs[0]);
			doc.MoveDocumentForQueue(versionIDs, doc.Container.ID, destFolderID, destDbID, S.MultiSelectOptions.OAThrowAll, true);
		}

		#endregion

		#region Workflow history

		public void CreateWorkflowRunHistoryEntry(DC.WorkflowRunEntry entry)
		{
			new WorkflowManager(GetSystemDB()).CreateWorkflowRunHistoryEntry(entry);
		}

		public void UpdateWorkflowRunHistoryEntry(DC.WorkflowRunEntry entry)
		{
			new WorkflowManager(GetSystemDB()).UpdateWorkflowRunHistoryEntry(entry);
		}

		public DC.WorkflowRunEntry[] GetWorkflowRunHistory(DC.WorkflowSearchFilter filter, int startRow, int pageSize, string sortField, out int count)
		{
			return new WorkflowManager(GetSystemDB()).GetWorkflowRunHistory(filter, startRow, pageSize, sortField, out count);
		}

		public void DeleteWorkflowRunHistoryEntry(Guid[] runHistoryIDs)
		{
			new WorkflowManager(GetSystemDB()).DeleteWorkflowRunHistoryEntry(runHistoryIDs);
		}

		#endregion

		#region E-mail inbox monitors

		public EmailInboxMonitor[] EmailInboxMonitorGetList()
		{
			return new EmailInboxMonitorBase(GetSystemDB()).LoadAll();
		}

		public EmailInboxMonitor EmailInboxMonitorGet(int id)
		{
			foreach (EmailInboxMonitor monitor in EmailInboxMonitorGetList())
			{
				if (monitor.ID == id)
				{
					return monitor;
				}
			}
			return null;
		}

		/// <summary>
		/// Saves one monitor and its field mappings; returns its ID. The account name and
		/// password are stored encrypted, as LoadAll reads them.
		/// </summary>
		public int EmailInboxMonitorUpdate(DC.EmailInboxMonitorData data)
		{
			EmailInboxMonitor monitor = new EmailInboxMonitor();
			monitor.ID = data.ID;
			monitor.CheckInterval = data.CheckInterval;
			monitor.CheckEnabled = data.CheckEnabled;
			monitor.AccountInfo = new AccountSettings();
			monitor.AccountInfo.DestDatabaseId = data.Database;
			monitor.AccountInfo.DestFolderId = data.Folder;
			monitor.AccountInfo.DocType = data.DocType;
			monitor.AccountInfo.CaptureTemplate = data.CaptureTemplate;
			monitor.AccountInfo.ScheduleIDs = data.ScheduleIDs;
			AccountSettings.AccountInfo mail = new AccountSettings.AccountInfo();
			mail.DisplayName = data.Name;
			mail.Description = data.Description;
			mail.EmailAddress = EncryptionHelper.Encrypt(data.User);
			mail.Password = EncryptionHelper.Encrypt(data.Password);
			mail.AccType = data.AccountType == "IMAP" ? AccountType.IMAP : AccountType.POP3;
			mail.IncomingNameMailServer = data.IncomingMailServer;
			mail.PortIncomingServer = data.IncomingMailServerPort;
			mail.IsIncomeSecureConnection = data.IncomingMailServerSecure;
			mail.DownloadExternalImages = data.DownloadExternalImages;
			mail.ImportAttachmentsOnly = data.ImportAttachmentsOnly;
			mail.MailFolder = data.MailFolder;
			mail.SubjectFilter = data.SubjectFilter;
			mail.DeleteServerMessage = data.DeleteServerMessage;
			monitor.AccountInfo.MailSettings = mail;
			monitor.Mappings = new System.Collections.Generic.Dictionary<Guid, int>();
			foreach (DC.EmailInboxMonitorMapping mapping in data.EmailMapping ?? new DC.EmailInboxMonitorMapping[0])
			{
				monitor.Mappings.Add(mapping.FieldID, mapping.MappingID);
			}
			// SaveAll compares each monitor with the stored one at the same place, so the whole
			// list is saved with this monitor in its place (a new one, ID 0, at the end); SaveAll
			// also sets the ID of a new monitor and saves the mappings.
			EmailInboxMonitorBase monitors = new EmailInboxMonitorBase(GetSystemDB());
			System.Collections.Generic.List<EmailInboxMonitor> all = new System.Collections.Generic.List<EmailInboxMonitor>(monitors.LoadAll());
			int index = all.FindIndex(m => m.ID == monitor.ID);
			if (index < 0)
			{
				all.Add(monitor);
			}
			else
			{
				all[index] = monitor;
			}
			monitors.SaveAll(all.ToArray());
			return monitor.ID;
		}

		public void EmailInboxMonitorDelete(int id)
		{
			new EmailInboxMonitorBase(GetSystemDB()).Delete(id);
		}

		public EmailMappingType[] EmailInboxMonitorGetMappingTypes()
		{
			return EmailInboxMonitorBase.GetMappingTypes();
		}

		/// <summary>
		/// Hands the monitor to the e-mail queue, whose service reads the mailbox.
		/// </summary>
		public void InitiateEmailInboxMonitor(int id, bool isSystem)
		{
			EmailInboxMonitorBase.AddToQueue(id);
		}

		#endregion

		#region SharePoint

		public S.SharePointRepository[] GetSharePointRepositories()
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), Guid.Empty).GetSharePointRepositories();
		}

		public S.SharePointRepository GetSharePointRepository(Guid spID)
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), spID).Get();
		}

		public Guid SetSharePointRepository(S.SharePointRepository repository)
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), repository.SPID).Set(repository);
		}

		public void DeleteSharePointRepository(Guid spID)
		{
			FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), spID).Delete(spID);
		}

		public DC.SharePointContentTypeMapping[] SharePointMappingsGetAll(Guid spSiteID)
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), Guid.Empty).SharePointMappingsGetAll(spSiteID);
		}

		public DC.SharePointContentTypeMapping SharePointMappingCreate(DC.SharePointContentTypeMapping mapping)
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), Guid.Empty).CreateSharePointMapping(mapping);
		}

		public DC.SharePointContentTypeMapping SharePointMappingUpdate(DC.SharePointContentTypeMapping mapping)
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), Guid.Empty).UpdateSharePointMapping(mapping);
		}

		public void DeleteSharePointMapping(Guid mappingID)
		{
			FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), Guid.Empty).DeleteSharePointMapping(mappingID);
		}

		public DC.SharePointContentTypeMapping[] GetFortisBlueToSharePointMapping(Guid typeID, Guid spSiteID)
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), Guid.Empty).GetFortisBlueToSharePointMapping(typeID, spSiteID);
		}

		public DC.SharePointContentTypeMapping[] GetSharePointToFortisBlueMapping(string spContentTypeID, Guid spSiteID)
		{
			return FBSharePointFactory.GetFactory().GetFBSharePoint(GetSystemDB(), Guid.Empty).GetSharePointToFortisBlueMapping(spContentTypeID, spSiteID);
		}

		public S.SharePointServer[] GetSharePointServers()
		{
			return FBSharePointServerFactory.GetFactory().GetFBSharePointServer(GetSystemDB(), Guid.Empty).GetSharePointServers();
		}

		public S.SharePointServer GetSharePointServer(Guid serverID)
		{
			return FBSharePointServerFactory.GetFactory().GetFBSharePointServer(GetSystemDB(), serverID).Get();
		}

		public void SetSharePointServer(S.SharePointServer server)
		{
			FBSharePointServerFactory.GetFactory().GetFBSharePointServer(GetSystemDB(), server.ID).Set(server);
		}

		public void DeleteSharePointServer(Guid serverID)
		{
			FBSharePointServerFactory.GetFactory().GetFBSharePointServer(GetSystemDB(), serverID).Delete(serverID);
		}

		public bool IsSPServerAuthorized(int machineID)
		{
			return FBSharePointServerFactory.GetFactory().GetFBSharePointServer(GetSystemDB(), Guid.Empty).IsMachineActive(machineID);
		}

		#endregion

		#region Auditing and system log

		public S.AuditingReasonCodeList[] GetReasonCodeLists()
		{
			return Auditing.GetReasonCodeLists(user);
		}

		public S.AuditingReasonCodeList GetReasonCodeList(Guid listID)
		{
			return Auditing.GetReasonCodeList(user, listID);
		}

		public void SetReasonCodeList(S.AuditingReasonCodeList list)
		{
			Auditing.SetReasonCodeList(user, list);
		}

		public void DeleteReasonCodeList(Guid listID)
		{
			Auditing.DeleteReasonCodeList(user, listID);
		}

		public S.AuditingEventSettings GetAuditingSettings()
		{
			return Auditing.GetSettings(user);
		}

		public void UpdateAuditSettings(S.AuditingEventSettings settings)
		{
			Auditing.UpdateSettings(user, settings);
		}

		public void ArchiveAuditRecords(int daysToKeep)
		{
			Auditing.Archive(user, daysToKeep);
		}

		public S.AuditReport GetAuditReport(S.AuditReportFilter filter, string sortInfo)
		{
			return Auditing.Report(user, filter, sortInfo);
		}

		public S.EventAttribute[] GetAuditEventAttributes(Guid eventID)
		{
			return Auditing.GetAttributeData(user, eventID);
		}

		/// <summary>
		/// Audits an event that a workflow reports on a document (documentID may be empty).
		/// </summary>
		public void AuditWorkflowEvent(S.AuditEvent auditEvent, string objectName, string[] attributeNames, string[] attributeValues, string[] attributePreviousValues, string documentID)
		{
			Guid objectID = string.IsNullOrEmpty(documentID) ? Guid.Empty : new Guid(documentID);
			Auditing.AuditEvent(user, objectID, S.ObjectTypes.Document, objectName, attributeNames, attributeValues, attributePreviousValues, auditEvent);
		}

		/// <summary>
		/// Audits the creation of a folder on the server's disk (a database's archive path).
		/// </summary>
		public void AuditServerFolderCreate(string path, Guid dbID)
		{
			Auditing.AuditEvent(user, dbID, S.ObjectTypes.Folder, path, null, null, null, S.AuditEvent.Created);
		}

		public S.SystemLog[] GetSystemLogs(S.SystemLogFilter filter, string sortInfo, int startRow, int endRow, ref int totalCount)
		{
			return new Logger(GetSystemDB()).GetSystemLogs(filter, sortInfo, startRow, endRow, ref totalCount);
		}

		public void DeleteSystemLogs(Guid[] ids)
		{
			new Logger(GetSystemDB()).DeleteSystemLogs(ids);
		}

		#endregion
	}
}
