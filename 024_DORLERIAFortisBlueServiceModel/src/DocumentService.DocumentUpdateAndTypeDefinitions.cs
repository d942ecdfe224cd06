/*
 * Exposes document get, update, delete and purge operations, type and picklist definitions,
 * database folder and type lists, and SharePoint folder and mapping lookups as thin WCF wrappers.
 * Each wrapper builds a new ServiceOperations instance and returns that call's result unchanged.
 * Apart from DocumentGetJSON, the methods come in pairs: a plain and a JSON-suffixed entry point
 * call the same ServiceOperations member and differ only in the label given to the fault provider.
 * When the delegated call throws, the wrapper clears request.UserInfo.Password and returns its own
 * response type, built from that UserInfo and a fault from FaultingProvider.ProvidePrivirexFault.
 * The wrappers read no fields, so this code carries no state from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;

using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using DORLERIA.FortisBlue.ServiceModel.Description;

namespace DORLERIA.FortisBlue.ServiceModel
{
    /// <summary>
    /// Service WCF under ServiceModel context for Operations
    /// </summary>
    public partial class DocumentService : IDocumentService
    {
        /// <summary>
        /// Get Document based on Request Parameters
        /// </summary>
        /// <param name="request">Document Request Input Parameters </param>
        /// <returns></returns>
        public DocumentGetResponse DocumentGetJSON(DocumentGetRequest request)
        {
            // Anything thrown inside this try, including by the ServiceOperations constructor, is
            // caught below. The caller therefore gets a DocumentGetResponse carrying a fault
            // rather than the original exception.
            try
            {
                // A fresh ServiceOperations is created for this one request, and its DocumentGet
                // result passes straight through without any post-processing here.
                return new ServiceOperations().DocumentGet(request);
            }
            catch (Exception e)
            {
                // The password is blanked before UserInfo reaches the fault provider or the
                // response constructor, so both see an empty password. This changes the caller's
                // request object in place. The line dereferences request and request.UserInfo, so
                // it needs both to be non-null.
                request.UserInfo.Password = "";
                // The first argument is the label that tells ProvidePrivirexFault which operation
                // failed. The exception and the whole request go with it, and the response carries
                // the password-cleared UserInfo back beside the fault.
                return new DocumentGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetJSON", e, request));
            }
        }

        /// <summary>
        /// Get Document Based on Extended Request Parameters
        /// </summary>
        /// <param name="request">DocumentExRequest Input Parameters</param>
        /// <returns></returns>
        public DocumentGetResponse DocumentGetEx(DocumentGetExRequest request)
        {
            // This method takes the extended DocumentGetExRequest but returns the same
            // DocumentGetResponse type as DocumentGetJSON, so clients read both kinds of result in
            // the same way.
            try
            {
                // The call goes to ServiceOperations.DocumentGetEx, the member that
                // DocumentGetExJSON also uses.
                return new ServiceOperations().DocumentGetEx(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The label "DocumentGetEx" is the only thing that separates a failure here from
                // one in DocumentGetExJSON, which runs the identical operation.
                return new DocumentGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetEx", e, request));
            }
        }

        /// <summary>
        /// Get Document Based on Extended Request Parameters
        /// </summary>
        /// <param name="request">DocumentExRequest Input Parameters</param>
        /// <returns></returns>
        public DocumentGetResponse DocumentGetExJSON(DocumentGetExRequest request)
        {
            try
            {
                // This is the same delegation as DocumentGetEx. Only the fault label in the catch
                // below differs.
                return new ServiceOperations().DocumentGetEx(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DocumentGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetExJSON", e, request));
            }
        }


        /// <summary>
        /// Update Document Content with new version
        /// </summary>
        /// <param name="request">UpdateDocument Request containing document content to update it and Document properties to get document</param>
        /// <returns></returns>
        public DocumentUpdateResponse DocumentUpdate(DocumentUpdateRequest request)
        {
            try
            {
                // Content updates are handed to ServiceOperations.DocumentUpdate, and a
                // DocumentUpdateResponse comes back both on success and, through the catch, on
                // failure.
                return new ServiceOperations().DocumentUpdate(request);
            }
            catch (Exception e)
            {
                // The password is cleared before the fault is built, so the request passed to
                // ProvidePrivirexFault still holds its document content but has an empty password.
                request.UserInfo.Password = "";
                return new DocumentUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentUpdate", e, request));
            }
        }

        /// <summary>
        /// Update Document Latest  Version
        /// </summary>
        /// <param name="request">UpdateDocument Request containing document content to update it and Document properties to get the document</param>
        /// <returns></returns>
        public DocumentUpdateResponse DocumentUpdateJSON(DocumentUpdateRequest request)
        {
            try
            {
                // DocumentUpdateJSON runs the same ServiceOperations.DocumentUpdate as
                // DocumentUpdate, even though its summary speaks of the latest version.
                return new ServiceOperations().DocumentUpdate(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The label "DocumentUpdateJSON" marks faults that come through this entry point.
                return new DocumentUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentUpdateJSON", e, request));
            }
        }

        /// <summary>
        /// Update All Document Version
        /// </summary>
        /// <param name="request">UpdateDocument Request containing ALL document versions content </param>
        /// <returns></returns>
        public DocumentUpdateAllResponse DocumentUpdateAll(DocumentUpdateAllRequest request)
        {
            try
            {
                // Updating every version goes to ServiceOperations.DocumentUpdateAll and uses its
                // own DocumentUpdateAllResponse type rather than DocumentUpdateResponse.
                return new ServiceOperations().DocumentUpdateAll(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The fault response must be a DocumentUpdateAllResponse so that its type matches
                // the successful return of this method.
                return new DocumentUpdateAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentUpdateAll", e, request));
            }
        }

        /// <summary>
        /// Update All Document Versions
        /// </summary>
        /// <param name="request">UpdateDocument Request containing ALL document versions content </param>
        /// <returns></returns>
        public DocumentUpdateAllResponse DocumentUpdateAllJSON(DocumentUpdateAllRequest request)
        {
            try
            {
                // This is the same DocumentUpdateAll delegation as the plain method; only the
                // label differs.
                return new ServiceOperations().DocumentUpdateAll(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DocumentUpdateAllResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentUpdateAllJSON", e, request));
            }
        }

        /// <summary>
        /// Update Document properties
        /// </summary>
        /// <param name="request">Update Propeties Request containing Document content </param>
        /// <returns></returns>
        public DocumentPropertiesUpdateResponse DocumentPropertiesUpdate(DocumentPropertiesUpdateRequest request)
        {
            try
            {
                // A properties-only update goes to ServiceOperations.DocumentPropertiesUpdate,
                // separate from the content updates above.
                return new ServiceOperations().DocumentPropertiesUpdate(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // On failure the response is a DocumentPropertiesUpdateResponse, built from the
                // cleared UserInfo and a fault labelled "DocumentPropertiesUpdate".
                return new DocumentPropertiesUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentPropertiesUpdate", e, request));
            }
        }

        /// <summary>
        /// Update Document Properties
        /// </summary>
        /// <param name="request">Update Propeties Request containing Document content </param>
        /// <returns></returns>
        public DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSON(DocumentPropertiesUpdateRequest request)
        {
            try
            {
                // This is the JSON twin of DocumentPropertiesUpdate and calls the same
                // ServiceOperations member.
                return new ServiceOperations().DocumentPropertiesUpdate(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DocumentPropertiesUpdateResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentPropertiesUpdateJSON", e, request));
            }
        }

        /// <summary>
        /// Delete Document
        /// </summary>
        /// <param name="request">Delete Document Request containing Document content </param>
        /// <returns></returns>
        public DocumentDeleteResponse DocumentDelete(DocumentDeleteRequest request)
        {
            try
            {
                // Deletion is handed to ServiceOperations.DocumentDelete, and whatever that member
                // returns reaches the caller unchanged.
                return new ServiceOperations().DocumentDelete(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The fault label "DocumentDelete" together with the exception and the request
                // lets the fault provider report which delete failed.
                return new DocumentDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentDelete", e, request));
            }
        }

        /// <summary>
        /// Delete Document
        /// </summary>
        /// <param name="request">Delete Document Request containing Document content </param>
        /// <returns></returns>
        public DocumentDeleteResponse DocumentDeleteJSON(DocumentDeleteRequest request)
        {
            try
            {
                // This is the JSON delete entry point. It shares the request, response and
                // operation with DocumentDelete.
                return new ServiceOperations().DocumentDelete(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DocumentDeleteResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentDeleteJSON", e, request));
            }
        }

        /// <summary>
        /// Purge Document
        /// </summary>
        /// <param name="request">Purge Document Request containing Document content </param>
        /// <returns></returns>
        public DocumentPurgeResponse DocumentPurge(DocumentPurgeRequest request)
        {
            try
            {
                // A single-document purge goes to ServiceOperations.DocumentPurge, which is a
                // separate operation from DocumentDelete above.
                return new ServiceOperations().DocumentPurge(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The DocumentPurgeResponse built here carries the fault in place of a purge
                // result.
                return new DocumentPurgeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentPurge", e, request));
            }
        }

        /// <summary>
        /// Purge Document
        /// </summary>
        /// <param name="request">Purge Document Request containing Document content </param>
        /// <returns></returns>
        public DocumentPurgeResponse DocumentPurgeJSON(DocumentPurgeRequest request)
        {
            try
            {
                // This is the JSON twin of DocumentPurge and delegates to the same member.
                return new ServiceOperations().DocumentPurge(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DocumentPurgeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentPurgeJSON", e, request));
            }
        }





        /// <summary>
        /// Purge Documents Based On Request Parameters
        /// </summary>
        /// <param name="request">Purge Document Request containing Document content</param>
        /// <returns></returns>
        public DatabasePurgeDocumentsResponse DatabasePurgeDocuments(DatabasePurgeDocumentsRequest request)
        {
            try
            {
                // A bulk purge driven by the request parameters goes to
                // ServiceOperations.DatabasePurgeDocuments rather than to the single-document
                // DocumentPurge.
                return new ServiceOperations().DatabasePurgeDocuments(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The label "DatabasePurgeDocuments" keeps bulk-purge faults apart from
                // single-document purge faults.
                return new DatabasePurgeDocumentsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabasePurgeDocuments", e, request));
            }
        }


        /// <summary>
        /// Purge Documents Based On Request Parameters
        /// </summary>
        /// <param name="request">Purge Document Request containing Document content</param>
        /// <returns></returns>
        public DatabasePurgeDocumentsResponse DatabasePurgeDocumentsJSON(DatabasePurgeDocumentsRequest request)
        {
            try
            {
                // The JSON bulk purge runs the same DatabasePurgeDocuments operation.
                return new ServiceOperations().DatabasePurgeDocuments(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DatabasePurgeDocumentsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabasePurgeDocumentsJSON", e, request));
            }
        }




        /// <summary>
        /// Get Types Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public TypesGetDefinitionResponse TypesGetDefinition(TypesGetDefinitionRequest request)
        {
            try
            {
                // Type definitions come from ServiceOperations.TypesGetDefinition, and the result
                // is returned without changes.
                return new ServiceOperations().TypesGetDefinition(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // On failure the caller gets a TypesGetDefinitionResponse that holds the fault and
                // the password-cleared UserInfo.
                return new TypesGetDefinitionResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TypesGetDefinition", e, request));
            }
        }

        /// <summary>
        /// Get Types Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public TypesGetDefinitionResponse TypesGetDefinitionJSON(TypesGetDefinitionRequest request)
        {
            try
            {
                // This is the JSON twin of TypesGetDefinition; only the fault label below differs.
                return new ServiceOperations().TypesGetDefinition(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new TypesGetDefinitionResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TypesGetDefinitionJSON", e, request));
            }
        }


        /// <summary>
        /// Get Types Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public TypesGetDefinitionByDBResponse TypesGetDefinitionByDB(TypesGetDefinitionByDBRequest request)
        {
            try
            {
                // The ByDB variant has its own request and response types and calls
                // ServiceOperations.TypesGetDefinitionByDB rather than TypesGetDefinition.
                return new ServiceOperations().TypesGetDefinitionByDB(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The fault is wrapped in TypesGetDefinitionByDBResponse, matching this method's
                // return type and not TypesGetDefinitionResponse.
                return new TypesGetDefinitionByDBResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TypesGetDefinitionByDB", e, request));
            }
        }

        /// <summary>
        /// Get Types Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public TypesGetDefinitionByDBResponse TypesGetDefinitionByDBJSON(TypesGetDefinitionByDBRequest request)
        {
            try
            {
                // This JSON entry point runs the same TypesGetDefinitionByDB operation.
                return new ServiceOperations().TypesGetDefinitionByDB(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new TypesGetDefinitionByDBResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TypesGetDefinitionByDBJSON", e, request));
            }
        }


        /// <summary>
        /// Get Types Picklist Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public TypesPicklistGetDefinitionResponse TypesPicklistGetDefinition(TypesPicklistGetDefinitionRequest request)
        {
            try
            {
                // Picklist definitions come from ServiceOperations.TypesPicklistGetDefinition.
                return new ServiceOperations().TypesPicklistGetDefinition(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The label "TypesPicklistGetDefinition" goes to ProvidePrivirexFault together
                // with the exception and the request.
                return new TypesPicklistGetDefinitionResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TypesPicklistGetDefinition", e, request));
            }
        }

        /// <summary>
        /// Get Types Picklist Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public TypesPicklistGetDefinitionResponse TypesPicklistGetDefinitionJSON(TypesPicklistGetDefinitionRequest request)
        {
            try
            {
                // This is the JSON twin of TypesPicklistGetDefinition with the same delegation.
                return new ServiceOperations().TypesPicklistGetDefinition(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new TypesPicklistGetDefinitionResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("TypesPicklistGetDefinitionJSON", e, request));
            }
        }


        /// <summary>
        /// Get Database Folder Tree List
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DatabaseGetListRespond DatabaseFolderTreeGetList(DatabaseGetListRequest request)
        {
            try
            {
                // The folder tree list comes from ServiceOperations.DatabaseFolderTreeGetList. It
                // uses the DatabaseGetListRequest and DatabaseGetListRespond types that
                // DatabasesTypesGetList also uses.
                return new ServiceOperations().DatabaseFolderTreeGetList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // Because the response type is shared with DatabasesTypesGetList, the label
                // "DatabaseFolderTreeGetList" is what shows which of the two operations failed.
                return new DatabaseGetListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseFolderTreeGetList", e, request));
            }
        }

        /// <summary>
        /// Get Database Folder Tree List
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DatabaseGetListRespond DatabaseFolderTreeGetListJSON(DatabaseGetListRequest request)
        {
            try
            {
                // This JSON folder tree entry point runs the same ServiceOperations member as
                // DatabaseFolderTreeGetList.
                return new ServiceOperations().DatabaseFolderTreeGetList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DatabaseGetListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabaseFolderTreeGetListJSON", e, request));
            }
        }


        /// <summary>
        /// Get Databases Types Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DatabaseGetListRespond DatabasesTypesGetList(DatabaseGetListRequest request)
        {
            try
            {
                // This method takes the same request and response types as the folder tree methods
                // above but calls a different member, ServiceOperations.DatabasesTypesGetList.
                return new ServiceOperations().DatabasesTypesGetList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The label "DatabasesTypesGetList" separates this failure from a folder tree
                // failure that carries the same response type.
                return new DatabaseGetListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabasesTypesGetList", e, request));
            }
        }
        /// <summary>
        /// Get Databases Types Definition
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DatabaseGetListRespond DatabasesTypesGetListJSON(DatabaseGetListRequest request)
        {
            try
            {
                // This is the JSON twin of DatabasesTypesGetList.
                return new ServiceOperations().DatabasesTypesGetList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DatabaseGetListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DatabasesTypesGetListJSON", e, request));
            }
        }    


        /// <summary>
        /// Get SharePoint Folder Types
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesList(DocumentGetSharePointFolderTypesListRequest request)
        {
            try
            {
                // SharePoint folder types come from
                // ServiceOperations.DocumentGetSharePointFolderTypesList.
                return new ServiceOperations().DocumentGetSharePointFolderTypesList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The fault response is a DocumentGetSharePointFolderTypesListRespond, carrying
                // the cleared UserInfo.
                return new DocumentGetSharePointFolderTypesListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetSharePointFolderTypesList", e, request));
            }
        }

        /// <summary>
        /// Get SharePoint Folder Types
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesListJSON(DocumentGetSharePointFolderTypesListRequest request)
        {
            try
            {
                // This JSON entry point runs the same SharePoint folder types operation.
                return new ServiceOperations().DocumentGetSharePointFolderTypesList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DocumentGetSharePointFolderTypesListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetSharePointFolderTypesListJSON", e, request));
            }
        }


        /// <summary>
        /// Get SharePoint List 
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public SharePointTypesListGetRespond SharePointTypesListGet(SharePointTypesListGetRequest request)
        {
            try
            {
                // The service member here is named GetSharePointTypesList, with the verb first,
                // unlike the wrapper method's name.
                return new ServiceOperations().GetSharePointTypesList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The label "SharePointTypesListGet" follows the wrapper's name, not the
                // ServiceOperations member's name.
                return new SharePointTypesListGetRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointTypesListGet", e, request));
            }
        }


        /// <summary>
        /// Get SharePoint list for Dropdown Menu
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public SharePointTypesListGetRespond SharePointTypesListGetJSON(SharePointTypesListGetRequest request)
        {
            try
            {
                // This JSON entry point also calls GetSharePointTypesList; its summary says the
                // result feeds a dropdown, but the call is the same as in SharePointTypesListGet.
                return new ServiceOperations().GetSharePointTypesList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new SharePointTypesListGetRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointTypesListGetJSON", e, request));
            }
        }





        /// <summary>
        /// This method returns the SharePoint-to-FortisBlue mapping from
        /// ServiceOperations.SharePointToFortisBlueMappingGet and handles failures the same way as
        /// the documented wrappers.
        /// </summary>
        public SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGet(SharePointToFortisBlueMappingGetRequest request)
        {
            try
            {
                return new ServiceOperations().SharePointToFortisBlueMappingGet(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The fault response has the type SharePointToFortisBlueMappingGetResponse and the
                // label "SharePointToFortisBlueMappingGet".
                return new SharePointToFortisBlueMappingGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointToFortisBlueMappingGet", e, request));
            }
        }


        /// <summary>
        /// This is the JSON twin of SharePointToFortisBlueMappingGet. It runs the same delegation
        /// and differs only in its fault label.
        /// </summary>
        public SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGetJSON(SharePointToFortisBlueMappingGetRequest request)
        {
            try
            {
                
                return new ServiceOperations().SharePointToFortisBlueMappingGet(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new SharePointToFortisBlueMappingGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointToFortisBlueMappingGetJSON", e, request));
            }
        }


        /// <summary>
        /// This method returns the reverse mapping, FortisBlue to SharePoint, through
        /// ServiceOperations.FortisBlueToSharePointMappingGet.
        /// </summary>
        public FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGet(FortisBlueToSharePointMappingGetRequest request)
        {
            try
            {
                return new ServiceOperations().FortisBlueToSharePointMappingGet(request);

            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The reverse mapping failure is wrapped in
                // FortisBlueToSharePointMappingGetResponse with its own label, so the two mapping
                // directions can be told apart.
                return new FortisBlueToSharePointMappingGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FortisBlueToSharePointMappingGet", e, request));
            }
        }

        /// <summary>
        /// This JSON twin of the reverse mapping calls the same ServiceOperations member.
        /// </summary>
        public FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGetJSON(FortisBlueToSharePointMappingGetRequest request)
        {
            try
            {
                return new ServiceOperations().FortisBlueToSharePointMappingGet(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new FortisBlueToSharePointMappingGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FortisBlueToSharePointMappingGetJSON", e, request));
            }
        }


        /// <summary>
        /// Get SharePoint Folder List By Type
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByType(DocumentGetSharePointFolderListByTypeRequest request)
        {
            try
            {
                // SharePoint folders of one type come from
                // ServiceOperations.DocumentGetSharePointFolderListByType.
                return new ServiceOperations().DocumentGetSharePointFolderListByType(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The response type here is DocumentGetSharePointFolderListByTypeRespond, which is
                // distinct from the folder types list response above.
                return new DocumentGetSharePointFolderListByTypeRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetSharePointFolderListByType", e, request));
            }
        }

        /// <summary>
        /// Get SharePoint Folder List By Type
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByTypeJSON(DocumentGetSharePointFolderListByTypeRequest request)
        {
            try
            {
                // This JSON entry point runs the same list-by-type operation.
                return new ServiceOperations().DocumentGetSharePointFolderListByType(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The literal label in this call is the value ProvidePrivirexFault receives for
                // this entry point, so search for that exact string when tracing its faults.
                return new DocumentGetSharePointFolderListByTypeRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetSharePointFolderListByTypeeJSON", e, request));
            }
        }



        /// <summary>
        /// Get Folder or Inbox Types
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesList(DocumentGetFolderOrInboxTypesListRequest request)
        {
            try
            {
                // Folder or inbox types come from
                // ServiceOperations.DocumentGetFolderOrInboxTypesList.
                return new ServiceOperations().DocumentGetFolderOrInboxTypesList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The DocumentGetFolderOrInboxTypesListRespond carries the fault with the
                // password-cleared UserInfo.
                return new DocumentGetFolderOrInboxTypesListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetFolderOrInboxTypesList", e, request));
            }
        }

        /// <summary>
        /// Get Folder or Inbox Types
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesListJSON(DocumentGetFolderOrInboxTypesListRequest request)
        {
            try
            {
                // This is the JSON twin of DocumentGetFolderOrInboxTypesList.
                return new ServiceOperations().DocumentGetFolderOrInboxTypesList(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                return new DocumentGetFolderOrInboxTypesListRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetFolderOrInboxTypesListJSON", e, request));
            }
        }


        /// <summary>
        /// Get Folder or Inbox List By Type
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByType(DocumentGetFolderOrInboxListByTypeRequest request)
        {
            try
            {
                // Folders or inboxes of a given type come from
                // ServiceOperations.DocumentGetFolderOrInboxListByType.
                return new ServiceOperations().DocumentGetFolderOrInboxListByType(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // The label "DocumentGetFolderOrInboxListByType" identifies this operation to the
                // fault provider.
                return new DocumentGetFolderOrInboxListByTypeRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetFolderOrInboxListByType", e, request));
            }
        }

        /// <summary>
        /// Get Folder or Inbox List By Type
        /// </summary>
        /// <param name="request">Request Input Parameters</param>
        /// <returns></returns>
        public DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByTypeJSON(DocumentGetFolderOrInboxListByTypeRequest request)
        {
            try
            {
                // This JSON entry point calls the same folder-or-inbox list-by-type operation.
                return new ServiceOperations().DocumentGetFolderOrInboxListByType(request);
            }
            catch (Exception e)
            {
                request.UserInfo.Password = "";
                // Here too the password is already blank when the request and UserInfo reach the
                // fault provider and the response.
                return new DocumentGetFolderOrInboxListByTypeRespond(request.UserInfo, FaultingProvider.ProvidePrivirexFault("DocumentGetFolderOrInboxListByTypeJSON", e, request));
            }
        }



 
    }
}
