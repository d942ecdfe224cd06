/*
 * Picks and fills in the right file-reference class for a source file, and holds shared path and
 * MIME helpers. Create reads an HTML-conversion setting and works out the MIME type when none was
 * given. It then chooses by a fixed precedence: supported image, skipped or non-rendered, PDF,
 * HTML, and a generic reference for everything else. SingleImageFileList is an ArrayList whose Add
 * checks the item's type and that it was stored.
 */
using System;
using System.Linq;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    internal class NativeFileRef
    {
        protected static NativeFileRef builder;

        protected NativeFileRef()
        {
            AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
        }

        /// <summary>
        /// Creates one shared instance on first access and returns that same instance afterwards.
        /// </summary>
        internal static NativeFileRef Builder
        {
            get
            {
                NativeFileRef builderObject = null;

                if (builder == null)
                {
                    builder = new NativeFileRef();
                }

                builderObject = builder;
                
                return builderObject;
            }
        }

        internal NativeFileReference Create(string path, Guid fileID, DateTime lastModified, int seqNum, int pagecount, string mimeType, Guid typeID, bool forceGetMimeType, bool renderedFileType = true)
        {
            int nType;
            bool compatibleType = false;
            NativeFileReference instance;
            bool skipConversion = false;
            bool convertHtml;

            try
            {
                // Only the text true, in any letter case, turns HTML conversion off as a
                // condition; any exception while reading the setting, including a missing value,
                // enables it through the catch.
                convertHtml = DORLERIA.Fortis.ConfigurationManager.Item(DORLERIA.Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, DORLERIA.Fortis.FortisConstants.CONFIG_KEY_HTML_TO_PDF).ToLower() == "true";
            }
            catch
            {
                convertHtml = true;
            }

            // MIME detection runs only when none was given and either forceGetMimeType is set or a
            // positive page count is known; otherwise nType stays 0 and the empty MIME type is
            // left for the reference's MimeType getter to resolve later.
            if (mimeType == null || mimeType == "")
            {
                if (forceGetMimeType || pagecount > 0)
                {
                    nType = RenditionService.GetNativeDocType(path);
                    mimeType = ((string)FileMimeDescriptors.SingletonInstance[nType]);
                }
                else
                {
                    nType = 0;
                }
            }
            else
            {
                nType = 0;
            }

            compatibleType = isCompatibleImageType(mimeType);

            RenditionService rs = new RenditionService();

            if (rs.IsSkipRenditionExtension(System.IO.Path.GetExtension(path)))
            {
                skipConversion = true;
            }

            // Image types are tested before the skip-extension and renderedFileType flags, so a
            // TIFF or JPEG gets an image reference even when its extension is listed for skipping.
            if (compatibleType)
            {
                if (mimeType == "image/tiff")
                {
                    instance = new MultiImageFileReference(path);
                }
                else
                {
                    instance = new SingleImageFileReference(path);
                }
            }
            else if (skipConversion || !renderedFileType)
            {
                instance = new NonRenderableFileReference(path);
            }
            else if (mimeType == "application/pdf")
            {
                instance = new NativePDFReference(path);
            } 
            else if (mimeType == "text/html" && convertHtml != false)
            {
                instance = new NativeHTMLReference(path);
            }                     
            else
            {
                instance = new NativeFileReference(path);
            }
            
            // A zero nType is not stored, which leaves ProprietaryTypeNumber to detect the type on
            // its first read.
            if (nType != 0)
            {
                instance.ProprietaryTypeNumber = nType;
            }

            instance.FileID = fileID;
            instance.SequenceNumber = seqNum;
            instance.PageCount = pagecount;
            instance.FileLastModified = lastModified;
            instance.MimeType = mimeType;
            instance.TypeID = typeID;

            return instance;
        }

        /// <summary>
        /// Returns true only when path names an existing file.
        /// </summary>
        protected bool isValidFullPathAndName(string path)
        {
            FileInfo fi = new FileInfo(path);
            bool result = true;

            if (path == null || path == "")
            {
                result = false;
            }
            else if (!fi.Exists)
            {
                result = false;
            }

            return result;
        }

        protected bool isCompatibleImageType(string mimeType)
        {
            bool result = false;

            // Exact, case-sensitive match against seven MIME strings; null or any other text gives
            // false.
            if (mimeType == "image/tiff" || mimeType == "image/jpeg" || mimeType == "image/bmp" || mimeType == "image/x-ms-bmp" || mimeType == "image/g3fax" || mimeType == "image/gif" || mimeType == "image/x-png")
            {
                result = true;
            }

            return result;
        }
    }

    public class SingleImageFileList : System.Collections.ArrayList
    {
/// <summary>
/// Construtor for SingleImageFileList
/// </summary>
        public SingleImageFileList() : base() { }

        public override int Add(object value)
        {
            // Passes when a SingleImageFileReference could be assigned to the item's runtime type;
            // a null item throws on GetType before the check runs.
            DesignByContract.Contract.StaticCheck("type conforms to ImageFileReference", value.GetType().IsAssignableFrom(typeof(SingleImageFileReference)));

            int returnValue = -1;

            returnValue = base.Add(value);

            // Confirms afterwards that the list reports the item as contained.
            DesignByContract.Contract.StaticCheck("item added", this.Contains(value));

            return returnValue;
        }
    }
}
