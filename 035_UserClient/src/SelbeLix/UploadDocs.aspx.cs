/*
 * Receives multipart file uploads posted to this page, forwards them to a document service through
 * a WCF client and answers with the service's result serialized as JSON. Page_Load calls
 * HandleImport only when the request carries files, and the ImportType parameter then picks one of
 * three paths: create a new document, insert or replace pages in an existing document version, or
 * pass a data file to a one-way import call. Uploaded files are first moved into a new GUID-named
 * subfolder of the UploadPath app setting. On the first two paths DeleteTempFiles removes them
 * again only when the service returns result code "0". Any failure is logged by HandleException
 * according to its exception type and then rethrown.
 */
using System;
using System.IO;
using System.Text;
using System.Web.UI;
using DORLERIA.Fortis.Server.ResourceMgr;
using UserClient.WCFService;
using DORLERIA.FortisBlue.DataContracts;
using WebSupergoo.ABCUpload6;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Configuration;
using System.Runtime.Serialization.Json;

namespace SelbeLix
{
    /// <summary>
    /// A code-behind page with no markup output of its own: every reply is written straight to
    /// Response by HandleImport, as plain text or JSON.
    /// </summary>
    public class UploadDocs : System.Web.UI.Page
    {
        /// <summary>
        /// Shared resource manager, used only by HandleException to look up localized labels and
        /// the generic error text.
        /// </summary>
        DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Requests without uploaded files get an empty reply; the import parameters are never
            // read.
            if (
                this.Page.Request.Files != null && 
                this.Page.Request.Files.Count >= 1 
                )
            {
                HandleImport();
            }
        }

