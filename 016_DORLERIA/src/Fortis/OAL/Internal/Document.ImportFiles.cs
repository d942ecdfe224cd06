/*
 * Turns a batch of imported files into new documents. The separation methods split the input into
 * per-document file lists by page count, blank pages, barcodes, one list per file, or one list for
 * everything, and can first render files into page images. importDocuments drives the whole flow:
 * it splits the files, optionally deskews and despeckles images, then for each list it copies or
 * converts the files, indexes the document rows inside a transaction, attaches pages and updates
 * system-entered fields and the page count. setupNameAndReturnPathForIndexing must run before
 * indexNewDocument, because it assigns the IDs and name that indexing reads from instance state.
 * After all documents exist, an optional capture template OCR pass updates each one. A finally
 * block then removes temporary copy folders and records thread completion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Transactions;
using Atalasoft.Imaging.Codec;
using DORLERIA.FortisBlue;
using DORLERIA.Fortis.Server.ResourceMgr;
using AuditEvent = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent;
using BarcodeSeperationSettings = DORLERIA.FortisBlue.Server.DataContracts.BarcodeSeperationSettings;
using FieldGroupData = DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData;
using ImageProcessing = DORLERIA.FortisBlue.Server.Imaging.ImageProcessing;
using ImportPageSeperation = DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation;
using ObjectTypes = DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes;
using File = System.IO.File;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;
using StorageType = DORLERIA.FortisBlue.DataContracts.StorageType;

namespace DORLERIA.Fortis.OAL.Internal
{
    public partial class Document : TypedObjectBase
    {
        /// <summary>
        /// Splits files into lists of at most pageCount entries. Each rendered page, each
        /// unrendered single image and each non-image file counts as one entry, and pageCount 0
        /// turns splitting off. With convertToImage every file is rendered; otherwise only image
        /// MIME types are inspected, and only TIFFs flagged by checkMultiTiff are rendered.
        /// Example: pageCount 2 and five non-blank pages p1 to p5. Pages p3 and p5 each find the
        /// list full, so the result is [p1,p2], [p3,p4], [p5]. An empty fileList returns an empty
        /// outer list.
        /// </summary>
        private List<List<FileImportInfo>> ProcessPageCountSeparation(FileImportInfo[] fileList, int pageCount, bool convertToImage, bool deleteBlankPage)
        {
            var fileLists = new List<List<FileImportInfo>>();
            // Number of entries added to currentList, compared with pageCount to decide when the
            // list is full.
            int currentCount = 0;
            var currentList = new List<FileImportInfo>();
            foreach (var currentFile in fileList)
            {
                // doRender decides whether a file is examined as pages. Without convertToImage it
                // is true only for image MIME types, so non-image files fall through to the
                // whole-file branch at the end.
                var doRender = convertToImage;
                var imageType = false;
                var isMultiTiff = false;
                if (!convertToImage)
                {
                    string mimeType = getMimeType(currentFile.fullPathname);
                    imageType = isImageType(mimeType);
                    if (isImageType(mimeType))
                    {
                        isMultiTiff = checkMultiTiff(currentFile.fullPathname);
                    }

                    doRender = imageType;
                }

                if (doRender)
                {
                    // Rendering is used for every file under convertToImage and for TIFFs flagged
                    // by checkMultiTiff. Any other image is handled as one page at its own path.
                    if (convertToImage || isMultiTiff)
                    {
                        var renderedPages = adhocRender(currentFile.fullPathname);
                        // When rendering yields nothing, the original file is kept as a single
                        // entry. A full list is closed first, the same rule used for non-image
                        // files.
                        if (renderedPages == null || renderedPages.Length == 0)
                        {
                            if (currentList.Count > 0 && currentCount >= pageCount && pageCount != 0)
                            {
                                fileLists.Add(currentList);
                                currentList = new List<FileImportInfo>();
                                currentCount = 0;
                            }
                            currentList.Add(currentFile);
                            currentCount++;
                            continue;
                        }
                        
                        // Each page image from the renderer is placed with the same fit, blank and
                        // overflow rules.
                        foreach (var tempFile in renderedPages)
                        {
                            // A page that does not fit starts a new list and counts as its first
                            // entry. With deleteBlankPage, a blank page is dropped before it can
                            // open a new list.
                            if (deleteBlankPage && pageCount != 0 && currentCount >= pageCount && new ImageProcessing(tempFile).IsImageBlank)
                            {
                                continue;
                            }
                            // A page fits while the list holds fewer than pageCount entries, or
                            // always when pageCount is 0. A blank page that fits is dropped
                            // without being counted, so it uses no slot.
                            if (pageCount == 0 || currentCount < pageCount)
                            {
                                if (deleteBlankPage)
                                {
                                    var ip = new ImageProcessing(tempFile);
                                    if (!ip.IsImageBlank)
                                    {
                                        // The new entry points at the rendered page image. It
                                        // keeps the source file's original name, page info, type,
                                        // capture source and copied paths.
                                        var tempFileInfo = new FileImportInfo
                                        {
                                            fullPathname = tempFile,
                                            originalFilename = currentFile.originalFilename,
                                            pageFileInfoArray = currentFile.pageFileInfoArray,
                                            typeID = currentFile.typeID,
                                            captureSource = currentFile.captureSource,
                                            copiedFullPathnames = currentFile.copiedFullPathnames,
                                        };
                                        currentList.Add(tempFileInfo);
                                        currentCount++;
                                    }
                                    
                                }
                                else
                                {
                                    var tempFileInfo = new FileImportInfo
                                    {
                                        fullPathname = tempFile,
                                        originalFilename = currentFile.originalFilename,
                                        pageFileInfoArray = currentFile.pageFileInfoArray,
                                        typeID = currentFile.typeID,
                                        captureSource = currentFile.captureSource,
                                        copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                    currentList.Add(tempFileInfo);
                                    currentCount++;
                                }
                            } else
                            {
                                // The list is full, so it is closed (only if it has entries) and
                                // this page becomes the first entry of the next list.
                                if (currentList.Count > 0)
                                {
                                    fileLists.Add(currentList);
                                    currentList = new List<FileImportInfo>();
                                }
                                
                                currentCount = 0;

                                var tempFileInfo = new FileImportInfo
                                {
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                };
                                currentList.Add(tempFileInfo);
                                currentCount++;
                            }
                        }
                    } else {
                        // A single image that is not rendered follows the same fit, blank and
                        // overflow rules, with its own path as its only page.
                        var renderedPages = new[] { currentFile.fullPathname };
                        foreach (var tempFile in renderedPages)
                        {
                            if (deleteBlankPage && pageCount != 0 && currentCount >= pageCount && new ImageProcessing(tempFile).IsImageBlank)
                            {
                                continue;
                            }
                            if (pageCount == 0 || currentCount < pageCount)
                            {
                                if (deleteBlankPage)
                                {
                                    var ip = new ImageProcessing(tempFile);
                                    if (!ip.IsImageBlank)
                                    {
                                        var tempFileInfo = new FileImportInfo
                                        {
                                            fullPathname = tempFile,
                                            originalFilename = currentFile.originalFilename,
                                            pageFileInfoArray = currentFile.pageFileInfoArray,
                                            typeID = currentFile.typeID,
                                            captureSource = currentFile.captureSource,
                                            copiedFullPathnames = currentFile.copiedFullPathnames,
                                        };
                                        currentList.Add(tempFileInfo);
                                        currentCount++;
                                    }
                                    
                                }
                                else
                                {
                                    var tempFileInfo = new FileImportInfo
                                    {
                                        fullPathname = tempFile,
                                        originalFilename = currentFile.originalFilename,
                                        pageFileInfoArray = currentFile.pageFileInfoArray,
                                        typeID = currentFile.typeID,
                                        captureSource = currentFile.captureSource,
                                        copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                    currentList.Add(tempFileInfo);
                                    currentCount++;
                                }
                            } else
                            {
                                if (currentList.Count > 0)
                                {
                                    fileLists.Add(currentList);
                                    currentList = new List<FileImportInfo>();
                                }

                                currentCount = 0;

                                var tempFileInfo = new FileImportInfo
                                {
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                };
                                currentList.Add(tempFileInfo);
                                currentCount++;
                            }
                        }
                    }
                }
                else
                {
                    // Files with a non-image MIME type are never split or tested for blanks. Each
                    // takes one slot and first closes a list that is already full.
                    if (currentList.Count > 0 && currentCount >= pageCount && pageCount != 0)
                    {
                        fileLists.Add(currentList);
                        currentList = new List<FileImportInfo>();
                        currentCount = 0;
                    }
                    currentList.Add(currentFile);
                    currentCount++;
                }
            }
            // Keeps the last, partly filled list. When no entry was produced, nothing is added.
            if (currentList.Count > 0)
            {
                fileLists.Add(currentList);
            }

            return fileLists;
        }

        /// <summary>
        /// Returns true when the file is a TIFF whose decoder reports at least one frame, so a
        /// single-frame TIFF also qualifies. Any other image type returns false.
        /// </summary>
        private bool checkMultiTiff(string fullPathname)
        {
            // Sets the imaging library licence before any decoder call in this method.
            AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();

            var imageMetaData = RegisteredDecoders.GetImageInfo(fullPathname);

            if (imageMetaData.ImageType == Atalasoft.Imaging.ImageType.Tiff)
            {
                var decoder = new TiffDecoder();
                // The stream is opened only to count frames and is closed right after.
                var imageFileStream = File.OpenRead(fullPathname);
                var TiffFrameCount = decoder.GetFrameCount(imageFileStream);
                if (imageFileStream != null)
                {
                    imageFileStream.Close();

                }

                if (TiffFrameCount > 0)
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Splits files at blank pages. Each blank page ends the current list and is itself
        /// discarded, so no blank page reaches any output list. Non-image files, and files whose
        /// rendering returns nothing, are appended whole to the open list without a blank test.
        /// Consecutive blanks create no empty lists, because a list is closed only when it has
        /// entries. Example: pages A, blank, B, C, blank, blank, D give [A], [B, C], [D].
        /// </summary>
        private List<List<FileImportInfo>> ProcessBlankPageSeparation(FileImportInfo[] fileList, bool convertToImage)
        {
            var fileLists = new List<List<FileImportInfo>>();
            var currentList = new List<FileImportInfo>();
            foreach (var currentFile in fileList)
            {
                var doRender = convertToImage;
                var imageType = false;
                var isMultiTiff = false;
                // Uses the same rendering decision as page-count separation. Everything is
                // rendered under convertToImage; otherwise only image MIME types are inspected,
                // and only flagged TIFFs are split into pages.
                if (!convertToImage)
                {
                    string mimeType = getMimeType(currentFile.fullPathname);
                    imageType = isImageType(mimeType);
                    if (isImageType(mimeType))
                    {
                        isMultiTiff = checkMultiTiff(currentFile.fullPathname);
                    }

                    doRender = imageType;
                }

                if (doRender)
                {
                    if (convertToImage || isMultiTiff)
                    {
                        var renderedPages = adhocRender(currentFile.fullPathname);
                        // Nothing was rendered, so the original file joins the open list untested.
                        if (renderedPages == null || renderedPages.Length == 0)
                        {
                            currentList.Add(currentFile);
                            continue;
  
                        }

                        foreach (var tempFile in renderedPages)
                        {
                            // Every inspected page is loaded to test for blankness, the only
                            // criterion for separation here.
                            var ip = new ImageProcessing(tempFile);
                            if (!ip.IsImageBlank)
                            {
                                var tempFileInfo = new FileImportInfo
                                {
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                };
                                currentList.Add(tempFileInfo);
                            } else
                            {
                                if (currentList.Count > 0)
                                {
                                    fileLists.Add(currentList);
                                    currentList = new List<FileImportInfo>();
                                }
                            }
                        }
                    } else {
                        // A single image that is not rendered is tested as one page, so a blank
                        // single-page image acts as a separator and is dropped.
                        var renderedPages = new[] { currentFile.fullPathname };
                        foreach (var tempFile in renderedPages)
                        {
                            var ip = new ImageProcessing(tempFile);
                            if (!ip.IsImageBlank)
                            {
                                var tempFileInfo = new FileImportInfo
                                {
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                };
                                currentList.Add(tempFileInfo);
                            } else
                            {
                                if (currentList.Count > 0)
                                {
                                    fileLists.Add(currentList);
                                    currentList = new List<FileImportInfo>();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Non-image files stay in whatever list is open.
                    currentList.Add(currentFile);
                }
            }
            if (currentList.Count > 0)
            {
                fileLists.Add(currentList);
            }

            return fileLists;
        }

        /// <summary>
        /// Splits files at barcode pages. Each page is read with OcrBarcodeFullPage for the
        /// configured barcode type. A page with a non-empty result closes the current list and,
        /// unless DeleteBarcodePage is set, becomes the first page of the next list. Pages without
        /// a barcode join the open list, and blank ones are dropped when deleteBlankPage is set.
        /// Example: P1, B, P2, P3, where only B carries a barcode, give [P1], [B, P2, P3], or [P1],
        /// [P2, P3] with DeleteBarcodePage.
        /// </summary>
        private List<List<FileImportInfo>> ProcessBarCodeSeparation(FileImportInfo[] fileList,
            BarcodeSeperationSettings bcsettings, bool convertToImage, bool deleteBlankPage)
        {
            var fileLists = new List<List<FileImportInfo>>();
            var currentList = new List<FileImportInfo>();
            foreach (var currentFile in fileList)
            {
                var doRender = convertToImage;
                var imageType = false;
                var isMultiTiff = false;
                if (!convertToImage)
                {
                    var mimeType = getMimeType(currentFile.fullPathname);
                    imageType = isImageType(mimeType);
                    if (imageType)
                    {
                        isMultiTiff = checkMultiTiff(currentFile.fullPathname);
                    }

                    doRender = imageType;
                }

                if (doRender)
                {
                    if (convertToImage || isMultiTiff)
                    {
                        // Nothing rendered means the original file joins the open list without a
                        // barcode read.
                        var renderedPages = adhocRender(currentFile.fullPathname);
                        if (renderedPages == null || renderedPages.Length == 0)
                        {
                            currentList.Add(currentFile);
                            continue;
                        }

                        foreach (var tempFile in renderedPages)
                        {
                            // The barcode type enum is passed as its name string. An empty return
                            // keeps the page in the current document; any other value, null
                            // included, separates.
                            var tempBarcode = DORLERIA.FortisBlue.OCRServiceFactory.OCRFactoryManager.OcrBarcodeFullPage(bcsettings.BarCodeType.ToString(), tempFile);

                            if (tempBarcode == "")
                            {
                                if (deleteBlankPage)
                                {
                                    var ip = new ImageProcessing(tempFile);
                                    if (!ip.IsImageBlank)
                                    {
                                        var tempFileInfo = new FileImportInfo
                                        {
                                            fullPathname = tempFile,
                                            originalFilename = currentFile.originalFilename,
                                            pageFileInfoArray = currentFile.pageFileInfoArray,
                                            typeID = currentFile.typeID,
                                            captureSource = currentFile.captureSource,
                                            copiedFullPathnames = currentFile.copiedFullPathnames,
                                        };
                                        currentList.Add(tempFileInfo);
                                    }
                                    
                                }
                                else
                                {
                                    var tempFileInfo = new FileImportInfo
                                    {
                                        fullPathname = tempFile,
                                        originalFilename = currentFile.originalFilename,
                                        pageFileInfoArray = currentFile.pageFileInfoArray,
                                        typeID = currentFile.typeID,
                                        captureSource = currentFile.captureSource,
                                        copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                    currentList.Add(tempFileInfo);
                                }
                            } else
                            {
                                // The open list is closed only when it has entries. A barcode on
                                // the very first page, or back-to-back barcode pages that are
                                // deleted, adds no empty list.
                                if (currentList.Count > 0)
                                {
                                    fileLists.Add(currentList);
                                    currentList = new List<FileImportInfo>();
                                }

                                // A barcode page that is kept skips the blank-page test.
                                if (!bcsettings.DeleteBarcodePage)
                                {
                                    var tempFileInfo = new FileImportInfo
                                    {
                                        fullPathname = tempFile,
                                        originalFilename = currentFile.originalFilename,
                                        pageFileInfoArray = currentFile.pageFileInfoArray,
                                        typeID = currentFile.typeID,
                                        captureSource = currentFile.captureSource,
                                        copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                    currentList.Add(tempFileInfo);
                                }
                            } 
                        }
                    } else {
                        // A single image that is not rendered is read as one page under the same
                        // barcode and blank rules.
                        var renderedPages = new[] { currentFile.fullPathname };
                        foreach (var tempFile in renderedPages)
                        {
                            var tempBarcode = DORLERIA.FortisBlue.OCRServiceFactory.OCRFactoryManager.OcrBarcodeFullPage(bcsettings.BarCodeType.ToString(), tempFile);
                            if (tempBarcode == "")
                            {
                                if (deleteBlankPage)
                                {
                                    var ip = new ImageProcessing(tempFile);
                                    if (!ip.IsImageBlank)
                                    {
                                        var tempFileInfo = new FileImportInfo
                                        {
                                            fullPathname = tempFile,
                                            originalFilename = currentFile.originalFilename,
                                            pageFileInfoArray = currentFile.pageFileInfoArray,
                                            typeID = currentFile.typeID,
                                            captureSource = currentFile.captureSource,
                                            copiedFullPathnames = currentFile.copiedFullPathnames,
                                        };
                                        currentList.Add(tempFileInfo);
                                    }

                                } else
                                {
                                    var tempFileInfo = new FileImportInfo
                                    {
                                        fullPathname = tempFile,
                                        originalFilename = currentFile.originalFilename,
                                        pageFileInfoArray = currentFile.pageFileInfoArray,
                                        typeID = currentFile.typeID,
                                        captureSource = currentFile.captureSource,
                                        copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                    currentList.Add(tempFileInfo);
                                }
                            } else
                            {
                                if (currentList.Count > 0)
                                {
                                    fileLists.Add(currentList);
                                    currentList = new List<FileImportInfo>();
                                }

                                if (!bcsettings.DeleteBarcodePage)
                                {
                                    var tempFileInfo = new FileImportInfo
                                    {
                                        fullPathname = tempFile,
                                        originalFilename = currentFile.originalFilename,
                                        pageFileInfoArray = currentFile.pageFileInfoArray,
                                        typeID = currentFile.typeID,
                                        captureSource = currentFile.captureSource,
                                        copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                    currentList.Add(tempFileInfo);
                                }
                            }
                        }
                    }
                }
                else {
                    // Non-image files are never scanned for barcodes, so they cannot start a new
                    // list.
                    currentList.Add(currentFile);
                }
            }
            if (currentList.Count > 0)
            {
                fileLists.Add(currentList);
            }

            return fileLists;
        }

        /// <summary>
        /// Collects every file into a single list, optionally dropping blank pages. Files are
        /// inspected only under convertToImage, or when deleteBlankPage is set and the file has an
        /// image MIME type; all others are added unchanged. The result always holds exactly one
        /// list, which is empty when fileList is empty or every page was dropped.
        /// </summary>
        private List<List<FileImportInfo>> ProcessSingleFiles(FileImportInfo[] fileList, bool deleteBlankPage, bool convertToImage)
        {
            var fileLists = new List<List<FileImportInfo>>();
            var currentList = new List<FileImportInfo>();
            foreach (var currentFile in fileList)
            {
                // doRender stays false unless blank deletion is requested for a file that is not
                // converted. With both flags off, no file is opened or inspected.
                var doRender = false;
                var isMultiTiff = false;
                if (!convertToImage)
                {
                    if (deleteBlankPage)
                    {
                        var mimeType = getMimeType(currentFile.fullPathname);
                        doRender = isImageType(mimeType);
                        if (doRender)
                        {
                            isMultiTiff = checkMultiTiff(currentFile.fullPathname);
                        }
                    }
                }

                if (convertToImage || doRender)
                {
                    // isMultiTiff can only be true when deleteBlankPage is set, so this means
                    // rendering under convertToImage or for a flagged TIFF.
                    if (convertToImage || (isMultiTiff && deleteBlankPage))
                    {
                        var renderedPages = adhocRender(currentFile.fullPathname);
                        if (renderedPages == null || renderedPages.Length == 0)
                        {
                            currentList.Add(currentFile);
                            
                            continue;
                        }

                        foreach (var tempFile in renderedPages)
                        {
                            var ip = new ImageProcessing(tempFile);
                            // A page is kept when it is not blank or when blank deletion is off.
                            // With convertToImage and no deletion, every rendered page is kept.
                            if (!ip.IsImageBlank || !deleteBlankPage)
                            {
                                var tempFileInfo = new FileImportInfo 
                                { 
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                currentList.Add(tempFileInfo);
                            }
                        }
                    } else {
                        // A single image that is not rendered is kept or dropped as a whole file.
                        var renderedPages = new[] { currentFile.fullPathname };
                        foreach (var tempFile in renderedPages)
                        {
                            var ip = new ImageProcessing(tempFile);
                            if (!ip.IsImageBlank || !deleteBlankPage)
                            {
                                var tempFileInfo = new FileImportInfo 
                                { 
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                currentList.Add(tempFileInfo);
                            }
                        }
                    }
                }
                else
                {
                    currentList.Add(currentFile);
                }
            }
            // Added unconditionally, unlike the other separations, so even an empty list is
            // returned.
            fileLists.Add(currentList);

            return fileLists;
        }

        /// <summary>
        /// Creates one list per input file, so each file becomes its own document and its pages are
        /// never split across lists. Inspection follows the same rules as ProcessSingleFiles. Files
        /// that are not inspected, or whose rendering returns nothing, get a list holding just the
        /// original entry. A file whose pages are all blank still adds a list, which is empty.
        /// </summary>
        private List<List<FileImportInfo>> ProcessMultipleFiles(FileImportInfo[] fileList, bool deleteBlankPage, bool convertToImage)
        {
            var fileLists = new List<List<FileImportInfo>>();
            foreach (var currentFile in fileList)
            {
                var doRender = false;
                var isMultiTiff = false;
                if (!convertToImage)
                {
                    if (deleteBlankPage)
                    {
                        var mimeType = getMimeType(currentFile.fullPathname);
                        doRender = isImageType(mimeType);
                        if (doRender)
                        {
                            isMultiTiff = checkMultiTiff(currentFile.fullPathname);
                        }
                    }
                }

                if (convertToImage || doRender)
                {
                    // A fresh list for this file; every branch below adds it to fileLists exactly
                    // once.
                    var currentList = new List<FileImportInfo>();
                    if (convertToImage || (isMultiTiff && deleteBlankPage))
                    {
                        var renderedPages = adhocRender(currentFile.fullPathname);
                        if (renderedPages == null || renderedPages.Length == 0)
                        {
                            currentList.Add(currentFile);
                            fileLists.Add(currentList);
                            continue;
                        }

                        foreach (var tempFile in renderedPages)
                        {
                            var ip = new ImageProcessing(tempFile);
                            if (!ip.IsImageBlank || !deleteBlankPage)
                            {
                                var tempFileInfo = new FileImportInfo 
                                { 
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                currentList.Add(tempFileInfo);
                            }
                        }
                        fileLists.Add(currentList);
                    } else {
                        // A single image that is not rendered becomes a list of at most one entry,
                        // empty when it is blank and deletion is on.
                        var renderedPages = new[] { currentFile.fullPathname };
                        foreach (var tempFile in renderedPages)
                        {
                            var ip = new ImageProcessing(tempFile);
                            if (!ip.IsImageBlank || !deleteBlankPage)
                            {
                                var tempFileInfo = new FileImportInfo 
                                { 
                                    fullPathname = tempFile,
                                    originalFilename = currentFile.originalFilename,
                                    pageFileInfoArray = currentFile.pageFileInfoArray,
                                    typeID = currentFile.typeID,
                                    captureSource = currentFile.captureSource,
                                    copiedFullPathnames = currentFile.copiedFullPathnames,
                                    };
                                currentList.Add(tempFileInfo);
                            }
                        }
                        fileLists.Add(currentList);
                    }
                }
                else
                {
                    var currentList = new List<FileImportInfo> { currentFile };
                    fileLists.Add(currentList);
                }
            }

            return fileLists;
        }

        /// <summary>
        /// Renders a file into page images through the rendition service and returns their paths in
        /// the order the service lists them. The page count and support check come first. A file
        /// with 0 pages or an unsupported type returns an empty array, which callers treat like a
        /// failed render and keep the original file.
        /// </summary>
        private string[] adhocRender(string filepath)
        {
            var renderService = BaseFactory.GetRenditionService();
            var mimetype = "";
            var pageCount = 0;
            var isSupported = true;
            var renderTempGuid = Guid.NewGuid();
            // Only the path and its last write time identify the file here; the other identifiers
            // are passed as Guid.Empty and 0.
            renderService.GetFilePageCountAndMimeType(Guid.Empty, Guid.Empty, Guid.Empty, File.GetLastWriteTimeUtc(filepath),
                                                      filepath, Guid.Empty, 0, ref pageCount, out mimetype,
                                                      out isSupported, false);
            if (pageCount == 0 || !isSupported)
            {
                return new string[0];
            }
            // Output receives the page count from the check above and the GUID created for this
            // render.
            var info = renderService.Output(filepath, renderTempGuid, pageCount);
            var filePaths = new string[info.Files.Length];
            for (var i = 0; i < filePaths.Length; i++)
            {
                // Joins DocumentPath and the file name by plain concatenation, with no separator
                // added.
                filePaths[i] = info.DocumentPath + info.Files[i];
            }
            return filePaths;
        }

        /// <summary>
        /// Import entry point. It takes its settings as an object and returns the GUIDs of the
        /// documents that were indexed successfully. Each file list from ProcessFileSeparation
        /// becomes one document, created in its own TransactionScope. On an exception the error is
        /// logged for the thread and rethrown. In every case the finally block deletes temp copy
        /// folders and logs completion with the GUIDs gathered so far.
        /// </summary>
        private Guid[] importDocuments(object settings)
        {
            // The cast and the reads below run before the try, so a failed cast skips both the
            // error logging and the cleanup.
            var importSettings = (ImportSettings)settings;
            var threadGuid = importSettings.threadGuid;
            var importInfo = importSettings.importInfo;
            var fileImportInfoArray = importSettings.fileImportInfoArray;
            var folderPath = importSettings.folderPath;
            var localFiles = importSettings.localFiles;
            var captureTemplateId = importInfo.CaptureTemplateId;
            var importPageSeperation = importInfo.ImportPageSeperation;
            var deleteBlankPage = importInfo.DeleteBlankPage;
            // Number of documents finished, reported in the multi-document error message.
            var fileCount = 0;
            var returnValues = new List<Guid>();
            // Every file info passed to the copy step. Keeping them lets finally remove their temp
            // folders even when a later document fails.
            var copiedFileInfos = new List<FileImportInfo>();

            try
            {
                // An empty result means there is nothing to import and returns an empty array. The
                // finally block still runs.
                var fileLists = ProcessFileSeparation(fileImportInfoArray, importInfo);
                if (fileLists.Count == 0)
                {
                    return returnValues.ToArray();
                }

                // Enhancement runs before attachments are extracted and files are copied. Each
                // non-blank image is processed with its own path passed to ProcessImage, and blank
                // images are left untouched.
                if (importInfo.ImageEnhancementSettings.Deskew || importInfo.ImageEnhancementSettings.Despeckle)
                {
                    for (var i = 0; i < fileLists.Count; i++)
                    {
                        var currentList = fileLists[i];
                        for (var j = 0; j < currentList.Count; j++)
                        {
                            var currentFile = currentList[j];
                            // The MIME type is lowered before isImageType here, which the
                            // separation methods do not do.
                            var mimeType = getMimeType(currentFile.fullPathname).ToLower();
                            if (isImageType(mimeType))
                            {
                                var ip = new ImageProcessing(currentFile.fullPathname);
                                if (!ip.IsImageBlank)
                                {
                                    ip.AutoDeskew = importInfo.ImageEnhancementSettings.Deskew;
                                    ip.Despeckle = importInfo.ImageEnhancementSettings.Despeckle;
                                    ip.ProcessImage(currentFile.fullPathname);
                                }
                            }
                        }
                    }
                }

                for (var i = 0; i < fileLists.Count; i++)
                {
                    var curFiles = fileLists[i].ToArray();
                    // extractAttachments may change the set of files. A list that ends up empty
                    // creates no document and does not count in fileCount.
                    curFiles = extractAttachments(curFiles, null);
                    if (curFiles.Length == 0)
                    {
                        continue;
                    }
                    // Paths of the separated files, passed to indexing and to the system-entered
                    // field update.
                    var curFilePaths = new string[curFiles.Length];
                    for (var j = 0; j < curFiles.Length; j++)
                    {
                        curFilePaths[j] = curFiles[j].fullPathname;
                    }
                    string name;
                    // When a name pattern is set and the first file has an original name, the
                    // pattern is evaluated against the path of the first entry in fileLists.
                    // Otherwise the first file's original name is used.
                    if (!string.IsNullOrEmpty(importInfo.Name) && !string.IsNullOrEmpty(curFiles[0].originalFilename))
                    {
                        // setupNameAndReturnPathForIndexing assigns the new IDs and ObjectName on
                        // this instance, so it must run before indexNewDocument reads them.
                        name = setupNameAndReturnPathForIndexing(getDocumentNameDynamic(importInfo.Name, fileLists[i][0].fullPathname));
                    } else
                    {
                        name = setupNameAndReturnPathForIndexing(getDocumentNameDynamic(importInfo.Name, curFiles[0].originalFilename));
                    }

                    copiedFileInfos.AddRange(curFiles);
                    // Copying and conversion run before the transaction opens. The returned array
                    // is not used here.
                    copyFilesLocalConvertMagsGetPageCount(curFiles, null, folderPath, localFiles, importInfo.TypeID);

                    // One scope per document covers indexing, page records, field updates and the
                    // page count.
                    using (var trans = new TransactionScope(scopeOption, options))
                    {
                        
                        // indexNewDocument returns Guid.Empty when its inserts report unexpected
                        // counts. Such a document is left out of returnValues, but the page and
                        // field steps below still run.
                        var docGuid = indexNewDocument(importInfo.Description, name, importInfo.FieldData, importInfo.FieldGroupData, importInfo.UseDataForSystemEnteredFields, curFilePaths);
                        if ( docGuid != Guid.Empty)
                        {
                            returnValues.Add(docGuid);
                        }
                        foreach (var fileInfo in curFiles)
                        {
                            // Each page of each file is stored on the file system with its file's
                            // original name and capture source.
                            foreach (var pageFileInfo in fileInfo.pageFileInfoArray)
                            {
                                addFilePages(pageFileInfo, fileInfo.originalFilename, StorageType.FILESYSTEM, null, fileInfo.captureSource, true);
                            }
                        }
                        // A -1 from either update is logged rather than thrown, so the transaction
                        // still completes. Field group results are checked only when the main
                        // update did not return -1.
                        var ret = UpdateSystemEnteredFields(FortisTYPE, versionID, false, true, true, curFilePaths);
                        var returnInts = UpdateSystemEnteredFieldGroupFields(FortisTYPE, ObjectIDColumn, versionID, false, true, true);
                        if (ret == -1)
                        {
                            LogManager.LogError(ObjectBase.rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                        }
                        else
                        {
                            foreach (var retInt in returnInts)
                            {
                                if (retInt == -1)
                                {
                                    LogManager.LogError(ObjectBase.rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                                }
                            }
                        }

                        //update pagecount field
                        updatePageCount(false);

                        // Marks the scope for commit. The full-text queue call below comes after
                        // it, still inside the using block.
                        trans.Complete();
                        // Queued only for types with full-text enabled when the import asks for
                        // immediate full-text.
                        if (FortisTYPE.Fulltext && importSettings.importInfo.AddToFTNow)
                        {
                            AddItemToFullTextQueue(docGuid, Guid.Empty, 0, 0);
                        }
                    }

                    // For local files, cleanup runs only after the document's transaction scope
                    // has closed.
                    if (localFiles)
                    {
                        page.CleanUpBits(curFiles);
                    }
                    // Counted only after a document's scope has closed, so it tells how many
                    // documents were finished before a failure.
                    fileCount++;
                }

                //now index the documents
                try
                {
                    // The OCR pass runs only after every document is created, and it reloads each
                    // document by GUID. A failure on one document is logged and the rest continue,
                    // while the outer catch keeps OCR errors from failing the import.
                    if (captureTemplateId != Guid.Empty)
                    {
                        var ct = new CaptureTemplate(DB);
                        var pageTemplates = ct.GetCaptureTemplate(captureTemplateId).PageTemplates;
                        foreach (Guid docGuid in returnValues)
                        {
                            try
                            {
                                Document item = DocumentFactory.GetFactory().GetDocument(DB, docGuid);
                                item.Update(item.DocumentCaptureTemplateOCRRun(pageTemplates, true, null), true, true);
                            }
                            catch (System.Exception ex)
                            {
                                LogManager.LogError(ex);
                            }
                        }
                    }
                } catch (System.Exception ex)
                {
                    LogManager.LogError(ex);
                }
                return returnValues.ToArray();
            }
            catch (Exception ex)
            {
                // The message depends on the separation mode. Multi-document imports include
                // fileCount to show how many documents were finished.
                if (importPageSeperation != ImportPageSeperation.Single)
                {
                    logImportThreadException(threadGuid, new OALSafeException(string.Format(ObjectBase.rsMgr.GetText("MultiDocImportError"), fileCount), ex));
                }
                else
                {
                    logImportThreadException(threadGuid, new OALSafeException(ObjectBase.rsMgr.GetText("SingleDocImportFailure"), ex));
                }
                // Rethrown after logging, so the caller still sees the failure while finally still
                // cleans up.
                throw;
            }
            finally
            {
                try
                {
                    // Temp folders are deleted recursively, first for the input infos and then for
                    // the copied ones. An error here is logged as a cleanup failure and not
                    // rethrown.
                    if (fileImportInfoArray != null)
                    {
                        //cleanup temp directory
                        foreach (var tempInfo in fileImportInfoArray)
                        {
                            if (tempInfo.tempStorageLocation != null && tempInfo.tempStorageLocation != "" && Directory.Exists(tempInfo.tempStorageLocation))
                            {
                                Directory.Delete(tempInfo.tempStorageLocation, true);
                            }
                        }
                    }
                    foreach (var tempInfo in copiedFileInfos)
                    {
                        if (!string.IsNullOrEmpty(tempInfo.tempStorageLocation) && Directory.Exists(tempInfo.tempStorageLocation))
                        {
                            Directory.Delete(tempInfo.tempStorageLocation, true);
                        }
                    }
                    // Reached in every path, including after an exception, with whatever GUIDs
                    // were collected.
                    logImportThreadCompletion(threadGuid, returnValues.ToArray());
                }
                catch (Exception ex)
                {
                    logImportThreadException(threadGuid, new OALSafeException(ObjectBase.rsMgr.GetText("ImportCleanupFailure"), ex));
                }
            }
        }
        
        /// <summary>
        /// Prepares this instance for a new document. ObjectID and versionID share one new GUID and
        /// documentID gets another. ObjectName is resolved through GetVariableName within the
        /// container, or set empty for a null or empty name. Returns the object path used for
        /// auditing: for example, container path /A, name Inv and version 1.0 give /A/Inv(1.0).
        /// </summary>
        private string setupNameAndReturnPathForIndexing(string name)
        {
            //setup pertinent data
            ObjectID = versionID = Guid.NewGuid();
            documentID = Guid.NewGuid();
            if (name != null && name != "")
            {
                ObjectName = GetVariableName(name, container.ID);
            }
            else
            {
                ObjectName = "";
            }
            return container.GetPath() + "/" + ObjectName + "(" + majorVersion + "." + minorVersion + ")";
        }

        /// <summary>
        /// Writes the rows for a new document: document, version, type data, an optional record
        /// series row and any field group tables, all inserted in one transaction. Success requires
        /// each of the first three inserts to report exactly 1. Then a security record with the
        /// container's ACL is added, an Indexed audit event is written and ObjectID is returned.
        /// Any other count returns Guid.Empty without completing the scope.
        /// </summary>
        private Guid indexNewDocument(string description, string objectPath, object[] fieldData, FieldGroupData[] fieldGroupData, bool overrideSEData, string[] filePaths)
        {
            //Check unique field validation
            CheckUnique(fieldData, fieldGroupData, FortisTYPE);

            // A null description becomes empty before global variables are replaced.
            if (description == null)
            {
                description = "";
            }
            ObjectDescription = ReplaceGlobalVariables(description);
            overrideSystemEnteredData = overrideSEData;

            // Setup initial values for base class properties.
            ObjectDateCreated = ObjectDateModified = DateTime.UtcNow;

            //setup initial values for base class properties
            pagecount = 0;

            // Clearing the typed dataset leaves only this document's rows for the insert.
            typedDS.Clear();
            typedDS.FTBDocument.AddFTBDocumentRow(documentID, typeID, versionID, originalOwnerID, captureTemplate, containerID, ObjectName);
            var row = typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(versionID, documentID, majorVersion, minorVersion, master, markedAsDeleted, ObjectTimestamp, pagecount, DateCreated, DateModified, dateDeleted, ObjectDescription, Guid.Empty);
            // Reset after the version row has already taken the current value. DateDeleted is then
            // forced to DBNull on that row.
            markedAsDeleted = false;
            row[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = DBNull.Value;

            var ftbOalType = fortisType;
            // The type data row gets the caller's field values and file paths under a Set
            // permission check.
            var typeDataTable = CreateTypeTableRow(FortisTYPE, versionID, fieldData, ACL.Permission.Set, filePaths);

            var fieldGroupDataTables = CreateFieldGroupTableRows(FortisTYPE, ObjectIDColumn, ObjectID, fieldGroupData, ACL.Permission.Set);
            int numTables;
            DataTable[] dataTables;

            // Only non-null field group tables get a slot in dataTables.
            var fieldGroupDataCount = 0;
            foreach (DataTable dataTable in fieldGroupDataTables)
            {
                if (dataTable != null)
                {
                    fieldGroupDataCount++;
                }
            }
                
            // Record series types need a fourth table at index 3, while others use three. Field
            // group tables follow in both cases.
            if (ftbOalType.HasRecordSeries)
            {
                numTables = 4;
                dataTables = new DataTable[fieldGroupDataCount + numTables];
                var rsRow = typedDS.FTBDocumentRecordSeries.NewFTBDocumentRecordSeriesRow();
                getInitialDisposition(out disposition, out nextDispositionDT, out nextDispositionApprovalRequired);
                // DateTime.MinValue means there is no next disposition date, so null is stored
                // instead.
                if (nextDispositionDT == DateTime.MinValue)
                {
                    rsRow.ItemArray = new object[8] { versionID, attributes, disposition, null, null, DateTime.UtcNow, null, nextDispositionApprovalRequired };
                }
                else
                {
                    rsRow.ItemArray = new object[8] { versionID, attributes, disposition, null, null, DateTime.UtcNow, nextDispositionDT, nextDispositionApprovalRequired };
                }
                typedDS.FTBDocumentRecordSeries.AddFTBDocumentRecordSeriesRow(rsRow);
                dataTables[3] = typedDS.FTBDocumentRecordSeries;
            }
            else
            {
                numTables = 3;
                dataTables = new DataTable[fieldGroupDataCount + numTables];
            }

            dataTables[0] = typedDS.FTBDocumentVersion;
            dataTables[1] = typedDS.FTBDocument;
            dataTables[2] = typeDataTable;
            // i starts one past numTables and writes to i - 1, so the first field group table
            // lands at index numTables. Example: with three base tables and two group tables, the
            // group tables go to indexes 3 and 4 of a five-slot array.
            var i = 1 + numTables;
            foreach (DataTable dataTable in fieldGroupDataTables)
            {
                if (dataTable != null)
                {
                    dataTables[i++ - 1] = dataTable;
                }
            }
            using (TransactionScope trans = new TransactionScope(scopeOption, options))
            {
                try
                {
                    // retVals holds one result per table, in dataTables order.
                    var retVals = InsertDataTableRecords(dataTables);
                    overrideSystemEnteredData = false;

                    // The first three counts are for the version, document and type table rows, in
                    // that order.
                    if (retVals[0] == 1 && retVals[1] == 1 && retVals[2] == 1)
                    {
                        var aclID = container.ACL_ID;

                        // Add row for security access information to the database.
                        var security = new ObjectSecurity(DB);
                        security.AddSecurityRecord(versionID, aclID, Guid.Empty, DORLERIAObjectType.Document, UseSystemDatabase);

                        // The document is reloaded through the factory so the audit event is
                        // written from it.
                        var doc = DocumentFactory.GetFactory().GetDocument(DB, ObjectID);
                        doc.AuditDBEvent(ObjectTypes.Document, objectPath, null, null, null, FortisBlue.Server.DataContracts.AuditEvent.Indexed, true);

                        trans.Complete();
                        return ObjectID;
                    }
                    else
                    {
                        return Guid.Empty;
                    }
                }
                catch (Exception e)
                {
                    // An inner message mentioning unique is turned into an OALSafeException naming
                    // the field, with the name cut out by getSubString. Any other error is
                    // rethrown.
                    if (e.InnerException != null && e.InnerException.Message.IndexOf("unique") != -1)
                    {
                        var errField = getSubString("index", ".\r\nThe", e.InnerException.Message);
                        throw new OALSafeException(" Field " + errField + " must have a unique value.");
                    }

                    //otherwise something else went wrong throw exception
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns the text after the first startSubStr, up to the next endSubStr that follows it.
        /// Example: start [, end ] and str a[b]c give b.
        /// </summary>
        private string getSubString(string startSubStr, string endSubStr, string str)
        {
            var start = str.IndexOf(startSubStr);
            str = str.Substring(start + startSubStr.Length);
            var end = str.IndexOf(endSubStr);
            return str.Substring(0, end);
        }

        /// <summary>
        /// Creates path if needed and returns a new subfolder under it, named by a 32-digit hex
        /// GUID and joined with a backslash. If that folder already exists, its top-level files are
        /// deleted so the caller starts empty; subfolders are left.
        /// </summary>
        private string getTempCopyDir(string path)
        {
            // Make sure the base directory exists.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Make a copy of the file.
            var fileCopyDir = path;
            fileCopyDir += "\\" + Guid.NewGuid().ToString("N");
            if (!Directory.Exists(fileCopyDir))
            {
                Directory.CreateDirectory(fileCopyDir);
            }
            else //make sure that the directory is empty first
            {
                var files = Directory.GetFiles(fileCopyDir);
                foreach (var file in files)
                {
                    File.Delete(file);
                }
            }
            return fileCopyDir;
        }

        /// <summary>
        /// Copies or converts each file for import, passing one page counter by ref to every
        /// per-file call. When fileImportInfoArray is null, entries are built from the
        /// filesToImport paths with the original name, the import capture source and typeID. When
        /// both are null, InvalidParameters is thrown. The array is returned.
        /// </summary>
        private FileImportInfo[] copyFilesLocalConvertMagsGetPageCount(FileImportInfo[] fileImportInfoArray, string[] filesToImport, string folderPath, bool localFiles, Guid typeID)
        {
            if (fileImportInfoArray == null)
            {
                if (filesToImport == null)
                {
                    throw new OALSafeException(ObjectBase.rsMgr.GetText("InvalidParameters"));
                }
                fileImportInfoArray = new FileImportInfo[filesToImport.Length];
                var i = 0;
                foreach (var toImport in filesToImport)
                {
                    fileImportInfoArray[i] = new FileImportInfo();
                    fileImportInfoArray[i].fullPathname = toImport;
                    fileImportInfoArray[i].originalFilename = Path.GetFileName(toImport);
                    fileImportInfoArray[i].captureSource = CaptureSource.FortisBlueImport;
                    fileImportInfoArray[i].typeID = typeID;
                    i++;
                }
            }
            // The counter starts at 0 on every call.
            var pgcount = 0;
            for (var i = 0; i < fileImportInfoArray.Length; i++)
            {
                copyFilesLocalConvertMagsGetPageCount(fileImportInfoArray[i], folderPath, localFiles, ref pgcount);
            }
            return fileImportInfoArray;
        }

        /// <summary>
        /// Prepares one file. Mag files are converted into a new temp folder, and each output file
        /// becomes a copied path. Other files are used in place for local imports or copied into a
        /// new temp folder. On any failure the temp folder is deleted and the error rethrown, and
        /// then setupPageFileInfoData runs with the shared page counter.
        /// </summary>
        private void copyFilesLocalConvertMagsGetPageCount(FileImportInfo fileImportInfo, string folderPath, bool localFiles, ref int pgcount)
        {
            //process mag file before checking for page count PDF, TIF, FPF, REN
            if (MagConvert.IsMagFile(fileImportInfo.fullPathname))
            {
                MagFileInfo[] mfArray = null;
                // tempStorageLocation is set before conversion so importDocuments can remove the
                // folder later.
                fileImportInfo.tempStorageLocation = getTempCopyDir(folderPath);
                //process the file off of its current location
                try
                {
                    mfArray = MagConvert.Execute(fileImportInfo.fullPathname, fileImportInfo.tempStorageLocation);
                    if (mfArray == null)
                    {
                        // A null result counts as a failure and goes through the catch below,
                        // which removes the temp folder.
                        throw new OALException(ObjectBase.rsMgr.GetText("MagConvertFailure"));
                    }

                    fileImportInfo.copiedFullPathnames = new string[mfArray.Length];
                    var i = 0;
                    foreach (MagFileInfo mfi in mfArray)
                    {
                        fileImportInfo.copiedFullPathnames[i] = mfi.filename;
                        i++;
                    }
                }
                catch (Exception)
                {
                    Directory.Delete(fileImportInfo.tempStorageLocation, true);
                    throw;
                }
            }
            else
            {
                // Non-mag files always have exactly one copied path.
                fileImportInfo.copiedFullPathnames = new string[1];
                //process a copy of the passed file instead of the actual passed file
                if (localFiles)
                {
                    // Local files are processed at their own path and get no temp folder, so
                    // cleanup finds nothing to delete for them.
                    fileImportInfo.copiedFullPathnames[0] = fileImportInfo.fullPathname;
                }
                else
                {
                    fileImportInfo.tempStorageLocation = getTempCopyDir(folderPath);
                    try
                    {
                        // The copy keeps the original file name inside its unique folder.
                        fileImportInfo.copiedFullPathnames[0] = fileImportInfo.tempStorageLocation + "\\" + Path.GetFileName(fileImportInfo.fullPathname);
                        File.Copy(fileImportInfo.fullPathname, fileImportInfo.copiedFullPathnames[0]);
                    }
                    catch (Exception)
                    {
                        Directory.Delete(fileImportInfo.tempStorageLocation, true);
                        throw;
                    }
                }
            }
            //setup the page/file info array with document level info on the files (file count, page count for file)
            setupPageFileInfoData(fileImportInfo, folderPath, ref pgcount);
        }
    }
}
