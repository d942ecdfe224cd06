using System;
using DORLERIA.Fortis;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using S = DORLERIA.FortisBlue.Server.DataContracts;
using DC = DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.OAL
{
	public partial class NOAL
	{
		#region Databases

		public S.DatabaseInfo[] GetDatabases()
		{
			return GetSystemDB().GetDatabases();
		}

		public S.DatabaseProperties[] GetAdminDatabases()
		{
			return GetSystemDB().GetAdminDatabases();
		}

		public S.DatabaseProperties GetDatabase(Guid dbID)
		{
			return GetDB(dbID).Get();
		}

		public Guid CreateDatabase(S.DatabaseProperties dbProps)
		{
			// Creation asks for a database handle without an ID, since the ID is what this call
			// returns.
			return RWDatabaseFactory.GetFactory().GetRWDatabase(user).CreateDocumentDatabase(dbProps);
		}

		public void UpdateDatabase(S.DatabaseProperties dbProps)
		{
			// The ID inside dbProps picks the database that gets updated, so it must be set.
			RWDatabaseFactory.GetFactory().GetRWDatabase(dbProps.ID, user).UpdateProperties(dbProps);
		}

		public void DeleteDatabase(Guid dbID)
		{
			RWDatabaseFactory.GetFactory().GetRWDatabase(dbID, user).Delete();
		}

		public Guid DatabaseIdFromFriendlyName(string name)
		{
			bool isDocumentDB;
			// The document-database flag from the lookup is not passed on; callers get the ID
			// alone.
			return GetSystemDB().GetIDByName(name, out isDocumentDB);
		}

		public void ReIndexTables()
		{
			// The schedule is opened on the system database with an empty ID, so the reindex is
			// not tied to one schedule.
			ScheduleFactory.GetFactory().GetSchedule(GetSystemDB(), Guid.Empty).ReIndexTables();
		}

		public void PurgeDocumentsInDatabase(Guid dbID)
		{
			// An empty version ID gives a database-level document handle; the purge covers the
			// whole database.
			GetDocument(dbID, Guid.Empty).PurgeDocumentsInDB();
		}

		#endregion

		#region Folders

		public S.Folder[] GetFolderList(Guid dbID, Guid parentFolderID)
		{
			// The parent folder is opened and asked for its children, so parentFolderID names the
			// folder being listed.
			return FolderFactory.GetFactory().GetFolder(GetDB(dbID), parentFolderID).GetFolderList();
		}

		public S.Folder GetFolder(Guid dbID, Guid folderID)
		{
			return FolderFactory.GetFactory().GetFolder(GetDB(dbID), folderID).GetFolder();
		}

		public Guid CreateFolder(Guid dbID, Guid parentFolderID, S.Folder folder)
		{
			// The new folder is created through its parent's handle, which decides where it lands.
			return FolderFactory.GetFactory().GetFolder(GetDB(dbID), parentFolderID).CreateFolder(folder);
		}

		public void UpdateFolder(Guid dbID, S.Folder folder)
		{
			// folder.ID, not a separate argument, picks the folder that is updated.
			FolderFactory.GetFactory().GetFolder(GetDB(dbID), folder.ID).Update(folder);
		}

		public void DeleteFolder(Guid dbID, Guid folderID)
		{
			FolderFactory.GetFactory().GetFolder(GetDB(dbID), folderID).DeleteFolder(folderID);
		}

		public void PurgeFolder(Guid dbID, Guid folderID)
		{
			// Folders are purged with eAll; inboxes use a different purge option below.
			FolderFactory.GetFactory().GetFolder(GetDB(dbID), folderID).Purge(S.PurgeOptions.eAll);
		}

		public void CopyFolder(Guid dbID, Guid folderID, Guid newDbID, Guid newParentFolderID, bool includeDocuments)
		{
			// The folder is resolved in the source database; both database IDs and the user are
			// passed on for the copy.
			FolderFactory.GetFactory().GetFolder(GetDB(dbID), folderID).CopyFolder(dbID, newDbID, folderID, newParentFolderID, S.MultiSelectOptions.OAThrowAll, includeDocuments, user);
		}

		public void MoveFolder(Guid dbID, Guid folderID, Guid newDbID, Guid newParentFolderID)
		{
			FolderFactory.GetFactory().GetFolder(GetDB(dbID), folderID).MoveFolder(dbID, newDbID, folderID, newParentFolderID, S.MultiSelectOptions.OAThrowAll, true);
		}

		/// <summary>
		/// Full-text indexes every document version in the folder and its subfolders.
		/// </summary>
		public void FTReindexFolder(Guid dbID, Guid folderID)
		{
			Database db = GetDB(dbID);
			// Versions are indexed one at a time, so an exception part way leaves the earlier
			// versions indexed and the rest not.
			foreach (Guid versionID in FolderFactory.GetFactory().GetFolder(db, folderID).GetDocumentVersions(folderID, true, false))
			{
				DocumentFactory.GetFactory().GetDocument(db, versionID).FullTextIndex();
			}
		}

		public S.FolderResults GetDocuments(Guid dbID, Guid folderID)
		{
			S.FolderResults results = new S.FolderResults();
			// Only ResultTypes is carried over; every other member of the returned results keeps
			// its default.
			results.ResultTypes = FolderFactory.GetFactory().GetFolder(GetDB(dbID), folderID).GetContainerDocuments().ResultTypes;
			return results;
		}

		public S.DocumentResults GetContainerDocuments(Guid dbID, Guid folderOrInboxID, string typeNameOrID, string sortField, int startRow, int endRow, bool allVersions, bool useSpecialVersionSort, bool getCount, out long count)
		{
			// Only the first result set is returned; an empty array from the server throws here.
			return GetDocument(dbID, Guid.Empty).GetContainerDocuments(folderOrInboxID, typeNameOrID, sortField, startRow, endRow, allVersions, useSpecialVersionSort, getCount, out count)[0];
		}

		public string[] GetTypesInContainer(Guid dbID, Guid folderOrInboxID)
		{
			Database db = GetDB(dbID);
			// The same ID names an inbox or a folder, depending on whether the database is the
			// inbox database.
			if (db.IsInboxDatabase)
			{
				return InboxFactory.GetFactory().GetInbox(db, folderOrInboxID).GetTypes();
			}
			return FolderFactory.GetFactory().GetFolder(db, folderOrInboxID).GetTypes();
		}

		#endregion

		#region Inboxes

		private Inboxes GetInboxObject(Guid inboxID)
		{
			// Inbox handles always come from the inbox database, whatever database the caller
			// works in.
			return InboxFactory.GetFactory().GetInbox(GetDB(InboxFactory.GetInboxDatabaseID()), inboxID);
		}

		public S.Inbox GetInbox(Guid inboxID)
		{
			return GetInboxObject(inboxID).GetInbox();
		}

		public S.Inbox[] GetInboxList(out Guid inboxStorageID)
		{
			inboxStorageID = InboxFactory.GetInboxDatabaseID();
			// An empty inbox ID gives a handle that is not bound to one inbox, as used for listing
			// and creating.
			return GetInboxObject(Guid.Empty).GetInboxList();
		}

		public Guid CreateInbox(S.Inbox inbox)
		{
			return GetInboxObject(Guid.Empty).CreateInbox(inbox);
		}

		public void UpdateInbox(S.Inbox inbox)
		{
			GetInboxObject(inbox.ID).Update(inbox);
		}

		public void DeleteInbox(Guid inboxID)
		{
			GetInboxObject(inboxID).DeleteUndeleteContainer(true, false, S.MultiSelectOptions.OAThrowAll);
		}

		public void PurgeInbox(Guid inboxID)
		{
			// Inboxes are purged with CaseVitalDataOnly, not the eAll used for folders.
			GetInboxObject(inboxID).Purge(S.PurgeOptions.CaseVitalDataOnly);
		}

		public void FTReindexInbox(Guid dbID, Guid inboxID)
		{
			// Unlike the other inbox calls, this one opens the inbox in the database the caller
			// names.
			InboxFactory.GetFactory().GetInbox(GetDB(dbID), inboxID).FTReindexInbox();
		}

		#endregion

		#region Types, fields, picklists, formats, data dictionary and capture templates

		public S.TypeInfo[] GetAllTypes(Guid dbID)
		{
			// Only the types GetViewableTypes returns for that database are listed.
			return TypeFactory.GetFactory().GetType(GetDB(dbID)).GetViewableTypes();
		}

		public S.TypeInfo[] GetSystemLevelTypes()
		{
			return TypeFactory.GetFactory().GetType(GetSystemDB()).GetSystemLevelTypes();
		}

		public S.Type GetType(Guid dbID, Guid typeID)
		{
			return TypeFactory.GetFactory().GetType(GetDB(dbID), typeID).Get();
		}

		public S.TypeDefinition GetTypeDefinition(Guid typeID)
		{
			return TypeFactory.GetFactory().GetType(GetSystemDB(), typeID).GetTypeDefinition();
		}

		public S.Field[] GetFields(Guid dbID, Guid typeID)
		{
			// Fields come from a full type fetch, so this costs as much as GetType.
			return GetType(dbID, typeID).Fields;
		}

		public Guid AddType(S.TypeDefinition typeDefinition)
		{
			// Type definitions live in the system database, not in a document database.
			return RWTypeFactory.GetFactory().GetRWType(GetSystemDB()).Add(typeDefinition);
		}

		public Guid UpdateType(S.TypeDefinition typeDefinition)
		{
			return RWTypeFactory.GetFactory().GetRWType(GetSystemDB(), typeDefinition.ID).Update(typeDefinition);
		}

		public void DeleteType(Guid typeID)
		{
			RWTypeFactory.GetFactory().GetRWType(GetSystemDB(), typeID).Delete();
		}

		public S.Picklist[] GetPicklists()
		{
			return PickListFactory.GetFactory().GetPickList(GetSystemDB(), Guid.Empty).GetPickLists();
		}

		public S.PicklistItem[] GetPicklistItems(Guid picklistID)
		{
			return PickListFactory.GetFactory().GetPickList(GetSystemDB(), picklistID).GetItems();
		}

		public S.Picklist GetPicklistDefinition(Guid picklistID, out S.PicklistItem[] items)
		{
			// One picklist handle serves both reads, so the definition and its items come from the
			// same object.
			Picklist picklist = PickListFactory.GetFactory().GetPickList(GetSystemDB(), picklistID);
			items = picklist.GetItems();
			return picklist.Get();
		}

		public Guid SetPickList(S.Picklist picklist, S.PicklistItem[] items)
		{
			// picklist.ID picks the picklist that is written; the returned ID is passed back to
			// the caller.
			return PickListFactory.GetFactory().GetPickList(GetSystemDB(), picklist.ID).Set(picklist, items);
		}

		public void DeletePicklist(Guid picklistID)
		{
			PickListFactory.GetFactory().GetPickList(GetSystemDB(), picklistID).Delete(picklistID);
		}

		public bool ValidatePicklistData(Guid picklistID, string data, out string value)
		{
			return PickListFactory.GetFactory().GetPickList(GetSystemDB(), picklistID).ValidatePicklistValue(data, out value);
		}

		/// <summary>
		/// The caller's format type has the same values as the server's.
		/// </summary>
		public S.Format[] GetFormats(DC.FormatType formatType)
		{
			return FormatFactory.GetFactory().GetFormat(GetSystemDB(), Guid.Empty).GetFormats((S.FormatType)formatType);
		}

		public Guid SetFormat(S.Format format)
		{
			return FormatFactory.GetFactory().GetFormat(GetSystemDB(), format.ID).Set(format);
		}

		public void DeleteFormat(Guid formatID)
		{
			FormatFactory.GetFactory().GetFormat(GetSystemDB(), formatID).Delete(formatID);
		}

		public S.DataDictionaryFieldDataType[] GetDataTypes()
		{
			// Data types are not read through a database handle.
			return new DataTypes().GetDataTypes();
		}

		public S.DataDictionaryField[] GetDataDictionary()
		{
			return DataDictionaryFactory.GetFactory().GetDataDictionary(GetSystemDB(), Guid.Empty).GetList();
		}

		public S.DataDictionaryField GetDataDictionaryField(Guid fieldID)
		{
			return DataDictionaryFactory.GetFactory().GetDataDictionary(GetSystemDB(), fieldID).Get();
		}

		public Guid AddDataDictionaryField(S.DataDictionaryField field)
		{
			// An empty field ID gives an unbound handle, which Add uses to create the field.
			return DataDictionaryFactory.GetFactory().GetDataDictionary(GetSystemDB(), Guid.Empty).Add(field);
		}

		public void UpdateDataDictionaryField(S.DataDictionaryField field)
		{
			DataDictionaryFactory.GetFactory().GetDataDictionary(GetSystemDB(), field.ID).Update(field);
		}

		public void DeleteDataDictionaryField(Guid fieldID)
		{
			DataDictionaryFactory.GetFactory().GetDataDictionary(GetSystemDB(), fieldID).Delete();
		}

		public S.CaptureTemplate[] GetTypeTemplates(Guid typeID)
		{
			return new CaptureTemplate(GetSystemDB()).GetCaptureTemplates(typeID);
		}

		public S.CaptureTemplate[] GetTemplates()
		{
			return new CaptureTemplate(GetSystemDB()).GetCaptureTemplates();
		}

		public S.CaptureTemplate GetCaptureTemplateDefinition(Guid templateID)
		{
			return new CaptureTemplate(GetSystemDB()).GetCaptureTemplate(templateID);
		}

		public Guid SetTemplate(S.CaptureTemplate template)
		{
			return new CaptureTemplate(GetSystemDB()).Set(template);
		}

		public void UpdateTemplate(S.CaptureTemplate template)
		{
			// Updating binds the template by its TemplateID, while SetTemplate does not bind one
			// first.
			new CaptureTemplate(GetSystemDB(), template.TemplateID).Set(template);
		}

		public void DeleteTemplate(Guid templateID)
		{
			new CaptureTemplate(GetSystemDB()).Delete(templateID);
		}

		public S.DocumentResults DocumentCaptureTemplateOCRRun(Guid dbID, Guid versionID, S.PageTemplate[] pageTemplates, Guid destinationDatabaseID, Guid destinationTypeID)
		{
			// The destination type is fetched before the OCR run, so a bad destination fails
			// before any OCR work.
			S.Type type = GetType(destinationDatabaseID, destinationTypeID);
			return GetDocument(dbID, versionID).DocumentCaptureTemplateOCRRun(pageTemplates, false, type);
		}

		#endregion
	}
}
