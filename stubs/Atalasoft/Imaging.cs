// Stand-in for Atalasoft.Imaging (dotImage): AtalaImage, its pixel formats and image sources.
// An AtalaImage holds a System.Drawing bitmap; files are read and written by the codecs in Codec.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
    public enum PixelFormat
    {
        Undefined,
        Pixel1bppIndexed,
        Pixel4bppIndexed,
        Pixel8bppIndexed,
        Pixel8bppGrayscale,
        Pixel16bppGrayscale,
        Pixel16bppGrayscaleAlpha,
        Pixel24bppBgr,
        Pixel32bppBgr,
        Pixel32bppBgra,
        Pixel48bppBgr,
        Pixel64bppBgra,
        Pixel32bppCmyk,
        /// <summary>Flag for formats a display cannot show; the stand-in shows every format it reads.</summary>
        UnsupportedDisplay = 0x10000
    }

    /// <summary>Thrown when an image's pixels cannot be held in memory.</summary>
    public class PixelMemoryException : Exception
    {
        public PixelMemoryException(string message, Exception inner) : base(message, inner) { }
    }

    public enum ImageType
    {
        Unknown,
        Bmp,
        Gif,
        Jpeg,
        Png,
        Tiff
    }

    public enum FlipDirection
    {
        Horizontal,
        Vertical
    }

    public struct Dpi
    {
        private double _x;
        private double _y;

        public Dpi(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double X { get { return _x; } }
        public double Y { get { return _y; } }
    }

    public delegate void ProgressEventHandler(object sender, EventArgs e);

    public class AtalaImage : IDisposable
    {
        private Bitmap _bitmap;

        public AtalaImage(string fileName) : this(fileName, 0) { }

        internal AtalaImage(string fileName, int frame)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                try
                {
                    _bitmap = RegisteredDecoders.Read(fs, frame);
                }
                catch (OutOfMemoryException ex)
                {
                    throw new PixelMemoryException("The image is too large to hold in memory.", ex);
                }
            }
        }

        public AtalaImage(Stream stream)
        {
            _bitmap = RegisteredDecoders.Read(stream, 0);
        }

        public AtalaImage(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        public int Width { get { return _bitmap.Width; } }
        public int Height { get { return _bitmap.Height; } }
        // an image that names no resolution has dotImage's default, 96 DPI
        public Dpi Resolution { get { return _bitmap.HorizontalResolution > 0 && _bitmap.VerticalResolution > 0 ? new Dpi(_bitmap.HorizontalResolution, _bitmap.VerticalResolution) : new Dpi(96, 96); } }

        public PixelFormat PixelFormat
        {
            get
            {
                // Any System.Drawing format not listed here, such as Format16bppRgb565, gives
                // Undefined. The stub therefore never reports Pixel8bppGrayscale,
                // Pixel16bppGrayscaleAlpha or Pixel32bppCmyk, because System.Drawing loads
                // grayscale images as Format8bppIndexed. The real dotImage reports grayscale
                // images as Pixel8bppGrayscale.
                switch (_bitmap.PixelFormat)
                {
                    case System.Drawing.Imaging.PixelFormat.Format1bppIndexed: return PixelFormat.Pixel1bppIndexed;
                    case System.Drawing.Imaging.PixelFormat.Format4bppIndexed: return PixelFormat.Pixel4bppIndexed;
                    case System.Drawing.Imaging.PixelFormat.Format8bppIndexed: return PixelFormat.Pixel8bppIndexed;
                    case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale: return PixelFormat.Pixel16bppGrayscale;
                    case System.Drawing.Imaging.PixelFormat.Format24bppRgb: return PixelFormat.Pixel24bppBgr;
                    case System.Drawing.Imaging.PixelFormat.Format32bppRgb: return PixelFormat.Pixel32bppBgr;
                    case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                    case System.Drawing.Imaging.PixelFormat.Format32bppPArgb: return PixelFormat.Pixel32bppBgra;
                    case System.Drawing.Imaging.PixelFormat.Format48bppRgb: return PixelFormat.Pixel48bppBgr;
                    case System.Drawing.Imaging.PixelFormat.Format64bppArgb: return PixelFormat.Pixel64bppBgra;
                    default: return PixelFormat.Undefined;
                }
            }
        }

        /// <summary>The bitmap behind the image, for the codecs and commands.</summary>
        internal Bitmap Bitmap { get { return _bitmap; } }

        /// <summary>A copy of the image as a bitmap of its own.</summary>
        public Bitmap ToBitmap()
        {
            return (Bitmap)_bitmap.Clone();
        }

        /// <summary>A copy of the image in another pixel format.</summary>
        public AtalaImage GetChangedPixelFormat(PixelFormat pixelFormat)
        {
            return new Atalasoft.Imaging.ImageProcessing.ChangePixelFormatCommand(pixelFormat).Apply(this).Image;
        }

        public Graphics GetGraphics()
        {
            return Graphics.FromImage(_bitmap);
        }

        public void Save(string fileName, ImageType type, ProgressEventHandler progress)
        {
            Save(fileName, ImageEncoder.ForType(type), progress);
        }

        public void Save(string fileName, ImageEncoder encoder, ProgressEventHandler progress)
        {
            using (FileStream fs = encoder.OpenForSave(fileName))
                encoder.Save(fs, this, progress);
        }

        public void Save(Stream stream, ImageEncoder encoder, ProgressEventHandler progress)
        {
            encoder.Save(stream, this, progress);
        }

        public void Dispose()
        {
            _bitmap.Dispose();
        }
    }

    /// <summary>Reads the pages of an image file one at a time.</summary>
    public class FileSystemImageSource : IDisposable
    {
        private string _fileName;
        private int _count;
        private int _current;

        public FileSystemImageSource(string fileName, bool loadAllFrames)
        {
            _fileName = fileName;
            using (FileStream fs = File.OpenRead(fileName))
                _count = loadAllFrames ? RegisteredDecoders.GetFrameCount(fs) : 1;
        }

        public int Count { get { return _count; } }

        /// <summary>The 1-based number of the page last acquired.</summary>
        public int Current { get { return _current; } }

        public bool HasMoreImages()
        {
            return _current < _count;
        }

        public AtalaImage AcquireNext()
        {
            using (FileStream fs = File.OpenRead(_fileName))
            {
                AtalaImage image = new AtalaImage(RegisteredDecoders.Read(fs, _current));
                _current++;
                return image;
            }
        }

        public void Release(AtalaImage image)
        {
            image.Dispose();
        }

        /// <summary>The stand-in opens the file only while it reads a page, so nothing is left open here.</summary>
        public void Dispose()
        {
        }
    }

    public class ImageCollection : List<AtalaImage>
    {
        /// <summary>The images as one file in the encoder's format (TIFF: one page each).</summary>
        public byte[] ToByteArray(ImageEncoder encoder, ProgressEventHandler progress)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (AtalaImage image in this)
                    encoder.Save(ms, image, progress);
                return ms.ToArray();
            }
        }
    }

    public class Workspace
    {
        private ImageCollection _images = new ImageCollection();

        public ImageCollection Images { get { return _images; } }

        public void Save(string fileName, ImageEncoder encoder)
        {
            using (FileStream fs = encoder.OpenForSave(fileName))
                foreach (AtalaImage image in _images)
                    encoder.Save(fs, image, null);
        }
    }
}
