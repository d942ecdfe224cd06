using System;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    /// <summary>
    /// The ImageDocument is applicable to all TIFF, PDF and PNG files,
    /// in that it defines source path and page count.
    /// 
    /// The CompoundDocument defines the NativeFileReference form of file.
    /// 
    /// See: 
    /// ImageDocument.Filename - core of all input types.
    /// ImageDocument.RenderConfiguration, ImageDocument.RenderConfigurationList - (future) collect identical input files
    /// CompoundDocument.NativeFileList - activates CompoundDocument even if it really just references
    ///                                   a single source file. It gives us 1 codebase to be compatible
    ///                                   with CD5 and whatever Hummingbird is giving us now.
    /// </summary>
    abstract class CompoundDocument
    {
        /// <summary>
        /// Both fields are marked NonSerialized, so a deserialized instance starts with a page
        /// count of 0 and a null file list.
        /// </summary>
        [NonSerialized]
        private int totalpageCount;
        [NonSerialized]
        private NativeFileReference[] nativeFileList;

        internal virtual int TotalPageCount { get { return totalpageCount; } set { totalpageCount = value; } }

        /// <summary>
        /// The file list is used even when the document has a single source file, so one code path
        /// handles both one file and several.
        /// </summary>
        internal NativeFileReference[] NativeFileList { set { nativeFileList = value; } get { return nativeFileList; } }
    }
}
