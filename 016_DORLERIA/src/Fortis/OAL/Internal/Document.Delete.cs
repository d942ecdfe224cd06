/*
 * Soft-deletes, undeletes and purges document versions, and posts copy, move and activity-close
 * requests to local MSMQ queues. Batch entry points take arrays of IDs and either expand each
 * document into its versions or load each version directly, then pass every version to
 * DeleteUndelete(bool) or its ForQueue twin, which flips MarkedAsDeleted and DateDeleted on one
 * FTBDocumentVersion row, evicts the cached object and clears full-text data. Results are combined
 * with bitwise OR, so 0 means every item succeeded and -1 marks at least one logged failure in
 * Multiple mode. In Single mode the work runs inside one transaction scope and exceptions abort
 * it. The remaining helpers list table names in deletion order, ask the record series whether
 * deletion is allowed and have the rendition service drop cached files.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Data;
using System.Transactions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.MsmqIntegration;
using System.Collections.Generic;
using System.Linq;
using DSOFile;
using ExcelLibrary.SpreadSheet;

using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.RenditionEngine;
using AtalasoftLicenser;

using Microsoft.SharePoint.Client;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;
using QueueItemType = DORLERIA.FortisBlue.DataContracts.QueueItemType;

namespace DORLERIA.Fortis.OAL.Internal
{
	public partial class Document : TypedObjectBase
	{
        // method to queue an activity close for Copying
        private void QueueActivityClose(Guid actID)
        {
            // Builds a CloseActivity marker for the copy queue; it carries only the activity ID,
            // so the receiver can tell that no further copy items will arrive for that activity.
            FortisCopyQueueItem fortisCopyQueueItem = new FortisCopyQueueItem();
            // EnsureFTQueue runs before the channel is built, so whatever it prepares is in place
            // before the send.
            EnsureFTQueue();

            var binding = new MsmqIntegrationBinding();
            binding.Security.Mode = MsmqIntegrationSecurityMode.None;
            // ExactlyOnce requires a transactional queue, which is why the send further down is
            // wrapped in a TransactionScope.
            binding.ExactlyOnce = true;
            // TimeSpan.MaxValue as time-to-live means the message does not expire while it waits
            // in the queue.
            binding.TimeToLive = TimeSpan.MaxValue;
            // ReceiveRetryCount and MaxRetryCycles only govern the receiving side; setting them to
            // 0 leaves a failed delivery with no retries.
            binding.ReceiveRetryCount = 0;
            binding.MaxRetryCycles = 0;

            // A DIRECT format name that points at a private queue on the local machine; copy
            // requests and copy-activity closes both go to this queue.
            var address = new EndpointAddress(@"msmq.formatname:DIRECT=OS:.\private$\FortisBlueFolder");
            var factory = new ChannelFactory<IFortisCopyQueueProcessing>(binding, address);
            // The MsmqMessageFormatting behaviour is added before CreateChannel, because endpoint
            // behaviours must be in place when the channel is created.
            factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
            var channel = factory.CreateChannel();

            fortisCopyQueueItem.ActivityID = actID;
            // DatabaseID and ObjectID are Guid.Empty and both counters are 0, because a close item
            // refers to the activity as a whole rather than to one object.
            fortisCopyQueueItem.DatabaseID = Guid.Empty;
            fortisCopyQueueItem.ObjectID = Guid.Empty;
            fortisCopyQueueItem.ItemNumber = 0;
            fortisCopyQueueItem.TotalCount = 0;
            fortisCopyQueueItem.ItemType = QueueItemType.CloseActivity;

            // create MsmqMessage with data as sending type
            var msgToSend = new MsmqMessage<FortisCopyQueueItem>(fortisCopyQueueItem);

            // Required joins any ambient transaction, so when a caller already has a scope open
            // the message only reaches the queue once that outer transaction commits.
            using (var ts = new TransactionScope(TransactionScopeOption.Required))
            {
                channel.ProcessFortisCopyItem(msgToSend);
                // Complete commits the transactional send; if ProcessFortisCopyItem throws, the
                // scope is disposed without Complete and nothing is queued.
                ts.Complete();
            }
        }

        // method to queue a document for copying
        private void QueueDocForCopy(Guid versionID, Guid destFolderID, Guid actID, UserGrp user)
        {
            // Sends one copy request per call; unlike QueueActivityClose it does not call
            // EnsureFTQueue before sending.
            FortisCopyQueueItem fortisCopyQueueItem = new FortisCopyQueueItem();

            var binding = new MsmqIntegrationBinding();
            binding.Security.Mode = MsmqIntegrationSecurityMode.None;
            binding.ExactlyOnce = true;
            binding.TimeToLive = TimeSpan.MaxValue;
            binding.ReceiveRetryCount = 0;
            binding.MaxRetryCycles = 0;

            var address = new EndpointAddress(@"msmq.formatname:DIRECT=OS:.\private$\FortisBlueFolder");
            var factory = new ChannelFactory<IFortisCopyQueueProcessing>(binding, address);
            factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
            var channel = factory.CreateChannel();

            fortisCopyQueueItem.ActivityID = actID;
            // DB.ID is the source database of this document, and ObjectID holds the version to
            // copy, not the document ID.
            fortisCopyQueueItem.DatabaseID = DB.ID;
            fortisCopyQueueItem.DestinationFolderID = destFolderID;
            fortisCopyQueueItem.ObjectID = versionID;
            fortisCopyQueueItem.ItemNumber = 0;
            fortisCopyQueueItem.TotalCount = 0;
            fortisCopyQueueItem.ItemType = QueueItemType.CopyDocument;
            // The user is converted into the queue data contract so the receiver can carry out the
            // copy on behalf of the requester.
            fortisCopyQueueItem.User = new DORLERIA.FortisBlue.DataContracts.User(user.GetUserObj());
            // create MsmqMessage with data as sending type
            var msgToSend = new MsmqMessage<FortisCopyQueueItem>(fortisCopyQueueItem);

            // Same transactional send as in QueueActivityClose: the message is only committed when
            // ts.Complete runs.
            using (var ts = new TransactionScope(TransactionScopeOption.Required))
            {
                channel.ProcessFortisCopyItem(msgToSend);
                ts.Complete();
            }
        }

        // method to queue a document for moving
        public void QueueDocForMove(Guid versionID, Guid destFolderID, Guid destDBID, UserGrp user, Guid activityID, int count, int total)
        {
            // Sends one move request to the separate move queue; unlike the copy request it names
            // a destination database as well as a destination folder.
            FortisMoveQueueItem fortisMoveQueueItem = new FortisMoveQueueItem();

            var binding = new MsmqIntegrationBinding();
            binding.Security.Mode = MsmqIntegrationSecurityMode.None;
            binding.ExactlyOnce = true;
            binding.TimeToLive = TimeSpan.MaxValue;
            binding.ReceiveRetryCount = 0;
            binding.MaxRetryCycles = 0;

            // Move requests and move-activity closes share this private queue, which is separate
            // from the copy queue.
            var address = new EndpointAddress(@"msmq.formatname:DIRECT=OS:.\private$\FortisBlueMove");
            var factory = new ChannelFactory<IFortisMoveQueueProcessing>(binding, address);
            factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
            var channel = factory.CreateChannel();

            fortisMoveQueueItem.ActivityID = activityID;
            fortisMoveQueueItem.DatabaseID = DB.ID;
            fortisMoveQueueItem.DestinationFolderID = destFolderID;
            fortisMoveQueueItem.DestinationDBID = destDBID;
            fortisMoveQueueItem.ObjectID = versionID;
            // ItemNumber and TotalCount come from the caller, so with count 3 and total 10 the
            // receiver sees item 3 of 10 in the activity; the copy path always sends 0 for both.
            fortisMoveQueueItem.ItemNumber = count;
            fortisMoveQueueItem.TotalCount = total;
            fortisMoveQueueItem.ItemType = QueueItemType.MoveDocument;
            fortisMoveQueueItem.User = new DORLERIA.FortisBlue.DataContracts.User(user.GetUserObj());
            // create MsmqMessage with data as sending type
            var msgToSend = new MsmqMessage<FortisMoveQueueItem>(fortisMoveQueueItem);

            // The send joins any ambient transaction and is committed only when ts.Complete runs.
            using (var ts = new TransactionScope(TransactionScopeOption.Required))
            {
                channel.ProcessFortisMoveItem(msgToSend);
                ts.Complete();
            }
        }

        // method to queue an activity close for move
        public static void QueueMoveActivityClose(Guid actID)
        {
            // Static, so it can close a move activity without a Document instance; it sends only
            // the activity ID with the CloseActivity item type.
            FortisMoveQueueItem fortisMoveQueueItem = new FortisMoveQueueItem();

            var binding = new MsmqIntegrationBinding();
            binding.Security.Mode = MsmqIntegrationSecurityMode.None;
            binding.ExactlyOnce = true;
            binding.TimeToLive = TimeSpan.MaxValue;
            binding.ReceiveRetryCount = 0;
            binding.MaxRetryCycles = 0;

            var address = new EndpointAddress(@"msmq.formatname:DIRECT=OS:.\private$\FortisBlueMove");
            var factory = new ChannelFactory<IFortisMoveQueueProcessing>(binding, address);
            factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
            var channel = factory.CreateChannel();

            fortisMoveQueueItem.ActivityID = actID;
            // The empty IDs and zero counts mark this as an activity-level message rather than an
            // item to move.
            fortisMoveQueueItem.DatabaseID = Guid.Empty;
            fortisMoveQueueItem.ObjectID = Guid.Empty;
            fortisMoveQueueItem.ItemNumber = 0;
            fortisMoveQueueItem.TotalCount = 0;
            fortisMoveQueueItem.ItemType = QueueItemType.CloseActivity;

            // create MsmqMessage with data as sending type
            var msgToSend = new MsmqMessage<FortisMoveQueueItem>(fortisMoveQueueItem);

            // Transactional send to the move queue, committed by ts.Complete.
            using (var ts = new TransactionScope(TransactionScopeOption.Required))
            {
                channel.ProcessFortisMoveItem(msgToSend);
                ts.Complete();
            }
        }

        /// <summary>
        /// Soft-deletes and then purges documents with CompletelyRemoveFromSystem in batches of at
        /// most 50 IDs; every batch is first marked deleted and then purged before the next batch
        /// starts.
        /// </summary>
        public void DeleteDocuments(Guid[] IDs)
        {
            // Arrays of 50 or fewer go straight to the else branch and are handled in one delete
            // and one purge call.
            if (IDs.Length > 50)
            {
                int x = 0;
                // Number of batches, rounded up: for 120 IDs, 120 / 50 = 2.4, which gives 3 loops.
                int loops = (int)Math.Ceiling((double)((double)IDs.Length / 50d));
                for (int j = 0; j < loops; j++)
                {
                    // x is the index of the first ID not yet copied, so size is the remainder;
                    // with 120 IDs it is 120, then 70, then 20, capped at 50.
                    int size = (IDs.Length - x);
                    if (size > 50)
                    {
                        size = 50;
                    }
                    Guid[] tempIDs = new Guid[size];
                    int y = 0;
                    // Full batches copy up to the next multiple of 50; the last, shorter batch
                    // copies until the end of the array, so 120 IDs split into 50, 50 and 20.
                    if (size == 50)
                    {
                        if (x < (j + 1) * 50)
                        {
                            for (; x < (j + 1) * 50; x++)
                            {
                                tempIDs[y] = IDs[x];
                                y++;
                            }
                        }
                    }
                    else
                    {
                        // Copies the tail of the array; x ends at IDs.Length, so the loop ends
                        // after this batch.
                        if (x < IDs.Length)
                        {
                            for (; x < IDs.Length; x++)
                            {
                                tempIDs[y] = IDs[x];
                                y++;
                            }
                        }
                    }

                    if (tempIDs.Length > 0)
                    {
                        // docIDs is true, so each ID is treated as a document ID and expanded into
                        // its versions; with Single the whole batch runs in one transaction scope
                        // and any failure throws.
                        DeleteUndelete(tempIDs, true, MultiSelectOptions.Single, true);
                        // The purge runs only after DeleteUndelete returned without throwing, so a
                        // batch that failed to soft-delete is never purged.
                        Purge(tempIDs, true, MultiSelectOptions.Single, null, PurgeOptions.CompletelyRemoveFromSystem);
                    }
                }
            }
            else
            {
                // Same delete-then-purge sequence for a single batch of 50 or fewer IDs.
                DeleteUndelete(IDs, true, MultiSelectOptions.Single, true);
                Purge(IDs, true, MultiSelectOptions.Single, null, PurgeOptions.CompletelyRemoveFromSystem);
            }
        }

		/// <summary>
		/// Marks this document version as deleted or un-deleted
		/// </summary>
		/// <param name="delete">Mark as deleted</param>
        public int DeleteUndelete(bool delete)
        {
            // TestDelete runs first, so its check is made before any data is loaded or changed.
            TestDelete(delete);
            ContainerBase container;
            // Only undelete checks the container: a version cannot be restored into a folder or
            // inbox that is itself marked deleted.
            if (!delete)
            {
                // The container is looked up in the inbox factory when this document lives in the
                // inbox database, and in the folder factory otherwise.
                if (DB.ID == InboxFactory.GetInboxDatabaseID())
                {
                    container = InboxFactory.GetFactory().GetInbox(DB, containerID);
                }
                else
                {
                    container = FolderFactory.GetFactory().GetFolder(DB, containerID);
                }
                if (container.MarkedAsDeleted)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("DocMstFrtUndeleteFolder"));
                }
            }
            // Clears the table so the rows loaded next are the only ones in it.
            typedDS.FTBDocumentVersion.Clear();
            // Loads the versions of this document whose MarkedAsDeleted equals !delete, which are
            // the versions in the opposite state from the one requested; a version that is already
            // in the requested state is not loaded.
            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBDocumentVersion }, null,
                new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn, typedDS.FTBDocumentVersion.MarkedAsDeletedColumn },
                new string[] { FormatLiteral(documentID), FormatLiteral(!delete) }, null, null, null);
            // Narrows the loaded rows to this version by filtering on VersionID = ObjectID.
            string filter = FormatSelectColumnname(typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName) + " = " + FormatLiteral(ObjectID);
            DocumentDS.FTBDocumentVersionRow[] rows = (DocumentDS.FTBDocumentVersionRow[])typedDS.FTBDocumentVersion.Select(filter);
            // Exactly one matching row is required; none (for example, deleting a version that is
            // already deleted) falls through to the exception at the end.
            if (rows.Length == 1)
            {
                rows[0].MarkedAsDeleted = delete;
                if (delete)
                {
                    // DateDeleted is stamped in UTC on delete and set back to DBNull on undelete,
                    // so it is only filled while the version is marked deleted.
                    rows[0][typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = DateTime.UtcNow;
                }
                else
                {
                    rows[0][typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = DBNull.Value;
                }
                GetPath();
                // The update, cache eviction and full-text clear share one transaction scope built
                // from the instance's scopeOption and options.
                using (TransactionScope ts = new TransactionScope(scopeOption, options))
                {
                    int updated = UpdateDataTableRecords(typedDS.FTBDocumentVersion);
                    // Any count other than 1 leaves the scope without Complete, which rolls back
                    // the update, and execution reaches the exception below.
                    if (updated == 1)
                    {
                        // Evicts this object from the document cache so later reads load the
                        // changed MarkedAsDeleted state instead of a stale copy.
                        DocumentFactory.GetFactory().DeleteObjectFromCache(ID);
                        // Full-text data is cleared only for document types with Fulltext enabled;
                        // it is cleared on undelete as well as on delete.
                        if (FortisTYPE.Fulltext)
                        {
                            FullTextIndexClear();
                        }
                        // Complete commits the update; 0 is the only success value this method
                        // returns.
                        ts.Complete();
                        return 0;
                    }
                }
            }
            // Reached when the row was not found or the update did not affect exactly one row.
            throw new OALException(ObjectBase.rsMgr.GetText("RemDocDtRec"));
		}

        /// <summary>
        /// Same steps as DeleteUndelete(bool) but without its own TransactionScope, so the update
        /// runs in whatever ambient transaction the caller has, or in none.
        /// </summary>
        public int DeleteUndeleteForQueue(bool delete)
        {
            TestDelete(delete);
            ContainerBase container;
            if (!delete)
            {
                if (DB.ID == InboxFactory.GetInboxDatabaseID())
                {
                    container = InboxFactory.GetFactory().GetInbox(DB, containerID);
                }
                else
                {
                    container = FolderFactory.GetFactory().GetFolder(DB, containerID);
                }
                if (container.MarkedAsDeleted)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("DocMstFrtUndeleteFolder"));
                }
            }
            typedDS.FTBDocumentVersion.Clear();
            GetDataSetRecords(typedDS, new DataTable[] { typedDS.FTBDocumentVersion }, null,
                new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn, typedDS.FTBDocumentVersion.MarkedAsDeletedColumn },
                new string[] { FormatLiteral(documentID), FormatLiteral(!delete) }, null, null, null);
            string filter = FormatSelectColumnname(typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName) + " = " + FormatLiteral(ObjectID);
            DocumentDS.FTBDocumentVersionRow[] rows = (DocumentDS.FTBDocumentVersionRow[])typedDS.FTBDocumentVersion.Select(filter);
            if (rows.Length == 1)
            {
                rows[0].MarkedAsDeleted = delete;
                if (delete)
                {
                    rows[0][typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = DateTime.UtcNow;
                }
                else
                {
                    rows[0][typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = DBNull.Value;
                }
                GetPath();
                // With no scope here, a count other than 1 cannot roll anything back from this
                // method; the code just throws below.
                int updated = UpdateDataTableRecords(typedDS.FTBDocumentVersion);
                if (updated == 1)
                {
                    DocumentFactory.GetFactory().DeleteObjectFromCache(ID);
                    if (FortisTYPE.Fulltext)
                    {
                        FullTextIndexClear();
                    }
                    return 0;
                }
            }
            throw new OALException(ObjectBase.rsMgr.GetText("RemDocDtRec"));
		}

        /// <summary>
        /// Applies delete or undelete to a set of IDs, which are document IDs when docIDs is true
        /// and version IDs otherwise; the return value is 0 when every item succeeds.
        /// </summary>
        public int DeleteUndelete(Guid[] IDs, bool docIDs, MultiSelectOptions option, bool delete)
		{
			int res = 0;
			// Multiple mode handles each ID on its own: a failure is logged, res becomes -1 and
			// the loop goes on with the next ID.
			if (option == MultiSelectOptions.Multiple)
			{
                foreach (Guid anID in IDs)
				{
					try
					{
						if (docIDs)
						{
							// Document IDs are expanded into their versions by the Guid overload,
							// which receives this option and so also logs failures instead of
							// throwing.
							res |= DeleteUndelete(anID, option, delete);
						}
						else
						{
							// Version IDs are loaded as Document objects and changed directly.
							Document doc = DocumentFactory.GetFactory().GetDocument(DB, anID);
							res |= doc.DeleteUndelete(delete);
						}
					}
					catch (Exception exc)
					{
						// Once res is -1, later successes leave it at -1, because -1 | 0 is still
						// -1.
						res = -1;
						LogManager.LogError(exc);
					}
				}
			}
			else
			{

                // Single mode wraps all IDs in one scope, so an exception from any item skips
                // Complete and rolls back the items changed before it.
                using (TransactionScope ts = new TransactionScope(scopeOption, options))
				{
                    foreach (Guid anID in IDs)
					{
						if (docIDs)
						{
							res |= DeleteUndelete(anID, option, delete);
						}
						else
						{
							Document doc = DocumentFactory.GetFactory().GetDocument(DB, anID);
							res |= doc.DeleteUndelete(delete);
						}
					}
					// Reached only when no item threw, so res is 0 here.
					ts.Complete();

				}
			}
			// 0 when all items succeeded, -1 when at least one failure was logged in Multiple
			// mode.
			return res;
		}


		/// <summary>
		/// Deletes or un-deletes a document 
		/// </summary>
		/// <param name=documentID>The Document ID</param>
        public int DeleteUndelete(Guid documentID, MultiSelectOptions option, bool delete)
		{
			// Deletes or undeletes every version of one document and returns their ORed results.
			int res = 0;
            // Gets the document's version IDs, passing !delete as the second argument, the same
            // flag value used to load rows in DeleteUndelete(bool).
            Guid[] versionIDs = GetVersionIDsInDocument(documentID, !delete);

            // A RepeatableRead option set used for the undelete scopes in Multiple mode and for
            // the single scope in Single mode; Multiple-mode deletes use the instance's options
            // instead.
            TransactionOptions t_opt = new TransactionOptions();
            t_opt.IsolationLevel = System.Transactions.IsolationLevel.RepeatableRead;

            // In Multiple mode each version gets its own scope, so one failing version is logged
            // and rolled back alone while the others stay committed.
            if (option == MultiSelectOptions.Multiple)
            {
                if (delete)
                {
                    for (int i = 0; i < versionIDs.Length; i++)
                    {
                        try
                        {
                            Guid docID = versionIDs[i];
                            // Per-version scope for delete, built with the instance's options
                            // rather than t_opt.
                            using (TransactionScope ts = new TransactionScope(scopeOption, options))
                            {
                                res |= delete_undelete(docID, option, delete);
                                ts.Complete();
                            }
                        }
                        catch (Exception e)
                        {
                            res = -1;
                            LogManager.LogError(e);
                        }
                    }
                }
                else
                {
                    // Undelete in reverse order to avoid issues with Virus Scan Check Out
                    for (int i = versionIDs.Length - 1; i >= 0; i--)
                    {
                        try
                        {
                            // Per-version scope for undelete, using the RepeatableRead options
                            // built above.
                            using (TransactionScope ts = new TransactionScope(scopeOption, t_opt))
                            {
                                Guid docID = versionIDs[i];
                                res |= delete_undelete(docID, option, delete);
                                ts.Complete();
                            }
                        }
                        catch (Exception e)
                        {
                            res = -1;
                            LogManager.LogError(e);
                        }
                    }
                }
            }
            else
            {
                // Single mode runs all versions in one RepeatableRead scope; delete_undelete
                // throws on the first failure, which skips Complete and rolls back every version
                // changed so far.
                using (TransactionScope ts = new TransactionScope(scopeOption, t_opt))
                {
                    if (delete)
                    {
                        for (int i = 0; i < versionIDs.Length; i++)
                        {
                            Guid docID = versionIDs[i];
                            res |= delete_undelete(docID, option, delete);
                        }
                    }
                    else
                    {
                        // Undelete in reverse order to avoid issues with Virus Scan Check Out
                        for (int i = versionIDs.Length - 1; i >= 0; i--)
                        {
                            Guid docID = versionIDs[i];
                            res |= delete_undelete(docID, option, delete);
                        }
                    }
                    // Reached only when every version succeeded.
                    ts.Complete();
                }
            }
			return res;
		}

        /// <summary>
        /// Queue variant: no transaction scope is opened and every version is wrapped in its own
        /// try/catch, whatever the option.
        /// </summary>
        public int DeleteUndeleteForQueue(Guid documentID, MultiSelectOptions option, bool delete)
        {
            int res = 0;
            Guid[] versionIDs = GetVersionIDsInDocument(documentID, !delete);

            // Deletes go through versions in the order returned; undeletes go in reverse below.
            if (delete)
            {
                for (int i = 0; i < versionIDs.Length; i++)
                {
                    try
                    {
                        Guid docID = versionIDs[i];
                        res |= delete_undeleteForQueue(docID, option, delete);
                    }
                    catch (Exception e)
                    {
                        // In Single mode delete_undeleteForQueue rethrows as OALException, which
                        // this catch still traps, so failures never leave this method and show up
                        // only as -1 and a log entry.
                        res = -1;
                        LogManager.LogError(e);
                    }
                }
            }
            else
            {
                // Undelete in reverse order to avoid issues with Virus Scan Check Out
                for (int i = versionIDs.Length - 1; i >= 0; i--)
                {
                    try
                    {
                        Guid docID = versionIDs[i];
                        res |= delete_undeleteForQueue(docID, option, delete);
                    }
                    catch (Exception e)
                    {
                        res = -1;
                        LogManager.LogError(e);
                    }
                }
            }

            return res;
        }
        /// <summary>
        /// Loads one version by ID and marks it deleted or undeleted inside the caller's scope.
        /// </summary>
        private int delete_undelete(Guid versionID, MultiSelectOptions option, bool delete)
		{
			try
			{
				Document doc = DocumentFactory.GetFactory().GetDocument(DB, versionID);
				return doc.DeleteUndelete(delete);

			}
			catch (Exception e)
			{
				// The option decides error handling: Multiple logs and returns -1 so the caller
				// can carry on; Single wraps the error in OALException and throws.
				if (option == MultiSelectOptions.Multiple)
				{
					LogManager.LogError(e);
				}
				else
				{
					// Throwing here makes the enclosing Single-mode scope skip Complete, so all
					// versions in it roll back.
					throw new OALException(e);
				}
				return -1;
			}
		}

        /// <summary>
        /// Same as delete_undelete, but calls DeleteUndeleteForQueue(bool), which does not open its
        /// own transaction scope.
        /// </summary>
        private int delete_undeleteForQueue(Guid versionID, MultiSelectOptions option, bool delete)
        {
            try
            {
                Document doc = DocumentFactory.GetFactory().GetDocument(DB, versionID);
                return doc.DeleteUndeleteForQueue(delete);

            }
            catch (Exception e)
            {
                // Multiple mode logs and returns -1; Single mode throws OALException.
                if (option == MultiSelectOptions.Multiple)
                {
                    LogManager.LogError(e);
                }
                else
                {
                    throw new OALException(e);
                }
                return -1;
            }
        }

        /// <summary>
        /// Deletes or un-deletes a document 
        /// </summary>
        /// <param name="delete">Mark as deleted</param>
        /// <param name=strReasonCode>The reason for deletion/undeletion</param>
        /// <param name=strClientIPAddress>The users IPAddress for the deletion/undeletion</param>
        /// <returns></returns>
        public int DeleteUndelete(bool delete, string strReasonCode, string strClientIPAddress)
        {
            // strReasonCode and strClientIPAddress are not used here; the call behaves the same as
            // DeleteUndelete(bool).
            return DeleteUndelete(delete);    // We will not lag WebService delete/undelete events
        }

        /// <summary>
        /// Deletes or un-deletes documents 
        /// </summary>
        /// <param name=IDs>The Guids of the documents to mark as deleted</param>
        /// <param name=option>Single or Multiple</param>
        /// <param name="delete">Mark as deleted</param>
        /// <param name=strReasonCode>The reason for deletion/undeletion</param>
        /// <param name=strClientIPAddress>The users IPAddress for the deletion/undeletion</param>
        /// <returns></returns>
        public int DeleteUndelete(Guid[] IDs, bool docIDs, MultiSelectOptions option, bool delete, string strReasonCode, string strClientIPAddress)
        {
            // Mirrors DeleteUndelete(Guid[], bool, MultiSelectOptions, bool) but passes the reason
            // code and client IP down to each item.
            int res = 0;
            if (option == MultiSelectOptions.Multiple)
            {
                foreach (Guid anID in IDs)
                {
                    try
                    {
                        if (docIDs)
                        {
                            res |= DeleteUndelete(anID, option, delete, strReasonCode, strClientIPAddress);
                        }
                        else
                        {
                            Document doc = DocumentFactory.GetFactory().GetDocument(DB, anID);
                            res |= doc.DeleteUndelete(delete, strReasonCode, strClientIPAddress);
                        }
                    }
                    catch (Exception exc)
                    {
                        res = -1;
                        LogManager.LogError(exc);
                    }
                }
            }
            else
            {

                // One scope for all IDs in Single mode; the first exception skips Complete and
                // rolls back the whole set.
                using (TransactionScope ts = new TransactionScope(scopeOption, options))
                {
                    foreach (Guid anID in IDs)
                    {
                        if (docIDs)
                        {
                            res |= DeleteUndelete(anID, option, delete, strReasonCode, strClientIPAddress);
                        }
                        else
                        {
                            Document doc = DocumentFactory.GetFactory().GetDocument(DB, anID);
                            res |= doc.DeleteUndelete(delete, strReasonCode, strClientIPAddress);
                        }
                    }
                    ts.Complete();

                }
            }
            return res;
        }


        /// <summary>
        /// Deletes or un-deletes a document
        /// </summary>
        /// <param name=documentID>The Document ID</param>
        /// <param name="delete">Mark as deleted</param>
        /// <param name=strReasonCode>The reason for deletion/undeletion</param>
        /// <param name=strClientIPAddress>The users IPAddress for the deletion/undeletion</param>
        /// <returns></returns>
        public int DeleteUndelete(Guid documentID, MultiSelectOptions option, bool delete, string strReasonCode, string strClientIPAddress)
        {
            // Mirrors the Guid overload without reason data, except that every scope here uses the
            // instance's options and none uses RepeatableRead.
            int res = 0;
            Guid[] versionIDs = GetVersionIDsInDocument(documentID, !delete);
            if (option == MultiSelectOptions.Multiple)
            {
                if (delete)
                {
                    for (int i = 0; i < versionIDs.Length; i++)
                    {
                        try
                        {
                            Guid docID = versionIDs[i];
                            // Each version gets its own scope in Multiple mode, so failures are
                            // isolated to that version.
                            using (TransactionScope ts = new TransactionScope(scopeOption, options))
                            {
                                res |= delete_undelete(docID, option, delete, strReasonCode, strClientIPAddress);
                                ts.Complete();
                            }
                        }
                        catch (Exception e)
                        {
                            res = -1;
                            LogManager.LogError(e);
                        }
                    }
                }
                else
                {
                    // Undelete in reverse order to avoid issues with Virus Scan Check Out
                    for (int i = versionIDs.Length - 1; i >= 0; i--)
                    {
                        try
                        {
                            using (TransactionScope ts = new TransactionScope(scopeOption, options))
                            {
                                Guid docID = versionIDs[i];
                                res |= delete_undelete(docID, option, delete, strReasonCode, strClientIPAddress);
                                ts.Complete();
                            }
                        }
                        catch (Exception e)
                        {
                            res = -1;
                            LogManager.LogError(e);
                        }
                    }
                }
            }
            else
            {
                // Single mode: one scope covering all versions, committed only if none throws.
                using (TransactionScope ts = new TransactionScope(scopeOption, options))
                {
                    if (delete)
                    {
                        for (int i = 0; i < versionIDs.Length; i++)
                        {
                            Guid docID = versionIDs[i];
                            res |= delete_undelete(docID, option, delete, strReasonCode, strClientIPAddress);
                        }
                    }
                    else
                    {
                        // Undelete in reverse order to avoid issues with Virus Scan Check Out
                        for (int i = versionIDs.Length - 1; i >= 0; i--)
                        {
                            Guid docID = versionIDs[i];
                            res |= delete_undelete(docID, option, delete, strReasonCode, strClientIPAddress);
                        }
                    }
                    ts.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Handles the deletion/undeletion of a document version
        /// </summary>
        /// <param name="versionID"></param>
        /// <param name="option"></param>
        /// <param name="delete"></param>
        /// <param name=strReasonCode>The reason for deletion/undeletion</param>
        /// <param name=strClientIPAddress>The users IPAddress for the deletion/undeletion</param>
        /// <returns></returns>
        private int delete_undelete(Guid versionID, MultiSelectOptions option, bool delete, string strReasonCode, string strClientIPAddress)
        {
            // Loads the version and forwards the reason code and IP, which DeleteUndelete(bool,
            // string, string) ends up not using.
            try
            {
                Document doc = DocumentFactory.GetFactory().GetDocument(DB, versionID);
                return doc.DeleteUndelete(delete, strReasonCode, strClientIPAddress);
            }
            catch (Exception e)
            {
                // Multiple logs and returns -1; Single rethrows as OALException so the caller's
                // scope rolls back.
                if (option == MultiSelectOptions.Multiple)
                {
                    LogManager.LogError(e);
                }
                else
                {
                    throw new OALException(e);
                }
                return -1;
            }
        }

		/// <summary>
		/// Checks whether the record series allows the document to be deleted and purged
		/// </summary>
		/// <returns></returns>
		private bool verifyRSDocMayBeDeletedAndPurged()
		{
			// Builds the record series named by this document type's SeriesID and asks whether
			// this document's disposition allows deletion.
			RecordSeries rs = new RecordSeries(DB, fortisType.SeriesID);
			return rs.MayDeleteObject(disposition);
		}

        /// <summary>
        /// Retrieves an array of the document's table names - Document, DocumentVersion tables, type table and field group tables
        /// </summary>
        /// <param name="includeFTBDocumentTable">A boolean indicating if you want an simple ftbDocument entry</param>
        /// <param name="includeFTBDocumentVersionTable">A boolean indicating if you want all associated versions table entries</param>
        /// <param name="deleteOrder">A boolean indicating if the names are to be returned in deletion order (maintain referential integrity)</param>
        /// <returns>Returns an array of the document's table names</returns>
        internal string[] GetTablenameList(bool includeFTBDocumentTable, bool includeFTBDocumentVersionTable, bool deleteOrder)
        {
            // Builds the list of tables that hold this document's data, in the order document,
            // version-related tables, type table, field-group tables, or reversed when deleteOrder
            // is set.
            string[] tableNameArray;
            int numTable = 0, index = 0;
            // Field-group tables are fetched first because their count decides the array size.
            string[] dbFieldGroupArray = fortisType.AllDBFieldGroupTableNames(DB);
            if (includeFTBDocumentTable)
                numTable++;
            if (includeFTBDocumentVersionTable)
                numTable += 4;
            // The type table is always included; for example, with both flags set and 2 field
            // groups the size is 1 + 4 + 1 + 2 = 8.
            numTable += 1;
            numTable += dbFieldGroupArray.Length;
            tableNameArray = new string[numTable];
            if (includeFTBDocumentTable)
            {
                tableNameArray[index++] = typedDS.FTBDocument.TableName;
            }
            if (includeFTBDocumentVersionTable)
            {
                tableNameArray[index++] = typedDS.FTBDocumentVersion.TableName;
                tableNameArray[index++] = typedDS.FTBDocumentRecordSeries.TableName;
                tableNameArray[index++] = typedDS.FTBDocumentNonElectronic.TableName;
                tableNameArray[index++] = typedDS.FTBDelayedImport.TableName;
            }
            tableNameArray[index++] = fortisType.TableName;
            if (dbFieldGroupArray.Length > 0)
            {
                for (int i = 0; i < dbFieldGroupArray.Length; i++)
                    tableNameArray[index++] = dbFieldGroupArray[i];
            }
            // Allocated even when deleteOrder is false; only the reversed path fills and returns
            // it.
            string[] tableNameArrayDelete = new string[numTable];
            if (deleteOrder)
            {
                int delIndex = 0;
                // Reversing puts field-group tables first and FTBDocument last, so child rows are
                // removed before the rows they point to.
                for (int i = tableNameArray.Length - 1; i >= 0; i--)
                {
                    tableNameArrayDelete[delIndex++] = tableNameArray[i];
                }
                return tableNameArrayDelete;
            }
            else
            {
                return tableNameArray;
            }
        }

        /// <summary>
        /// Method to remove the cached file associated with the document version
        /// </summary>
        /// <param name="filetype">native file type string of objects to be removed</param>
        public void RemoveCachedFiles(string filetype)
        {
            // Maps each storage ID to its path so each Storage object is built only once, however
            // many rows share it.
            Dictionary<Guid, string> dictStoragePath = new Dictionary<Guid, string>();
            // Fetches FTBPageInfo rows whose FileType equals filetype; the filter uses only the
            // file type column.
            DataSet fileSet = GetRecords(typedDS.FTBPageInfo, null, typedDS.FTBPageInfo.FileTypeColumn, FormatLiteral(filetype));
            Guid storageID;
            Storage aStorage;
            ImageDocProperties fileProps;
            foreach (DataRow dr in fileSet.Tables[0].Rows)
            {
                storageID = (Guid)dr[typedDS.FTBPageInfo.StorageIDColumn.ColumnName];
                // The first row for a storage ID builds the Storage and records its path; later
                // rows read the path from the dictionary.
                if (!dictStoragePath.ContainsKey(storageID))
                {
                    aStorage = new Storage(DB, storageID);
                    dictStoragePath.Add(storageID, aStorage.Path);
                }
                fileProps = new ImageDocProperties();
                fileProps.fileID = new Guid[] { (Guid)dr[typedDS.FTBPageInfo.FileIDColumn.ColumnName] };
                // Each properties object describes exactly one file, so every array has a single
                // element; the timestamp, scrub mode and type ID are fixed values rather than
                // values read from the row.
                fileProps.fileLastModified = new DateTime[] { DateTime.MinValue };
                fileProps.mimeType = new string[] { filetype }; ;
                fileProps.originalFileName = new string[] { (string)dr[typedDS.FTBPageInfo.CaptureFileNameColumn.ColumnName] };
                fileProps.pageCount = new int[] { (int)dr[typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName] };
                // The storage path is looked up by the row's StorageID, which the check above has
                // already added to the dictionary.
                fileProps.storagePath = new string[] { dictStoragePath[(Guid)dr[typedDS.FTBPageInfo.StorageIDColumn.ColumnName]] };
                fileProps.sequenceNum = new int[] { (int)dr[typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName] };
                fileProps.modTimestamp = new Rowver();
                fileProps.scrubSetting = FileScrubMode.None;
                fileProps.typeID = Guid.Empty;
                // Passes the row's own VersionID, so cached renditions are removed for whichever
                // version owns each page record, not just this instance.
                this.removeCachedFiles(fileProps, (Guid)dr[typedDS.FTBPageInfo.VersionIDColumn.ColumnName]);
            }
        }
        /// <summary>
        /// Removes cached renditions for this instance's VersionID; any error is logged and
        /// swallowed.
        /// </summary>
        private void removeCachedFiles(ImageDocProperties docProps)
        {
            try
            {
                RenditionService rendServ = BaseFactory.GetRenditionService();
                // The rendition service is given the database ID, version ID and file properties
                // to find the cached files.
                rendServ.RemoveCachedFiles(DB.ID, this.VersionID, docProps);
            }
            catch (Exception e)
            {
                LogManager.LogError(e);
            }
        }

        /// <summary>
        /// Same as the overload above but with an explicit version ID, which RemoveCachedFiles uses
        /// for each page record.
        /// </summary>
        private void removeCachedFiles(ImageDocProperties docProps, Guid verID)
        {
            try
            {
                RenditionService rendServ = BaseFactory.GetRenditionService();
                rendServ.RemoveCachedFiles(DB.ID, verID, docProps);
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so one failed removal does not stop the loop
                // in RemoveCachedFiles.
                LogManager.LogError(e);
            }
        }
	}
}
