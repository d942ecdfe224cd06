/*
 * Exposes every FB SPI web operation in two forms, a plain one and one with a JSON suffix. Both
 * forms of each pair run the same step: build a fresh FBSPIntegrationServiceOperations, hand it
 * the request, and return its response unchanged. Any exception from that call is caught in place.
 * The password is then blanked on the request's UserInfo, and a response of the matching type is
 * built around that same UserInfo and a ResultInfo from FaultingProvider.ProvidePrivirexFault. No
 * state is kept between calls.
 */
using System;
using System.Web;
using DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;

namespace DORLERIA.FortisBlue.FBSPIntegration
{
    /// <summary>
    /// Service implementation for FB SPI Web services.
    /// </summary>
    public class FBSPIntegrationService : IFBSPIntegrationService
    {

        #region Interface Implementation
        /// <summary>
        /// Returns whatever response the operations object builds for the list request. On failure
        /// the response carries the provider's ResultInfo instead of the success defaults, because
        /// the two-argument response constructor stores the given ResultInfo rather than presetting
        /// code "0".
        /// </summary>
        public FBSPListFolderGetListRespose FBSPListFolderGetList(FBSPListFolderGetListRequest request)
        {
            // The whole operation sits inside this try, so an exception raised anywhere in the
            // operations call ends in a fault response rather than propagating to the caller.
            try
            {
                // Each call creates its own operations object, so nothing is shared between
                // requests handled by this service instance.
                return new FBSPIntegrationServiceOperations().FBSPListFolderGetList(request);
            }
            catch (Exception x)
            {
                // Blanking the password must come before the fault provider and the response
                // constructor see the request, so neither the fault nor the echoed UserInfo
                // carries it. The response stores this same UserInfo reference. If request or
                // request.UserInfo is null, this line itself throws, and that exception leaves the
                // method.
                request.UserInfo.Password = "";
                // The first argument is a label naming the failing call; it goes to the provider
                // together with the exception and the now password-free request.
                return new FBSPListFolderGetListRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPListFolderGetList", x, request));
            }
        }

        /// <summary>
        /// JSON form with a body identical to FBSPListFolderGetList apart from the fault label, so
        /// any change to one path has to be repeated in the other.
        /// </summary>
        public FBSPListFolderGetListRespose FBSPListFolderGetListJSON(FBSPListFolderGetListRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPListFolderGetList(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPListFolderGetListRespose(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPListFolderGetListJSON", x, request));
            }
        }

        /// <summary>
        /// Delegates the folder types request; the response's ContentTypes array is filled by the
        /// operations object, not here.
        /// </summary>
        public FBSPFolderTypesGetResponse FBSPListFolderGetTypes(FBSPFolderTypesGetRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPListFolderGetTypes(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                // The fault label here is "FBSPFolderTypesGet" rather than the method name, so
                // anything that matches faults by label must use this text.
                return new FBSPFolderTypesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPFolderTypesGet", x, request));
            }
        }

        /// <summary>
        /// JSON form of FBSPListFolderGetTypes, sharing its operation call and differing only in
        /// the label "FBSPFolderTypesGetJSON".
        /// </summary>
        public FBSPFolderTypesGetResponse FBSPListFolderGetTypesJSON(FBSPFolderTypesGetRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPListFolderGetTypes(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPFolderTypesGetResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPFolderTypesGetJSON", x, request));
            }
        }

        /// <summary>
        /// Passes the request's folder, type name and row range through untouched; no paging or
        /// filtering happens in this method.
        /// </summary>
        public FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByType(FBSPFolderDocumentsGetListByTypeRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPFolderDocumentsGetListByType(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPFolderDocumentsGetListByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPFolderDocumentsGetListByType", x, request));
            }
        }

        /// <summary>
        /// JSON form of FBSPFolderDocumentsGetListByType; its fault label is the string as written
        /// below.
        /// </summary>
        public FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByTypeJSON(FBSPFolderDocumentsGetListByTypeRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPFolderDocumentsGetListByType(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPFolderDocumentsGetListByTypeResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPFolderDocumentsGetListByTypetJSON", x, request));
            }
        }

        /// <summary>
        /// Delegates a file fetch; the request's SpFileURL array and SharedFolder are read only by
        /// the operations object.
        /// </summary>
        public FBSPGetFileResponse FBSPGetFile(FBSPGetFileRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPGetFile(request);

            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPGetFileResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPGetFile", x, request));
            }
        }

