/*
 * Exposes document and type-definition operations to service clients. Each operation builds an
 * NOAL data-layer object from the caller's UserInfo, calls it, and wraps the server-side data
 * contracts in their service-side counterparts through constructors. Every operation returns
 * ResultCode "0" and the NOAL token, and there are no catch blocks apart from the multi-database
 * type lookups, so any other data-layer exception leaves the method without a response. The
 * document updates re-read the version ID returned by the update so the reply shows the stored
 * result. TypesGetDefinitionByDB returns one database's types as stored, or merges a type found in
 * several databases into one resolved definition alongside the per-database lists.
 */
using System;
using System.Collections;
using Server = DORLERIA.FortisBlue.Server;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.DataContracts;
using System.ServiceModel;
using System.Collections.Generic;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    /// <summary>
    /// Contains implementations of all operations that clients can call 
    /// </summary>
    public partial class ServiceOperations
    {
        #region Documents Service Operation Impelementations

        /// <summary>
        /// This operation retrieves the Document with the specified Document Version ID.
        /// </summary>
        /// <param name="request">The DocumentGetExRequest message that defines the Document Version to retrieve.</param>
        /// <returns>Returns the Document Version the client requested.</returns>
        public DocumentGetResponse DocumentGetEx(DocumentGetExRequest request)
        {
            DocumentGetResponse response = new DocumentGetResponse();
            ResultInfo result = new ResultInfo();

            // The NOAL instance is used for every call in this operation, and its Token after
            // those calls is what goes back to the client.
            NOAL nOAL = new NOAL(request.UserInfo);

            // Call the underlying operation implementation.
            Server.DataContracts.DocumentResults opResults = nOAL.GetDataEx(
                request.DatabaseID,
                request.VersionID);

            // The service-side wrapper is built from the server result, and the database ID from
            // the request is then set on it.
            DataContracts.DocumentResults opdata = new DataContracts.DocumentResults(opResults);
            opdata.DatabaseID = request.DatabaseID;

            // Success is reported without checking opResults; this is reached only if GetDataEx
            // returned rather than threw.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new DataContracts.UserInfo();
            // The caller's own UserInfo object replaces the one just created, gets the current
            // NOAL token, and has its password blanked so the password is not echoed back in the
            // response.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Document = opdata;

            return response;
        }

        /// <summary>
        /// This operation updates the Document provided in the request.
        /// </summary>
        /// <param name="request">The DocumentUpdateRequest message that defines the information of the Document to update.</param>
        /// <returns>The updated Document.</returns>
        public DocumentUpdateResponse DocumentUpdate(DocumentUpdateRequest request)
        {
            DocumentUpdateResponse response = new DocumentUpdateResponse();
            ResultInfo result = new ResultInfo();

            NOAL nOAL = new NOAL(request.UserInfo);
            // The client Document is converted into the server contract that UpdateDocumentFields
            // expects.
            Server.DataContracts.DocumentResults oalData = this.convertToOALDocDataForUpdate(request.Document);

            // Call the underlying operation implementation, and get the new version ID
            Guid opResults = nOAL.UpdateDocumentFields(request.DatabaseID, oalData, false, true);
            // UpdateDocumentFields returns a version ID, and that ID is read back so the response
            // holds the stored document rather than the client's copy.
            Server.DataContracts.DocumentResults docData = nOAL.GetData(request.DatabaseID, opResults);
            DataContracts.DocumentResults results = new DataContracts.DocumentResults(docData);

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Document = results;

            return response;
        }
        /// <summary>
        /// This operation updates fields, page annotations, and/or redactions for a single Docoument.
        /// </summary>
        /// <param name="request">The DocumentUpdateAllRequest message that defines the Document and related information to update.</param>
        /// <returns>The ID of the updated Document, and the IDs of any added page annotations (if present in the input).</returns>
        public DocumentUpdateAllResponse DocumentUpdateAll(DocumentUpdateAllRequest request)
        {
            DocumentUpdateAllResponse response = new DocumentUpdateAllResponse();
            ResultInfo result = new ResultInfo();

            NOAL nOAL = new NOAL(request.UserInfo);

            // First convert document data provided in the request to the appropriate data contract.
            Server.DataContracts.DocumentResults oalData = null;
            // Document is optional here; when it is null, oalData stays null and the update below
            // runs only if annotations, redactions, rotations or enhancements are present.
            if (request.Document != null)
            {
                oalData = this.convertToOALDocDataForUpdate(request.Document);
                //If Update All does not pass fields or fieldGroups, fields passed are from UpdateDocumentFields
                //This also causes the xmlData field to be null.  Need to get document passed originally and use it's fields.
                if (oalData.Fields == null && oalData.FieldGroups == null)
                {

                    // When the converted document carries neither Fields nor FieldGroups, both are
                    // copied from the stored version named by request.VersionID, so the update
                    // keeps the existing field values.
                    Server.DataContracts.DocumentResults passedInDoc = nOAL.GetData(request.DatabaseID, request.VersionID);
                    oalData.Fields = passedInDoc.Fields;
                    oalData.FieldGroups = passedInDoc.FieldGroups;

                }
                // This assumes Documents has at least one entry. A missing Fileinfo is taken from
                // the stored version through a separate GetData call, even when the field copy
                // above already read that version.
                if (oalData.Documents[0].Fileinfo == null)
                {
                    Server.DataContracts.DocumentResults doc = nOAL.GetData(request.DatabaseID, request.VersionID);
                    oalData.Documents[0].Fileinfo = doc.Documents[0].Fileinfo;
                }
            }

            // If provided in the request, next convert page annotations provided in the request to the 
            // appropriate data contract.
            Server.DataContracts.PageAnnotations[] oalPageData = null;
            // Filled only through the out parameter of UpdateDocumentAnnotationAndFields, so it
            // stays null when that update is skipped.
            Server.DataContracts.PageAnnotations[] oalPageDataFailed = null;
            Server.DataContracts.PageAnnotations[] oalRedactionData = null;

            // Empty arrays are treated the same as null, which keeps them from triggering the
            // update check further down.
            if (request.PageAnnotations != null && request.PageAnnotations.Length > 0)
            {
                oalPageData = ConvertWCFAnnotationsToServer(request.PageAnnotations);
            }
            if (request.Redactions != null && request.Redactions.Length > 0)
            {
                oalRedactionData = ConvertWCFAnnotationsToServer(request.Redactions);
            }

            // Rotations and enhancements are already in the type the update takes, so they are
            // passed through without conversion.
            DataContracts.RotateDocumentBatchPagesItem[] rotationList = null;
            if (request.PageRotations != null && request.PageRotations.Length > 0)
            {
                rotationList = request.PageRotations;
            }

            DataContracts.EnhanceDocumentPagesItem[] enhancementList = null;
            if (request.PageEnhancements != null && request.PageEnhancements.Length > 0)
            {
                enhancementList = request.PageEnhancements;
            }

            // Call the underlying operation implementation.
            Guid opResults = request.VersionID;

            // If the request carries nothing to change, opResults stays request.VersionID and the
            // operation just returns that version as it is stored.
            if ((oalData != null) || (oalPageData != null) || (oalRedactionData != null) || (rotationList != null) || (enhancementList != null))
            {

                // Returns the ID of the resulting version; annotations reported back by the update
                // come out through oalPageDataFailed.
                opResults = nOAL.UpdateDocumentAnnotationAndFields(
                    request.DatabaseID,
                    request.VersionID,
                    oalData,
                    oalPageData,
                    oalRedactionData,
                    out oalPageDataFailed,
                    rotationList,
                    enhancementList);
            }

            // The version read here is the updated one, or the requested one if no update ran.
            Server.DataContracts.DocumentResults docData = nOAL.GetData(request.DatabaseID, opResults);
            DataContracts.DocumentResults resultsData = new DataContracts.DocumentResults(docData);
           
            DataContracts.PageAnnotations[] wcfPageAnnotations = null;
            
            // The response's PageAnnotations are built only from what the update returned through
            // its out parameter, converted one by one. They stay null when the update was skipped
            // or returned none.
            if (oalPageDataFailed != null)
            {
                // The output array has the same length as the server array, and i keeps the two in
                // step.
                wcfPageAnnotations = new DataContracts.PageAnnotations[oalPageDataFailed.Length];
                int i = 0;
                foreach (Server.DataContracts.PageAnnotations pa in oalPageDataFailed)
                {
                    wcfPageAnnotations[i] = new DataContracts.PageAnnotations(pa);
                    i++;
                }
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Document = resultsData;
            response.PageAnnotations = wcfPageAnnotations;

            return response;
        }
        /// <summary>
        /// This operation updates the Document properties provided in the request.
        /// </summary>
        /// <param name="request">The DocumentPropertiesUpdateRequest message that defines the Document properties to update.</param>
        /// <returns>A success ResultCode, which causes the client to return true.</returns>
        public DocumentPropertiesUpdateResponse DocumentPropertiesUpdate(DocumentPropertiesUpdateRequest request)
        {
            DocumentPropertiesUpdateResponse response = new DocumentPropertiesUpdateResponse();
            ResultInfo result = new ResultInfo();

            NOAL nOAL = new NOAL(request.UserInfo);

            // Only the first entry of DocumentPropertiesResults.Documents is used, and its ID
            // selects the stored document to load.
            Server.DataContracts.DocumentResults docData = nOAL.GetData(request.DatabaseID, request.DocumentPropertiesResults.Documents[0].ID);
            // Name, description and the two security policy values are overwritten on the stored
            // copy. Everything else keeps its stored value when the whole record is written back
            // below.
            docData.Documents[0].Name = request.DocumentPropertiesResults.Documents[0].Name;
            docData.Documents[0].Description = request.DocumentPropertiesResults.Documents[0].Description;
            docData.Documents[0].SecurityPolicyID = request.DocumentPropertiesResults.Documents[0].SecurityPolicyID;
            docData.Documents[0].SecurityPolicyName = request.DocumentPropertiesResults.Documents[0].SecurityPolicyName;

            // The return value of UpdateDocument is not used, and this response carries no
            // document, only the result and user info.
            nOAL.UpdateDocument(request.DatabaseID, docData);
            
            // Success is reported only if GetData and UpdateDocument both returned without
            // throwing.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;

            return response;
        }

        #endregion

        #region Type Service Operation Impelementations
        /// <summary>
        /// This operation returns a list of the FortisTypes that represent the field definitions.
        /// </summary>
        /// <param name="request">The TypesGetDefinitionRequest message that defines the types to return.</param>
        /// <returns>A list of the requested types.</returns>
        public DataContracts.TypesGetDefinitionResponse TypesGetDefinition(DataContracts.TypesGetDefinitionRequest request)
        {
            DataContracts.TypesGetDefinitionResponse response = new DataContracts.TypesGetDefinitionResponse();
            DataContracts.ResultInfo result = new DataContracts.ResultInfo();

            DataContracts.FortisType[] wcfTypesList;

            // Set up access to the data layer methods
            NOAL nOAL = new NOAL(request.UserInfo);

            // Get a list of all of the available Types
            if (request.TypeIDArray == null)
            {
                // A null TypeIDArray means all types. GetAllTypes gives only summaries, so each
                // one is then loaded in full with GetType, which is one extra call per type.
                Server.DataContracts.TypeInfo[] oalTypesList = nOAL.GetAllTypes(request.DatabaseID);
                wcfTypesList = new DataContracts.FortisType[oalTypesList.Length];
                int i = 0;

                foreach (Server.DataContracts.TypeInfo oalTypeInfo in oalTypesList)
                {
                    Server.DataContracts.Type oalType = nOAL.GetType(request.DatabaseID, oalTypeInfo.ID);
                    DataContracts.FortisType wcfType = new DataContracts.FortisType(oalType);
                    wcfTypesList[i] = wcfType;
                    i++;
                }
            }
            else
            {
                // One entry per requested ID, in request order; a repeated ID gives a repeated
                // entry and an empty array gives an empty list. With no catch here, any exception
                // from GetType ends the operation.
                wcfTypesList = new DataContracts.FortisType[request.TypeIDArray.Length];
                int i = 0;
                foreach (Guid typeID in request.TypeIDArray)
                {
                    Server.DataContracts.Type oalType = nOAL.GetType(request.DatabaseID, typeID);
                    DataContracts.FortisType wcfType = new DataContracts.FortisType(oalType);
                    wcfTypesList[i] = wcfType;
                    i++;
                }
            }

            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            response.Types = wcfTypesList;

            return response;

        }

        /// <summary>
        /// This operation returns a list of the FortisTypes that represent all the field definitions, for all db provided in request.
        /// </summary>
        /// <param name="request">The TypesGetDefinitionByDBRequest message that defines the types to return.</param>
        /// <returns>A list of the requested types, by databases.</returns>
        public DataContracts.TypesGetDefinitionByDBResponse TypesGetDefinitionByDB(DataContracts.TypesGetDefinitionByDBRequest request)
        {
            DataContracts.TypesGetDefinitionByDBResponse response = new DataContracts.TypesGetDefinitionByDBResponse();
            DataContracts.ResultInfo result = new DataContracts.ResultInfo();

            // Set up access to the data layer methods
            NOAL nOAL = new NOAL(request.UserInfo);
            
            DataContracts.FortisType[] wcfTypesList;
            DataContracts.DBFortisType[] types;
            // Stays null unless at least one referenced picklist ID is found.
            DataContracts.PicklistDefinition[] pickLstDef = null;

            //Only get one DB, don't do resolution
            if (request.DatabaseIDs.Length == 1)
            {
                // The single-database branch returns each type as stored, with no merging. A
                // zero-length DatabaseIDs goes to the multi-database branch and comes back with
                // empty arrays and null picklists.
                types = new DataContracts.DBFortisType[1];

                // Get a list of all of the available Types
                if (request.TypeIDArray == null)
                {
                    // This works like TypesGetDefinition, but each type also gets its capture
                    // templates, fetched by type ID alone because GetTypeTemplates takes no
                    // database ID.
                    Server.DataContracts.TypeInfo[] oalTypesList = nOAL.GetAllTypes(request.DatabaseIDs[0]);
                    wcfTypesList = new DataContracts.FortisType[oalTypesList.Length];
                    int i = 0;

                    foreach (Server.DataContracts.TypeInfo oalTypeInfo in oalTypesList)
                    {
                        Server.DataContracts.Type oalType = nOAL.GetType(request.DatabaseIDs[0], oalTypeInfo.ID);
                        DataContracts.FortisType wcfType = new DataContracts.FortisType(oalType);
                        Server.DataContracts.CaptureTemplate[] oalTemplateList = nOAL.GetTypeTemplates(oalTypeInfo.ID);
                        // The template array matches the server list's length, with j as the
                        // shared index.
                        DataContracts.CaptureTemplate[] wcfTemplateList = new DataContracts.CaptureTemplate[oalTemplateList.Length];
                        int j = 0;
                        foreach (Server.DataContracts.CaptureTemplate oalTemplate in oalTemplateList)
                        {
                            DataContracts.CaptureTemplate wcfTemplate = new DataContracts.CaptureTemplate(oalTemplate);
                            wcfTemplateList[j] = wcfTemplate;
                            j++;
                        }
                        wcfType.CaptureTemplates = wcfTemplateList;
                        wcfTypesList[i] = wcfType;
                        i++;
                    }
                }
                else
                {

                    // Explicit IDs are loaded in request order. Unlike the multi-database branch,
                    // nothing catches a GetType failure here.
                    wcfTypesList = new DataContracts.FortisType[request.TypeIDArray.Length];
                    int i = 0;
                    foreach (Guid typeID in request.TypeIDArray)
                    {
                        Server.DataContracts.Type oalType = nOAL.GetType(request.DatabaseIDs[0], typeID);
                        DataContracts.FortisType wcfType = new DataContracts.FortisType(oalType);
                        Server.DataContracts.CaptureTemplate[] oalTemplateList = nOAL.GetTypeTemplates(typeID);
                        DataContracts.CaptureTemplate[] wcfTemplateList = new DataContracts.CaptureTemplate[oalTemplateList.Length];
                        int j = 0;
                        foreach (Server.DataContracts.CaptureTemplate oalTemplate in oalTemplateList)
                        {
                            DataContracts.CaptureTemplate wcfTemplate = new DataContracts.CaptureTemplate(oalTemplate);
                            wcfTemplateList[j] = wcfTemplate;
                            j++;
                        }
                        wcfType.CaptureTemplates = wcfTemplateList;
                        wcfTypesList[i] = wcfType;
                        i++;
                    }
                }

                // Collects distinct non-empty picklist IDs from every type's fields and from the
                // fields inside its field groups, keeping first-seen order. For example, types
                // referencing P, then P and Q, give [P, Q].
                ArrayList masterPicklistID = new ArrayList();
                for(int i=0;i<wcfTypesList.Length;i++){
                    if(wcfTypesList[i].Fields != null){
                        foreach (DataContracts.Field fld in wcfTypesList[i].Fields)
                        {
                            if (fld.PicklistID != Guid.Empty && !masterPicklistID.Contains(fld.PicklistID))
                            {
                                masterPicklistID.Add(fld.PicklistID);
                            }
                        }
                    }
                    if (wcfTypesList[i].FieldGroups != null)
                    {
                        foreach (DataContracts.FieldGroup fldgrp in wcfTypesList[i].FieldGroups)
                        {
                            for (int y = 0; y < fldgrp.Fields.Length; y++)
                            {
                                if (fldgrp.Fields[y].PicklistID != Guid.Empty && !masterPicklistID.Contains(fldgrp.Fields[y].PicklistID))
                                {
                                    masterPicklistID.Add(fldgrp.Fields[y].PicklistID);
                                }
                            }
                        }
                    }
                }
                // Each distinct picklist is fetched once, together with its items, and turned into
                // one PicklistDefinition.
                if (masterPicklistID.Count > 0)
                {
                    pickLstDef = new DataContracts.PicklistDefinition[masterPicklistID.Count];
                    int y = 0;
                    foreach (Guid plID in masterPicklistID)
                    {
                        Server.DataContracts.PicklistItem[] itemsArr;
                        // GetPicklistDefinition returns the picklist and gives its items through
                        // the out parameter.
                        Server.DataContracts.Picklist pl = nOAL.GetPicklistDefinition(plID, out itemsArr);
                        DataContracts.Picklist wcfpl = new DataContracts.Picklist(pl);
                        // The items are converted into a parallel array, with z as the shared
                        // index.
                        DataContracts.PicklistItem[] wcfplItems = new DataContracts.PicklistItem[itemsArr.Length];
                        int z = 0;
                        foreach (Server.DataContracts.PicklistItem pli in itemsArr)
                        {
                            wcfplItems[z] = new DataContracts.PicklistItem(pli);
                            z++;
                        }
                        pickLstDef[y] = new DataContracts.PicklistDefinition();
                        pickLstDef[y].PickList = wcfpl;
                        pickLstDef[y].Items = wcfplItems;
                        y++;
                    }
                }
                else
                {
                    pickLstDef = null;
                }

                // In this branch response.Types and TypesByDB[0].Types are the same array.
                types[0] = new DataContracts.DBFortisType();
                types[0].DatabaseID = request.DatabaseIDs[0];
                types[0].Types = wcfTypesList;
            } 
            else 
            { //Multi DB resolution
                //Array to hold all the DBs and their types
                types = new DataContracts.DBFortisType[request.DatabaseIDs.Length];
                // Holds each distinct type ID seen in any database, in first-seen order. It drives
                // the resolved list, so its count is the number of resolved types.
                ArrayList masterTypeList = new ArrayList();  //find all the type IDs over all the DB so we can build a resolved type


                //Get all types if no types were requested
                if(request.TypeIDArray == null){
                                    
                    // Each database gets its own entry in types, holding its unmerged definitions.
                    // GetType is not guarded here, so a failure ends the operation.
                    for (int i = 0; i < request.DatabaseIDs.Length; i++)
                    {
                        types[i] = new DataContracts.DBFortisType();
                        types[i].DatabaseID = request.DatabaseIDs[i];
                        Server.DataContracts.TypeInfo[] oalTypesList = nOAL.GetAllTypes(request.DatabaseIDs[i]);
                        types[i].Types = new DataContracts.FortisType[oalTypesList.Length];
                        for (int j = 0; j < oalTypesList.Length; j++)
                        {
                            Server.DataContracts.Type oalType = nOAL.GetType(request.DatabaseIDs[i], oalTypesList[j].ID);
                            types[i].Types[j] = new DataContracts.FortisType(oalType);
                            // An ID found in several databases is recorded once.
                            if (!masterTypeList.Contains(oalTypesList[j].ID))
                            {
                                masterTypeList.Add(oalTypesList[j].ID);
                            }
                        }
                    }
                }
                else
                {
                    // With explicit IDs, an OALSafeException from GetType means the type is absent
                    // from that database. Each per-database list then holds only the requested
                    // types that database has.
                    for (int i = 0; i < request.DatabaseIDs.Length; i++)
                    {
                        types[i] = new DataContracts.DBFortisType();
                        types[i].DatabaseID = request.DatabaseIDs[i];
                        List<DataContracts.FortisType> currList = new List<DataContracts.FortisType>();
                        //Get all types requested if they exist in the db, log the IDs into the master type list
                        for (int j = 0; j < request.TypeIDArray.Length; j++)
                        {
                            try
                            {
                                // A requested ID that no database has never enters masterTypeList,
                                // so it is missing from the resolved list. Exceptions other than
                                // OALSafeException still propagate.
                                Server.DataContracts.Type oalType = nOAL.GetType(request.DatabaseIDs[i], request.TypeIDArray[j]);
                                currList.Add(new DataContracts.FortisType(oalType));
                               
                                if (!masterTypeList.Contains(request.TypeIDArray[j]))
                                {
                                    masterTypeList.Add(request.TypeIDArray[j]);
                                }
                            }
                            catch (OALSafeException)
                            {
                                //DB is here, type is not, just ignore and move on
                            }
                           
                        }
                        types[i].Types = currList.ToArray();
                    }
                }
            
                // The resolved list has one merged FortisType per distinct type ID, in
                // masterTypeList order.
                wcfTypesList = new DataContracts.FortisType[masterTypeList.Count];
                // In this branch, picklist IDs are gathered only from the resolved top-level
                // fields, not from fields inside field groups.
                ArrayList masterPicklistID = new ArrayList();
                for (int i = 0; i < masterTypeList.Count; i++)
                {
                    // Replaced by each database that has the type, so the type's own properties
                    // come from the last such database in request order. If no database returns
                    // the type, this empty FortisType is what gets stored.
                    DataContracts.FortisType inType = new DataContracts.FortisType();
            
                    // These tables live for one type across all databases: fields are keyed by
                    // field ID and groups by group name.
                    Hashtable retFlds = new Hashtable();
                    Hashtable retGrps = new Hashtable();
                    
                    for (int j = 0; j < request.DatabaseIDs.Length; j++)
                    { 
                        //Loop through all the DBs
                        Guid currGuid = (Guid)masterTypeList[i];
                        // The type is loaded again for each database, separately from the
                        // per-database lists built above.
                        Server.DataContracts.Type oalType = null;
                        try
                        {
                             oalType = nOAL.GetType(request.DatabaseIDs[j], currGuid); //Get the type from a DB                                
                         }
                         catch (OALSafeException)
                         {
                             // The skipped database adds no fields or groups and does not replace
                             // inType.
                             continue;//DB is here, type is not, just ignore and move on
                         }
                         //Create the type from this DB
                         inType = new DataContracts.FortisType(oalType);

                         #region Field processing for resolution

                         // Merges this database's fields into retFlds, so a field present in any
                         // database appears once in the result.
                         for (int k = 0; k < oalType.Fields.Length; k++)
                         {
                             //Tick all items in a HT so they can be ordered in the output
                             
                             if (retFlds.ContainsKey(oalType.Fields[k].ID))
                             {
                                 // For a field already seen, a differing PicklistID or FormatMask
                                 // is blanked. For example, DB1 (picklist P, mask "999") then DB2
                                 // (picklist Q, mask "999") stores DB2's copy with an empty
                                 // PicklistID and mask "999". A later DB3 with P still differs
                                 // from the empty value, so the picklist stays blank.
                                 bool dirty = false;
                                 DataContracts.Field retFld = new DataContracts.Field(oalType.Fields[k]);
                                 DataContracts.Field existingFld = retFlds[oalType.Fields[k].ID] as DataContracts.Field;
                                 //The item is in there, is it the same, if not blank it out
                                 if (retFld.PicklistID != existingFld.PicklistID)
                                 {
                                     retFld.PicklistID = Guid.Empty;
                                     dirty = true;
                                 }

                                 //The formatmask can be different as well
                                 if (retFld.FormatMask != existingFld.FormatMask)
                                 {
                                     retFld.FormatMask = "";
                                     dirty = true;
                                 }

                                 if (dirty)  //update the moded field if needed
                                 {
                                     // The stored entry is replaced only on a conflict, and then
                                     // by the later database's copy; otherwise the first copy seen
                                     // is kept.
                                     retFlds[oalType.Fields[k].ID] = retFld;
                                 }
                             }
                             else
                             {
                                 // The first time a field ID appears, it is stored unchanged.
                                 DataContracts.Field retFld = new DataContracts.Field(oalType.Fields[k]);
                                 retFlds.Add(oalType.Fields[k].ID, retFld);
                             }


                         }
                         // The array is filled in the order given by the type definition and then
                         // trimmed to the fields placed. A field ID that is not in that
                         // definition is not placed in the array.
                         inType.Fields = new DataContracts.Field[retFlds.Count];
                         int cntr = 0;
                         // The type definition is fetched by type ID alone, and its field order
                         // sets the output order.
                         Server.DataContracts.TypeDefinition typDef = nOAL.GetTypeDefinition(currGuid);
                         // This runs inside the database loop, so inType.Fields is rebuilt on
                         // every pass from the fields gathered so far. The final pass holds fields
                         // from every database that has the type.
                         foreach (Server.DataContracts.FieldDefinition f in typDef.Fields) {

                             //Sort the fields before retuning!
                             DataContracts.Field retFld = retFlds[f.ID] as DataContracts.Field;

                             if (retFld != null)
                             {
                                 inType.Fields[cntr] = retFld;

                                 // IDs are added on every pass and never removed, so a picklist
                                 // collected in an earlier pass stays in the list even if a later
                                 // database blanks that field's PicklistID.
                                 if (inType.Fields[cntr].PicklistID != Guid.Empty && !masterPicklistID.Contains(inType.Fields[cntr].PicklistID))
                                 {
                                     masterPicklistID.Add(inType.Fields[cntr].PicklistID);
                                 }
                                 cntr++;
                             }
                         }
                         DataContracts.Field[] placedFlds = inType.Fields;
                         Array.Resize(ref placedFlds, cntr);
                         inType.Fields = placedFlds;
                         #endregion

                         #region FieldGroup processing for resolution

                         //Process field groups if we find one with the same name then ignore it.
                         for (int k = 0; k < oalType.FieldGroups.Length; k++)
                         {
                             // Groups are matched by name, and the first database's group with a
                             // given name is kept whole; later groups with that name are not
                             // merged into it.
                             if (!retGrps.ContainsKey(oalType.FieldGroups[k].Name))
                             {
                                 DataContracts.FieldGroup retGrp = new DataContracts.FieldGroup(oalType.FieldGroups[k]);
                                 retGrps.Add(oalType.FieldGroups[k].Name, retGrp);
                             }
                         }
                         // Groups are rebuilt on each pass in the order of the type definition's
                         // group names, then trimmed to the groups placed.
                         inType.FieldGroups = new DataContracts.FieldGroup[retGrps.Count];
                         cntr = 0;
                         //Again sort and retrun the strored field groups!
                         foreach (Server.DataContracts.FieldGroupDefinition fg in typDef.FieldGroups)
                         {
                             // A missing name gives null, so definition groups that no database
                             // supplied are skipped.
                             DataContracts.FieldGroup retFldGrp = retGrps[fg.Name] as DataContracts.FieldGroup;

                             if (retFldGrp != null)
                             {
                                 inType.FieldGroups[cntr] = retFldGrp;
                                 cntr++;
                             }
                         }
                         DataContracts.FieldGroup[] placedGrps = inType.FieldGroups;
                         Array.Resize(ref placedGrps, cntr);
                         inType.FieldGroups = placedGrps;
                         #endregion

                        // Templates are fetched by type ID only, so each pass gets the same list
                        // and sets it on that pass's new inType.
                        Server.DataContracts.CaptureTemplate[] oalTemplateList = nOAL.GetTypeTemplates(currGuid);
                        DataContracts.CaptureTemplate[] wcfTemplateList = new DataContracts.CaptureTemplate[oalTemplateList.Length];
                        int templateIndex = 0;
                        foreach (Server.DataContracts.CaptureTemplate oalTemplate in oalTemplateList)
                        {
                            DataContracts.CaptureTemplate wcfTemplate = new DataContracts.CaptureTemplate(oalTemplate);
                            wcfTemplateList[templateIndex] = wcfTemplate;
                            templateIndex++;
                        }
                        inType.CaptureTemplates = wcfTemplateList;
                    }
                    

                    // What is stored is the FortisType from the last database pass, carrying the
                    // fields and groups gathered across all databases.
                    wcfTypesList[i] = inType;

                }

                #region Get picklists for resolution

                // Each distinct picklist gathered from the resolved fields is fetched once, in the
                // same way as in the single-database branch.
                if (masterPicklistID.Count > 0)
                {
                    pickLstDef = new DataContracts.PicklistDefinition[masterPicklistID.Count];
                    int y = 0;
                    foreach (Guid plID in masterPicklistID)
                    {
                        Server.DataContracts.PicklistItem[] itemsArr;
                        Server.DataContracts.Picklist pl = nOAL.GetPicklistDefinition(plID, out itemsArr);
                        DataContracts.Picklist wcfpl = new DataContracts.Picklist(pl);
                        DataContracts.PicklistItem[] wcfplItems = new DataContracts.PicklistItem[itemsArr.Length];
                        int z = 0;
                        foreach (Server.DataContracts.PicklistItem pli in itemsArr)
                        {
                            wcfplItems[z] = new DataContracts.PicklistItem(pli);
                            z++;
                        }
                        pickLstDef[y] = new DataContracts.PicklistDefinition();
                        pickLstDef[y].PickList = wcfpl;
                        pickLstDef[y].Items = wcfplItems;
                        y++;
                    }
                }
                else
                {
                    pickLstDef = null;
                }
                #endregion
                
            }

            // Reached only if no call above threw, apart from the OALSafeException cases caught in
            // the multi-database branch.
            result.ResultCode = "0";
            result.ResultDetail = "Success";
            result.ResultMessage = "Success";
            response.UserInfo = new DataContracts.UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = nOAL.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = result;
            // With several databases, Types holds the merged definitions and TypesByDB holds each
            // database's unmerged definitions; with one database both refer to the same array.
            response.Types = wcfTypesList;
            response.TypesByDB = types;
            response.PicklistDefinitions = pickLstDef;

            return response;

        }
        #endregion
    }
}
