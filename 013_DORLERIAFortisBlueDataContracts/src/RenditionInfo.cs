using System;
using System.Runtime.Serialization;
using DORLERIA.Fortis;
namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// This is the rendition info for a
    /// document based upon it's version
    /// GUID.  It contains the array of
    /// image files and the directory
    /// they exist in.  During conversion 
    /// the cacheBasePath will be replaced
    /// if it's in the config file and can
    /// be accessible from the process that
    /// is doing that.  This means you can
    /// have two different directory base
    /// paths but have them point to the
    /// same location.
    /// </summary>
    [DataContract]
    public class RenditionInfo
    {
        private string _documentPath;
        private string[] _files;

        public RenditionInfo()
        {
        }
        /// <summary>
        /// Populates the rendition info with
        /// the server's response and does 
        /// the base filepath replacement
        /// to adjust for different managers
        /// having access to different file
        /// locations
        /// </summary>
        /// <param name="renInfo"></param>
        public RenditionInfo(Server.DataContracts.RenditionInfo renInfo)
        {
            // Both arrays and the path come straight from the server record; Files is the same
            // array reference, not a copy.
            _documentPath = renInfo.DocumentPath;
            _files = renInfo.Files;

            //adjust client based cache location
            object cachePathDefault = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, "cacheBasePathDefault");
            // Remapping happens only when both the default base path and the configured cache path
            // are present; if either key is missing the server path is kept as is.
            object cachePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, FortisConstants.CONFIG_KEY_IMAGE_CACHEPATH);
            if(cachePathDefault != null && cachePath != null)
            {
                // Every occurrence of the configured cache path is replaced, not just a leading
                // prefix, so a path that repeats that text elsewhere is changed there too.
                _documentPath = _documentPath.Replace(cachePath.ToString(), cachePathDefault.ToString());
                // Backslashes become forward slashes only on the remapped path, so an unmapped
                // path keeps its server separators.
                _documentPath=_documentPath.Replace("\\", "/");
            }
        }

        #region Properties
        /// <summary>
        /// Gets and sets the path to
        /// the parent folder of the 
        /// rendition files
        /// </summary>
        [DataMember]
        public string DocumentPath
        {
            set { _documentPath = value; }
            get { return _documentPath; }
        }

        /// <summary>
        /// Gets and sets the list of rendition
        /// file names
        /// </summary>
        [DataMember]
        public string[] Files
        {
            set { _files = value; }
            get { return _files; }
        }

        #endregion
    }
}
