/*
 * Turns service-level request contracts into Server.DataContracts objects, calls a NOAL instance
 * built for that one request, and wraps what it returns in response contracts. Every operation
 * follows the same sequence: build a NOAL from the request's UserInfo, map the request data, make
 * one or more NOAL calls, fill a ResultInfo with code "0" and "Success", and return the request's
 * UserInfo carrying NOAL.Token and an empty Password. The operations read no shared fields; each
 * creates its own NOAL. None of them catches exceptions, so a failure in mapping or in a NOAL call
 * propagates to the caller and no response is built. The operations cover saving a simple query,
 * importing and uploading files, reading a folder, reading and updating page annotations, rotating
 * and enhancing pages, and testing whether a document exists.
 */
using System;
using System.Collections;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Server.DataContracts;
using FTSearchOptions = DORLERIA.FortisBlue.Server.DataContracts.FTSearchOptions;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
	public partial class ServiceOperations
	{
        /// <summary>
        /// Builds a saved query for one type from optional full-text text and optional per-field
        /// criteria, stores it through NOAL.CreateQuery, and returns it with the ID that call
        /// assigns. The type definition is fetched before the criteria loop because both the search
        /// operator choice and the select-field list depend on its Fields and FieldGroups.
        /// </summary>
        public DataContracts.SimpleQuerySaveResponse SimpleQuerySave(DataContracts.SimpleQuerySaveRequest request)
        {
            DataContracts.SimpleQuerySaveResponse response = new SimpleQuerySaveResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Build the object query 
            Server.DataContracts.Query query = new Server.DataContracts.Query();
            // SecurityPolicyID is only assigned when the request supplies one, so a null request
            // value leaves the Query's own initial value in place.
            if (request.SecurityPolicyId != null)
                query.SecurityPolicyID = request.SecurityPolicyId;

            //Build the query type
            Server.DataContracts.QueryType queryType = new Server.DataContracts.QueryType();
            queryType.TypeID = request.TypeId;
            queryType.DatabaseID = request.DatabaseId;
            // Starts as null so a request without SimpleQueryCriteria saves a query with no
            // criteria fields; it is replaced by an array below only when criteria are present.
            queryType.CriteriaFields = null;

            //Get the full text search criteria
            queryType.FTOptions = new FTSearchOptions();
            // The full-text text is copied even when field criteria are also supplied, so one
            // saved query can hold both kinds of search.
            queryType.FTOptions.SearchText = request.FullTextCriteria;

            //Get the object definition of the query type
            Server.DataContracts.TypeDefinition mTypeDefinition = NOAL.GetTypeDefinition(request.TypeId);

            //rebuild the query criteria for other types of searches
            if (request.SimpleQueryCriteria != null)
            {
                // Sized to the request's criteria count, with count as the write index, so the
                // criteria keep the order they had in the request.
                queryType.CriteriaFields = new Server.DataContracts.CriteriaField[request.SimpleQueryCriteria.Length];
                int count = 0;
                foreach (DataContracts.SimpleQueryCriteria searchCriteria in request.SimpleQueryCriteria)
                {
                    Server.DataContracts.CriteriaField criteriaField = new Server.DataContracts.CriteriaField();
                    criteriaField.FieldID = searchCriteria.FieldID;
                    criteriaField.Criteria = searchCriteria.SearchValue;
                    // Every criterion is joined with And, so the saved query only matches items
                    // that satisfy all of them.
                    criteriaField.ContinuationOperator = Server.DataContracts.ContinuationOperators.And;
                    criteriaField.HasPrompt = false;
                    criteriaField.IsFieldGroupField = false;
                    //Determine what search operator to use.  Currently this system defaults all searches else the Simple Save/Run will not work
                    for (int j = 0; j < mTypeDefinition.Fields.Length; j++)
                    {
                        // Only the type's plain Fields are scanned, not its FieldGroups. A FieldID
                        // that matches none of them leaves SearchOperator at the CriteriaField's
                        // initial value. If several fields shared an ID, the last match would
                        // decide.
                        if (criteriaField.FieldID == mTypeDefinition.Fields[j].ID)
                        {
                            // DataType is uppercased before the comparison, so "character" or
                            // "Character" also select Contains. For example, a CHARACTER field
                            // with search value "inv" gets Contains, while a field of any other
                            // DataType with value "42" gets Equals.
                            if (mTypeDefinition.Fields[j].DataType.ToUpper() == "CHARACTER")
                            {
                                //Default to contains operator
                                criteriaField.SearchOperator = Server.DataContracts.SearchOperators.Contains;
                            }
                            else
                            {
                                criteriaField.SearchOperator = Server.DataContracts.SearchOperators.Equals;
                            }
                        }
                    }
                    queryType.CriteriaFields[count] = criteriaField;
                    count++;
                }
            }

            //Build the select fields array
            if ((mTypeDefinition.Fields.Length > 0) || (mTypeDefinition.FieldGroups.Length > 0))
            {
                ArrayList selectFields = new ArrayList();
                for (int j = 0; j < mTypeDefinition.Fields.Length; j++)
                {
                    Server.DataContracts.SelectField selectField = new Server.DataContracts.SelectField();
                    selectField.FieldID = mTypeDefinition.Fields[j].ID;
                    selectField.SystemFieldColumnName = mTypeDefinition.Fields[j].Name;
                    // Marked false here and true in the group loop below, so each select entry
                    // records which of the two lists it came from.
                    selectField.IsFieldGroupField = false;
                    selectFields.Add(selectField);
                }
                for (int j = 0; j < mTypeDefinition.FieldGroups.Length; j++)
                {
                    // A group with no fields only skips the inner loop; such a group adds nothing
                    // to the select list.
                    if (mTypeDefinition.FieldGroups[j].Fields.Length > 0)
                    {
                        for (int k = 0; k < mTypeDefinition.FieldGroups[j].Fields.Length; k++)
                        {
                            Server.DataContracts.SelectField selectField = new Server.DataContracts.SelectField();
                            selectField.FieldID = mTypeDefinition.FieldGroups[j].Fields[k].ID;
                            selectField.SystemFieldColumnName = mTypeDefinition.FieldGroups[j].Fields[k].Name;
                            selectField.IsFieldGroupField = true;
                            selectFields.Add(selectField);
                        }
                    }
                }
                //If there are select field instances, build the select field array
                if (selectFields.Count > 0)
                {
                    // Copies the ArrayList into a typed array in the same order. For example, 3
                    // plain fields and one group of 2 fields give 5 entries: indexes 0 to 2 are
                    // plain fields and 3 to 4 are group fields.
                    Server.DataContracts.SelectField[] temp = new Server.DataContracts.SelectField[selectFields.Count];
                    for (int k = 0; k < selectFields.Count; k++)
                    {
                        temp[k] = new Server.DataContracts.SelectField();
                        temp[k] = (Server.DataContracts.SelectField)selectFields[k];
                    }
                    queryType.SelectFields = temp;
                }
            }

            //Set up the folder properties
            queryType.SearchFolderID = request.SearchFolderId;
            queryType.SearchSubFolders = request.SearchSubFolders;

            //Attach the query type 
            query.ResultTypes = new Server.DataContracts.QueryType[1];
            // The query carries exactly one result type, the one built above.
            query.ResultTypes[0] = queryType;
            query.Name = request.Name;
            query.ParentFolderID = request.ParentFolderId;

            //Save the query in the database
            query.ID = NOAL.CreateQuery(request.DatabaseId, query);

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            // The response reuses the request's own UserInfo object, so the token and the blanked
            // password below are written onto that same object.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            // Blanked after the token is set, so the reply carries the token but not the password
            // that was sent in.
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            // Wraps the server query, whose ID was just filled in from CreateQuery. DatabaseId is
            // then set on the wrapped copy from the request.
            response.NewQuery = new DataContracts.Query(query);
            response.NewQuery.DatabaseId = request.DatabaseId;

            return (response);
        }
        /// <summary>
        /// Maps the request's import description into a Server ImportInfo, sends it together with
        /// request.FileInfo to NOAL.Import, and returns the version IDs that call yields.
        /// </summary>
        public DataContracts.ImportResponse Import(DataContracts.ImportRequest request)
        {
            DataContracts.ImportResponse response = new ImportResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Build the import info to call the server
            Server.DataContracts.ImportInfo importInfo = new Server.DataContracts.ImportInfo();
            importInfo.Name = request.Import.Name;

            // Decode the ImportPageSeperation property
            importInfo.ImportPageSeperation = ConvertPageSeparationToServer(request.Import.ImportPageSeperation);

            importInfo.AddToFTNow = request.Import.AddToFTNow;
            // The test uses the request's own enum value, not the converted server value.
            // PageCount is only assigned for fixed-quantity separation; other modes leave it at
            // the ImportInfo's initial value.
            if (request.Import.ImportPageSeperation == DataContracts.ImportPageSeperation.FixedQuantitySeperated)
            {
                // Values of zero or below are raised to 1, so 0 or -3 become 1 while 4 stays 4.
                if (request.Import.PageCount <= 0)
                {
                    importInfo.PageCount = 1;
                }
                else
                {
                    importInfo.PageCount = request.Import.PageCount;
                }
            }
            importInfo.CaptureTemplateId = request.Import.CaptureTemplateId;
            importInfo.DBID = request.Import.DBID;
            importInfo.Description = request.Import.Description;
            importInfo.DestinationFolderOrInboxID = request.Import.DestinationFolderOrInboxID;
            importInfo.FieldData = request.Import.FieldData;
            importInfo.TypeID = request.Import.TypeID;

            // Decrypt password is passed from the API
            importInfo.DecryptPassword = request.Import.DecryptPassword;

            // Should blank pages be deleted
            importInfo.DeleteBlankPage = request.Import.DeleteBlankPage;

            // Should we convert it to an image after import
            importInfo.ConvertToImage = request.Import.ConvertToImage;

            //barcode seperation
            if (request.Import.ImportPageSeperation == DataContracts.ImportPageSeperation.BarcodeSeperated)
            {
                importInfo.BarcodeSeperationSettings = new Server.DataContracts.BarcodeSeperationSettings();
                // This cast converts between the two BarCodeType enums by their underlying numeric
                // value. The request's BarcodeSeperationSettings is only read in barcode mode, and
                // outside that mode the server settings are never assigned.
                importInfo.BarcodeSeperationSettings.BarCodeType = (DORLERIA.FortisBlue.Server.DataContracts.BarCodeType)request.Import.BarcodeSeperationSettings.BarCodeType;
                importInfo.BarcodeSeperationSettings.DeleteBarcodePage = request.Import.BarcodeSeperationSettings.DeleteBarcodePage;
            }

            //Attach the field group data
            if (request.Import.FieldGroupData != null)
            {
                // Builds one server FieldGroupData per request entry, in the same order, using
                // count as the write index; a null request array leaves the server field unset.
                importInfo.FieldGroupData = new Server.DataContracts.FieldGroupData[request.Import.FieldGroupData.Length];
                int count = 0;
                foreach (DataContracts.FieldGroupData item in request.Import.FieldGroupData)
                {
                    Server.DataContracts.FieldGroupData temp = new Server.DataContracts.FieldGroupData();
                    // This is a runtime cast, so a FieldData value that is not an object[][]
                    // throws InvalidCastException and aborts the import.
                    temp.FieldData = (object[][]) item.FieldData;
                    temp.Name = item.Name;
                    importInfo.FieldGroupData[count] = temp;
                    count++;
                }
            }

            //Add the image enhancement settings
            importInfo.ImageEnhancementSettings = new Server.DataContracts.ImageEnhancementSettings();
            // Both flags start false and can only be raised, so a null ImageEnhancementSettings in
            // the request means neither deskew nor despeckle is applied.
            importInfo.ImageEnhancementSettings.Deskew = false;
            importInfo.ImageEnhancementSettings.Despeckle = false;
            if (request.Import.ImageEnhancementSettings != null)
            {
                if (request.Import.ImageEnhancementSettings.Deskew)
                {
                    importInfo.ImageEnhancementSettings.Deskew = true;
                }
                if (request.Import.ImageEnhancementSettings.Despeckle)
                {
                    importInfo.ImageEnhancementSettings.Despeckle = true;
                }
            }

            //No OCR settings are passed to the server
            importInfo.OcrSettings = null;

            //Import the document
            response.VersionIDs = NOAL.Import(importInfo, request.FileInfo);

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Passes the request's database, destination folder, bytes, sequence number, original file
        /// name and source to NOAL.PutFileBits in one call, and returns the UploadID that call
        /// yields.
        /// </summary>
        public DataContracts.UploadResponse Upload(DataContracts.UploadRequest request)
        {
            DataContracts.UploadResponse response = new UploadResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Upload the file bits
            response.UploadID = NOAL.PutFileBits(request.DatabaseID, request.DestinationFolderID, request.Bytes, request.SequenceNumber, request.OriginalFilename, request.Source);

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Fetches one folder by database and folder ID and returns it wrapped in the service-level
        /// Folder contract, built by that contract's constructor from the server object.
        /// </summary>
        public DataContracts.FolderGetResponse FolderGet(DataContracts.FolderGetRequest request)
        {
            DataContracts.FolderGetResponse response = new FolderGetResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null); 
            
            //Get the folder from the server
            Server.DataContracts.Folder folder = NOAL.GetFolder(request.DatabaseID, request.FolderID);
            DataContracts.Folder returnFolder = new DataContracts.Folder(folder);

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            response.Folder = returnFolder;

            return (response);
        }
        /// <summary>
        /// Reads the annotations for the requested page range and wraps each server PageAnnotations
        /// in the service-level contract.
        /// </summary>
        public DataContracts.AnnotationsGetResponse AnnotationsGet(DataContracts.AnnotationsGetRequest request)
        {
            DataContracts.AnnotationsGetResponse response = new AnnotationsGetResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Get the annotations for this request
            Server.DataContracts.PageAnnotations[] pageAnnotations = NOAL.GetAnnotations(request.DatabaseId, request.DocumentId, request.StartPage, request.EndPage);
            // The response array has the same length and order as the server result, with count as
            // the write index, so an empty server array yields an empty response array.
            DataContracts.PageAnnotations[] returnPageAnnotations = new DataContracts.PageAnnotations[pageAnnotations.Length];
            int count = 0;
            foreach (Server.DataContracts.PageAnnotations item in pageAnnotations)
            {
                returnPageAnnotations[count] = new DataContracts.PageAnnotations(item);
                count++;
            }

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.PageAnnotations = returnPageAnnotations;
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Makes the same GetAnnotations call as AnnotationsGet but wraps each page in
        /// PageAnnotationsFull. Apart from that wrapper type, the two operations are identical.
        /// </summary>
        public DataContracts.AnnotationsInfoGetResponse AnnotationsInfoGet(DataContracts.AnnotationsInfoGetRequest request)
        {
            DataContracts.AnnotationsInfoGetResponse response = new AnnotationsInfoGetResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Get the annotations for this request
            Server.DataContracts.PageAnnotations[] pageAnnotations = NOAL.GetAnnotations(request.DatabaseId, request.DocumentId, request.StartPage, request.EndPage);
            DataContracts.PageAnnotationsFull[] returnPageAnnotations = new DataContracts.PageAnnotationsFull[pageAnnotations.Length];
            int count = 0;
            foreach (Server.DataContracts.PageAnnotations item in pageAnnotations)
            {
                returnPageAnnotations[count] = new DataContracts.PageAnnotationsFull(item);
                count++;
            }

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.PageAnnotations = returnPageAnnotations;
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Copies each page's annotations into server objects, optionally converts the redactions,
        /// sends both to NOAL.SetAnnotations, and returns the pages that call gives back in the
        /// service contract form.
        /// </summary>
        public DataContracts.AnnotationsUpdateResponse AnnotationsUpdate(DataContracts.AnnotationsUpdateRequest request)
        {
            DataContracts.AnnotationsUpdateResponse response = new AnnotationsUpdateResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Copy the annotations of this request into server annotations
            Server.DataContracts.PageAnnotations[] pageAnnotations = new Server.DataContracts.PageAnnotations[request.PageAnnotations.Length];
            int count = 0;
            foreach (DataContracts.PageAnnotations item in request.PageAnnotations)
            {
                pageAnnotations[count] = new Server.DataContracts.PageAnnotations();
                pageAnnotations[count].Page = item.Page;
                pageAnnotations[count].Annotations = new Server.DataContracts.Annotation[item.Annotations.Length];
                // count2 indexes annotations within the current page and restarts at zero for each
                // page. Only Data, ID and Timestamp are carried over for each annotation.
                int count2 = 0;
                foreach (DataContracts.Annotation item2 in item.Annotations)
                {
                    pageAnnotations[count].Annotations[count2] = new Server.DataContracts.Annotation();
                    pageAnnotations[count].Annotations[count2].Data = item2.Data;
                    pageAnnotations[count].Annotations[count2].ID = item2.ID;
                    pageAnnotations[count].Annotations[count2].Timestamp = item2.Timestamp;
                    count2++;
                }
                count++;
            }
            // A null Redactions array and an empty one both leave redactions null, so
            // SetAnnotations receives null in either case.
            bool hasRedactions = request.Redactions != null && request.Redactions.Length > 0;

            Server.DataContracts.PageAnnotations[] redactions = null;
            if (hasRedactions)
            {
                redactions = ConvertWCFAnnotationsToServer(request.Redactions);
            }

            
            //Update the annotations
            Server.DataContracts.PageAnnotations[] returnPageAnnotations = NOAL.SetAnnotations(request.DatabaseID, request.DocumentID, pageAnnotations, redactions);
            // Reuses count, reset to zero, to fill the response in the order SetAnnotations
            // returned.
            DataContracts.PageAnnotations[] wcfReturn = new DataContracts.PageAnnotations[returnPageAnnotations.Length];
            count = 0;
            foreach (Server.DataContracts.PageAnnotations item in returnPageAnnotations)
            {
                wcfReturn[count] = new DataContracts.PageAnnotations(item);
                count++;
            }

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.PageAnnotations = wcfReturn;
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Forwards the version, angle to add and page number to one NOAL.DocumentRotatePage call.
        /// The response carries only the status and the user info.
        /// </summary>
        public DataContracts.RotateDocumentPageResponse DocumentRotatePage(RotateDocumentPageRequest request)
        {
            DataContracts.RotateDocumentPageResponse response = new RotateDocumentPageResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Call the server operation
            NOAL.DocumentRotatePage(request.DatabaseId, request.VersionId, request.AddAngle, request.PageToRotate);

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Makes one NOAL.DocumentRotatePage call per PageItems entry, in array order, all on the
        /// same version. If a call throws, the loop stops after the earlier calls have already been
        /// made, and no response is built. An empty PageItems array makes no calls and still
        /// reports success.
        /// </summary>
        public DataContracts.RotateDocumentPageResponse DocumentRotateBatchPages(RotateDocumentBatchPagesRequest request)
        {
            DataContracts.RotateDocumentPageResponse response = new RotateDocumentPageResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Call the server operation
            for (int i = 0; i < request.PageItems.Length; i++)
            {
                // Each item carries its own angle and page, so pages in one batch can be turned by
                // different amounts.
                NOAL.DocumentRotatePage(request.DatabaseId, request.VersionId, request.PageItems[i].AddAngle, request.PageItems[i].PageToRotate);
            }

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Unlike the batch rotation, the whole PageItems array is handed to NOAL in a single call.
        /// </summary>
        public DataContracts.ImageEnhanceDocumentPageResponse DocumentImageEnhancePages(ImageEnhanceDocumentPageRequest request)
        {
            DataContracts.ImageEnhanceDocumentPageResponse response = new ImageEnhanceDocumentPageResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Call the server operation
            NOAL.DocumentImageEnhancePages(request.DatabaseId, request.VersionId, request.PageItems);

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return (response);
        }
        /// <summary>
        /// Asks NOAL whether the document exists in the given database and returns its answer as
        /// DocumentExists; the result code is "0" whatever that answer is.
        /// </summary>
        public DataContracts.TestDocumentExistsResponse TestDocumentExists(DataContracts.TestDocumentExistsRequest request)
        {
            DataContracts.TestDocumentExistsResponse response = new TestDocumentExistsResponse();
            DataContracts.ResultInfo resultInfo = new ResultInfo();

            //Get a reference to the server
            OAL.NOAL NOAL = new NOAL(request.UserInfo, null);

            //Call the server
            response.DocumentExists = NOAL.TestDocumentExists(request.DatabaseID, request.DocumentID);

            //Mark this as a success
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            //Mark the status in the reply content
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = NOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            return (response);
        }
	}
}
