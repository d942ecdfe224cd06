/*
 * Fills the field values of a DataIndex with metadata read from inbox documents. GetIndexData
 * picks a source from the InboxIndexingData flags: Office properties (Outlook items for .msg
 * files, DSOFile summary properties for other files), the document names, or neither. Every reader
 * writes straight into DataIndexObject.fieldData, matching each entry of dataFields by its
 * upper-cased name. Each reader returns that same object, or null after logging a failure. Because
 * writes happen in place and file by file, the last file that supplies a field decides its value,
 * and a failure leaves whatever was written before it.
 */
using System;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.IO;

using WestbrookInterop.DSOFile;				// Interop.DSOFile.dll   
using Microsoft.Office.Interop.Outlook;		// Microsoft.Office.Interop.Outlook.dll  


namespace DORLERIA.Fortis.OAL.Internal
{
	#region "Structures for IndexFromInbox Class"

	/// <summary>
	/// Defining data.
	/// </summary>
	public class InboxIndexingData
	{
		/// <summary>
		/// Of these members, IndexFromInbox reads only DataIndexObject and the
		/// DocumentTypeIndexManual, DocumentTypeIndexOfficeProperties and
		/// DocumentTypeIndexFileNameProperties flags; the others are not used in this class.
		/// </summary>
		public ChangeType ChangeTypeObject;
		public bool DocumentTypeIndexTemplate;
		public bool DocumentTypeIndexManual;
		public bool DocumentTypeIndexOfficeProperties;
		public bool DocumentTypeIndexFileNameProperties;
		public bool AutoFolderChecked;
		public bool IsEnhancementPermanent;
		public Guid[] VersionIDs;
		public Guid SourceDatabaseID;
		public Guid DestDatabaseID;
		/// <summary>
		/// Target of all writes here: dataFields[i] names field i, and fieldData, cast to an object
		/// array, holds its value at the same index, so fieldData must be an object array at least
		/// as long as dataFields.
		/// </summary>
		public DataIndex DataIndexObject;
		public Guid SourceContainerID;
		public Guid DestContainerID;
		public ImageEnhancementSettings ImageEnhancementObject;
        public OCRSettings OCRSettingsObject;
	}
	#endregion

    /// <summary>
    /// This class having all the methods to get indexing details from given document from the inbox.
    /// </summary>
    public class IndexFromInbox
    {

        /// <summary>
        /// Holds no state, so one instance can serve any number of calls; each method works only on
        /// its arguments.
        /// </summary>
        public IndexFromInbox()
        {
        }

       

        // Indexing values from the selected Indexing to the rendered documents
        public DataIndex GetIndexData(InboxIndexingData objInboxIndexing, string[] strStoragePaths, string[] strDocumentNames)
        {
            DataIndex dataIndex = null;

            // The Office and file-name tests are separate ifs, not else-if, so with both flags set
            // both readers run over the same DataIndex, the file-name fields being written second;
            // no field name is filled by both readers, so their values do not clash.
            if (objInboxIndexing.DocumentTypeIndexOfficeProperties == true)
                dataIndex = GetOfficePropertiesData(objInboxIndexing, strStoragePaths);
            if (objInboxIndexing.DocumentTypeIndexFileNameProperties == true)
                dataIndex = GetFileNamePropertiesData(objInboxIndexing, strDocumentNames);
            // The default path runs only when none of the three flags is set; with only the manual
            // flag set no reader runs and dataIndex stays null. DocumentTypeIndexTemplate plays no
            // part in the choice.
            if (objInboxIndexing.DocumentTypeIndexFileNameProperties == false && objInboxIndexing.DocumentTypeIndexManual == false && objInboxIndexing.DocumentTypeIndexOfficeProperties == false)
                dataIndex = GetDefaultIndexData(objInboxIndexing);
            
            // Every reader returns either null or DataIndexObject itself, so whenever this method
            // returns, it returns DataIndexObject; a null from a reader means an error was logged
            // and fieldData may hold only part of the values.
            if(dataIndex == null)
                return objInboxIndexing.DataIndexObject;
            else
                return dataIndex;
        }
     

