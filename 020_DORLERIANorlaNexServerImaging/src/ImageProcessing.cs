using System;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.ImageProcessing.Transforms;
using Atalasoft.Imaging.ImageProcessing.Document;
using AtalasoftLicenser;

namespace DORLERIA.FortisBlue.Server.Imaging
{
    /// <summary>
    /// 
    /// This version of image processing performs a rotate of the image. The static methods 
    /// exported by DORLERIA.NorlaNex.Imaging.ImageProcessing library are just simplified but focused decks to the functionality 
    /// exported by this and other versions of the library. 
    /// 
    /// For more info: 
    /// -- http://www.atalasoft.com/cs/blogs/dotimage/archive/2007/10/08/Auto-correct-scans.aspx
    /// -- http://www.atalasoft.com/cs/blogs/dotimage/archive/2007/09/24/Auto-deskewing.aspx
    /// 
    /// </summary>
    public class ImageProcessing
    {
        private AtalaImage _atalaImage;
        private bool _autoDeskew;
        private bool _despeckle;
        private bool _isMultiPageTiff;
        private string _path;

        // Property to identify if image is multipage tiff.
        public bool IsMultiPageTiff
        {
            get { return _isMultiPageTiff; }
        }

        // Property to check if image is blank.
        public bool IsImageBlank
        {
            get
            {
                // For multipage tiffs, return is Image blank as false always. Checking
                // is Image blank involves hange storage space of temp image.
                if (_isMultiPageTiff)
                {
                    // Multi-page files are never checked and always report as not blank.
                    return false;
                }

                BlankPageDetectionCommand blankPageCommand = new BlankPageDetectionCommand();
                blankPageCommand.Denoise = true;
                blankPageCommand.RemoveBorder = true;
                // Lets detection run on any pixel format rather than only those the command
                // supports directly.
                blankPageCommand.ApplyToAnyPixelFormat = true;

                BlankPageDetectionResults results = blankPageCommand.Apply(_atalaImage) as BlankPageDetectionResults;
                return results.IsImageBlank;
            }
        }

        // Indicates whether or not deskew should be performed.
        public bool AutoDeskew
        {
            get
            {
                return _autoDeskew;
            }
            set
            {
                _autoDeskew = value;
            }
        }

        // Indicates whether or not despeckle should be performed.
        public bool Despeckle
        {
            set
            {
                _despeckle = value;
            }
            get
            {
                return _despeckle;
            }
        }

        /// <summary>
        /// Initialize the Image processing library with the path of the image.
        /// For multipage tiffs, the image pages are streamed and processed.
        /// </summary>
        /// <param name="path"></param>
        public ImageProcessing(string path)
        {
            AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
            _atalaImage = new AtalaImage(path);
            // A count above one marks the file as multi-page; the first page is already loaded
            // into the image field for single-page use.
            FileSystemImageSource countSource = new FileSystemImageSource(path, true);
            if (countSource.Count > 1)
            {
                _isMultiPageTiff = true;
            }
            countSource.Dispose();

            _path = path;
        }

        /// <summary>
        /// Deskew the Atala image based on the skew angle using rotate command provided by image processing.
        /// Source:
        /// http://www.atalasoft.com/cs/blogs/dotimage/archive/2007/09/24/Auto-deskewing.aspx
        /// </summary>
        /// <param name="img">Atala image to deskew</param>
        /// <param name="bgColor">Backgorund color to fill in for exposed gap</param>
        /// <returns>Deskewed image</returns>
        private static AtalaImage DeskewImage(AtalaImage img, Color bgColor)
        {
            AutoDeskewCommand adc = new AutoDeskewCommand();
            adc.ApplyToAnyPixelFormat = true;

            try
            {
                AutoDeskewResults results = (AutoDeskewResults)adc.Apply(img);
                // The command runs even when it cannot handle the pixel format, to obtain the skew
                // angle; its image is then dropped and the original is rotated instead.
                if (!adc.IsPixelFormatSupported(img.PixelFormat))
                {
                    // Rotate the original image when the pixel format is not supported directly.
                    results.Image.Dispose();
                    // The angle is negated so the rotation undoes the measured skew, e.g. a skew
                    // of 1.5 degrees gives a -1.5 degree rotation.
                    RotateCommand rc = new RotateCommand(-results.SkewAngle);
                    // Corners exposed by the rotation are filled with this colour.
                    rc.BackgroundColor = bgColor;
                    ImageResults res = rc.Apply(img);
                    return res.Image;
                }
                else
                {
                    return results.Image;
                }
            }
            catch
            {
                // Any failure leaves the page unchanged, so deskewing never stops the rest of the
                // processing.
                return img;
            }
        }

