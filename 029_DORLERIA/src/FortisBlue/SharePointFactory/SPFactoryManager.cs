/*
 * Wraps SharePoint access behind static methods that each call LicenseManager.HasSharePoint before
 * doing anything else. Five of them fill a request with the user name and site, send it to a
 * remote FBSPProxy service through a new client built from ProxyHelper.GetBinding, and turn the
 * reply's ResultCode into either the payload or an exception. The other three talk to the site
 * directly through the SharePoint client object model, using a NetworkCredential built from a user
 * name that may carry a domain. FBSPGetFile also copies downloaded files into an upload folder
 * read from configuration. A public static field holds one instance, created while the type is
 * initialized.
 */
using System;
using System.Linq;
using DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;
using DORLERIA.FortisBlue.Util;
using FBSPIntegrationContracts = DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;

namespace DORLERIA.FortisBlue.SharePointFactory
{
    /// <summary>
    /// The singleton class to call FBSP proxy
    /// </summary>
    public class SPFactoryManager
    {
        #region Singleton

        /// <summary>
        /// Constructor
        /// </summary>
        public SPFactoryManager()
        {        
        }

        /// <summary>
        /// Singleton factory.
        /// </summary>        
        public static SPFactoryManager GetInstance()
        {
            // Creates the instance only when the field is null. The field initializer at the end
            // of the class calls this method during type initialization, so the instance already
            // exists before any other code can reach it, and later calls return that same object.
            if (spFactoryManager == null)
            {
                spFactoryManager = new SPFactoryManager();
            }

            return spFactoryManager;
        }

        #endregion