        /// <summary>
        /// JSON form of FBSPGetFile with the same operation call and the label "FBSPGetFileJSON".
        /// </summary>
        public FBSPGetFileResponse FBSPGetFileJSON(FBSPGetFileRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPGetFile(request);

            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPGetFileResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPGetFileJSON", x, request));
            }
        }

        /// <summary>
        /// Delegates the request for all types; on failure only UserInfo and ResultInfo are set on
        /// the returned response.
        /// </summary>
        public FBSPGetAllTypesResponse FBSPGetAllTypes(FBSPGetAllTypesRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPGetAllTypes(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPGetAllTypesResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPGetAllTypes", x, request));
            }
        }

        public FBSPGetAllTypesResponse FBSPGetAllTypesJSON(FBSPGetAllTypesRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPGetAllTypes(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPGetAllTypesResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPGetAllTypesJSON", x, request));
            }
        }

        /// <summary>
        /// Delegates the URL-based document data request; the same catch-and-blank pattern as the
        /// other operations applies.
        /// </summary>
        public FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURL(FBSPGetDocumentDataByURLRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPGetDocumentDataByURL(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPGetDocumentDataByURLResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPGetDocumentDataByURL", x, request));
            }
        }

        public FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURLJSON(FBSPGetDocumentDataByURLRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPGetDocumentDataByURL(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPGetDocumentDataByURLResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPGetDocumentDataByURLJSON", x, request));
            }
        }

        /// <summary>
        /// Passes the search filters and row range through to the operations object; the
        /// ResultCount and Results of the response come from there.
        /// </summary>
        public FBSPSearchResponse FBSPSearch(FBSPSearchRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSearch(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSearchResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPSearch", x, request));
            }
        }

        public FBSPSearchResponse FBSPSearchJSON(FBSPSearchRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSearch(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSearchResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPSearchJSON", x, request));
            }
        }

        /// <summary>
        /// The fault labels for the user-map calls drop the FBSP prefix, reading
        /// "SharePointMapUsers" and "SharePointMapUsersJSON".
        /// </summary>
        public FBSPSharePointMapUsersResponse FBSPSharePointMapUsers(FBSPSharePointMapUsersRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSharePointMapUsers(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSharePointMapUsersResponse(request.UserInfo,FaultingProvider.ProvidePrivirexFault("SharePointMapUsers",x,request));
            }
        }

        public FBSPSharePointMapUsersResponse FBSPSharePointMapUsersJSON(FBSPSharePointMapUsersRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSharePointMapUsers(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSharePointMapUsersResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointMapUsersJSON", x, request));
            }
        }

        /// <summary>
        /// On failure only request.UserInfo.Password is blanked; no other field of this request is
        /// touched before it goes to the fault provider.
        /// </summary>
        public FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPassword(FBSPSharePointUpdateUserPasswordRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSharePointUpdateUserPassword(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSharePointUpdateUserPasswordResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointUpdateUserPassword", x, request));
            }
        }

        public FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPasswordJSON(FBSPSharePointUpdateUserPasswordRequest request)
        {
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSharePointUpdateUserPassword(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSharePointUpdateUserPasswordResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("SharePointUpdateUserPasswordJSON", x, request));
            }
        }

        /// <summary>
        /// Delegates the user map lookup, with the same per-call operations object and fault
        /// handling as the other methods.
        /// </summary>
        public FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMaps(FBSPSharePointGetUserMapsRequest request)
        {
            
            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSharePointGetUserMaps(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSharePointGetUserMapsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPSharePointGetUserMaps", x, request));
            }
        }

        /// <summary>
        /// JSON form of FBSPSharePointGetUserMaps, labelled "FBSPSharePointGetUserMapsJSON" on
        /// failure.
        /// </summary>
        public FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMapsJSON(FBSPSharePointGetUserMapsRequest request)
        {

            try
            {
                return new FBSPIntegrationServiceOperations().FBSPSharePointGetUserMaps(request);
            }
            catch (Exception x)
            {
                request.UserInfo.Password = "";
                return new FBSPSharePointGetUserMapsResponse(request.UserInfo, FaultingProvider.ProvidePrivirexFault("FBSPSharePointGetUserMapsJSON", x, request));
            }
        }

        #endregion
                
    }
}