        /// <summary>
        /// Handle all the supported "import" requests related to uploading file(s).
        /// </summary>
        private void HandleImport()
        {
            // Every exception on every branch reaches the catch below, including FormatException
            // from new Guid or Convert on malformed parameters and NullReferenceException when a
            // parameter or the UploadPath setting is missing.
            try
            {
                // The endpoint configuration name must match a client endpoint in the
                // application's configuration, or the constructor throws.
                DocumentServiceClient dorleriaService = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
                string importType = this.Page.Request.Params["ImportType"];
                UserInfo userInfo = GetUserInfo();
                // Any ImportType other than "ImportDocuments" or "InsertFile", including a missing
                // one, falls through to the data-file branch at the end.
                if (importType == "ImportDocuments")
                {
                    string strDocName = this.Page.Request.Params["documentName"];
                    string strDocDesc = this.Page.Request.Params["documentDescription"];
                    string strdatabaseId = this.Page.Request.Params["databaseId"];
                    string strdestinationFolderId = this.Page.Request.Params["destinationFolderId"];
                    string strtypeID = this.Page.Request.Params["typeID"];
                    string strcaptureTemplateId = this.Page.Request.Params["captureTemplateId"];
                    string strpageCount = this.Page.Request.Params["pageCount"];
                    string strdeleteBlankPage = this.Page.Request.Params["deleteBlankPage"];
                    string strconvertToImage = this.Page.Request.Params["convertToImage"];
                    string strimportPageSeperation = this.Page.Request.Params["importPageSeperation"];
                    string strbarCodeType = this.Page.Request.Params["barCodeType"];
                    string strdeleteBarcodePage = this.Page.Request.Params["deleteBarcodePage"];
                    string strdeSkew = this.Page.Request.Params["deSkew"];
                    string strdeSpeckle = this.Page.Request.Params["deSpeckle"];
                    string strdecryptPassword = this.Page.Request.Params["decryptPassword"];
                    string straddToFTNow = this.Page.Request.Params["addToFTNow"];
                    // Both helpers return null when their parameter is absent or empty, and that
                    // null is passed on unchanged in the ImportInfo.
                    Object[] fieldData = GetFieldData();
                    FieldGroupData[] fieldGroupData = GetFieldGroupData();
                    // Moves every uploaded file to its own temp folder before any validation, so
                    // the paths exist on disk from here on.
                    string[] fileInfo = GetAllFiles();
                    // A request from the product ID "SCAN CLIENT" (compared in upper case) with
                    // more than one file gets a plain-text message instead of JSON and no import
                    // call; the temp files moved above are not deleted on this path.
                    if (!string.IsNullOrEmpty(userInfo.ProductID) && userInfo.ProductID.ToUpper() == "SCAN CLIENT" && fileInfo.Length > 1)
                    {
                        string strMsgText = "Scan Client must be upgraded to version 1.4 or higher";
                        Response.Write(strMsgText);
                        Response.Flush();
                        return;
                    }

                    ImportInfo newImport = new ImportInfo();
                    // databaseId, destinationFolderId and typeID are required: a null or non-GUID
                    // value throws here before any service call.
                    newImport.DBID = new Guid(strdatabaseId);
                    newImport.Description = strDocDesc;
                    newImport.DestinationFolderOrInboxID = new Guid(strdestinationFolderId);
                    newImport.FieldData = fieldData;
                    newImport.FieldGroupData = fieldGroupData;
                    newImport.ImageEnhancementSettings = null;
                    newImport.Name = strDocName;
                    newImport.OcrSettings = null;
                    newImport.TypeID = new Guid(strtypeID);
                    newImport.UseDataForSystemEnteredFields = false;
                    // The "" checks only catch empty parameters; a missing one is null, skips the
                    // default and goes to Convert. Convert.ToInt32(null) gives 0 and
                    // Convert.ToBoolean(null) gives false, so pageCount "" becomes 1 but an absent
                    // pageCount becomes 0.
                    newImport.CaptureTemplateId = strcaptureTemplateId == "" ? Guid.Empty : new Guid(strcaptureTemplateId);
                    newImport.PageCount = strpageCount == "" ? 1 : Convert.ToInt32(strpageCount);
                    newImport.DeleteBlankPage = strdeleteBlankPage == "" ? false : Convert.ToBoolean(strdeleteBlankPage);
                    newImport.AddToFTNow = straddToFTNow == "" ? false : Convert.ToBoolean(straddToFTNow);
                    newImport.ConvertToImage = strconvertToImage == "" ? false : Convert.ToBoolean(strconvertToImage);
                    newImport.DecryptPassword = strdecryptPassword;
                    // The integer is cast to the enum without a range check; an absent value
                    // converts to 0.
                    newImport.ImportPageSeperation = (ImportPageSeperation)Convert.ToInt32(strimportPageSeperation);

                    // Barcode settings are created only for barcode separation; for any other mode
                    // BarcodeSeperationSettings stays unset, and barCodeType is not parsed.
                    if (newImport.ImportPageSeperation == ImportPageSeperation.BarcodeSeperation)
                    {
                        newImport.BarcodeSeperationSettings = new BarcodeSeperationSettings();
                        newImport.BarcodeSeperationSettings.BarCodeType = (BarCodeType)Convert.ToInt32(strbarCodeType);
                        newImport.BarcodeSeperationSettings.DeleteBarcodePage = strdeleteBarcodePage == "" ? false : Convert.ToBoolean(strdeleteBarcodePage);
                    }
                    // Replaces the null assigned above, so the request always carries enhancement
                    // settings, both flags defaulting to false.
                    newImport.ImageEnhancementSettings = new ImageEnhancementSettings();
                    newImport.ImageEnhancementSettings.Deskew = strdeSkew == "" ? false : Convert.ToBoolean(strdeSkew);
                    newImport.ImageEnhancementSettings.Despeckle = strdeSpeckle == "" ? false : Convert.ToBoolean(strdeSpeckle);

                    ImportRequest request = new ImportRequest();
                    request.FileInfo = fileInfo;
                    request.Import = newImport;
                    request.UserInfo = userInfo;
                    // A blocking call; its exceptions go to the catch at the end of this method.
                    ImportResponse response = dorleriaService.ImportJSON(request);
                    // On any other result code the temp files stay on disk, and the response is
                    // still serialized and returned to the caller.
                    if (response.ResultInfo.ResultCode == "0")
                    {
                        //for now we should try and delete the temp file
                        DeleteTempFiles(fileInfo);
                    }
                    // Serializes with the runtime type of the response, so every data member of
                    // the concrete response class appears in the UTF-8 JSON written back.
                    DataContractJsonSerializer DJsonSerializer = new DataContractJsonSerializer(response.GetType());
                    MemoryStream stream = new MemoryStream();
                    DJsonSerializer.WriteObject(stream, response);
                    string ResponseString = Encoding.UTF8.GetString(stream.ToArray());
                    Response.Write(ResponseString);
                    Response.Flush();
                }
                else if (importType == "InsertFile")
                {
                    // One stream is shared by all three sub-branches; each one writes its own
                    // response type into it, and the text is produced once after the branches.
                    String responseString;
                    MemoryStream stream = new MemoryStream();
                    string databaseId = this.Page.Request.Params["databaseId"];
                    string documentId = this.Page.Request.Params["documentId"];
                    string insertLocation = this.Page.Request.Params["insertLocation"];
                    string insertPage = this.Page.Request.Params["insertPage"];
                    string fileId = this.Page.Request.Params["fileID"];
                    string[] fileInfo = GetAllFiles();
                    // insertLocation picks the operation: 3 replaces the whole document, 2
                    // replaces one page, and any other number inserts pages. A missing value
                    // converts to 0, which means insert before.
                    int insertLC = Convert.ToInt32(insertLocation);
                    // Replaces the content of the document version named by documentId with the
                    // uploaded files; insertPage and fileID are ignored.
                    if (insertLC == 3)
                    {
                        DocumentReplaceDocumentRequest request = new DocumentReplaceDocumentRequest();
                        request.UserInfo = userInfo;
                        request.FileInfo = fileInfo;
                        request.DatabaseID = new Guid(databaseId);
                        request.VersionID = new Guid(documentId);
                        DocumentReplaceDocumentResponse response =  dorleriaService.DocumentReplaceDocumentJSON(request);
                        if (response.ResultInfo.ResultCode == "0")
                        {
                            //for now we should try and delete the temp file
                            DeleteTempFiles(fileInfo);
                        }
                        DataContractJsonSerializer DJsonSerializer = new DataContractJsonSerializer(response.GetType());
                        DJsonSerializer.WriteObject(stream, response);
                    }
                    else if (insertLC == 2)
                    {
                        // A non-empty fileID selects the page by its file GUID; otherwise the page
                        // is picked by its number in insertPage.
                        if (!string.IsNullOrEmpty(fileId))
                        {
                            DocumentReplacePageByIDRequest request = new DocumentReplacePageByIDRequest();
                            request.UserInfo = userInfo;
                            request.FileInfo = fileInfo;
                            request.DatabaseID = new Guid(databaseId);
                            request.VersionID = new Guid(documentId);
                            request.PageFileID = new Guid(fileId);
                            DocumentReplacePageByIDResponse response =  dorleriaService.DocumentReplacePageByIDJSON(request);
                            if (response.ResultInfo.ResultCode == "0")
                            {
                                //for now we should try and delete the temp file
                                DeleteTempFiles(fileInfo);
                            }
                            DataContractJsonSerializer DJsonSerializer = new DataContractJsonSerializer(response.GetType());
                            DJsonSerializer.WriteObject(stream, response);
                        }
                        else
                        {
                            // Replace by page number: insertPage must parse as an integer; a
                            // missing value converts to 0.
                            DocumentReplacePageRequest request = new DocumentReplacePageRequest();
                            request.UserInfo = userInfo;
                            request.FileInfo = fileInfo;
                            request.DatabaseID = new Guid(databaseId);
                            request.VersionID = new Guid(documentId);
                            request.InsertPage = Convert.ToInt32(insertPage);
                            DocumentReplacePageResponse response =  dorleriaService.DocumentReplacePageJSON(request);
                            if (response.ResultInfo.ResultCode == "0")
                            {
                                //for now we should try and delete the temp file
                                DeleteTempFiles(fileInfo);
                            }
                            DataContractJsonSerializer DJsonSerializer = new DataContractJsonSerializer(response.GetType());
                            DJsonSerializer.WriteObject(stream, response);
                        }
                    }
                    else
                    {
                        // Reached for every insertLocation other than 2 or 3, including negative
                        // or out-of-range values.
                        DocumentInsertPageRequest request = new DocumentInsertPageRequest();
                        request.UserInfo = userInfo;
                        request.FileInfo = fileInfo;
                        request.DatabaseID = new Guid(databaseId);
                        request.VersionID = new Guid(documentId);
                        // Only 0 inserts before insertPage; 1 or any other value inserts after it.
                        // For example insertLocation "1" with insertPage "4" inserts after page 4.
                        request.InsertBefore = insertLC == 0;
                        request.InsertPage = Convert.ToInt32(insertPage);
                        DocumentInsertPageResponse response =  dorleriaService.DocumentInsertPageJSON(request);
                        if (response.ResultInfo.ResultCode == "0")
                        {
                            //for now we should try and delete the temp file
                            DeleteTempFiles(fileInfo);
                        }
                        DataContractJsonSerializer DJsonSerializer = new DataContractJsonSerializer(response.GetType());
                        DJsonSerializer.WriteObject(stream, response);
                    }
                    // The stream always holds exactly one serialized response here, because each
                    // path through the branches above writes once.
                    responseString = Encoding.UTF8.GetString(stream.ToArray());
                    Response.Write(responseString);
                    Response.Flush();
                }
                else
                {
                    // Only the first uploaded file is used on this path, and no temp-file cleanup
                    // follows, because the file path itself is handed to the service.
                    Upload uploadTester = new Upload();
                    string databaseId = this.Page.Request.Params["databaseId"];
                    string destinationFolderIdORInboxID = this.Page.Request.Params["destinationFolderId"];
                    string typeId = this.Page.Request.Params["typeID"];
                    // Path.GetFileName keeps only the final part of the client-supplied name,
                    // discarding any directory portion.
                    string originalFileName = Path.GetFileName(this.Page.Request.Params["originalFileName"]);
                    string TempUploadFolder;
                    String responseString;
                    // UploadPath must be configured; a missing setting is null and the EndsWith
                    // call below throws.
                    TempUploadFolder = ConfigurationManager.AppSettings["UploadPath"];
                    string tempUploadFullFilePath;
                    Guid uniqueID = Guid.NewGuid();
                    // Avoids a doubled separator: with UploadPath "C:\Up\" or "C:\Up" both yield
                    // "C:\Up\<guid>\<name>".
                    if (TempUploadFolder.EndsWith(@"/") || TempUploadFolder.EndsWith(@"\"))
                    {
                        tempUploadFullFilePath = TempUploadFolder + uniqueID + @"\" + originalFileName;
                    }
                    else
                    {
                        tempUploadFullFilePath = TempUploadFolder + @"\" + uniqueID + @"\" + originalFileName;
                    }
                    // Compares the folder of the resolved full path with the resolved folder of
                    // the built path; if the file name shifts the result into another directory,
                    // the two differ and the request is rejected before anything is written.
                    if (!string.Equals(
                            Path.GetDirectoryName(Path.GetFullPath(tempUploadFullFilePath)),
                            Path.GetFullPath(Path.GetDirectoryName(tempUploadFullFilePath)),
                            StringComparison.OrdinalIgnoreCase))
                    {
                        throw new ArgumentException("Invalid file name.", "originalFileName");
                    }

                    UploadedFile myFile;
                    // Index 0 throws if the upload component sees no files, even though Page_Load
                    // has already checked Request.Files.
                    myFile = uploadTester.Files[0];

                    // The GUID folder is new, so an existing file there is unlikely; deleting
                    // first keeps File.Move from failing when the target already exists.
                    if (File.Exists(tempUploadFullFilePath))
                    {
                        File.Delete(tempUploadFullFilePath);
                    }
                    if (!Directory.Exists(Path.GetDirectoryName(tempUploadFullFilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(tempUploadFullFilePath));
                    }

                    // Detach hands over the component's temporary file path, and File.Move
                    // relocates that file to the target without copying it.
                    File.Move(myFile.Detach(), tempUploadFullFilePath);
                    // Clears a read-only attribute so the service can later modify or delete the
                    // moved file; the attribute is replaced with Normal rather than only removing
                    // the read-only bit.
                    if ((File.GetAttributes(tempUploadFullFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(tempUploadFullFilePath, FileAttributes.Normal);
                    }

                    // The file's name under the temp folder becomes DataFile; the service reads it
                    // from there, so this path does not delete it.
                    ImportDataAndDocsInfo importObj = new ImportDataAndDocsInfo();
                    importObj.DataFile = tempUploadFullFilePath;
                    importObj.DBID = new Guid(databaseId);
                    importObj.DestinationFolderOrInboxID = new Guid(destinationFolderIdORInboxID);
                    importObj.ImageEnhancementSettings = null;
                    importObj.OcrSettings = null;
                    importObj.TypeID = new Guid(typeId);
                    importObj.UseDataForSystemEnteredFields = false;
                    ImportDataAndDocsRequest request = new ImportDataAndDocsRequest();
                    request.ImportDDInfo = importObj;
                    request.UserInfo = userInfo;
                    ImportDataAndDocsResponse response = null;
                    // The reply is built locally as success before the call, because the one-way
                    // operation returns no result; the client only learns that the request was
                    // sent without an exception.
                    response = new ImportDataAndDocsResponse();
                    response.ResultInfo = new ResultInfo();
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = "Success";
                    response.ResultInfo.ResultMessage = "Success";
                    // If this call throws, the catch below logs and rethrows it, and the prepared
                    // success response is never written.
                    dorleriaService.ImportDataAndDocsOneWayJSON(request);
                    DataContractJsonSerializer DJsonSerializer = new DataContractJsonSerializer(response.GetType());
                    MemoryStream stream = new MemoryStream();
                    DJsonSerializer.WriteObject(stream, response);
                    responseString = Encoding.UTF8.GetString(stream.ToArray());
                    Response.Write(responseString);
                    Response.Flush();
                }
            }
            catch (Exception ex)
            {
                // HandleException only logs; it writes nothing to the response, so the caller sees
                // whatever error handling follows the rethrow.
                HandleException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the temp files.
        /// </summary>
        /// <param name="files">The files.</param>
        private void DeleteTempFiles(string[] files)
        {
            // Each file is handled in its own try, so a failure on one path does not stop cleanup
            // of the rest.
            foreach (string file in files)
            {
                try
                {
                    // File.Exists is false for the "" entries GetAllFiles leaves for skipped
                    // uploads, so those entries delete nothing.
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    // Directory.Delete without recursion only removes an empty folder, so the GUID
                    // folder is removed only after its file is gone; a non-empty folder throws and
                    // is ignored by the catch.
                    if (Path.GetExtension(file).ToLower() != ".fbenc" && Directory.Exists(Path.GetDirectoryName(file)))
                    {
                        Directory.Delete(Path.GetDirectoryName(file));
                    }
                    // For a ".fbenc" file the folder is kept until the sibling file with the same
                    // name minus that extension is deleted too. For example "X\a.pdf.fbenc" also
                    // removes "X\a.pdf", then folder X.
                    if (Path.GetExtension(file).ToLower() == ".fbenc")
                    {
                        //encrypted file
                        string decrFile = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file);
                        if (File.Exists(decrFile))
                        {
                            File.Delete(decrFile);
                        }
                        if (Directory.Exists(Path.GetDirectoryName(decrFile)))
                        {
                            Directory.Delete(Path.GetDirectoryName(decrFile));
                        }
                    }
                }
                catch
                {
                    //let this go for now
                }
            }
        }


        /// <summary>
        /// Gets all files that were uploaded.  Moves them to a temporary location.
        /// </summary>
        /// <returns></returns>
        private string[] GetAllFiles()
        {
            // Each non-null upload gets its own new GUID folder, so two uploads with the same name
            // never collide; the returned array keeps the upload order.
            Upload tmp = new Upload();
            int count = tmp.Files.Count;
            string[] ret = new string[count];
            for (int i = 0; i < count; i++)
            {
                string tempUploadFullFilePath = "";
                Guid guid = Guid.NewGuid();
                UploadedFile f = tmp.Files[i];
                // A null entry leaves "" in the result at that index, so the array length always
                // equals the upload count.
                if ((f != null) && (f.ContentLength >= 0))
                {
                    // Same path rule as the data-file branch, but with the component's
                    // WinSafeFileName instead of a request parameter.
                    tempUploadFullFilePath = ConfigurationManager.AppSettings["UploadPath"];
                    if (tempUploadFullFilePath.EndsWith(@"/") || tempUploadFullFilePath.EndsWith(@"\"))
                    {
                        tempUploadFullFilePath = tempUploadFullFilePath + guid + @"\" + f.WinSafeFileName;
                    }
                    else
                    {
                        tempUploadFullFilePath = tempUploadFullFilePath + @"\" + guid + @"\" + f.WinSafeFileName;
                    }

                    if (File.Exists(tempUploadFullFilePath))
                    {
                        File.Delete(tempUploadFullFilePath);
                    }
                    if (!Directory.Exists(Path.GetDirectoryName(tempUploadFullFilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(tempUploadFullFilePath));
                    }
                    // Relocates the component's temporary file rather than copying it, so after
                    // this the upload exists only at the returned path.
                    File.Move(f.Detach(), tempUploadFullFilePath);
                    if ((File.GetAttributes(tempUploadFullFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(tempUploadFullFilePath, FileAttributes.Normal);
                    }
                }
                // Assigned outside the if so every index is filled, even when the upload was
                // skipped.
                ret[i] = tempUploadFullFilePath;
            }
            return ret;
        }

        /// <summary>
        /// Gets the user information.
        /// </summary>
        /// <returns></returns>
        private UserInfo GetUserInfo()
        {
            // Builds the caller identity sent with every service request from the token and
            // username parameters, which may be null if absent.
            UserInfo userInfo = new UserInfo();
            userInfo.AuthenticationToken = this.Page.Request.Params["token"];
            userInfo.UserName = this.Page.Request.Params["username"];
            // An ipaddress parameter sent by the client takes precedence; only when it is empty or
            // absent is the connection's REMOTE_ADDR used.
            if (this.Page.Request.Params["ipaddress"] != "" && this.Page.Request.Params["ipaddress"] != null)
            {
                userInfo.IPAddress = this.Page.Request.Params["ipaddress"];
            }
            else
            {
                userInfo.IPAddress = Request.ServerVariables["REMOTE_ADDR"];
            }
            // ProductID stays unset unless the parameter is non-empty; HandleImport checks
            // IsNullOrEmpty before comparing it.
            if (this.Page.Request.Params["productid"] != "" && this.Page.Request.Params["productid"] != null)
            {
                userInfo.ProductID = this.Page.Request.Params["productid"];
            }
            return userInfo;
        }

        /// <summary>
        /// Gets the field data.
        /// </summary>
        /// <returns></returns>
        private Object[] GetFieldData()
        {
            // Returns null, not an empty array, when fieldData is absent or empty.
            Object[] arrFieldData = null;
            if ((this.Page.Request.Params["fieldData"] != null) && (this.Page.Request.Params["fieldData"].Length > 0))
            {
                // Each value must be followed by the ten-'@' marker; the comma appended here
                // closes the last one. For example "a@@@@@@@@@@,b@@@@@@@@@@" becomes
                // "a@@@@@@@@@@,b@@@@@@@@@@," and splits into "a", "b", "".
                System.String[] arrStrFieldData = (this.Page.Request.Params["fieldData"] + ",").Split(new string[] { "@@@@@@@@@@," }, StringSplitOptions.None);
                // The final split piece is always dropped, so a trailing value without its marker
                // is lost: "a@@@@@@@@@@,b" gives only "a".
                arrFieldData = new Object[arrStrFieldData.Length - 1];
                for (System.Int32 i = 0; i < arrStrFieldData.Length - 1; i++)
                {
                    arrFieldData[i] = arrStrFieldData[i];
                }
            }
            return arrFieldData;
        }

        /// <summary>
        /// Gets the field group data.
        /// </summary>
        /// <returns></returns>
        private FieldGroupData[] GetFieldGroupData()
        {
            // Parses a nested text format into field groups: groups are separated by the ten-'@'
            // marker, the name from its rows by ten '*', rows by ten '#', and values by ten '^';
            // every level drops its last split piece, so each item needs a trailing separator.
            FieldGroupData[] arrFGData = null;
            if ((this.Page.Request.Params["fieldGroupData"] != null) && (this.Page.Request.Params["fieldGroupData"].Length > 0))
            {
                // Returns null when fieldGroupData is absent or empty; otherwise one group per
                // marker. For example "G**********x^^^^^^^^^^y^^^^^^^^^^##########@@@@@@@@@@"
                // yields one group "G" with one row ["x","y"].
                string[] arrFGDataStr = this.Page.Request.Params["fieldGroupData"].Split(new string[] { "@@@@@@@@@@" }, StringSplitOptions.None);
                arrFGData = new FieldGroupData[arrFGDataStr.Length - 1];
                for (int j = 0; j < arrFGData.Length; j++)
                {
                    arrFGData[j] = new FieldGroupData();
                    // Each group must contain the ten-'*' marker; without it index 1 below throws,
                    // and the exception ends the import through HandleImport's catch.
                    string[] arrFGDataStrValues = arrFGDataStr[j].Split(new string[] { "**********" }, StringSplitOptions.None);
                    arrFGData[j].Name = arrFGDataStrValues[0];
                    string[] arrFGDataStrValueRows = arrFGDataStrValues[1].Split(new string[] { "##########" }, StringSplitOptions.None);
                    // With no terminated row the group keeps only its name and FieldData is left
                    // unset.
                    if (arrFGDataStrValueRows.Length > 1)
                    {
                        arrFGData[j].FieldData = new string[(arrFGDataStrValueRows.Length - 1)][];
                        for (int k = 0; k < arrFGDataStrValueRows.Length - 1; k++)
                        {
                            // Values in a row are copied as raw strings; an empty value between
                            // two markers gives "".
                            string[] arrStrFGValues = arrFGDataStrValueRows[k].Split(new string[] { "^^^^^^^^^^" }, StringSplitOptions.None);
                            arrFGData[j].FieldData[k] = new string[arrStrFGValues.Length - 1];
                            for (System.Int32 i = 0; i < arrStrFGValues.Length - 1; i++)
                            {
                                arrFGData[j].FieldData[k][i] = arrStrFGValues[i];
                            }
                        }
                    }

                }
            }

            return arrFGData;
        }

        /// <summary>
        /// Handles the exception.
        /// </summary>
        /// <param name="exc">The exc.</param>
        private void HandleException(Exception exc)
        {
            // Sorts the exception into message text, detail and error code, then writes them to
            // the log unless it is a WCF-type exception; the caller rethrows afterwards.
            String strMsgText = "";
            String strMsgDetail = "";
            String strMsgCode = "";
            bool logErr = true;
            // A tag appended to the generic message, built from the machine name and local time
            // without zero padding, so a 3 in the month or minute appears as "3", not "03".
            string dateValue = "SITE@" + System.Environment.MachineName + "#" +
                      System.DateTime.Now.Year + "-" +
                      System.DateTime.Now.Month + "-" +
                      System.DateTime.Now.Day + "@" +
                      System.DateTime.Now.Hour + ":" +
                      System.DateTime.Now.Minute + ":" +
                      System.DateTime.Now.Second + "." +
                      System.DateTime.Now.Millisecond;
            bool logMessage = false;
            // Safe exceptions keep their own message; they are the only kind whose logging depends
            // on the LogSafeExceptions setting.
            if (exc is SelbeLixSafeException)
            {
                logMessage = true;
                strMsgText = exc.Message; //this is a safe exception created for a specific error. So just use the error detail
                strMsgDetail = exc.ToString();
                strMsgCode = ((SelbeLixSafeException)exc).ErrorCode;
            }
            else if (exc is SelbeLixUnsafeException)
            {
                // Unsafe exceptions show only the generic resource text plus the tag; the real
                // detail goes to the log alone.
                strMsgText = rsMgr.GetText("UploadDocsError1") + dateValue;
                strMsgDetail = exc.ToString();
                strMsgCode = ((SelbeLixUnsafeException)exc).ErrorCode;
            }
            else if (exc is SelbeLixWcfException)
            {
                // WCF exceptions carry their own code and message and are never logged here.
                strMsgText = exc.Message;
                strMsgDetail = exc.ToString();
                strMsgCode = ((SelbeLixWcfException)exc).ErrorCode;
                logErr = false;
            }
            else if (exc != null)
            {
                strMsgText = rsMgr.GetText("UploadDocsError1") + dateValue;
                strMsgDetail = exc.ToString();
                // Any other exception gets code "501" and the same generic text as unsafe
                // exceptions; a null exception leaves all three strings empty.
                strMsgCode = "501";
            }

            System.Text.StringBuilder errorMessage;
            // The entry has three lines: code, message and full ToString detail, each prefixed by
            // a localized label.
            if (logErr)
            {
                errorMessage = new System.Text.StringBuilder();
                errorMessage.Append(Environment.NewLine + rsMgr.GetText("UploadDocsErrCodeLbl") + strMsgCode + Environment.NewLine);
                errorMessage.Append(rsMgr.GetText("UploadDocsErrMsgLbl") + strMsgText + Environment.NewLine);
                errorMessage.Append(rsMgr.GetText("UploadDocsErrDetailLbl") + strMsgDetail.ToString() + Environment.NewLine);
                // Safe exceptions log only when LogSafeExceptions converts to true; a missing
                // setting is null, which Convert.ToBoolean turns into false, so nothing is logged.
                if (logMessage == true)
                {
                    bool shouldLog = true;
                    try
                    {
                        // A value that is not a boolean string throws FormatException, which is
                        // logged while shouldLog keeps its initial true, so the entry is still
                        // written.
                        shouldLog = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["LogSafeExceptions"]);
                    }
                    catch (System.Exception e)
                    {
                        DORLERIA.Fortis.LogManager.LogError(e.ToString());
                    }
                    if (shouldLog == true)
                    {
                        DORLERIA.Fortis.LogManager.LogError(errorMessage.ToString());
                    }
                }
                else
                {
                    DORLERIA.Fortis.LogManager.LogError(errorMessage.ToString());
                }
            }
        }
    }
}