        #region proxy methods  
        /// <summary>
        /// Gets the folder objects from Integration proxy.
        /// </summary>
        /// <param name="endPointAddress">end point address</param>
        /// <param name="spSite">sp site</param>
        /// <param name="userName">user name</param>        
        /// <returns>FBSPListFolderGetListRespose</returns>
        public static FBSPIntegrationContracts.FBSPList[] FBSPListFolderGetList(string endPointAddress, string spSite, string userName)
        {
            LicenseManager.HasSharePoint();
            FBSPIntegrationContracts.FBSPListFolderGetListRequest request = new FBSPIntegrationContracts.FBSPListFolderGetListRequest();
            // This placeholder is replaced by the service reply below, so only the returned object
            // is used.
            FBSPIntegrationContracts.FBSPListFolderGetListRespose response = new FBSPIntegrationContracts.FBSPListFolderGetListRespose();

            request.UserInfo = new FBSPIntegrationContracts.UserInfo();
            request.UserInfo.UserName = userName;
            request.UserInfo.SharePointSite = spSite;

            // A new client with its own binding is built on every call. endPointAddress must be an
            // absolute URI, otherwise the EndpointAddress constructor throws before any request is
            // sent.
            FBSPProxy.FBSPProxyClient client = new FBSPProxy.FBSPProxyClient(ProxyHelper.GetBinding(), new System.ServiceModel.EndpointAddress(endPointAddress));
            response = client.FBSPListFolderGetList(request);

            // Result codes are compared as strings. "0" returns the payload, "530" raises
            // OALSafeException, and any other code raises OALException. Both exceptions carry
            // ResultMessage and the code, with ResultDetail wrapped as the inner exception. If the
            // reply has a null ResultInfo, this line throws NullReferenceException instead. The
            // other four proxy methods route their replies the same way.
            if (response.ResultInfo.ResultCode == "0")
            {
                return response.FBSPLists;
            }
            else if (response.ResultInfo.ResultCode == "530")
            {
                throw new Fortis.OALSafeException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
            else
            {
                throw new Fortis.OALException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
        }

        /// <summary>
        /// Gets the folder types from Integration proxy
        /// </summary>
        /// <param name="endPointAddress">end point address</param>
        /// <param name="spSite">sp site</param>
        /// <param name="userName">user name</param>
        /// <param name="folderID">folder id</param>               
        /// <returns>FBSPFolderTypesGetResponse</returns>
        public static string[] FBSPFolderTypesGet(string endPointAddress, string spSite, string userName, string folderID)
        {
            LicenseManager.HasSharePoint();
            FBSPIntegrationContracts.FBSPFolderTypesGetRequest request = new FBSPIntegrationContracts.FBSPFolderTypesGetRequest();
            FBSPIntegrationContracts.FBSPFolderTypesGetResponse response = new FBSPIntegrationContracts.FBSPFolderTypesGetResponse();

            request.UserInfo = new FBSPIntegrationContracts.UserInfo();
            request.UserInfo.UserName = userName;
            request.UserInfo.SharePointSite = spSite;

            FBSPProxy.FBSPProxyClient client = new FBSPProxy.FBSPProxyClient(ProxyHelper.GetBinding(), new System.ServiceModel.EndpointAddress(endPointAddress));

            request.FolderID = folderID;
            // The service operation called here is FBSPListFolderGetTypes; the folder is given by
            // FolderID, set just above.
            response = client.FBSPListFolderGetTypes(request);

            if (response.ResultInfo.ResultCode == "0")
            {
                return response.ContentTypes;
            }
            else if (response.ResultInfo.ResultCode == "530")
            {
                throw new Fortis.OALSafeException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
            else
            {
                throw new Fortis.OALException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
        }

        /// <summary>
        /// Gets the list by folder id and type name from Integration proxy
        /// </summary>
        /// <param name="endPointAddress">endPointAddress</param>
        /// <param name="spSite">sp site</param>
        /// <param name="userName">user name</param>
        /// <param name="folderID">folderID</param>
        /// <param name="typeName">type name</param>
        /// <param name="startRow">start row for returning</param>
        /// <param name="endRow">end row for returning</param>        
        /// <returns>FBSPFolderDocumentsGetResponse</returns>
        public static FBSPIntegrationContracts.FBSPFile[] FBSPFolderDocumentsGetListByType(string endPointAddress, string spSite, string userName, string folderID, string typeName, int startRow, int endRow)
        {
            LicenseManager.HasSharePoint();
            FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeRequest request = new FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeRequest();
            FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeResponse response = new FBSPIntegrationContracts.FBSPFolderDocumentsGetListByTypeResponse();

            request.UserInfo = new FBSPIntegrationContracts.UserInfo();
            request.UserInfo.UserName = userName;
            request.UserInfo.SharePointSite = spSite;

            FBSPProxy.FBSPProxyClient client = new FBSPProxy.FBSPProxyClient(ProxyHelper.GetBinding(), new System.ServiceModel.EndpointAddress(endPointAddress));

            request.FolderID = folderID;
            request.TypeName = typeName;
            // The start and end rows are passed through without any check, so range handling,
            // including endRow below startRow, is left entirely to the remote service.
            request.StartRow = startRow;
            request.EndRow = endRow;
            response = client.FBSPFolderDocumentsGetListByType(request);

            if (response.ResultInfo.ResultCode == "0")
            {
                return response.FBSPFiles;
            }
            else if (response.ResultInfo.ResultCode == "530")
            {
                throw new Fortis.OALSafeException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
            else
            {
                throw new Fortis.OALException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
        }

        /// <summary>
        /// Gets all the content types in SP site from integration proxy
        /// </summary>
        /// <param name="endPointAddress">endPointAddress</param>
        /// <param name="spSite">sp site</param>
        /// <param name="userName">user name</param>
        /// <returns>FBSPGetAllTypesResponse</returns>
        public static string[] FBSPGetAllTypes(string endPointAddress, string spSite, string userName)
        {
            LicenseManager.HasSharePoint();
            FBSPIntegrationContracts.FBSPGetAllTypesRequest request = new FBSPIntegrationContracts.FBSPGetAllTypesRequest();
            FBSPIntegrationContracts.FBSPGetAllTypesResponse response = new FBSPIntegrationContracts.FBSPGetAllTypesResponse();

            request.UserInfo = new FBSPIntegrationContracts.UserInfo();
            request.UserInfo.UserName = userName;
            request.UserInfo.SharePointSite = spSite;

            FBSPProxy.FBSPProxyClient client = new FBSPProxy.FBSPProxyClient(ProxyHelper.GetBinding(), new System.ServiceModel.EndpointAddress(endPointAddress));
            response = client.FBSPGetAllTypes(request);

            if (response.ResultInfo.ResultCode == "0")
            {
                return response.ContentTypes;
            }
            else if (response.ResultInfo.ResultCode == "530")
            {
                throw new Fortis.OALSafeException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
            else
            {
                throw new Fortis.OALException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
        }

        /// <summary>
        /// Seaching a list in SP site and return control information to client
        /// </summary>       
        /// <param name="endPointAddress">endPointAddress</param>
        /// <param name="spSite">spSite</param>
        /// <param name="userName">user name</param>
        /// <param name="searchText">search text</param>
        /// <param name="documentName">document name</param>
        /// <param name="beginCreatedDate">created date greater </param>
        /// <param name="endCreatedDate">created date lower </param>
        /// <param name="beginModifiedDate">modified date greater </param>
        /// <param name="endModifiedDate">modified date lower </param>
        /// <param name="startRow">starting row</param>
        /// <param name="endRow">ending row</param>
        /// <returns>FBSPSearchResponse</returns>
        public static FBSPSearchResponse FBSPSearch(string endPointAddress, string spSite, string userName, string searchText, string documentName, string beginCreatedDate, string endCreatedDate, string beginModifiedDate, string endModifiedDate, int startRow, int endRow)
        {
            LicenseManager.HasSharePoint();
            FBSPSearchRequest request = new FBSPSearchRequest();
            FBSPSearchResponse response = new FBSPSearchResponse();

            request.UserInfo = new UserInfo();
            request.UserInfo.UserName = userName;
            request.UserInfo.SharePointSite = spSite;

            request.SearchText = searchText;
            request.DocumentName = documentName;
            // The date bounds are forwarded as raw strings without parsing, so they must already
            // be in whatever format the remote service accepts.
            request.BeginCreatedDate = beginCreatedDate;
            request.EndCreatedDate = endCreatedDate;
            request.BeginModifiedDate = beginModifiedDate;
            request.EndModifiedDate = endModifiedDate;
            request.StartRow = startRow;
            request.EndRow = endRow;

            FBSPProxy.FBSPProxyClient client = new FBSPProxy.FBSPProxyClient(ProxyHelper.GetBinding(), new System.ServiceModel.EndpointAddress(endPointAddress));

            response = client.FBSPSearch(request);

            if (response.ResultInfo.ResultCode == "0")
            {
                // Unlike the other proxy methods, this one returns the whole reply rather than a
                // single array, so callers receive every field the service filled in.
                return response;
            }
            else if (response.ResultInfo.ResultCode == "530")
            {
                throw new Fortis.OALSafeException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
            else
            {
                throw new Fortis.OALException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
            }
        }

        /// <summary>
        /// Downloads files given spFileArray and spSite to return a string array of downloaded file paths
        /// </summary>
        /// <param name="spSite">sp site</param>
        /// <param name="spFileUrl">file array to download</param>
        /// <param name="spUserName">user name</param>
        /// <param name="spPassword">password</param>
        public static string[] FBSPGetFile(string spSite, string[] spFileUrl, string spUserName, string spPassword)
        {
            LicenseManager.HasSharePoint();
            FBSPGetFileResponse response = new FBSPGetFileResponse();
            // There is one slot for each input URL. An empty spFileUrl yields an empty array,
            // although the configuration read and the SharePoint connection below still happen. A
            // null spFileUrl throws NullReferenceException here.
            response.FileNames = new string[spFileUrl.Length];
            //Retrieve server upload path from the application settings
            string[] _settingsSection = { "appSettings" };
            System.Collections.ArrayList _allSection;
            // Each entry is read as a string array whose element 1 is the key and element 2 the
            // value. The loop keeps the first entry keyed UploadPath; if there is none, UploadPath
            // stays empty.
            _allSection = Fortis.ConfigurationManager.GetAllSectionsAndItems("/FortisBlueClient", _settingsSection);
            string UploadPath = String.Empty;
            foreach (string[] _setting in _allSection)
            {
                if (_setting[1] == "UploadPath")
                {
                    UploadPath = _setting[2];
                    break;
                }
            }

            
            //create credentials
            string[] uNameSplit = spUserName.Split('\\');
            System.Net.NetworkCredential credentials;
            // A name in the form DOMAIN\name is split into domain and user. A name with no
            // backslash is used as given, with no domain. With more than one backslash, as in
            // A\B\C, A becomes the domain, B the user, and C is ignored. The two other direct
            // methods build credentials the same way.
            if (uNameSplit.Length > 1)
               credentials = new System.Net.NetworkCredential(uNameSplit[1], spPassword, uNameSplit[0]);
            else
                credentials = new System.Net.NetworkCredential(uNameSplit[0], spPassword);
            Microsoft.SharePoint.Client.ClientContext ctx = new Microsoft.SharePoint.Client.ClientContext(spSite);
            ctx.Credentials = credentials;
            Microsoft.SharePoint.Client.Web web = ctx.Web;
            // Loading the web and calling ExecuteQuery makes one round trip with these credentials
            // before any download. A bad site URL or a rejected login therefore throws here,
            // before any file is written.
            ctx.Load(web);
            ctx.ExecuteQuery();

            int index = 0;   
            foreach (string url in spFileUrl)
            {
                // The URL is passed to OpenBinaryDirect as a server-relative path on the context's
                // server. The content stream it returns is consumed and closed by ReadWriteStream
                // below.
                Microsoft.SharePoint.Client.FileInformation fileInformation = Microsoft.SharePoint.Client.File.OpenBinaryDirect(ctx, url);
                string filePath = UploadPath + @"/" + System.IO.Path.GetFileName(url);
                int suffix = 1;
                // Only paths already chosen in this call are compared, ignoring case. A file left
                // on disk by an earlier call is overwritten, because FileMode.Create truncates an
                // existing file. For three URLs ending in a.txt, the first gets a.txt and the
                // second a(1).txt. The third tries a.txt, then a(1).txt, then settles on a(2).txt,
                // since suffix starts again at 1 for each URL.
                while (response.FileNames.Take(index).Contains(filePath, StringComparer.OrdinalIgnoreCase))
                {
                    filePath = UploadPath + @"/" + System.IO.Path.GetFileNameWithoutExtension(url) + "(" + suffix + ")" + System.IO.Path.GetExtension(url);
                    suffix++;
                }
                System.IO.FileStream outputStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // ReadWriteStream closes both the SharePoint stream and the output file once the
                // copy finishes.
                ReadWriteStream(fileInformation.Stream, outputStream);                
                // Paths are stored in input order, so the returned array matches spFileUrl index
                // for index.
                response.FileNames[index] = filePath;
                index++;
            }
            return response.FileNames;
        }  

        /// <summary>
        /// Given an spSite and spFileUrl, this method will return the file properties back 
        /// </summary>       
        /// <param name="spSite">sp site</param>
        /// <param name="spFileUrl">server relative url of the file</param>
        /// <param name="spUserName">user name</param>
        /// <param name="spPassword">password</param>
        public static FBSPFile FBSPGetDocumentDataByURL(string spSite, string spFileUrl, string spUserName, string spPassword)
        {
            LicenseManager.HasSharePoint();
            FBSPGetDocumentDataByURLResponse response = new FBSPGetDocumentDataByURLResponse();            

            //create credentials
            string[] uNameSplit = spUserName.Split('\\');
            System.Net.NetworkCredential credentials;
            if (uNameSplit.Length > 1)
                credentials = new System.Net.NetworkCredential(uNameSplit[1], spPassword, uNameSplit[0]);
            else
                credentials = new System.Net.NetworkCredential(uNameSplit[0], spPassword);

            Microsoft.SharePoint.Client.ClientContext ctx = new Microsoft.SharePoint.Client.ClientContext(spSite);
            ctx.Credentials = credentials;

            //need to get the webUrl from fileUrl
            Uri webFullPath = Microsoft.SharePoint.Client.Web.WebUrlFromPageUrlDirect(ctx, new Uri(spSite + spFileUrl));
            ctx.Dispose();

            // A second context is opened on the web that contains the file, because the file is
            // looked up through this context's Web by its server-relative URL.
            ctx = new Microsoft.SharePoint.Client.ClientContext(webFullPath);
            ctx.Credentials = credentials;
            Microsoft.SharePoint.Client.Web web = ctx.Web;
            ctx.Load(web);
            ctx.ExecuteQuery();

            Microsoft.SharePoint.Client.File file = web.GetFileByServerRelativeUrl(spFileUrl);
            ctx.Load(file);
            ctx.ExecuteQuery();

            // The list item fields are fetched in their own round trip after the file itself.
            // FieldValues must be loaded before the UniqueId lookup below, and that lookup throws
            // if the key is absent or its value is null.
            ctx.Load(file.ListItemAllFields);
            ctx.ExecuteQuery();

           
            response.File = new FBSPFile();
            response.File.Name = file.Name;
            // GetLeftPart(Authority) keeps only the scheme, host and port of spSite. Any site path
            // in spSite is dropped, and the file's server-relative URL supplies the full path.
            response.File.URL = new Uri(spSite).GetLeftPart(UriPartial.Authority) + file.ServerRelativeUrl;
            // The modification time is converted with the current culture's default DateTime
            // format, so the text differs between machine cultures.
            response.File.Modified = file.TimeLastModified.ToString();
            response.File.ID = file.ListItemAllFields.FieldValues["UniqueId"].ToString();
            ctx.Dispose();
            return response.File; 
        }  

        /// <summary>
        /// Given an spSite, this method will return the names of all the content types of the site
        /// </summary>
        /// <param name="spSite">sp site</param>
        /// <param name="spUserName">user name</param>
        /// <param name="spPassword">password</param>
        public static string[] FBSPGetAllContentTypes(string spSite, string spUserName, string spPassword)
        {
            LicenseManager.HasSharePoint();

            //create credentials
            string[] uNameSplit = spUserName.Split('\\');
            System.Net.NetworkCredential credentials;
            if (uNameSplit.Length > 1)
                credentials = new System.Net.NetworkCredential(uNameSplit[1], spPassword, uNameSplit[0]);
            else
                credentials = new System.Net.NetworkCredential(uNameSplit[0], spPassword);

            Microsoft.SharePoint.Client.ClientContext ctx = new Microsoft.SharePoint.Client.ClientContext(spSite);
            ctx.Credentials = credentials;
            // Only this web's ContentTypes collection is loaded, in a single round trip.
            Microsoft.SharePoint.Client.ContentTypeCollection contentTypes = ctx.Web.ContentTypes;
            ctx.Load(contentTypes);
            ctx.ExecuteQuery();

            // Distinct uses the default case-sensitive string comparison, so two names that differ
            // only in case are both kept.
            string[] typeNames = contentTypes.Select(ct => ct.Name).Distinct().ToArray();
            ctx.Dispose();
            return typeNames;
        }
  
        #endregion
     

        #region private methods
        /// <summary>
        /// Copies readStream into writeStream until Read returns 0, then closes both streams, so
        /// callers must not use either stream afterwards.
        /// </summary>
        private static void ReadWriteStream(System.IO.Stream readStream, System.IO.Stream writeStream)
        {
            // The 256-byte buffer means a large file takes many Read and Write calls. Each Write
            // uses bytesRead rather than the buffer length, so a short final read writes only the
            // bytes actually received.
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            // write the required bytes
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }     
        #endregion


        /// <summary>
        /// This initializer runs during type initialization, while the field is still null, so
        /// GetInstance creates the instance at this point. Because the field is public and
        /// writable, assigning it changes what GetInstance returns afterwards. Assigning null makes
        /// the next GetInstance call create a new instance.
        /// </summary>
        public static SPFactoryManager spFactoryManager = GetInstance();
    }
}
