/*
 * Caches a document's page annotations and writes annotation changes back to the FTBPageAnnotation
 * table. Reads go through GetPageAnnotations, which loads or revalidates every annotation of one
 * file in annotationsArrayList and then filters that list to one page offset. Revalidation is
 * throttled per file by the times in annotationCacheLastCheckedList, and any change to the cached
 * list raises updateCache. Writes stage rows in typedDS and send only the added, modified or
 * deleted rows to the database.
 */
using System;
using System.Data;
using System.Collections;
using Contracts = DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for DocumentAnnotations.
	/// </summary>
	internal class DocumentAnnotations:ObjectBase
	{
		/// <summary>
		/// Supplies column metadata for queries and, in the write methods, the staging rows; each
		/// write method clears it first.
		/// </summary>
		private AnnotationsDS typedDS;
		/// <summary>
		/// Cached entries for every file loaded so far. A file with no stored annotations is
		/// represented by one entry whose id is Guid.Empty and whose data is null.
		/// </summary>
		private ArrayList annotationsArrayList = new ArrayList();
		/// <summary>
		/// Maps each file ID to the UTC time its cached entries were last loaded or checked against
		/// the database.
		/// </summary>
		private SortedList annotationCacheLastCheckedList = new SortedList();

		/// <summary>
		/// A file counts as cached if any entry carries its ID, placeholder included; otherwise all
		/// its rows are loaded. A cached file is re-read only once maxCacheAgeInSeconds has passed
		/// since its last check.
		/// </summary>
		private void getFileAnnotations(Guid fileID, int maxCacheAgeInSeconds)
		{
			bool 	cached = false;
			int		i;
			Annotation a;
			DataColumn[] colsToRetrieve;
			int j;
			Object[][] rows;
			int resultsCount;
			Annotation annotation;
			DataColumn[] bitColsToRetrieve;
			object[] r;

			for (i = 0; i < this.annotationsArrayList.Count; i++)
			{
				a = (Annotation)annotationsArrayList[i];
				if (a.fileID == fileID)
				{
					cached = true;
					break;
				}
			}

			if (!cached)
			{
				colsToRetrieve = new DataColumn[4];
				colsToRetrieve[0] = this.typedDS.FTBPageAnnotation.AnnotationIDColumn;
				colsToRetrieve[1] = this.typedDS.FTBPageAnnotation.PageOffsetColumn;
				colsToRetrieve[2] = this.typedDS.FTBPageAnnotation.TimestampColumn;
				colsToRetrieve[3] = this.typedDS.FTBPageAnnotation.AnnotationDataColumn;

				rows = this.GetRows(
					this.typedDS.FTBPageAnnotation,
					colsToRetrieve,
					this.typedDS.FTBPageAnnotation.FileIDColumn,
					FormatLiteral(fileID),
					this.typedDS.FTBPageAnnotation.PageOffsetColumn.ColumnName);

				resultsCount = rows.GetUpperBound(0) + 1;
		
				if (resultsCount == 0)
				{
					//
					//	No annotations found. Cache a blank ID in case an update is made to an annotation 
					//	whose versionID matches this file.
					//
					annotation = new Annotation();
					annotation.id = Guid.Empty;
					annotation.fileID = fileID;
					annotation.pageOffset = 0;
					annotation.timestamp = new Rowver();
					annotation.data = null;
					this.annotationsArrayList.Add(annotation);
				}
				else
				{
					for (j = 0; j < resultsCount; j++)
					{
						annotation = new Annotation();
						annotation.id = (Guid)rows[j][0];
						annotation.fileID = fileID;
						annotation.pageOffset = (int)rows[j][1];
						// The timestamp column arrives as a byte array and is converted to Rowver
						// for the comparisons made during revalidation.
						annotation.timestamp = (Rowver)(byte[])rows[j][2];
						annotation.data = (byte[])rows[j][3];
						this.annotationsArrayList.Add(annotation);
					}
				}

				this.updateCache = true;
				if (this.annotationCacheLastCheckedList.ContainsKey(fileID))
				{
					this.annotationCacheLastCheckedList[fileID] = DateTime.UtcNow;
				}
				else
				{
					this.annotationCacheLastCheckedList.Add(fileID, DateTime.UtcNow);
				}
			}
			else
			{
				//
				// Found a match for the file. See if the cache age is old enough to check if the objects in the cache are
				// still valid or not.
				//
				bool checkCacheForExpiredAnnotations;

				if (this.annotationCacheLastCheckedList.ContainsKey(fileID))
				{
					DateTime lastChecked = (DateTime)this.annotationCacheLastCheckedList[fileID];
					// Example: last checked at 10:00:00 with maxCacheAgeInSeconds 60 means no
					// database check until after 10:01:00.
					checkCacheForExpiredAnnotations = (lastChecked.AddSeconds(maxCacheAgeInSeconds) < DateTime.UtcNow);
				}
				else
				{
					checkCacheForExpiredAnnotations = true;
				}

				if (checkCacheForExpiredAnnotations)
				{
					colsToRetrieve = new DataColumn[2];
					colsToRetrieve[0] = this.typedDS.FTBPageAnnotation.AnnotationIDColumn;
					colsToRetrieve[1] = this.typedDS.FTBPageAnnotation.TimestampColumn;
					rows = base.GetRows(
						this.typedDS.FTBPageAnnotation,
						colsToRetrieve,
						this.typedDS.FTBPageAnnotation.FileIDColumn,
						FormatLiteral(fileID),
						null);

					int c = rows.GetUpperBound(0) + 1;
					if (c > 0)
					{
						//
						//	Remove the no file check-out annotation, if one exists. We don't want to have 2 of them.
						//
						annotationsArrayList.Remove(this.findFileIDsEmptyGuidAnnotation(fileID));				
					}
					for (j = 0; j < c; j++)
					{
						Guid annId = (Guid)rows[j][0];
						Rowver timestamp = (Rowver)(byte[])rows[j][1];

						// The search spans all cached files. A miss means the row appeared in the
						// database after the last load, so its page offset and data are fetched
						// individually.
						annotation = (Annotation)this.findAnnotation(annId);
						if (annotation == null)
						{
							bitColsToRetrieve = new DataColumn[2];
							bitColsToRetrieve[0] = this.typedDS.FTBPageAnnotation.PageOffsetColumn;
							bitColsToRetrieve[1] = this.typedDS.FTBPageAnnotation.AnnotationDataColumn;

							r = this.GetRow(
								this.typedDS.FTBPageAnnotation,
								bitColsToRetrieve,
								this.typedDS.FTBPageAnnotation.AnnotationIDColumn,
								FormatLiteral(annId));

							annotation = new Annotation();
							annotation.id = annId;
							annotation.fileID = fileID;
							annotation.pageOffset = (int)r[0];
							annotation.timestamp = timestamp;
							annotation.data = (byte[])r[1];
							this.annotationsArrayList.Add(annotation);
							this.updateCache = true;
						}
						else
						{
							// A differing timestamp means the stored row changed, so the timestamp
							// is updated and the data column is re-read.
							if (annotation.timestamp != timestamp)
							{
								annotation.timestamp = timestamp;
								annotation.data = (byte[])this.GetObject(
									this.typedDS.FTBPageAnnotation,
									this.typedDS.FTBPageAnnotation.AnnotationDataColumn,
									this.typedDS.FTBPageAnnotation.AnnotationIDColumn,
									FormatLiteral(annId));
								this.updateCache = true;
							}
						}
					}

					// Cached annotations of the file that are no longer in the database are dropped.
					for (i = this.annotationsArrayList.Count - 1; i >= 0; i--)
					{
						// The loop walks backwards so that RemoveAt does not shift entries not yet
						// visited. Placeholders are skipped because they have no database row.
						a = (Annotation)this.annotationsArrayList[i];
						if ((a.fileID == fileID) && (a.id != Guid.Empty))
						{
							bool present = false;
							for (j = 0; j < c; j++)
							{
								if ((Guid)rows[j][0] == a.id)
								{
									present = true;
									break;
								}
							}
							if (!present)
							{
								// If the database now has no rows for the file, every real entry
								// is removed and no placeholder is added, so the next call may
								// reload the file from scratch.
								this.annotationsArrayList.RemoveAt(i);
								this.updateCache = true;
							}
						}
					}
					
					// The check time is reset only after a revalidation, so the next database
					// check waits another full maxCacheAgeInSeconds.
					if (this.annotationCacheLastCheckedList.ContainsKey(fileID))
					{
						this.annotationCacheLastCheckedList[fileID] = DateTime.UtcNow;
					}
					else
					{
						this.annotationCacheLastCheckedList.Add(fileID, DateTime.UtcNow);
					}
				}
			}
		}

		private Annotation findAnnotation(Guid id)
		{
			int i;
			Annotation a;
			for (i = 0; i < this.annotationsArrayList.Count; i++)
			{
				a = (Annotation)this.annotationsArrayList[i];
				if (a.id == id)
				{
					return a;
				}
			}

			return null;
		}

		private Annotation findFileIDsEmptyGuidAnnotation(Guid id)
		{
			int i;
			Annotation a;
			for (i = 0; i < this.annotationsArrayList.Count; i++)
			{
				a = (Annotation)this.annotationsArrayList[i];
				if ((a.fileID == id) &&
					(a.id == Guid.Empty))
				{
					return a;
				}
			}

			return null;
		}

		/// <summary>
		/// Entries with null data, which covers placeholders, are left out. The returned contracts
		/// share the cached data arrays rather than copies.
		/// </summary>
		private Contracts.Annotation[] getAnnotations(Guid fileID, int pageOffset)
		{
			ArrayList temp = new ArrayList();
			int		i;
			Annotation a;
			Contracts.Annotation[] result;
			int j;
			Annotation found;

			for (i = 0; i < this.annotationsArrayList.Count; i++)
			{
				a = (Annotation)this.annotationsArrayList[i];
				if ((a.fileID == fileID) && 
					(a.pageOffset == pageOffset) &&
					(a.data != null))
				{
					temp.Add(a);
				}
			}

			result = new Contracts.Annotation[temp.Count];
			for (j = 0; j < temp.Count; j++)
			{
				found = (Annotation)temp[j];
				result[j] = new Contracts.Annotation();
				result[j].Data = found.data;
				result[j].ID = found.id;
				result[j].Timestamp = (byte[])found.timestamp;
			}

			return result;
		}

		/// <summary>
		/// Returns null when no entry matches; SetPageAnnotations treats that as invalid input.
		/// </summary>
		public static Contracts.Annotation findAnnotation(
			Guid id,
			Contracts.PageAnnotations pageAnnotations)
		{
			int i;

			for (i = 0; i < pageAnnotations.Annotations.Length; i++)
			{
				if (pageAnnotations.Annotations[i].ID == id)
				{
					return pageAnnotations.Annotations[i];
				}
			}

			return null;
		}

		private bool updateCache = false;

		internal bool UpdateCache { get { return this.updateCache; } }

		private DocumentAnnotations(Database db, AnnotationsDS ds):base(db, ds)
		{
			typedDS = ds;
		}

		/// <summary>
		/// AnnotationsFactory.CreateObject calls this, so each instance gets its own empty
		/// AnnotationsDS.
		/// </summary>
		internal DocumentAnnotations(Database db, Guid id):this(db, new AnnotationsDS())
		{
			ObjectID = id;
		}

		internal Contracts.PageAnnotations GetPageAnnotations(Guid fileID, int pageOffset, int maxCacheAgeInSeconds)
		{
			getFileAnnotations(fileID, maxCacheAgeInSeconds);

			Contracts.PageAnnotations pageAnnotations = new Contracts.PageAnnotations();
			pageAnnotations.Annotations = getAnnotations(fileID, pageOffset);
			return pageAnnotations;
		}

		internal DataSet GetPageAnnotationData(Guid versionID)
		{
			DataSet outDS = new DataSet("PageAnnotationData");

			this.GetDataSetRecords(
				outDS,
				new DataTable[] {this.typedDS.FTBPageAnnotation},
				this.typedDS.FTBPageAnnotation.VersionIDColumn,
				FormatLiteral(versionID));

			return outDS;
		}

		/// <summary>
		/// Copies rows from another DataSet into typedDS and inserts them all as new records. If
		/// pageAnnData is null or lacks the table, the staging table is still cleared but nothing
		/// is written.
		/// </summary>
		internal void SetPageAnnotations(System.Data.DataSet pageAnnData)
		{
			this.typedDS.Clear();
			if ((pageAnnData != null)
					&& pageAnnData.Tables.Contains(this.typedDS.FTBPageAnnotation.TableName))
			{
				System.Data.DataTable ann = pageAnnData.Tables[this.typedDS.FTBPageAnnotation.TableName];
				Guid		annotationID;
				Guid		versionID;
				Guid 		fileID;
				int			pageOffset;
				byte[]		timestamp;
				byte[]		annotationData;

				foreach (System.Data.DataRow r in ann.Rows)
				{
					annotationID		= (Guid)r[this.typedDS.FTBPageAnnotation.AnnotationIDColumn.ColumnName];
					versionID			= (Guid)r[this.typedDS.FTBPageAnnotation.VersionIDColumn.ColumnName];
					fileID				= (Guid)r[this.typedDS.FTBPageAnnotation.FileIDColumn.ColumnName];
					pageOffset			= (int)r[this.typedDS.FTBPageAnnotation.PageOffsetColumn.ColumnName];
					timestamp			= (byte[])r[this.typedDS.FTBPageAnnotation.TimestampColumn.ColumnName];
					annotationData		= (byte[])r[this.typedDS.FTBPageAnnotation.AnnotationDataColumn.ColumnName];

					this.typedDS.FTBPageAnnotation.AddFTBPageAnnotationRow(annotationID,
																			versionID,
																			fileID,
																			pageOffset,
																			timestamp,
																			annotationData);
				}

				this.InsertDataTableRecords(new DataTable[] {this.typedDS.FTBPageAnnotation});

			}

		}


		/// <summary>
		/// Applies one page's edits with optimistic concurrency. An empty ID marks a new
		/// annotation, which gets a fresh Guid. Any other ID must match an entry in
		/// currentPageAnnotations with the same timestamp; then non-null data means update and null
		/// data means delete. Every exception is thrown before this call writes anything. The
		/// caller's pageAnnotations is changed in place.
		/// </summary>
		internal void SetPageAnnotations(
			Document doc,
			Guid fileID,
			int page,
			int pageOffset,
			Contracts.PageAnnotations currentPageAnnotations,
			Contracts.PageAnnotations pageAnnotations)
		{
			Contracts.Annotation current = null,
				a;
			Guid versionID = doc.ID;
			bool changesAdded = false, 
				changesModified = false, 
				changesDeleted = false;

			this.typedDS.Clear();

			for (int i = 0; i < pageAnnotations.Annotations.Length; i++)
			{
				a = pageAnnotations.Annotations[i];
				if (a.ID == Guid.Empty) // no current annotation so add a new one.
				{
					a.ID = Guid.NewGuid();

					this.typedDS.FTBPageAnnotation.AddFTBPageAnnotationRow
						(a.ID,
						versionID,
						fileID,
						pageOffset,
						(byte[])new Rowver(),
						a.Data);
					changesAdded = true;
				}
				else // update current annotation.
				{
					current = findAnnotation(a.ID, currentPageAnnotations);
					if (current == null)
					{
						throw new OALException(rsMgr.GetText("InvalidParameters"));
					}
					else if ((Rowver)current.Timestamp != (Rowver)a.Timestamp)
					{
						// Example: the client read timestamp T1, but the current annotation
						// carries T2, so the edit is rejected instead of overwriting the newer
						// version.
						throw new OALSafeException(rsMgr.GetText("AnnotationNotCurrent"));
					}
                    else
                    {
                        AnnotationsDS.FTBPageAnnotationRow row = this.typedDS.FTBPageAnnotation.AddFTBPageAnnotationRow
							(a.ID,
							versionID,
							fileID,
							pageOffset,
							current.Timestamp,
							current.Data);
                        // AcceptChanges makes the row Unchanged with the current values. The data
                        // change below then marks it Modified, and Delete marks it Deleted instead
                        // of discarding an Added row outright.
                        row.AcceptChanges();

						if (a.Data != null) // not deleting so update data field for current annotation.
						{
							row.AnnotationData = a.Data;
							changesModified = true;
						}
						else // deleting so remove this annotation from table.
						{
							row.Delete();
							a.ID = Guid.Empty; // Set ID empty to indicate deleted annotation.
							changesDeleted = true;
						}
					}
				}
			}

			// Each kind of change is written separately by filtering typedDS with GetChanges for
			// that row state, in the order insert, update, delete.
			if (changesAdded)
			{
				this.InsertDataTableRecords(new DataTable[] {this.typedDS.FTBPageAnnotation.GetChanges(DataRowState.Added)});
			}

			if (changesModified)
			{
				this.UpdateDataTableRecords(this.typedDS.FTBPageAnnotation.GetChanges(DataRowState.Modified));
			}

			if (changesDeleted)
			{
				this.DeleteDataTableRecords(new DataTable[] {this.typedDS.FTBPageAnnotation.GetChanges(DataRowState.Deleted)});

				//Create a new array of Annotations and only add ones that were not deleted.
				ArrayList currentAnnotationList =new ArrayList();
				// Deleted entries, marked by an empty ID, are dropped from the returned array, and
				// the remaining entries get their timestamps re-read from the database.
				for (int i = 0; i < pageAnnotations.Annotations.Length; i++)
				{
					a = pageAnnotations.Annotations[i];
					if (a.ID != Guid.Empty)
					{

						a.Timestamp = (byte[]) this.GetTimestamp(typedDS.FTBPageAnnotation.TimestampColumn, typedDS.FTBPageAnnotation.AnnotationIDColumn,a.ID);
						currentAnnotationList.Add(a);
					}
				}
				
				pageAnnotations.Annotations = (Contracts.Annotation[])currentAnnotationList.ToArray(typeof(Contracts.Annotation));
			}
			else
			{
				//Update the current timestamps
				int i;
				for (i = 0; i < pageAnnotations.Annotations.Length; i++)
				{
					a = pageAnnotations.Annotations[i];
					// New annotations already carry their generated IDs, so every entry's
					// timestamp can be read back after the writes.
					a.Timestamp = (byte[]) this.GetTimestamp(typedDS.FTBPageAnnotation.TimestampColumn, typedDS.FTBPageAnnotation.AnnotationIDColumn,a.ID);
					
				}

			}

		}


		/// <summary>
		/// Removes every annotation row of one document version directly in the database; the
		/// cached list is not touched.
		/// </summary>
		internal void DeleteAll(Guid versionID)
		{
			this.DeleteDataTableRecords(this.typedDS.FTBPageAnnotation.TableName,
										this.typedDS.FTBPageAnnotation.VersionIDColumn.ColumnName,
										FormatLiteral(versionID));
		}
	}
}
