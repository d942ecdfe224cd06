using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DORLERIA.Fortis;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Util;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Search;
using MimeKit;
using S = DORLERIA.FortisBlue.Server.DataContracts;
using DC = DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.OAL
{
	public partial class NOAL
	{
		#region Reading the mailbox of an e-mail inbox monitor

		public string[] GetMailFoldersEmailInboxMonitor(DC.EmailInboxMonitorData data)
		{
			List<string> names = new List<string>();
			using (ImapClient client = new ImapClient())
			{
				client.Connect(data.IncomingMailServer, data.IncomingMailServerPort, data.IncomingMailServerSecure);
				client.Authenticate(data.User, data.Password);
				foreach (IMailFolder folder in client.GetFolders(client.PersonalNamespaces[0]))
				{
					names.Add(folder.FullName);
				}
				client.Disconnect(true);
			}
			return names.ToArray();
		}

		/// <summary>
		/// Imports the messages of the monitor's mailbox that are not processed yet into its
		/// destination (the message, or only its attachments), with the mapped message fields
		/// as field data. A message whose subject does not hold the subject filter is marked as
		/// processed but not imported. Message IDs are the IMAP UIDs or the POP3 UIDLs.
		/// </summary>
		public void ProcessEmailInboxMonitor(int id)
		{
			EmailInboxMonitorBase monitors = new EmailInboxMonitorBase(GetSystemDB());
			EmailInboxMonitor monitor = EmailInboxMonitorGet(id);
			AccountSettings.AccountInfo mail = monitor.AccountInfo.MailSettings;
			S.Field[] fields = GetType(monitor.AccountInfo.DestDatabaseId, monitor.AccountInfo.DocType).Fields;

			using (MailService client = mail.AccType == AccountType.IMAP ? (MailService)new ImapClient() : new Pop3Client())
			{
				client.Connect(mail.IncomingNameMailServer, mail.PortIncomingServer, mail.IsIncomeSecureConnection);
				client.Authenticate(EncryptionHelper.Decrypt(mail.EmailAddress), EncryptionHelper.Decrypt(mail.Password));
				IMailFolder folder = null;
				IList<string> popIDs = null;
				if (client is ImapClient)
				{
					folder = string.IsNullOrEmpty(mail.MailFolder) ? ((ImapClient)client).Inbox : ((ImapClient)client).GetFolder(mail.MailFolder);
					folder.Open(mail.DeleteServerMessage ? FolderAccess.ReadWrite : FolderAccess.ReadOnly);
				}
				else
				{
					popIDs = ((Pop3Client)client).GetMessageUids();
				}
				monitor.UniqueIDs = folder != null ? new List<UniqueId>(folder.Search(SearchQuery.All)).ConvertAll(uid => uid.Id.ToString()) : new List<string>(popIDs);
				List<EmailObjectProcessable> messages = monitors.RetrieveMessageUIDs(monitor);

				foreach (EmailObjectProcessable message in messages)
				{
					MimeMessage mime;
					if (folder != null)
					{
						mime = folder.GetMessage(new UniqueId(uint.Parse(message.UniqueId)));
					}
					else
					{
						mime = ((Pop3Client)client).GetMessage(popIDs.IndexOf(message.UniqueId));
					}

					if (!string.IsNullOrEmpty(mail.SubjectFilter) && (mime.Subject ?? "").IndexOf(mail.SubjectFilter, StringComparison.OrdinalIgnoreCase) < 0)
					{
						monitors.FlagMessageAsProcessedNotImported(message.UniqueId);
						continue;
					}

					string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
					Directory.CreateDirectory(dir);
					List<string> files = new List<string>();
					if (mail.ImportAttachmentsOnly)
					{
						foreach (MimePart attachment in System.Linq.Enumerable.OfType<MimePart>(mime.Attachments))
						{
							string file = Path.Combine(dir, attachment.FileName ?? Guid.NewGuid().ToString());
							using (FileStream stream = File.Create(file))
							{
								attachment.Content.DecodeTo(stream);
							}
							files.Add(file);
						}
					}
					else
					{
						string file = Path.Combine(dir, "message.eml");
						mime.WriteTo(file);
						files.Add(file);
					}

					if (files.Count > 0)
					{
						S.ImportInfo info = new S.ImportInfo();
						info.DBID = monitor.AccountInfo.DestDatabaseId;
						info.DestinationFolderOrInboxID = monitor.AccountInfo.DestFolderId;
						info.TypeID = monitor.AccountInfo.DocType;
						info.CaptureTemplateId = monitor.AccountInfo.CaptureTemplate;
						info.Name = mime.Subject;
						info.ImageEnhancementSettings = new S.ImageEnhancementSettings();
						info.FieldData = new object[fields.Length];
						for (int i = 0; i < fields.Length; i++)
						{
							int mappingType;
							if (monitor.Mappings.TryGetValue(fields[i].ID, out mappingType))
							{
								info.FieldData[i] = GetMappedValue(mime, mappingType);
							}
						}
						Import(info, files.ToArray());
					}
					Directory.Delete(dir, true);

					if (folder != null && mail.DeleteServerMessage)
					{
						folder.AddFlags(new UniqueId(uint.Parse(message.UniqueId)), MessageFlags.Deleted, true);
					}
					else if (folder == null && mail.DeleteServerMessage)
					{
						((Pop3Client)client).DeleteMessage(popIDs.IndexOf(message.UniqueId));
					}
					monitors.FlagMessageAsProcessed(message.UniqueId);
				}

				if (folder != null && mail.DeleteServerMessage)
				{
					folder.Expunge();
				}
				client.Disconnect(true);
			}
		}

		/// <summary>
		/// The value of one of the mapping types of EmailInboxMonitorBase.GetMappingTypes.
		/// </summary>
		private static object GetMappedValue(MimeMessage mime, int mappingType)
		{
			switch (mappingType)
			{
				case 0:
					return mime.To.ToString();
				case 1:
					return mime.Cc.ToString();
				case 2:
					return mime.Bcc.ToString();
				case 3:
					return mime.From.ToString();
				case 4:
					return mime.Subject;
				default:
					return mime.Date.DateTime;
			}
		}

		#endregion

		#region Upgrade steps

		/// <summary>
		/// Scales the position and size of every annotation on pages of the given file type, in
		/// every document database.
		/// </summary>
		public void ShiftAnnotations(float factor, string filetype)
		{
			foreach (Guid database in GetSystemDB().GetUserDatabaseIDs())
			{
				GetDocument(database, Guid.Empty).ShiftAnnotations(factor, filetype);
			}
		}

		/// <summary>
		/// Gives every type of every document database that has no full-text index task one
		/// incremental task named after the type.
		/// </summary>
		public void AddDefaultCrawls16()
		{
			foreach (Guid database in GetSystemDB().GetUserDatabaseIDs())
			{
				foreach (S.TypeInfo type in GetAllTypes(database))
				{
					if (GetFullTextIndexTasks(database, type.ID).Length == 0)
					{
						S.FullTextIndexInfo task = new S.FullTextIndexInfo();
						task.DatabaseID = database;
						task.TypeID = type.ID;
						task.FullTextIndexName = type.Name;
						task.DoIncrementalCrawl = true;
						CreateFullTextIndexTask(task);
					}
				}
			}
		}

		/// <summary>
		/// Upgrade step of the upgrade utility. Type tables and field group tables were created
		/// with a UNIQUE constraint on the columns of unique fields; a document's versions share
		/// their values, so uniqueness is now tested by the code (Document.CheckUnique, which
		/// leaves out the document's own rows) and new tables get plain indexes
		/// (TypedObjectBase.createIndexes). The step drops the UNIQUE constraints left on the type
		/// and field group tables (FTBType, FTBFieldGroup) in every document database; the
		/// primary keys stay.
		/// </summary>
		public void RemoveUniqueOnTypeTables()
		{
			Database system = GetSystemDB();
			DataSet tables = SQLHelper.GetAdoHelper(system.SysProvider).ExecuteDataset(system.SysDBConnectString, CommandType.Text,
				"SELECT [TableName] FROM [FTBType] UNION SELECT [TableName] FROM [FTBFieldGroup]");
			foreach (Guid database in GetSystemDB().GetUserDatabaseIDs())
			{
				Database db = GetDB(database);
				AdoHelper helper = SQLHelper.GetAdoHelper(db.DbProvider);
				foreach (DataRow table in tables.Tables[0].Rows)
				{
					DataSet constraints = helper.ExecuteDataset(db.ConnectString, CommandType.Text,
						"SELECT CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE UPPER(TABLE_NAME) = UPPER(@table) AND CONSTRAINT_TYPE = 'UNIQUE'",
						helper.GetParameter("@table", table[0].ToString()));
					foreach (DataRow row in constraints.Tables[0].Rows)
					{
						helper.ExecuteNonQuery(db.ConnectString, CommandType.Text,
							"ALTER TABLE " + SQLHelper.FormatIdentifier(null, table[0].ToString()) + " DROP CONSTRAINT " + SQLHelper.FormatIdentifier(null, row[0].ToString()));
					}
				}
			}
		}

		/// <summary>
		/// Upgrade step of the upgrade utility. Processes (the folders under the process root)
		/// made before active workflows have no ActiveProcess value, which reads as inactive, so
		/// they would no longer run; the step makes them active in every document database.
		/// Processes set active or inactive since keep their value.
		/// </summary>
		public void UpgradeProcesses15()
		{
			foreach (Guid database in GetSystemDB().GetUserDatabaseIDs())
			{
				Database db = GetDB(database);
				AdoHelper helper = SQLHelper.GetAdoHelper(db.DbProvider);
				helper.ExecuteNonQuery(db.ConnectString, CommandType.Text,
					"UPDATE [FTBContainer] SET [ActiveProcess] = @active WHERE [ParentID] = @root AND [ActiveProcess] IS NULL",
					helper.GetParameter("@active", true), helper.GetParameter("@root", Process.rootID));
			}
		}

		#endregion
	}
}
