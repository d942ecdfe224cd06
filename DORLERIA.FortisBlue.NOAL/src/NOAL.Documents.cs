using System;
using System.Net.Mail;
using DORLERIA.Fortis;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using S = DORLERIA.FortisBlue.Server.DataContracts;
using DC = DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.OAL
{
	public partial class NOAL
	{
		#region Reading, rendering and updating documents

		/// <summary>
		/// The four readers below differ only in the flags they pass to Get, and the last two in
		/// the page range.
		/// </summary>
		public S.DocumentResults GetData(Guid dbID, Guid versionID)
		{
			return GetDocument(dbID, versionID).Get(false, true, false);
		}

		public S.DocumentResults GetDataEx(Guid dbID, Guid versionID)
		{
			return GetDocument(dbID, versionID).Get(true, true, false);
		}

		public S.DocumentResults GetDataAndRenderPages(Guid dbID, Guid versionID, int startPage, int endPage)
		{
			return GetDocument(dbID, versionID).Get(true, true, true, startPage, endPage);
		}

		public S.DocumentResults GetDocumentProperties(Guid dbID, Guid versionID)
		{
			return GetDocument(dbID, versionID).Get(false, false, false);
		}

		/// <summary>
		/// forceRotationUpdate drops the document's rendered pages first, so that they are
		/// rendered again with the current rotations.
		/// </summary>
		public S.DocumentResults RenderPages(Guid dbID, Guid versionID, int startPage, int endPage, Guid queryID, string hhPath, string ftSearchText, bool forceRotationUpdate)
		{
			Document doc = GetDocument(dbID, versionID);
			if (forceRotationUpdate)
			{
				// The cache is dropped before Get, so the pages returned are the newly rendered
				// ones.
				doc.UpdateDocumentCache();
			}
			return doc.Get(true, true, true, startPage, endPage, queryID, hhPath, ftSearchText);
		}

		public S.RenditionInfo AdhocRenderPages(string filePath, Guid documentID)
		{
			DORLERIA.RenditionEngine.RenditionService renderService = BaseFactory.GetRenditionService();
			int pageCount = 0;
			string mimeType;
			bool isSupported;
			// pageCount is passed by reference from 0 and filled here; it then sizes the rendition
			// Output builds.
			renderService.GetFilePageCountAndMimeType(Guid.Empty, Guid.Empty, Guid.Empty, System.IO.File.GetLastWriteTimeUtc(filePath), filePath, Guid.Empty, 0, ref pageCount, out mimeType, out isSupported, false);
			return renderService.Output(filePath, documentID, pageCount);
		}

		/// <summary>
		/// Renders a file fetched from SharePoint into the rendition cache and returns the pages
		/// asked for.
		/// </summary>
		public S.RenditionInfo SharePointRenderPagesAndCache(string localFile, Guid spID, Guid documentID, DateTime modified, int startPage, int endPage, out int totalPages)
		{
			// Output gets 0 pages, so the page count is read back from the number of files it
			// produced.
			S.RenditionInfo rendition = BaseFactory.GetRenditionService().Output(localFile, documentID, 0);
			totalPages = rendition.Files.Length;
			// For example 10 files with startPage 3 and endPage 0: endPage becomes 10 and 8 files
			// are copied from index 2.
			if (startPage < 1)
			{
				startPage = 1;
			}
			if (endPage < startPage || endPage > totalPages)
			{
				endPage = totalPages;
			}
			// With no files, startPage 1 and endPage 0 give a zero-length copy and an empty list.
			string[] files = new string[Math.Max(0, endPage - startPage + 1)];
			Array.Copy(rendition.Files, startPage - 1, files, 0, files.Length);
			rendition.Files = files;
			return rendition;
		}

		/// <summary>
		/// Returns the ID of the version that was updated.
		/// </summary>
		public Guid UpdateDocumentFields(Guid dbID, S.DocumentResults data, bool orFldModify, bool skipCheck)
		{
			// Only the first document's ID is used, so data.Documents must hold at least one
			// entry.
			Guid versionID = data.Documents[0].ID;
			GetDocument(dbID, versionID).Update(data, orFldModify, skipCheck);
			return versionID;
		}

		public void UpdateDocument(Guid dbID, S.DocumentResults data)
		{
			GetDocument(dbID, data.Documents[0].ID).UpdateDocument(data);
		}

		public Guid UpdateDocumentAnnotationAndFields(Guid dbID, Guid versionID, S.DocumentResults data, S.PageAnnotations[] annotations, S.PageAnnotations[] redactions, out S.PageAnnotations[] failedAnnotations)
		{
			return UpdateDocumentAnnotationAndFields(dbID, versionID, data, annotations, redactions, out failedAnnotations, null, null);
		}

		/// <summary>
		/// Saves the fields, the annotations, the redactions (burnt into a copy), the page
		/// rotations and the image enhancements of one version, in that order. Returns the ID of
		/// the version that holds the changes.
		/// </summary>
		public Guid UpdateDocumentAnnotationAndFields(Guid dbID, Guid versionID, S.DocumentResults data, S.PageAnnotations[] annotations, S.PageAnnotations[] redactions, out S.PageAnnotations[] failedAnnotations, DC.RotateDocumentBatchPagesItem[] rotations, DC.EnhanceDocumentPagesItem[] enhancements)
		{
			Document doc = GetDocument(dbID, versionID);
			// failedAnnotations stays null when no annotations were passed.
			failedAnnotations = null;
			if (data != null)
			{
				doc.Update(data, false);
			}
			if (annotations != null)
			{
				failedAnnotations = doc.SetAnnotations(annotations);
			}
			if (redactions != null)
			{
				// Redactions are burnt into a copy; the later rotations and enhancements still go
				// to the version passed in.
				doc.MakeCopyAndBurnRedactions(redactions);
			}
			if (rotations != null)
			{
				foreach (DC.RotateDocumentBatchPagesItem rotation in rotations)
				{
					// Each rotation opens the document again through DocumentRotatePage instead of
					// reusing doc.
					DocumentRotatePage(dbID, versionID, rotation.AddAngle, rotation.PageToRotate);
				}
			}
			if (enhancements != null)
			{
				doc.ImageEnhancePages(enhancements);
			}
			return versionID;
		}

		public S.PageAnnotations[] GetAnnotations(Guid dbID, Guid versionID, int startPage, int endPage)
		{
			return GetDocument(dbID, versionID).GetAnnotations(startPage, endPage);
		}

		public S.PageAnnotations[] SetAnnotations(Guid dbID, Guid versionID, S.PageAnnotations[] annotations, S.PageAnnotations[] redactions)
		{
			Document doc = GetDocument(dbID, versionID);
			// Annotations are set even when null here, unlike in
			// UpdateDocumentAnnotationAndFields.
			S.PageAnnotations[] result = doc.SetAnnotations(annotations);
			if (redactions != null)
			{
				doc.MakeCopyAndBurnRedactions(redactions);
			}
			return result;
		}

		public void BurnDocumentRedactions(Guid dbID, Guid versionID, S.PageAnnotations[] redactions)
		{
			GetDocument(dbID, versionID).MakeCopyAndBurnRedactions(redactions);
		}

		/// <summary>
		/// Adds addAngle degrees to the rotation of one page of the document: the page is found
		/// in the file that holds it (rotations are kept per file page, relative to the stored one).
		/// </summary>
		public void DocumentRotatePage(Guid dbID, Guid versionID, int addAngle, int pageToRotate)
		{
			Document doc = GetDocument(dbID, versionID);
			foreach (S.FileDataInfo file in doc.GetFileDataInfo())
			{
				// For example a file starting at page 5 with 3 pages covers pages 5 to 7; page 6
				// is file page 1.
				if (pageToRotate >= file.sequentialPageNum && pageToRotate < file.sequentialPageNum + file.numOfPages)
				{
					S.PageDetail page = new S.PageDetail();
					page.fileID = file.fileID;
					page.filePageNumber = pageToRotate - file.sequentialPageNum;
					// The angle is narrowed to short to fit PageDetail.
					page.rotationDegree = (short)addAngle;
					// The update is written for every file that matches, and a page no file covers
					// changes nothing.
					doc.UpdatePageDetails(new S.PageDetail[] { page });
				}
			}
		}

		public void DocumentImageEnhancePages(Guid dbID, Guid versionID, DC.EnhanceDocumentPagesItem[] enhancements)
		{
			GetDocument(dbID, versionID).ImageEnhancePages(enhancements);
		}

		public S.RenditionInfo OutputDocumentRendition(Guid dbID, Guid versionID, S.OutputRequest outputRequest, S.PageAnnotations[] addedAnnotations, bool excludeAnnotations)
		{
			return GetDocument(dbID, versionID).OutputRendition(outputRequest, addedAnnotations, excludeAnnotations);
		}

		public void AuditDocumentEvent(Guid dbID, Guid versionID, S.AuditEvent auditEvent, string[] attributeNames, string[] attributeValues, string[] attributePreviousValues)
		{
			GetDocument(dbID, versionID).AuditDocEvent(auditEvent, attributeNames, attributeValues, attributePreviousValues);
		}

		/// <summary>
		/// Sends one mail through the site's SMTP settings (system.net/mailSettings), with the
		/// versions as attachments in the format asked for and, when asked, their links.
		/// </summary>
		public DC.EmailDocumentResponse EmailDocument(DC.EmailDocumentRequest request)
		{
			MailMessage message = new MailMessage(request.FromAddress, request.ToAddress, request.Subject, request.Body);
			if (request.IncludeHyperLinks && request.Links != null)
			{
				// Links go after the body, one per line, only when both the flag and the list are
				// set.
				message.Body += Environment.NewLine + string.Join(Environment.NewLine, request.Links);
			}
			if (request.AttachDocuments)
			{
				foreach (Guid versionID in request.VersionIds)
				{
					S.OutputRequest output = new S.OutputRequest();
					// The cast relies on the caller's format values being the same as the
					// server's.
					output.Format = (S.OutputFormat)request.AttachDocumentsFormat;
					if (request.EncryptDocuments)
					{
						// The password is set only when encryption is asked for.
						output.EncPassword = request.EncryptDocumentsPassword;
					}
					S.RenditionInfo rendition = OutputDocumentRendition(request.DatabaseId, versionID, output, null, false);
					foreach (string file in rendition.Files)
					{
						// Rendition file names are relative to DocumentPath.
						message.Attachments.Add(new Attachment(System.IO.Path.Combine(rendition.DocumentPath, file)));
					}
				}
			}
			using (SmtpClient client = new SmtpClient())
			{
				// Send runs before auditing, so a failed send throws before any output event is
				// recorded.
				client.Send(message);
			}
			// Every version is audited as output, even when no documents were attached.
			foreach (Guid versionID in request.VersionIds)
			{
				GetDocument(request.DatabaseId, versionID).AuditDocEvent(S.AuditEvent.OutputDocument);
			}

			DC.EmailDocumentResponse response = new DC.EmailDocumentResponse();
			response.UserInfo = request.UserInfo;
			// The response returns the session token and an emptied password instead of the ones
			// sent in.
			response.UserInfo.AuthenticationToken = token;
			response.UserInfo.Password = "";
			response.ResultInfo = new DC.ResultInfo();
			// Success is the only result built here; failures leave as exceptions.
			response.ResultInfo.ResultCode = "0";
			response.ResultInfo.ResultDetail = "Success";
			response.ResultInfo.ResultMessage = "Success";
			return response;
		}

		/// <summary>
		/// True when the database holds a document or a version with this ID.
		/// </summary>
		public bool TestDocumentExists(Guid dbID, Guid documentID)
		{
			// GetDocumentIDFromAnyID gives Guid.Empty when neither a document nor a version
			// matches.
			return GetDocument(dbID, Guid.Empty).GetDocumentIDFromAnyID(documentID) != Guid.Empty;
		}

		public S.RelatedDocument[] GetRelatedDocs(Guid dbID, Guid documentID, Guid versionID)
		{
			return GetDocument(dbID, versionID).GetRelatedDocuments();
		}

		#endregion

		#region Import, delete, copy, versions and pages

		public Guid[] Import(S.ImportInfo importInfo, string[] fileInfo)
		{
			return GetDocument(importInfo.DBID, Guid.Empty).Import(importInfo, fileInfo);
		}

		public int ImportDataAndDocuments(S.ImportDataAndDocsInfo importInfo)
		{
			return GetDocument(importInfo.DBID, Guid.Empty).ImportDataAndDocuments(importInfo);
		}

		public int BatchImport(S.BatchImportInfo batchImportInfo)
		{
			return GetDocument(batchImportInfo.DBID, Guid.Empty).BatchImportDocuments(batchImportInfo);
		}

		public Guid PutFileBits(Guid dbID, Guid destinationFolderID, byte[] fileBits, int sequenceNumber, string originalFilename, DC.CaptureSource captureSource)
		{
			// The capture source goes through int, so both enums must share values.
			return GetDocument(dbID, Guid.Empty).PutFileBits(destinationFolderID, fileBits, sequenceNumber, originalFilename, (S.CaptureSource)(int)captureSource);
		}

		/// <summary>
		/// Deletes the documents of the ids, each a document id or a version id.
		/// </summary>
		public void DeleteDocuments(Guid dbID, Guid[] ids)
		{
			Document doc = GetDocument(dbID, Guid.Empty);
			// Each ID is first turned into its document ID, so passing a version deletes its whole
			// document.
			doc.DeleteDocuments(Array.ConvertAll(ids, id => doc.GetDocumentIDFromAnyID(id)));
		}

		public void PurgeDocument(Guid dbID, Guid versionID)
		{
			GetDocument(dbID, versionID).Purge(S.MultiSelectOptions.OAThrowAll, null, false, S.PurgeOptions.ALL);
		}

		public void FullTextIndexDocument(Guid dbID, Guid versionID)
		{
			GetDocument(dbID, versionID).FullTextIndex();
		}

		public string DocumentOCRZone(Guid dbID, Guid versionID, int left, int top, int right, int bottom, int pageNum, Guid destinationDatabaseID, Guid destinationTypeID, Guid destinationFieldID)
		{
			return GetDocument(dbID, versionID).OCRZone(left, top, right, bottom, pageNum);
		}

		public string DocumentFullPageOCR(Guid dbID, Guid versionID, int pageNum)
		{
			return GetDocument(dbID, versionID).OCRFullPage(pageNum);
		}

		public string DocumentMICRZone(Guid dbID, Guid versionID, int left, int top, int right, int bottom, int pageNum, string type)
		{
			return GetDocument(dbID, versionID).MICRZone(left, top, right, bottom, pageNum, type);
		}

		public string DocumentFullPageMICR(Guid dbID, Guid versionID, int pageNum, string type)
		{
			return GetDocument(dbID, versionID).MICRFullPage(pageNum, type);
		}

		public string DocumentBarcodeZone(Guid dbID, Guid versionID, int left, int top, int right, int bottom, int pageNum, string type)
		{
			return GetDocument(dbID, versionID).BarcodeZone(left, top, right, bottom, pageNum, type);
		}

		public string DocumentFullPageBarcode(Guid dbID, Guid versionID, int pageNum, string type)
		{
			return GetDocument(dbID, versionID).BarcodeFullPage(pageNum, type);
		}

		/// <summary>
		/// Copies each version into its own folder.
		/// </summary>
		public void DuplicateDocument(Guid dbID, Guid[] versionIDs)
		{
			foreach (Guid versionID in versionIDs)
			{
				Document doc = GetDocument(dbID, versionID);
				// Source and destination container are both the version's own container.
				doc.CopyDocument(new Guid[] { versionID }, doc.Container.ID, doc.Container.ID, dbID, S.MultiSelectOptions.OAThrowAll, true);
			}
		}

		public void DocumentBurst(Guid dbID, Guid versionID, Guid[] fileIDs, S.ImportInfo importInfo)
		{
			// The burst's target document handle comes from the import database, which may differ
			// from dbID.
			GetDocument(dbID, versionID).Burst(fileIDs, importInfo, GetDocument(importInfo.DBID, Guid.Empty));
		}

		public void CopyDocument(Guid dbID, Guid[] versionIDs, Guid newDbID, Guid newParentFolderID)
		{
			// The first version fixes the source container for all of them; an empty array throws
			// here.
			Document doc = GetDocument(dbID, versionIDs[0]);
			doc.CopyDocument(versionIDs, doc.Container.ID, newParentFolderID, newDbID, S.MultiSelectOptions.OAThrowAll, true);
		}

		public void MoveDocument(Guid dbID, Guid[] versionIDs, Guid newDbID, Guid newParentFolderID)
		{
			Document doc = GetDocument(dbID, versionIDs[0]);
			// As with copy, all versions are moved out of the first version's container.
			doc.MoveDocument(versionIDs, doc.Container.ID, newParentFolderID, newDbID, S.MultiSelectOptions.OAThrowAll, true);
		}

		/// <summary>
		/// Returns the ID of the working version that was checked out.
		/// </summary>
		public Guid CheckOutDocument(Guid dbID, Guid versionID)
		{
			Guid checkedOutVersionID;
			GetDocument(dbID, versionID).Checkout("", out checkedOutVersionID, true, true);
			return checkedOutVersionID;
		}

		/// <summary>
		/// MinorFromWorking, which 012 checks in with, is 016's NEW_VERSION (the next number after
		/// the checked-out one); the checked-in version becomes the master version.
		/// </summary>
		public Guid CheckInDocument(Guid dbID, Guid workingVersionID, CheckInOptions option, string comments)
		{
			return GetDocument(dbID, workingVersionID).Checkin(option == CheckInOptions.MinorFromWorking ? CheckInOptions.NEW_VERSION : option, true, false, null, comments, true);
		}

		/// <summary>
		/// The working version of CheckOutDocument is a minor revision, which shares the stored
		/// files: only its pages go.
		/// </summary>
		public Guid UndoCheckOutDocument(Guid dbID, Guid versionID)
		{
			return GetDocument(dbID, versionID).UndoCheckout(false, false, true);
		}

		public void AuditCheckOutDocument(Guid dbID, Guid versionID)
		{
			GetDocument(dbID, versionID).AuditDocEvent(S.AuditEvent.DocumentCheckOut);
		}

		public void AuditCheckInDocument(Guid dbID, Guid versionID)
		{
			GetDocument(dbID, versionID).AuditDocEvent(S.AuditEvent.DocumentCheckIn);
		}

		public void AuditUndoCheckOutDocument(Guid dbID, Guid versionID)
		{
			GetDocument(dbID, versionID).AuditDocEvent(S.AuditEvent.DocumentUndoCheckOut);
		}

		public CheckInHistory[] GetVersionHistory(Guid dbID, Guid documentID, Guid checkedOutVersionID)
		{
			return GetDocument(dbID, Guid.Empty).GetVersionHistory(documentID, true, checkedOutVersionID);
		}

		public void SetMasterVersion(Guid dbID, Guid versionID)
		{
			GetDocument(dbID, versionID).SetMaster();
		}

		public Guid GetWorkingVersionID(Guid dbID, Guid documentID)
		{
			return GetDocument(dbID, Guid.Empty).GetWorkingVersionID(documentID, false);
		}

		public Guid GetMasterVersionID(Guid dbID, Guid documentID)
		{
			return GetDocument(dbID, Guid.Empty).GetMasterVersionID(documentID);
		}

		public CheckedOutData[] GetUsersCheckedOutDocuments(bool allUsers)
		{
			return DocumentFactory.GetFactory().GetDocument(GetSystemDB(), Guid.Empty).GetCheckedOutDocuments(allUsers);
		}

		public void InsertPages(Guid dbID, Guid versionID, string[] filePath, int startPage, bool insertBefore)
		{
			GetDocument(dbID, versionID).InsertFilePages(filePath, startPage, insertBefore);
		}

		public void ReplacePages(Guid dbID, Guid versionID, string[] filePath, int startPage)
		{
			GetDocument(dbID, versionID).ReplaceFilePages(filePath, startPage);
		}

		public void ReplacePagesByID(Guid dbID, Guid versionID, string[] filePath, Guid pageFileID)
		{
			GetDocument(dbID, versionID).ReplaceFilePagesByID(filePath, pageFileID);
		}

		public void ReplaceDocument(Guid dbID, Guid versionID, string[] filePath)
		{
			GetDocument(dbID, versionID).ReplaceDocWithNewDoc(filePath);
		}

		public void ExtractAttachments(Guid dbID, Guid versionID, int pageNumber)
		{
			GetDocument(dbID, versionID).ExtractAttachmentsAndInsert(pageNumber);
		}

		public void ExtractEmbeddedImages(Guid dbID, Guid versionID, int pageNumber)
		{
			GetDocument(dbID, versionID).ExtractEmbeddedImagesAndInsert(pageNumber);
		}

		public void DeletePage(Guid dbID, Guid versionID, int pageNumber, bool isIndex)
		{
			GetDocument(dbID, versionID).DeleteFilePage(pageNumber, isIndex, true);
		}

		public void MergeDocument(Guid dbID, Guid versionID, Guid sourceDbID, Guid[] sourceVersionIDs, Guid[] fileIDs, bool insertAtEnd, bool deleteFromSource, int sourcePageNumber, bool pageOperation, int destPageNumber, PageLocation location, bool sourceTargetSame)
		{
			Document doc = GetDocument(dbID, versionID);
			Database sourceDB = GetDB(sourceDbID);
			// sources put before or after the same page go last first, so that they keep their order
			for (int i = sourceVersionIDs.Length - 1; i >= 0; i--)
			{
				// With insertAtEnd the index runs forward, so sources A, B, C are appended as A,
				// B, C; otherwise C, B, A are each put at the same page, leaving A, B, C.
				Guid sourceVersionID = sourceVersionIDs[insertAtEnd ? sourceVersionIDs.Length - 1 - i : i];
				doc.MergeDocumentPages(sourceDB, sourceVersionID, fileIDs, insertAtEnd, deleteFromSource, sourcePageNumber, pageOperation, destPageNumber, location, sourceTargetSame);
			}
		}

		public void ReorderPages(Guid dbID, Guid versionID, Guid[] fileIDs, int startPage, int endPage, int destPage, bool reorderBefore)
		{
			GetDocument(dbID, versionID).ReorderFilePages(fileIDs, startPage, endPage, destPage, reorderBefore);
		}

		/// <summary>
		/// Changes the type of the version; with a destination container the document then moves
		/// there. Returns the ID of the new version.
		/// </summary>
		public Guid ChangeDocumentType(Guid dbID, Guid versionID, Guid newTypeID, Guid destDbID, Guid destContainerID, object[] fieldData, S.FieldGroupData[] fieldGroupData)
		{
			Document doc = GetDocument(dbID, versionID);
			Guid newVersionID = doc.ChangeType(newTypeID, fieldData, fieldGroupData);
			// An empty destination container leaves the new version where it is; the move is made
			// only after the type change succeeded.
			if (destContainerID != Guid.Empty)
			{
				MoveDocument(dbID, new Guid[] { newVersionID }, destDbID, destContainerID);
			}
			return newVersionID;
		}

		#endregion
	}
}