        // Getting indexing values from the Microsoft Office documents
        private DataIndex GetOfficePropertiesData(InboxIndexingData objInboxIndexing, string[] strStoragePaths)
        {
            Microsoft.Office.Interop.Outlook.Application Appli;
            MailItem objMailItem;
            NoteItem objNoteItem;
            PostItem objPostItem;

            // A null array throws here, outside any try; an empty one writes nothing and returns
            // DataIndexObject unchanged. A failing file ends the method with null, so files after
            // it are not read.
            for (int FileCount = 0; FileCount < strStoragePaths.Length; FileCount++)
            {
                string strFile = strStoragePaths[FileCount];

                // The extension is compared case-insensitively, so "a.msg" and
                // "a.MSG" both take the Outlook path. A path with no extension takes the
                // DSOFile path below.
                if (Path.GetExtension(strFile).ToUpper() == ".MSG")
                {

                    #region "MailItem"
                    // A new Outlook application object is made for each .msg file, before the try,
                    // so a failure to create it propagates to the caller instead of being logged.
                    Appli = new Microsoft.Office.Interop.Outlook.ApplicationClass(); 
                    try
                    {
                        // The cast throws InvalidCastException when the .msg does not hold a mail
                        // item; the catch below turns that into a logged error and a null result
                        // for the whole method.
                        objMailItem = (MailItem)Appli.CreateItemFromTemplate(strFile, System.Reflection.Missing.Value);
                        // Each data field is compared with every name in the list, so a field gets
                        // the mail property whose name equals its upper-cased name: a field named
                        // "Subject" becomes "SUBJECT" and receives objMailItem.Subject, while a
                        // field named "From" matches nothing and keeps its earlier value.
                        for (int i = 0; i < objInboxIndexing.DataIndexObject.dataFields.Length; i++)
                        {
                            // A null fieldName throws on ToUpper, and a fieldData that is not an
                            // object array or is shorter than dataFields throws on the write; both
                            // land in the catch.
                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "BCC")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.BCC;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "BILLINGINFORMATION")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.BillingInformation;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CC")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.CC;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CATEGORIES")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.Categories;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CONVERSATIONTOPIC")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.ConversationTopic;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CREATIONTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.CreationTime;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "READRECEIPTREQUESTED")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.ReadReceiptRequested;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "IMPORTANCE")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.Importance;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "LASTMODIFICATIONTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.LastModificationTime;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "RECEIVEDBYNAME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.ReceivedByName;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "RECEIVEDTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.ReceivedTime;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "TO")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.To;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SENTON")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.SentOn;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SENSITIVITY")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.Sensitivity;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SUBJECT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objMailItem.Subject;
                        }
                        continue;
                    }
                    catch (System.Exception)
                    {
                        // Logs only the localized ErrOfficeFileType text, with no file name; the
                        // readers below log the same text on any failure.
                        LogManager.LogError(ResourceMgr.GetInstance().GetText("ErrOfficeFileType"));
                        return null;
                    }
                    #endregion

                    #region "NoteItem"
                    // A successful mail attempt moves on to the next file, so a mail file does
                    // not reach this block.
                    try
                    {
                        objNoteItem = (NoteItem)Appli.CreateItemFromTemplate(strFile, Appli.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
                        for (int i = 0; i < objInboxIndexing.DataIndexObject.dataFields.Length; i++)
                        {

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CATEGORIES")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objNoteItem.Categories;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CREATIONTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objNoteItem.CreationTime;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "LASTMODIFICATIONTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objNoteItem.LastModificationTime;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SUBJECT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objNoteItem.Subject;
                        }
                    }
                    catch (System.Exception)
                    {
                        LogManager.LogError(ResourceMgr.GetInstance().GetText("ErrOfficeFileType"));
                        return null;
                    }
                    #endregion

                    #region "PostItem"
                    try
                    {
                        objPostItem = (PostItem)Appli.CreateItemFromTemplate(strFile, Appli.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
                        for (int i = 0; i < objInboxIndexing.DataIndexObject.dataFields.Length; i++)
                        {
                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "BILLINGINFORMATION")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.BillingInformation;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CATEGORIES")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.Categories;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "COMPANIES")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.Companies;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CONVERSATIONTOPIC")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.ConversationTopic;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CREATIONTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.CreationTime;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "IMPORTANCE")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.Importance;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SENDERNAME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.SenderName;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "LASTMODIFICATIONTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.LastModificationTime;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SENSITIVITY")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.Sensitivity;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SENTON")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.SentOn;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SUBJECT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objPostItem.Subject;

                        }
                    }
                    catch (System.Exception)
                    {
                        LogManager.LogError(ResourceMgr.GetInstance().GetText("ErrOfficeFileType"));
                        return null;
                    }
                    #endregion

                }
                else
                {
                    // Files other than .msg, including those with no extension, are read through
                    // DSOFile, with a new properties object for each file.
                    OleDocumentPropertiesClass objDSOFile = new OleDocumentPropertiesClass();

                    try
                    {
                        // dsoOptionOpenReadOnlyIfNoWriteAccess lets a file the process cannot
                        // write still be opened, read-only.
                        objDSOFile.Open(strFile, true, dsoFileOpenOptions.dsoOptionOpenReadOnlyIfNoWriteAccess);
                        SummaryProperties objSummaryProperties = objDSOFile.SummaryProperties;

                        for (int i = 0; i < objInboxIndexing.DataIndexObject.dataFields.Length; i++)
                        {
                            // Same matching as in the mail block, against the DSOFile summary
                            // property names: a field named "author" receives
                            // SummaryProperties.Author.
                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "TITLE")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Title;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SUBJECT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Subject;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "AUTHOR")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Author;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "KEYWORDS")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Keywords;

                            // Literals are matched exactly after upper-casing, so this one fills
                            // only a field named COMENTS in any case, and the one for
                            // DateLastPrinted only a field named DATLASTPRINTED; changing a
                            // literal changes which stored fields are filled.
                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "COMENTS")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Comments;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "TEMPLATE")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Template;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "LASTSAVEDBY")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.LastSavedBy;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "REVISIONNUMBER")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.RevisionNumber;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "APPLICATIONNAME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.ApplicationName;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "DATECREATED")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.DateCreated;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "DATLASTPRINTED")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.DateLastPrinted;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "DATELASTSAVED")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.DateLastSaved;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "TOTALEDITTIME")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.TotalEditTime;

                            // Counts are copied as DSOFile returns them, with no conversion.
                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "PAGECOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.PageCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "WORDCOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.WordCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CHARACTERCOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.CharacterCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "DOCUMENTSECURITY")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.DocumentSecurity;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CATEGORY")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Category;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "PRESENTATIONFORMAT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.PresentationFormat;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "MANAGER")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Manager;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "COMPANY")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.Company;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "BYTECOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.ByteCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "LINECOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.LineCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "PARAGRAPHCOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.ParagraphCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "SLIDECOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.SlideCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "NOTECOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.NoteCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "HIDDENSLIDECOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.HiddenSlideCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "MULTIMEDIACLIPCOUNT")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.MultimediaClipCount;

                            if (objInboxIndexing.DataIndexObject.dataFields[i].fieldName.ToUpper() == "CHARACTERCOUNTWITHSPACES")
                                ((Object[])objInboxIndexing.DataIndexObject.fieldData)[i] = objSummaryProperties.CharacterCountWithSpaces;
                        }
                        // Close(false) closes the file without saving, since only properties were
                        // read.
                        objDSOFile.Close(false);
                    }
                    catch (System.Exception)
                    {
                        LogManager.LogError(ResourceMgr.GetInstance().GetText("ErrOfficeFileType"));
                        return null;
                    }

                }
            }

            // The same DataIndexObject comes back after all files: with two documents titled "A"
            // and then "B", the TITLE field ends as "B", while a field that only the first file
            // supplies keeps that file's value.
            return objInboxIndexing.DataIndexObject;
        }

        // Getting file path values from the window file path
        private DataIndex GetFileNamePropertiesData(InboxIndexingData objInboxIndexing, string[] strDocumentNames)
        {
            // Each name overwrites the same fields, so the last name decides them: for {"a.pdf",
            // "scan.tif"}, FILENAME ends as "scan.tif" and FILEEXTENSION as ".tif". An empty array
            // writes nothing; a null one throws outside the try.
            for (int i = 0; i < strDocumentNames.Length; i++)
            {
                try
                {
                    for (int j = 0; j < objInboxIndexing.DataIndexObject.dataFields.Length; j++)
                    {
                        // FILENAME and FILEBASENAME both receive the whole name as given,
                        // extension included.
                        if (objInboxIndexing.DataIndexObject.dataFields[j].fieldName.ToUpper() == "FILENAME" || objInboxIndexing.DataIndexObject.dataFields[j].fieldName.ToUpper() == "FILEBASENAME")
                            ((Object[])objInboxIndexing.DataIndexObject.fieldData)[j] = strDocumentNames[i];

                        if (objInboxIndexing.DataIndexObject.dataFields[j].fieldName.ToUpper() == "FILEEXTENSION")
                            ((Object[])objInboxIndexing.DataIndexObject.fieldData)[j] = Path.GetExtension(strDocumentNames[i]);
                    }
                }
                catch (System.Exception)
                {
                    // A failure, such as a null field name, stops at the current name and returns
                    // null; fields already written keep their values.
                    LogManager.LogError(ResourceMgr.GetInstance().GetText("ErrOfficeFileType"));
                    return null;
                }
            }
            return objInboxIndexing.DataIndexObject;
        }

        // Getting default values from document
        private DataIndex GetDefaultIndexData(InboxIndexingData objInboxIndexing)
        {
            // Returns DataIndexObject untouched; the default path writes no values.
            return objInboxIndexing.DataIndexObject;           
        }

    }

   

}
