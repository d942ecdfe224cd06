using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;
using Microsoft.SharePoint;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;

using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace DORLERIA.FortisBlue.FBSPIntegration
{
    /// <summary>
    /// Holds no per-instance state; the only shared state is the static authorization flag, so
    /// instances can be created per call. Each operation reverts impersonation in a finally block
    /// before building the response, so the echoed UserInfo and ResultInfo are assigned under the
    /// service's own identity.
    /// </summary>
    public class FBSPIntegrationServiceOperations
    {
        /// <summary>
        /// Orders folder contract objects alphabetically so that sibling subfolders come back in a
        /// stable order, whatever order SharePoint enumerated them in.
        /// </summary>
        private class SortFolderByName : IComparer<FBSPFolder>
        {
            public int Compare(FBSPFolder x, FBSPFolder y)
            {
                // Uses String.CompareTo, which is culture-sensitive and not ordinal, so case and
                // accents sort by the current culture's rules; a null Name on x throws.
                return x.Name.CompareTo(y.Name);
            }
        }
        
        /// <summary>
        /// Shared by all instances and all requests because it is static. When false, every
        /// SharePoint operation returns code 530 with a localized message before any impersonation
        /// or SharePoint access happens.
        /// </summary>
        static bool bAuthorized = true;
       
       
        /// <summary>
        /// Turns a down-level logon name into a user principal name, for example "CORP\jdoe"
        /// becomes "jdoe@CORP", which is the form the WindowsIdentity constructor accepts.
        /// </summary>
        private string getUPN(string userDomainName)
        {
            // Only the first backslash splits the name; any later backslashes stay in the user
            // part.
            int slash = userDomainName.IndexOf("\\");
            // If the name has no backslash, slash is -1, so the second Substring(0, -1) throws
            // ArgumentOutOfRangeException and the caller's catch reports 501.
            return userDomainName.Substring(slash + 1, userDomainName.Length - slash - 1) + "@" + userDomainName.Substring(0, slash);
        }
        
        /// <summary>
        /// Builds a detached copy of a SharePoint folder and, by recursing on itself, its whole
        /// subfolder tree, so the result can be serialized without live SharePoint objects. The
        /// cost grows with the total number of folders below spFolder, because every level is
        /// visited.
        /// </summary>
        private FBSPFolder getFolder(SPFolder spFolder)
        {
            FBSPFolder folder = new FBSPFolder();
            
            folder.ContainingDocumentLibrary = spFolder.ContainingDocumentLibrary;
            folder.Exists = spFolder.Exists;
            folder.Name = spFolder.Name;
            folder.ParentListId = spFolder.ParentListId;
            folder.ServerRelativeUrl = spFolder.ServerRelativeUrl;
            folder.UniqueId = spFolder.UniqueId;
            folder.Url = spFolder.Url;
            // Reads ParentFolder's id, so the folder passed in must have a parent object
            // available; root folders of lists are passed in here by FBSPListFolderGetList.
            folder.ParentFolderId = spFolder.ParentFolder.UniqueId;
            // Counts only files directly in this folder, not those in subfolders.
            folder.FileCount = spFolder.Files.Count;
            
            // Properties stays null when the folder has no property bag entries, so consumers must
            // handle a null array rather than an empty one.
            if (spFolder.Properties.Count > 0)
            {
                folder.Properties = new string[spFolder.Properties.Count][];
                
                // The enumerator yields entries in the hashtable's own order, so the key/value
                // pairs are not sorted.
                System.Collections.IDictionaryEnumerator props = spFolder.Properties.GetEnumerator();
                int i = 0;
                while (props.MoveNext())
                {
                    // Each property becomes a two-element [key, value] string pair; values are
                    // flattened with ToString, so typed values lose their type.
                    folder.Properties[i] = new string[] { props.Key.ToString(), props.Value.ToString() };
                    i++;
                }
            }
            
            // SubFBSPFolder stays null for a leaf folder, matching how Properties is left null
            // when empty.
            if (spFolder.SubFolders.Count > 0)
            {
                List<FBSPFolder> folders = new List<FBSPFolder>();
                
                for (int i = 0; i < spFolder.SubFolders.Count; i++)
                {
                    // Recursion depth equals the folder nesting depth below this folder.
                    folders.Add(getFolder(spFolder.SubFolders[i]));
                }
                
                // Sorted after all children are copied, so ordering is applied per level; each
                // child's own SubFBSPFolder was already sorted in its own call.
                folders.Sort(new SortFolderByName());
                
                folder.SubFBSPFolder = folders.ToArray();
            }
            
            return folder;
        }
        
        /// <summary>
        /// Appends every descendant web of parent to webs, depth first, adding each web after all
        /// of its own descendants. For root R with child A (which has child A1) and child B, the
        /// list becomes A1, A, B; parent itself is not added, which is why callers add RootWeb
        /// first.
        /// </summary>
        private void getAllWebs(SPWeb parent, System.Collections.ArrayList webs)
        {
            foreach (SPWeb web in parent.Webs)
            {
                // The Count check only skips a recursive call that would add nothing; leaving it
                // out would give the same list.
                if (web.Webs.Count > 0)
                {
                    getAllWebs(web, webs);
                }
                webs.Add(web);
            }
        }

        
        #region user management
      
        //MAP Users//
        public FBSPSharePointMapUsersResponse FBSPSharePointMapUsers(FBSPSharePointMapUsersRequest request)
        {
            // Performs no mapping; it reports success and returns the caller's UserInfo with
            // credentials cleared.
            FBSPSharePointMapUsersResponse response = new FBSPSharePointMapUsersResponse();
            ResultInfo resultInfo = new ResultInfo();

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            // The new UserInfo from the previous line is replaced at once, so the response shares
            // the request's object and blanking fields below also blanks them on the request.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = "";         //no need to return this
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Like the mapping call, this reports success and echoes UserInfo without touching
        /// SharePoint or any password store.
        /// </summary>
        public FBSPSharePointUpdateUserPasswordResponse FBSPSharePointUpdateUserPassword(FBSPSharePointUpdateUserPasswordRequest request)
        {
            FBSPSharePointUpdateUserPasswordResponse response = new FBSPSharePointUpdateUserPasswordResponse();
            ResultInfo resultInfo = new ResultInfo();

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = "";         //no need to return this
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;

            return response;
        }

        /// <summary>
        /// Returns no maps; only the result info and the echoed, credential-cleared UserInfo are
        /// filled in.
        /// </summary>
        public FBSPSharePointGetUserMapsResponse FBSPSharePointGetUserMaps(FBSPSharePointGetUserMapsRequest request)
        {
            FBSPSharePointGetUserMapsResponse response = new FBSPSharePointGetUserMapsResponse();

            ResultInfo resultInfo = new ResultInfo();

            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = "";         //no need to return this
            response.UserInfo.Password = "";

            response.ResultInfo = resultInfo;

            return response;
        }
        
        #endregion user management
        
        #region OB project
        /// <summary>
        /// Lists every visible document library in the requested site collection and all its
        /// subwebs, each with its full folder tree, as seen by the requesting user.
        /// </summary>
        public FBSPListFolderGetListRespose FBSPListFolderGetList(FBSPListFolderGetListRequest request)
        {
            FBSPListFolderGetListRespose response = new FBSPListFolderGetListRespose();

            ResultInfo resultInfo = new ResultInfo();

            // Returns before the WindowsIdentity is created, so an unauthorized call never
            // impersonates or opens SharePoint.
            if (!bAuthorized)
            {
                resultInfo.ResultCode = "530";
                resultInfo.ResultDetail = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");
                resultInfo.ResultMessage = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");

                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                response.UserInfo.Password = "";
                response.ResultInfo = resultInfo;

                return response;
            }

            //get the document libraries
            ArrayList arrFBSPLibs = new ArrayList();

            // Created outside the try, so a name without a backslash or an unknown UPN throws out
            // of this method instead of producing a 501 result.
            WindowsIdentity wi = new WindowsIdentity(getUPN(request.UserInfo.UserName));
            WindowsImpersonationContext wic = null;
            
            try
            {
                //impersonate the user on the web server in case there are permissions on the server that the service doesn't have
                wic = wi.Impersonate();

                // This first site is opened under the impersonated Windows identity and is used
                // only to look up the user's SharePoint token.
                using (SPSite Spsite = new SPSite(request.UserInfo.SharePointSite))
                {
                    SPUserToken userToken = Spsite.OpenWeb().AllUsers[request.UserInfo.UserName].UserToken;

                    //switch users so that permissions can be checked on the sharepoint site objects
                    using (SPSite TopSite = new SPSite(request.UserInfo.SharePointSite, userToken))
                    {
                        // Collects the root web followed by all descendant webs, so each web in
                        // the site collection is scanned once.
                        ArrayList arrWebs = new ArrayList();
                        arrWebs.Add(TopSite.RootWeb);
                        // The webs here come from TopSite, which was opened with the user token,
                        // so the enumeration reflects that user's access.
                        getAllWebs(TopSite.RootWeb, arrWebs);
                        
                        foreach (SPWeb curWeb in arrWebs)
                        {
                            // Each web is reopened by server-relative URL inside using, so the
                            // per-iteration SPWeb is disposed after its lists are read.
                            using (SPWeb topWeb = TopSite.OpenWeb(curWeb.ServerRelativeUrl))
                            {
                                foreach (SPList spList in topWeb.Lists)
                                {
                                    // Only non-hidden lists of the DocumentLibrary base type are
                                    // returned; custom lists and system libraries flagged hidden
                                    // are skipped.
                                    if (spList.BaseType == SPBaseType.DocumentLibrary && !spList.Hidden)
                                    {
                                        FBSPList thisFBSPList = new FBSPList();
                                        thisFBSPList.Title = spList.Title;
                                        thisFBSPList.UserAuthorName = spList.Author.Name;
                                        // The "R" format gives RFC 1123 text, which is
                                        // culture-independent, so clients can parse it the same
                                        // way everywhere.
                                        thisFBSPList.Created = spList.Created.ToString("R");
                                        thisFBSPList.Description = spList.Description;
                                        thisFBSPList.Direction = spList.Direction;
                                        thisFBSPList.ImageUrl = spList.ImageUrl;
                                        thisFBSPList.ItemCount = spList.ItemCount;
                                        thisFBSPList.LastItemDeletedDate = spList.LastItemDeletedDate.ToString("R");
                                        thisFBSPList.LastItemModifiedDate = spList.LastItemModifiedDate.ToString("R");
                                        thisFBSPList.ParentWebUrl = spList.ParentWebUrl;
                                        thisFBSPList.ParentWebName = spList.ParentWeb.Title;
                                        // Copies the requested site URL, not the list's own web
                                        // URL, so every entry records the site collection address
                                        // the caller asked for.
                                        thisFBSPList.SPAddress = request.UserInfo.SharePointSite;
                                        thisFBSPList.Version = spList.Version;
                                        // getFolder recurses through the whole library, so large
                                        // libraries make this call slow and the response large.
                                        if (spList.RootFolder != null)
                                            thisFBSPList.RootFolder = getFolder(spList.RootFolder);
                                        arrFBSPLibs.Add(thisFBSPList);
                                    }
                                }
                            }
                        }
                        
                        // When no library qualifies, FBSPLists is left null rather than an empty
                        // array.
                        if (arrFBSPLibs.Count > 0)
                        {
                            FBSPList[] arrFBSPLibs2 = new FBSPList[arrFBSPLibs.Count];
                            for (int i = 0; i < arrFBSPLibs.Count; i++)
                            {
                                arrFBSPLibs2[i] = new FBSPList();
                                // Copies the untyped ArrayList into the typed array the response
                                // contract expects.
                                arrFBSPLibs2[i] = (FBSPList)arrFBSPLibs[i];
                            }
                            response.FBSPLists = arrFBSPLibs2;

                        }
                    }
                }               

                resultInfo.ResultCode = "0";
                resultInfo.ResultDetail = "Success";
                resultInfo.ResultMessage = "Success";
            }
            catch (System.Exception ex)
            {
                // Any exception in the SharePoint work is logged and its message becomes both
                // ResultDetail and ResultMessage with code 501; partial results already placed on
                // the response are kept.
                LogManager.LogError(ex);
                resultInfo.ResultCode = "501";
                resultInfo.ResultDetail = ex.Message;
                resultInfo.ResultMessage = ex.Message;
            }
            finally
            {
                // Reverts the thread to the service identity even when the SharePoint work threw.
                wic.Undo();
            }

            // Runs after impersonation is undone, so both success and failure return the caller's
            // UserInfo with Password blanked.
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;
            
          
            return response;
        }

        /// <summary>
        /// Finds the folder whose UniqueId matches request.FolderID in any web of the site
        /// collection and returns the distinct content type names of the files directly inside it.
        /// </summary>
        public FBSPFolderTypesGetResponse FBSPListFolderGetTypes(FBSPFolderTypesGetRequest request)
        {
            FBSPFolderTypesGetResponse response = new FBSPFolderTypesGetResponse();

            ResultInfo resultInfo = new ResultInfo();

            if (!bAuthorized)
            {
                resultInfo.ResultCode = "530";
                resultInfo.ResultDetail = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");
                resultInfo.ResultMessage = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");

                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                response.UserInfo.Password = "";
                response.ResultInfo = resultInfo;

                return response;

            }


            //get the file types
            WindowsImpersonationContext wic = null;
           
            try
            {
                WindowsIdentity wi = new WindowsIdentity(getUPN(request.UserInfo.UserName));

                //impersonate the user on the web server in case there are permissions on the server that the service doesn't have
                wic = wi.Impersonate();

                System.Collections.ArrayList convTypes = new System.Collections.ArrayList();

                using (SPSite Spsite = new SPSite(request.UserInfo.SharePointSite))
                {
                    SPUserToken userToken = Spsite.OpenWeb().AllUsers[request.UserInfo.UserName].UserToken;

                    //switch users so that permissions can be checked on the sharepoint site objects
                    using (SPSite TopSite = new SPSite(request.UserInfo.SharePointSite, userToken))
                    {
                        ArrayList arrWebs = new ArrayList();
                        arrWebs.Add(TopSite.RootWeb);
                        getAllWebs(TopSite.RootWeb, arrWebs);

                        foreach (SPWeb curWeb in arrWebs)
                        {
                            using (SPWeb topWeb = TopSite.OpenWeb(curWeb.ServerRelativeUrl))
                            {

                                try
                                {

                                    // FolderID must be in a format the Guid constructor accepts; a
                                    // bad value throws here in every web, each throw is logged by
                                    // the inner catch, and the call still reports success with an
                                    // empty list.
                                    SPFolder fbspLibrary = topWeb.GetFolder(new Guid(request.FolderID));

                                    // Exists distinguishes a real match from a placeholder folder
                                    // object returned for an id this web does not contain.
                                    if (fbspLibrary.Exists)
                                    {

                                        Guid folderID = fbspLibrary.UniqueId;
                                        
                                        
                                        // Only files directly in the folder are examined; files in
                                        // its subfolders do not contribute types.
                                        foreach (SPFile curFile in fbspLibrary.Files)
                                        {
                                            SPContentType curFileType = curFile.Item.ContentType;
                                            // ArrayList.Contains uses string equality, so names
                                            // that differ only by case are kept as separate
                                            // entries; the list keeps first-seen order.
                                            if (!convTypes.Contains(curFileType.Name))
                                            {
                                                convTypes.Add(curFileType.Name);
                                            }
                                        }
                                        // Stops at the first web that holds the folder, since
                                        // folder ids are unique and later webs cannot add more
                                        // types.
                                        break;
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // Errors in one web are logged and scanning moves on to the
                                    // next web instead of failing the whole request.
                                    LogManager.LogError(ex);
                                }
                            }
                        }
                    }
                }

                // Copies into a typed array; with no match this produces an empty array, not null.
                response.ContentTypes = new string[convTypes.Count];
                int i = 0;
                foreach (string str in convTypes)
                {
                    response.ContentTypes[i] = str;
                    i++;
                }

                resultInfo.ResultCode = "0";
                resultInfo.ResultDetail = "Success";
                resultInfo.ResultMessage = "Success";
            }

            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                resultInfo.ResultCode = "501";
                resultInfo.ResultDetail = ex.Message;
                resultInfo.ResultMessage = ex.Message;
            }
            finally
            {
                if (wic != null)
                    wic.Undo();
            }
            
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;


            
            return response;
        }

        /// <summary>
        /// Returns one page of the files in the folder identified by request.FolderID whose content
        /// type name equals request.TypeName, with every field value of that content type for each
        /// file.
        /// </summary>
        public FBSPFolderDocumentsGetListByTypeResponse FBSPFolderDocumentsGetListByType(FBSPFolderDocumentsGetListByTypeRequest request)
        {
            FBSPFolderDocumentsGetListByTypeResponse response = new FBSPFolderDocumentsGetListByTypeResponse();

            ResultInfo resultInfo = new ResultInfo();

            if (!bAuthorized)
            {
                resultInfo.ResultCode = "530";
                resultInfo.ResultDetail = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");
                resultInfo.ResultMessage = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");

                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                response.UserInfo.Password = "";
                response.ResultInfo = resultInfo;

                return response;
            }

            //get all the files by content type
            WindowsImpersonationContext wic = null;
           
            try
            {
                WindowsIdentity wi = new WindowsIdentity(getUPN(request.UserInfo.UserName));

                //impersonate the user on the web server in case there are permissions on the server that the service doesn't have
                wic = wi.Impersonate();


                ArrayList arrFiles = new ArrayList();
                ArrayList arrFields = new ArrayList();


                using (SPSite Spsite = new SPSite(request.UserInfo.SharePointSite))
                {
                    SPUserToken userToken = Spsite.OpenWeb().AllUsers[request.UserInfo.UserName].UserToken;

                    //switch users so that permissions can be checked on the sharepoint site objects
                    using (SPSite TopSite = new SPSite(request.UserInfo.SharePointSite, userToken))
                    {
                        ArrayList arrWebs = new ArrayList();
                        arrWebs.Add(TopSite.RootWeb);
                        getAllWebs(TopSite.RootWeb, arrWebs);
                        
                        foreach (SPWeb curWeb in arrWebs)
                        {
                            using (SPWeb topWeb = TopSite.OpenWeb(curWeb.ServerRelativeUrl))
                            {
                                try
                                {
                                    // As in FBSPListFolderGetTypes, an unparsable FolderID is
                                    // caught and logged per web, leaving no matching files.
                                    SPFolder fbspLibrary = topWeb.GetFolder(new Guid(request.FolderID));

                                   
                                    if (fbspLibrary.Exists)
                                    {
                                        Guid folderID = fbspLibrary.UniqueId;
                                        

                                        SPContentType spct = null;

                                        // Name comparison is exact and case-sensitive; only files
                                        // directly in the folder are checked.
                                        foreach (SPFile curFile in fbspLibrary.Files)
                                        {
                                            if (curFile.Item.ContentType.Name == request.TypeName)
                                            {
                                                arrFiles.Add(curFile);
                                                // Keeps the last matching file's content type; all
                                                // matches share the same name, so its field list is
                                                // used as the column set for every returned file.
                                                spct = curFile.Item.ContentType;
                                            }
                                        }

                                        // With no match, arrFields stays empty and each returned
                                        // file gets zero fields.
                                        if (spct != null)
                                        {
                                            foreach (SPField field in spct.Fields)
                                                arrFields.Add(field);
                                        }

                                        // Stops after the first web containing the folder, so
                                        // matches are never gathered from more than one web.
                                        break;
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    LogManager.LogError(ex);
                                }
                            }
                        }
                    }
                }





                // StartRow and EndRow are 1-based and inclusive; the steps below clamp them to the
                // matching files before slicing.
                int convSP_Row_Number_Start = request.StartRow;
                int convSP_Row_Number_End = request.EndRow;

                // A start of zero or below is treated as the first row.
                if (convSP_Row_Number_Start <= 0) convSP_Row_Number_Start = 1;
                // An end before the start collapses the range to the single start row.
                if (convSP_Row_Number_End < convSP_Row_Number_Start) convSP_Row_Number_End = convSP_Row_Number_Start;

                int numRow = 0;
                // An equal start and end sets numRow to 0 here, not 1; the later "at least one
                // row" step turns it back to 1 when files exist. For start 3 and end 5, numRow is
                // 3.
                if (convSP_Row_Number_End - convSP_Row_Number_Start == 0)
                    numRow = convSP_Row_Number_End - convSP_Row_Number_Start;
                else
                    numRow = convSP_Row_Number_End - convSP_Row_Number_Start + 1;

                // Clamps the end to the number of matches. For example, with 10 matches, start 8
                // and end 20 the end becomes 10 and numRow 3, so rows 8 to 10 are returned.
                if (convSP_Row_Number_End > arrFiles.Count)
                {
                    convSP_Row_Number_End = arrFiles.Count;

                    // When the start is past the last match, it is pulled back to the end, so the
                    // page becomes the last file only.
                    if (convSP_Row_Number_End < convSP_Row_Number_Start)
                        convSP_Row_Number_Start = convSP_Row_Number_End;

                    if (convSP_Row_Number_End - convSP_Row_Number_Start == 0)
                        numRow = convSP_Row_Number_End - convSP_Row_Number_Start;
                    else
                        numRow = convSP_Row_Number_End - convSP_Row_Number_Start + 1;
                }


                //(also make sure that it has at least one row
                if (numRow == 0 && arrFiles.Count > 0)
                    numRow = 1;

                // numRow equals the number of loop iterations below, so each slot is filled
                // exactly once.
                response.FBSPFiles = new FBSPFile[numRow];
                int arrIndex = 0;
                // Converts the 1-based start to a 0-based index; for start 8 and end 10 it reads
                // arrFiles[7] through arrFiles[9].
                for (int i = convSP_Row_Number_Start - 1; i < convSP_Row_Number_End; i++)
                {
                    response.FBSPFiles[arrIndex] = new FBSPFile();


                    response.FBSPFiles[arrIndex].Name = ((SPFile)arrFiles[i]).Name;
                    // Builds an absolute URL from the scheme, host and port of the requested site
                    // plus the file's server-relative path, dropping any path in SharePointSite so
                    // it is not doubled.
                    response.FBSPFiles[arrIndex].URL = new Uri(request.UserInfo.SharePointSite).GetLeftPart(UriPartial.Authority) + ((SPFile)arrFiles[i]).ServerRelativeUrl;
                    response.FBSPFiles[arrIndex].ID = ((SPFile)arrFiles[i]).UniqueId.ToString();
                    // Every row carries the total number of matches, not the page size, so clients
                    // can compute the page count.
                    response.FBSPFiles[arrIndex].TotalCount = arrFiles.Count;
                    response.FBSPFiles[arrIndex].Fields = new FBSPField[arrFields.Count];



                    response.FBSPFiles[arrIndex].FieldData = new string[arrFields.Count];
                    int j = 0;
                    foreach (SPField sField in arrFields)
                    {
                        response.FBSPFiles[arrIndex].Fields[j] = new FBSPField();

                        response.FBSPFiles[arrIndex].Fields[j].Name = sField.Title;

                        // Convert.ToString turns a null field value into an empty string, so an
                        // empty value skips the rewriting below and is stored as is.
                        string dataStr = Convert.ToString(((SPFile)arrFiles[i]).Item[sField.InternalName]);
                        if (!string.IsNullOrEmpty(dataStr))
                        {
                            // Link, Image and HTML fields can contain markup whose root-relative
                            // href and src values would not resolve outside SharePoint.
                            if (sField.TypeAsString.Equals("Link") || sField.TypeAsString.Equals("Image") || sField.TypeAsString.Equals("HTML"))
                            {
                                // Prefixes root-relative links with the requested site URL,
                                // case-insensitively; with site S, href = "/a/b" becomes
                                // href="S/a/b". Links that do not start with a slash are left
                                // alone.
                                dataStr = Regex.Replace(dataStr, "href\\s*=\\s*\"/", "href=\"" + request.UserInfo.SharePointSite + "/", RegexOptions.IgnoreCase);
                                dataStr = Regex.Replace(dataStr, "src\\s*=\\s*\"/", "src=\"" + request.UserInfo.SharePointSite + "/", RegexOptions.IgnoreCase);
                            }
                            else if (sField.TypeAsString.Equals("URL"))
                            {
                                // URL field values hold the address and description separated by
                                // ", ".
                                string[] urlAttachment = dataStr.Split(new string[] { ", " }, StringSplitOptions.None);
                                // Wraps the value as an anchor opening in a new window; a value of
                                // "U, D" becomes a link to U labelled D, and "U, " uses U as its
                                // own label.
                                dataStr = "<a href=\"" + urlAttachment[0] + "\" target=\"_blank\">" + (string.IsNullOrEmpty(urlAttachment[1]) ? urlAttachment[0] : urlAttachment[1]) + "</a>";

                            }
                        }


                        // FieldData[j] lines up with Fields[j], so clients pair names and values
                        // by index.
                        response.FBSPFiles[arrIndex].FieldData[j] = dataStr;

                        j++;
                    }

                    arrIndex++;
                }

                resultInfo.ResultCode = "0";
                resultInfo.ResultDetail = "Success";
                resultInfo.ResultMessage = "Success";
            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                resultInfo.ResultCode = "501";
                resultInfo.ResultDetail = ex.Message;
                resultInfo.ResultMessage = ex.Message;
            }
            finally
            {
               if (wic != null)
                   wic.Undo();
            }



            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;

            
            return response;
        }

        

        /// <summary>
        /// Copies each requested SharePoint file into request.SharedFolder under a unique name and
        /// returns the written paths.
        /// </summary>
        public FBSPGetFileResponse FBSPGetFile(FBSPGetFileRequest request)
        {
           FBSPGetFileResponse response = new FBSPGetFileResponse();
           ResultInfo resultInfo = new ResultInfo();

           if (!bAuthorized)
           {
               resultInfo.ResultCode = "530";
               resultInfo.ResultDetail = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");
               resultInfo.ResultMessage = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");

               response.UserInfo = new UserInfo();
               response.UserInfo = request.UserInfo;
               response.UserInfo.Password = "";
               response.ResultInfo = resultInfo;

               return response;
           }

           WindowsImpersonationContext wic = null;
     
           try
           {
               WindowsIdentity wi = new WindowsIdentity(getUPN(request.UserInfo.UserName));

               //impersonate the user on the web server in case there are permissions on the server that the service doesn't have
               wic = wi.Impersonate();

               // The array is sized to the number of requested URLs, but only files that pass the
               // permission checks fill slots, from index 0 upward; skipped URLs leave null
               // entries at the end, so positions do not match request order.
               response.FileNames = new string[request.SpFileURL.Length];

               int curRowIndex = 0;

               foreach (string str in request.SpFileURL)
               {
                   // The site and web are resolved from each file's own URL, so files may come
                   // from different site collections; both are disposed after each file.
                   using (SPSite thisSite = new SPSite(str))
                   using (SPWeb topWebInFarm = thisSite.OpenWeb())
                   //get the web (users permission are going to be there
                   if (topWebInFarm.DoesUserHavePermissions(SPBasePermissions.Open))
                   {
                       // The token is looked up but not used; the checks below run as the
                       // impersonated Windows identity because this site was opened without a
                       // token.
                       SPUserToken fileToken = topWebInFarm.AllUsers[request.UserInfo.UserName].UserToken;

                       //check if the user has permission to view the file list items
                       if (topWebInFarm.DoesUserHavePermissions(SPBasePermissions.ViewListItems))
                       {
                           // Opening requires both Open and ViewListItems on the file's web;
                           // without either, the URL is silently skipped rather than reported as
                           // an error.
                           SPFile convFile = topWebInFarm.GetFile(str);

                           string webSandBox = request.SharedFolder;
                           string fileName = convFile.Name;
                           // A new Guid prefix keeps files with the same name, including repeats
                           // of one URL, from overwriting each other in the shared folder;
                           // FileMode.Create would otherwise replace an existing file.
                           string webFile = webSandBox + Path.DirectorySeparatorChar + Guid.NewGuid() + "-" + fileName;

                           // Loads the whole file into memory before writing, so memory use grows
                           // with file size.
                           byte[] binary = convFile.OpenBinary();

                           FileStream fStream = new FileStream(webFile, FileMode.Create);

                           fStream.Write(binary, 0, binary.Length);
                           fStream.Flush();
                           fStream.Close();

                           // Returns the full local path written, which the client reads from the
                           // shared folder.
                           response.FileNames[curRowIndex] = webFile;
                           curRowIndex++;
                       }
                   }
               }




               resultInfo.ResultCode = "0";
               resultInfo.ResultDetail = "Success";
               resultInfo.ResultMessage = "Success";
           }
           catch (System.Exception ex)
           {
               LogManager.LogError(ex);
               resultInfo.ResultCode = "501";
               resultInfo.ResultDetail = ex.Message;
               resultInfo.ResultMessage = ex.Message;
           }
           finally
           {
               if (wic != null)
                   wic.Undo();
           }

           response.UserInfo = new UserInfo();
           response.UserInfo = request.UserInfo;
           response.UserInfo.Password = "";
           response.ResultInfo = resultInfo;

           return response;
        }

        /// <summary>
        /// Returns the distinct names of the content types defined on the root web of the requested
        /// site collection, as seen by the requesting user.
        /// </summary>
        public FBSPGetAllTypesResponse FBSPGetAllTypes(FBSPGetAllTypesRequest request)
        {
            FBSPGetAllTypesResponse response = new FBSPGetAllTypesResponse();
            ResultInfo resultInfo = new ResultInfo();

            if (!bAuthorized)
            {
                resultInfo.ResultCode = "530";
                resultInfo.ResultDetail = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");
                resultInfo.ResultMessage = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");

                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                response.UserInfo.Password = "";
                response.ResultInfo = resultInfo;

                return response;
            }

            
            WindowsImpersonationContext wic = null;
            try
            {
                WindowsIdentity wi = new WindowsIdentity(getUPN(request.UserInfo.UserName));

                //impersonate the user on the web server in case there are permissions on the server that the service doesn't have
                wic = wi.Impersonate();

                System.Collections.ArrayList convTypes = new System.Collections.ArrayList();

                // Opened under the impersonated identity only to fetch the user token for the
                // second, token-based site.
                using (SPSite Spsite = new SPSite(request.UserInfo.SharePointSite))
                {
                    SPUserToken userToken = Spsite.OpenWeb().AllUsers[request.UserInfo.UserName].UserToken;

                    //switch users so that permissions can be checked on the sharepoint site objects
                    using (SPSite TopSite = new SPSite(request.UserInfo.SharePointSite, userToken))
                    using (SPWeb topWeb = TopSite.OpenWeb(TopSite.RootWeb.ServerRelativeUrl))
                    {
                        // Enumerates the root web's own ContentTypes collection; content types of
                        // subwebs and lists are not included.
                        foreach (SPContentType ct in topWeb.ContentTypes)
                        {
                            // Removes repeated names with case-sensitive equality while keeping
                            // the collection's order.
                            if (!convTypes.Contains(ct.Name))
                            {
                                convTypes.Add(ct.Name);
                            }
                        }
                    }
                }

                response.ContentTypes = new string[convTypes.Count];
                int i = 0;
                foreach (string str in convTypes)
                {
                    response.ContentTypes[i] = str;
                    i++;
                }
            



                resultInfo.ResultCode = "0";
                resultInfo.ResultDetail = "Success";
                resultInfo.ResultMessage = "Success";
            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                resultInfo.ResultCode = "501";
                resultInfo.ResultDetail = ex.Message;
                resultInfo.ResultMessage = ex.Message;
            }
            finally
            {
                if (wic != null)
                    wic.Undo();
            }

           
            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;


            return response;
        }

        /// <summary>
        /// Returns the name, absolute URL, id, modified time, content type and every content type
        /// field value for the single file at request.SpFileURL.
        /// </summary>
        public FBSPGetDocumentDataByURLResponse FBSPGetDocumentDataByURL(FBSPGetDocumentDataByURLRequest request)
        {
            FBSPGetDocumentDataByURLResponse response = new FBSPGetDocumentDataByURLResponse();
            ResultInfo resultInfo = new ResultInfo();

            if (!bAuthorized)
            {
                resultInfo.ResultCode = "530";
                resultInfo.ResultDetail = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");
                resultInfo.ResultMessage = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");

                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                response.UserInfo.Password = "";
                response.ResultInfo = resultInfo;

                return response;
            }

            WindowsImpersonationContext wic = null;
           
            try
            {
                WindowsIdentity wi = new WindowsIdentity(getUPN(request.UserInfo.UserName));

                //impersonate the user on the web server in case there are permissions on the server that the service doesn't have
                wic = wi.Impersonate();

                string testURL = request.SpFileURL;

                // The web is resolved from the file URL itself, not from SharePointSite, and the
                // permission checks run as the impersonated Windows identity.
                using (SPSite topPage = new SPSite(testURL))
                using (SPWeb webInFarm = topPage.OpenWeb())
                if (webInFarm.DoesUserHavePermissions(SPBasePermissions.Open))
                {
                    SPUserToken fileToken = webInFarm.AllUsers[request.UserInfo.UserName].UserToken;

                        //check if the user has permission to view the file list items
                        if (webInFarm.DoesUserHavePermissions(SPBasePermissions.ViewListItems))
                        {
                            // If either permission check fails, response.File stays null while the
                            // result still reports success, so callers must test File before use.
                            SPFile foundFile = webInFarm.GetFile(testURL);

                            response.File = new FBSPFile();
                            response.File.Name = foundFile.Name;
                            // Same absolute URL rule as in the paged listing: authority of
                            // SharePointSite plus the file's server-relative path.
                            response.File.URL = new Uri(request.UserInfo.SharePointSite).GetLeftPart(UriPartial.Authority) + foundFile.ServerRelativeUrl;
                            response.File.ID = foundFile.UniqueId.ToString();
                            // ToString without a format uses the server's current culture, unlike
                            // the "R" dates used for lists.
                            response.File.Modified = foundFile.TimeLastModified.ToString();
                            response.File.TypeName = foundFile.Item.ContentType.Name;

                            SPContentType fileType = foundFile.Item.ContentType;

                            // Fields and FieldData are sized from the same collection, so index i
                            // pairs a field name with its value.
                            response.File.Fields = new FBSPField[fileType.Fields.Count];
                            response.File.FieldData = new string[fileType.Fields.Count];
                            int i = 0;
                            foreach (SPField field in fileType.Fields)
                            {
                                response.File.Fields[i] = new FBSPField();
                                response.File.Fields[i].Name = field.Title;

                                // Values are read by internal name but labelled by display title;
                                // a null value becomes an empty string.
                                response.File.FieldData[i] = Convert.ToString(foundFile.Item[field.InternalName]);
                                i++;
                            }
                        }
                }

                resultInfo.ResultCode = "0";
                resultInfo.ResultDetail = "Success";
                resultInfo.ResultMessage = "Success";
            }
            catch (System.Exception ex)
            {
                LogManager.LogError(ex);
                resultInfo.ResultCode = "501";
                resultInfo.ResultDetail = ex.Message;
                resultInfo.ResultMessage = ex.Message;
            }
            finally
            {
                if (wic != null)
                    wic.Undo();
            }



            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;



            return response;
        }

        /// <summary>
        /// Moves a parsed date to 23:59:59 on the same day, so an end date covers the whole day. A
        /// date-only input at 00:00:00 becomes 23:59:59; an input that already has a time is pushed
        /// on by 23:59:59 and may roll into the next day.
        /// </summary>
        private string MoveEndToAlmostMidnight(string date)
        {
            // DateTime.Parse uses the current culture and throws on text it cannot parse.
            DateTime end = DateTime.Parse(date);

            end = end.AddHours(23);
            end = end.AddMinutes(59);
            end = end.AddSeconds(59);

            // The "s" format gives sortable yyyy-MM-ddTHH:mm:ss text, which DateTime.Parse reads
            // back.
            return end.ToString("s");

        }

        /// <summary>
        /// Tests created and modified times against up to four optional bounds; an empty or null
        /// bound is ignored, begins are inclusive, and ends are stretched to the end of their day
        /// before comparing.
        /// </summary>
        private bool IsFileWithinRange(DateTime created, DateTime modified, string beginCreate, string endCreate, string beginMod, string endMod)
        {
            bool withinRange = true;

            // Returns as soon as one bound fails, so later bounds are not parsed; an unparsable
            // bound throws only when reached.
            if (beginCreate != null && beginCreate.Length > 0)
            {
                DateTime begin = DateTime.Parse(beginCreate);

                if (created < begin)
                {
                    return false;
                }
            }

            if (endCreate != null && endCreate.Length > 0)
            {
                //move the timespan to the end of the day
                endCreate = MoveEndToAlmostMidnight(endCreate);

                // Parses the shifted text back so a file created at any time on the end day still
                // passes.
                DateTime end = DateTime.Parse(endCreate);

                if (created > end)
                {
                    return false;
                }
            }

            if (beginMod != null && beginMod.Length > 0)
            {
                DateTime begin = DateTime.Parse(beginMod);

                if (modified < begin)
                {
                    return false;
                }
            }

            if (endMod != null && endMod.Length > 0)
            {
                //move the timespan to the end of the day
                endMod = MoveEndToAlmostMidnight(endMod);

                DateTime end = DateTime.Parse(endMod);

                if (modified > end)
                {
                    return false;
                }

            }


            // Reached only when every supplied bound passed, so this is always true here.
            return withinRange;
        }

        /// <summary>
        /// Reformats a client date as year-month-day without zero padding, for example a parse
        /// giving month 3 and day 7 yields "Y-3-7" with Y the year.
        /// </summary>
        private string formatDateForFTSearch(string fromClient)
        {
            string convDate = "";



            //now turn the date into a usable search format
            DateTime convTime = new DateTime();
            // Returns an empty string rather than throwing when the text is not a date in the
            // current culture.
            if (!DateTime.TryParse(fromClient, out convTime))
            {
                return convDate;
            }



            convDate = convTime.Year.ToString() + "-";
            convDate += convTime.Month.ToString() + "-";
            convDate += convTime.Day.ToString();

            return convDate;

        }

        /// <summary>
        /// Applies the authorization check, then reports success and echoes UserInfo with the
        /// password blanked; no SharePoint query or impersonation happens here.
        /// </summary>
        public FBSPSearchResponse FBSPSearch(FBSPSearchRequest request)
        {
            FBSPSearchResponse response = new FBSPSearchResponse();
            ResultInfo resultInfo = new ResultInfo();

            if (!bAuthorized)
            {
                resultInfo.ResultCode = "530";
                resultInfo.ResultDetail = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");
                resultInfo.ResultMessage = ResourceMgr.GetInstance().GetText("FBSPServerNotAuthorized");

                response.UserInfo = new UserInfo();
                response.UserInfo = request.UserInfo;
                response.UserInfo.Password = "";
                response.ResultInfo = resultInfo;

                return response;
            }

            // No search result fields are set on the response, so clients receive only the result
            // info and UserInfo.
            resultInfo.ResultCode = "0";
            resultInfo.ResultDetail = "Success";
            resultInfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.Password = "";
            response.ResultInfo = resultInfo;


            
            return response;
        }
        #endregion
    }
}