        /// <summary>
        /// Processing the image using Image Processing APIs.
        /// </summary>
        /// <param name="outputPath">Path of the output image</param>
        public void ProcessImage(String outputPath)
        {
            if (_isMultiPageTiff)
            {
                FileSystemImageSource fileSource = new FileSystemImageSource(_path, true);

                Workspace ws = new Workspace();

                bool _isSameFormats = outputPath.Equals(_path);

                // Use a temp file if the input image is same as the output image.
                string tempFileName = _isSameFormats ? outputPath + ".enhanced" : outputPath;
                
                // Process MultiPageTiff.
                DocumentDespeckleCommand despeckleCommand = new DocumentDespeckleCommand();
                despeckleCommand.ApplyToAnyPixelFormat = false;

                while (fileSource.HasMoreImages())
                {
                    AtalaImage _img = fileSource.AcquireNext();

                    // Starts as the acquired page so that a skipped or failed despeckle still
                    // passes the original page on.
                    AtalaImage _result = _img;
                    if (_despeckle)
                    {
                        try
                        {
                            ImageResults results = despeckleCommand.Apply(_result);
                            _result = results.Image;
                        }
                        catch
                        {
                            //ignore if despeckle fails for this image. 
                        }
                    }

                    // Auto Deskew if neccessary.
                    if (_autoDeskew)
                    {
                        // White fill matches the paper background of scanned pages.
                        _result = DeskewImage(_result, Color.White);
                    }

                    // Add it to Atala Workspace
                    ws.Images.Add(_result);

                    // Write it to file
                    ws.Save(tempFileName, new TiffEncoder(TiffCompression.JpegCompression, fileSource.Current != 1));

                    // Empty the Memory/Workspace
                    ws.Images.Clear();

                    // Release the Image source memory after each acquire
                    fileSource.Release(_img);
                }

                fileSource.Dispose();

                // If input and output paths match, overwrite the original file. 
                if (_isSameFormats)
                {
                    // Process Image and save it as original file.
                    File.Move(outputPath, outputPath + ".original");
                    File.Move(tempFileName, outputPath);
                    File.Delete(outputPath + ".original");
                }
            }
            else
            {
                // Process Image first.
                //Despeckle the image before deskew.
                if (_despeckle)
                {
                    DocumentDespeckleCommand despeckleCommand = new DocumentDespeckleCommand();
                    despeckleCommand.ApplyToAnyPixelFormat = false;

                    try
                    {
                        // Apply Despeckle command on the image
                        ImageResults results = despeckleCommand.Apply(_atalaImage);
                        _atalaImage = results.Image;
                    }
                    catch
                    {
                        //ignore if despeckle fails for this image. 
                    }
                }
                
                // Auto Deskew if neccessary.
                if (_autoDeskew)
                {
                    // If deskewing fails, the despeckled image is kept.
                    _atalaImage = DeskewImage(_atalaImage, Color.White);
                }
                
                string mime = getMimeType(outputPath);

                // Figure out Image Type
                ImageType format;
                switch ( mime )
                {
                    case "image/tiff":
                        format = ImageType.Tiff;
                        break;
                    case "image/jpeg":
                        format = ImageType.Jpeg;
                        break;
                    case "image/gif":
                        format = ImageType.Gif;
                        break;
                    case "image/bmp":
                        format = ImageType.Bmp;
                        break;
                    case "image/png":
                    // Some systems register PNG under this older type name.
                    case "image/x-png":
                        format = ImageType.Png;
                        break;
                    // Extensions not listed here, including those with no registry entry that come
                    // back as "application/unknown", are saved as TIFF.
                    default:
                        format = ImageType.Tiff;
                        break;
                }
                
                // Save to file
                _atalaImage.Save(outputPath, format, null);
            }
        }

        /// <summary>
        /// Return the mime type of the image file
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>Mime type</returns>
        private string getMimeType( string fileName )
        {
            string defaultMimeType = "application/unknown";

            // The extension keeps its dot and is lower-cased, so "scan.JPG" is looked up as ".jpg"
            // under the classes root.
            string key = (Path.GetExtension( fileName )).ToLower();

            RegistryKey mimeKey = Registry.ClassesRoot.OpenSubKey( key );

            // A missing key or a missing "Content Type" value falls back to the default type.
            if ( null != mimeKey && mimeKey.GetValue( "Content Type" ) != null )
            {
                defaultMimeType = mimeKey.GetValue( "Content Type" ).ToString();
            }

            return defaultMimeType;
        }
    }
}
