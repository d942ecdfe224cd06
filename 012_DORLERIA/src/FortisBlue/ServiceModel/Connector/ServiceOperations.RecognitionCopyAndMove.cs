/*
 * Exposes service operations for text recognition (OCR, MICR, barcode), document duplicate, burst
 * and import, copying and moving documents, folders and queries, and creating or updating capture
 * templates. Each operation builds its own OAL.NOAL from the request's UserInfo, so no state is
 * shared between calls. It maps the request onto one or more NOAL calls, converting client data
 * contracts to Server.DataContracts types where needed. Operations with a response mark ResultInfo
 * as success and return the caller's user info with the NOAL token and a blank password. The two
 * OneWay imports return nothing.
 */
using System;

using DORLERIA.FortisBlue.DataContracts;


namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    public partial class ServiceOperations
    {
        /// <summary>
        /// Runs OCR over a whole page of one document version and returns the recognised text as
        /// ZoneText. Line breaks become HTML line breaks.
        /// </summary>
        public DocumentFullPageOCRResponse DocumentFullPageOCR(DocumentFullPageOCRRequest request)
        {
            DocumentFullPageOCRResponse response = new DocumentFullPageOCRResponse();
            ResultInfo resultInfo = new ResultInfo();

            // The NOAL instance is built from the caller's credentials. Its Token is read after
            // the call so the response can hand it back.
            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);


            // Replace turns each Environment.NewLine sequence into "<BR>". Where NewLine is CR LF,
            // "A\r\nB" becomes "A<BR>B", while a lone "\n" is left unchanged. If the NOAL call
            // returns null, calling Replace throws.
            response.ZoneText = SAPOALAsync.DocumentFullPageOCR(request.DatabaseID, request.VersionID, request.PageNum).Replace(Environment.NewLine, "<BR>");

            // There is no try/catch here, so an exception from the NOAL call leaves the method
            // before these success values are set. Code "0" is only reached after the call returns
            // normally.
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo =new DORLERIA.FortisBlue.DataContracts.UserInfo();
            // The freshly created UserInfo is replaced by the request's own object. The response
            // then carries the caller's user info with the token the NOAL instance holds after the
            // call.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken= SAPOALAsync.Token;
            // Emptying the password keeps it from being sent back in the response. This pattern is
            // repeated in every operation below that returns a response.
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Reads MICR text from a rectangular zone of one page, with the zone given by Left, Top,
        /// Right and Bottom. Unlike the full-page variant, the zone text is returned without
        /// newline replacement.
        /// </summary>
        public DocumentMICRZoneResponse DocumentMICRZone(DocumentMICRZoneRequest request)
        {
            DocumentMICRZoneResponse response = new DocumentMICRZoneResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            // The coordinates, page number and Type are forwarded unchanged. Any range or ordering
            // rules for them are left to NOAL.
            response.ZoneText = SAPOALAsync.DocumentMICRZone(request.DatabaseID, request.VersionID, request.Left, request.Top, request.Right, request.Bottom, request.PageNum, request.Type);


            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";
            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Reads MICR text from a whole page. Like the full-page OCR operation, it converts each
        /// Environment.NewLine to "&lt;BR&gt;" before returning.
        /// </summary>
        public DocumentFullPageMICRResponse DocumentFullPageMICR(DocumentFullPageMICRRequest request)
        {
            DocumentFullPageMICRResponse response = new DocumentFullPageMICRResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);

            // Type is passed alongside the page number. The output gets the same newline-to-"<BR>"
            // replacement as full-page OCR, which throws if NOAL returns null.
            response.ZoneText = SAPOALAsync.DocumentFullPageMICR(request.DatabaseID, request.VersionID, request.PageNum, request.Type).Replace(Environment.NewLine, "<BR>");

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Reads barcode text from a rectangular zone of one page. The result is returned as NOAL
        /// gives it, with no newline replacement.
        /// </summary>
        public DocumentBarcodeZoneResponse DocumentBarcodeZone(DocumentBarcodeZoneRequest request)
        {
            DocumentBarcodeZoneResponse response = new DocumentBarcodeZoneResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            response.ZoneText = SAPOALAsync.DocumentBarcodeZone(request.DatabaseID, request.VersionID, request.Left, request.Top, request.Right, request.Bottom, request.PageNum, request.Type);


            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Reads barcodes from a whole page. Line breaks in the result become "&lt;BR&gt;", the
        /// same as in the other full-page operations.
        /// </summary>
        public DocumentFullPageBarcodeResponse DocumentFullPageBarcode(DocumentFullPageBarcodeRequest request)
        {
            DocumentFullPageBarcodeResponse response = new DocumentFullPageBarcodeResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            response.ZoneText = SAPOALAsync.DocumentFullPageBarcode(request.DatabaseID, request.VersionID, request.PageNum, request.Type).Replace(Environment.NewLine, "<BR>");


            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Duplicates the document versions listed in VersionIDs within DatabaseID. The response
        /// has no payload beyond ResultInfo and UserInfo.
        /// </summary>
        public DocumentDuplicateResponse DocumentDuplicate(DocumentDuplicateRequest request)
        {
            DocumentDuplicateResponse response = new DocumentDuplicateResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            SAPOALAsync.DuplicateDocument(request.DatabaseID, request.VersionIDs);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Splits a document version into new documents through NOAL, using the import settings
        /// from the request. File identifiers arrive as strings and are parsed into Guids before
        /// any NOAL call is made.
        /// </summary>
        public DocumentBurstResponse DocumentBurst(DocumentBurstRequest request)
        {
            DocumentBurstResponse response = new DocumentBurstResponse();
            ResultInfo resultInfo = new ResultInfo();

            // Several settings are fixed here rather than taken from the request: blank pages are
            // never deleted, page separation is always One, and a new default
            // ImageEnhancementSettings object is supplied. PageCount and OcrSettings are left at
            // their defaults.
            Server.DataContracts.ImportInfo importInfo = new Server.DataContracts.ImportInfo()
            {
                CaptureTemplateId = request.Import.CaptureTemplateId,
                DBID = request.Import.DBID,
                DeleteBlankPage = false,
                ConvertToImage = request.Import.ConvertToImage,
                AddToFTNow = request.Import.AddToFTNow,
                Description = request.Import.Description,
                DestinationFolderOrInboxID = request.Import.DestinationFolderOrInboxID,
                FieldData = request.Import.FieldData,
                ImportPageSeperation = Server.DataContracts.ImportPageSeperation.One,

                Name = request.Import.Name,

                TypeID = request.Import.TypeID,
                ImageEnhancementSettings = new Server.DataContracts.ImageEnhancementSettings()
            };

            // Field groups are copied one by one into Server.DataContracts.FieldGroupData, keeping
            // each group's Name, FieldData and position. When the request has none, the server
            // property stays unset; an empty array gives a zero-length array.
            if (request.Import.FieldGroupData != null)
            {
                importInfo.FieldGroupData = new Server.DataContracts.FieldGroupData[request.Import.FieldGroupData.Length];
                int fgCount = 0;
                foreach (FieldGroupData fg in request.Import.FieldGroupData)
                {
                    Server.DataContracts.FieldGroupData serverFieldGroupData = new Server.DataContracts.FieldGroupData();
                    serverFieldGroupData.FieldData = fg.FieldData;
                    serverFieldGroupData.Name = fg.Name;
                    importInfo.FieldGroupData[fgCount] = serverFieldGroupData;
                    fgCount++;
                }
            }

            // Each string is parsed with the Guid constructor. One malformed or null entry throws,
            // so parsing fails before the NOAL instance is created and nothing is burst.
            Guid[] FileIDs = new Guid[request.FileIDs.Length];
            for (int i = 0; i < FileIDs.Length; i++)
            {
                FileIDs[i] = new Guid(request.FileIDs[i]);
            }
            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            SAPOALAsync.DocumentBurst(request.DatabaseID ,request.VersionID, FileIDs, importInfo);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Imports files without returning a response, so the caller gets no ResultInfo and no
        /// refreshed token. Both the file info and the import settings go to NOAL's Import in a
        /// single call.
        /// </summary>
        public void ImportOneWay(ImportRequest request)
        {
            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);

            // Page separation is converted to the server enum by ConvertPageSeparationToServer.
            // PageCount is set only for the PageCount mode, as handled below.
            Server.DataContracts.ImportInfo importInfo = new Server.DataContracts.ImportInfo()
            {
                Name = request.Import.Name,
                ImportPageSeperation = ConvertPageSeparationToServer(request.Import.ImportPageSeperation)
            };

            // In PageCount mode, a count of zero or less is raised to 1: 0 becomes 1 and -3
            // becomes 1, while 5 stays 5. In every other mode importInfo.PageCount is not assigned
            // at all.
            if ((request.Import.ImportPageSeperation == DataContracts.ImportPageSeperation.PageCount) && request.Import.PageCount <= 0)
            {
                importInfo.PageCount = 1;
            }
            else if (request.Import.ImportPageSeperation == DataContracts.ImportPageSeperation.PageCount)
            {
                importInfo.PageCount = request.Import.PageCount;
            }

            // These settings are copied straight from the request. DeleteBlankPage is not set
            // here, unlike in DocumentBurst, so it keeps its default.
            importInfo.CaptureTemplateId = request.Import.CaptureTemplateId;
            importInfo.AddToFTNow = request.Import.AddToFTNow;
            importInfo.DBID = request.Import.DBID;
            importInfo.Description = request.Import.Description;
            importInfo.DestinationFolderOrInboxID = request.Import.DestinationFolderOrInboxID;
            importInfo.FieldData = request.Import.FieldData;
            importInfo.TypeID = request.Import.TypeID;
            // The field group copy matches DocumentBurst. A null FieldGroupData skips it, and
            // otherwise each group's Name and FieldData are copied into a new server array of the
            // same length and order.
            if (request.Import.FieldGroupData != null)
            {
                importInfo.FieldGroupData = new Server.DataContracts.FieldGroupData[request.Import.FieldGroupData.Length];
                int fgCount = 0;
                foreach (FieldGroupData fg in request.Import.FieldGroupData)
                {
                    Server.DataContracts.FieldGroupData serverFieldGroupData = new Server.DataContracts.FieldGroupData();
                    serverFieldGroupData.FieldData = fg.FieldData;
                    serverFieldGroupData.Name = fg.Name;
                    importInfo.FieldGroupData[fgCount] = serverFieldGroupData;
                    fgCount++;
                }
            }

            // Image enhancement and OCR settings are explicitly null for this import. This differs
            // from DocumentBurst, which supplies a default ImageEnhancementSettings object.
            importInfo.ImageEnhancementSettings = null;
            importInfo.OcrSettings = null;
            importInfo.ConvertToImage = request.Import.ConvertToImage;

            SAPOALAsync.Import(importInfo, request.FileInfo);
        }
        /// <summary>
        /// Imports a data file together with its documents, one way, with no response. NOAL builds
        /// its own context from the request's UserInfo.
        /// </summary>
        public void ImportDataAndDocsOneWay(ImportDataAndDocsRequest request)
        {
            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);

            // Only the data file, target database, destination, type and the
            // UseDataForSystemEnteredFields flag are taken from the request. Enhancement and OCR
            // settings are set to null.
            Server.DataContracts.ImportDataAndDocsInfo ImportDDInfo = new Server.DataContracts.ImportDataAndDocsInfo()
            {
                DataFile = request.ImportDDInfo.DataFile,
                DBID = request.ImportDDInfo.DBID,
                DestinationFolderOrInboxID = request.ImportDDInfo.DestinationFolderOrInboxID,
                ImageEnhancementSettings = null,
                OcrSettings = null,
                TypeID = request.ImportDDInfo.TypeID,
                UseDataForSystemEnteredFields = request.ImportDDInfo.UseDataForSystemEnteredFields
            };

            SAPOALAsync.ImportDataAndDocuments(ImportDDInfo);
        }

        /// <summary>
        /// Copies the listed document versions from DatabaseID into NewParentFolderID in
        /// NewDatabaseID.
        /// </summary>
        public DocumentCopyResponse DocumentCopy(DocumentCopyRequest request)
        {
            DocumentCopyResponse response = new DocumentCopyResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            SAPOALAsync.CopyDocument(request.DatabaseID, request.VersionIDs, request.NewDatabaseID, request.NewParentFolderID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;

        }
        /// <summary>
        /// Copies a folder into a new parent, possibly in another database. IncludeDocuments is
        /// passed through to decide whether the folder's documents are copied as well.
        /// </summary>
        public FolderCopyResponse FolderCopy(FolderCopyRequest request)
        {
            FolderCopyResponse response = new FolderCopyResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            SAPOALAsync.CopyFolder(request.DatabaseID, request.FolderID, request.NewDatabaseID, request.NewParentFolderID, request.IncludeDocuments);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Moves a folder to a new parent folder in NewDatabaseID. This takes the same arguments as
        /// FolderCopy, without the IncludeDocuments flag.
        /// </summary>
        public FolderMoveResponse FolderMove(FolderMoveRequest request)
        {
            FolderMoveResponse response = new FolderMoveResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            SAPOALAsync.MoveFolder(request.DatabaseID,request.FolderID, request.NewDatabaseID, request.NewParentFolderID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Copies a saved query under NewParentFolderID.
        /// </summary>
        public QueryCopyResponse QueryCopy(QueryCopyRequest request)
        {
            QueryCopyResponse response = new QueryCopyResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            // Only the source database, the query and the new parent folder are passed. No target
            // database ID is forwarded for a query copy, while QueryMove does pass one.
            SAPOALAsync.CopyQuery(request.DatabaseID, request.QueryID, request.NewParentFolderID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Moves a saved query to a new parent folder in NewDatabaseID.
        /// </summary>
        public QueryMoveResponse QueryMove(QueryMoveRequest request)
        {
            QueryMoveResponse response = new QueryMoveResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            SAPOALAsync.MoveQuery(request.DatabaseID, request.QueryID, request.NewDatabaseID, request.NewParentFolderID);
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Moves the listed document versions to a new parent folder in NewDatabaseID, with the
        /// same argument shape as DocumentCopy.
        /// </summary>
        public DocumentMoveResponse DocumentMove(DocumentMoveRequest request)
        {
            DocumentMoveResponse response = new DocumentMoveResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            SAPOALAsync.MoveDocument(request.DatabaseID, request.VersionIDs, request.NewDatabaseID, request.NewParentFolderID);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Creates a capture template and returns the definition as NOAL stores it. Because the
        /// template is read back, the response reflects what was saved rather than an echo of the
        /// request.
        /// </summary>
        public CaptureTemplateCreateResponse CaptureTemplateCreate(CaptureTemplateCreateRequest request)
        {
            CaptureTemplateCreateResponse response = new CaptureTemplateCreateResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            // convertToOALTemplate maps the client template contract onto the server
            // CaptureTemplate type before it is saved.
            Server.DataContracts.CaptureTemplate templateServerInfo = convertToOALTemplate(request.TemplateDefinition);
            // SetTemplate returns the new template's Guid, which is then used to fetch the stored
            // definition from the same NOAL instance.
            Guid templateID = SAPOALAsync.SetTemplate(templateServerInfo);
            response.TemplateDefinition = new DataContracts.CaptureTemplate(SAPOALAsync.GetCaptureTemplateDefinition(templateID));

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
        /// <summary>
        /// Updates an existing capture template and returns its definition as re-read from NOAL.
        /// The update is matched by the TemplateID inside the request's definition.
        /// </summary>
        public CaptureTemplateUpdateResponse CaptureTemplateUpdate(CaptureTemplateUpdateRequest request)
        {
            CaptureTemplateUpdateResponse response = new CaptureTemplateUpdateResponse();
            ResultInfo resultInfo = new ResultInfo();

            OAL.NOAL SAPOALAsync = new OAL.NOAL(request.UserInfo);
            Server.DataContracts.CaptureTemplate templateServerInfo = convertToOALTemplate(request.TemplateDefinition);
            SAPOALAsync.UpdateTemplate(templateServerInfo);

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            // The read comes after UpdateTemplate, so the returned definition includes the change.
            // If the update throws, no read happens and no response is built.
            response.TemplateDefinition = new DataContracts.CaptureTemplate(SAPOALAsync.GetCaptureTemplateDefinition(request.TemplateDefinition.TemplateID));



            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = SAPOALAsync.Token;
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;
            return response;
        }
    }
}
