// Stand-in for Atalasoft.Imaging.Codec (dotImage): the decoders and encoders the parts call.
// TIFF is read and written by BitMiracle.LibTiff.NET (pages, appending, JPEG/LZW/Group 4 compression);
// JPEG, PNG, GIF and BMP by System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using LibTiff = BitMiracle.LibTiff.Classic.Tiff;

namespace Atalasoft.Imaging.Codec
{
    public enum TiffCompression
    {
        Default,
        NoCompression,
        Lzw,
        JpegCompression,
        Group4FaxEncoding,
        Modified1D
    }

    public class ImageInfo
    {
        private ImageType _imageType;
        private int _frameCount;

        internal ImageInfo(ImageType imageType, int frameCount)
        {
            _imageType = imageType;
            _frameCount = frameCount;
        }

        public ImageType ImageType { get { return _imageType; } }
        public int FrameCount { get { return _frameCount; } }
    }

    public static class RegisteredDecoders
    {
        public static ImageInfo GetImageInfo(string fileName)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                ImageType type = GetImageType(fs);
                return new ImageInfo(type, type == ImageType.Tiff ? GetFrameCount(fs) : 1);
            }
        }

        internal static ImageType GetImageType(Stream stream)
        {
            long start = stream.Position;
            byte[] head = new byte[4];
            int n = stream.Read(head, 0, 4);
            stream.Position = start;
            if (n < 4)
                return ImageType.Unknown;
            if ((head[0] == 'I' && head[1] == 'I' && head[2] == 42 && head[3] == 0) || (head[0] == 'M' && head[1] == 'M' && head[2] == 0 && head[3] == 42))
                return ImageType.Tiff;
            if (head[0] == 0xFF && head[1] == 0xD8)
                return ImageType.Jpeg;
            if (head[0] == 0x89 && head[1] == 'P' && head[2] == 'N' && head[3] == 'G')
                return ImageType.Png;
            if (head[0] == 'G' && head[1] == 'I' && head[2] == 'F')
                return ImageType.Gif;
            if (head[0] == 'B' && head[1] == 'M')
                return ImageType.Bmp;
            return ImageType.Unknown;
        }

        internal static int GetFrameCount(Stream stream)
        {
            if (GetImageType(stream) != ImageType.Tiff)
                return 1;
            using (LibTiff tif = LibTiff.ClientOpen("in", "r", new NonClosingStream(stream), new TiffStream()))
                return tif.NumberOfDirectories();
        }

        /// <summary>Reads one page (0-based) of the image in the stream into a bitmap.</summary>
        internal static Bitmap Read(Stream stream, int frame)
        {
            if (GetImageType(stream) == ImageType.Tiff)
                return TiffDecoder.ReadPage(stream, frame);
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            ms.Position = 0;
            // GDI+ reads from the stream for the bitmap's whole life, so it keeps its own copy.
            return new Bitmap(ms);
        }
    }

    public class TiffDecoder
    {
        public int GetFrameCount(Stream stream)
        {
            return RegisteredDecoders.GetFrameCount(stream);
        }

        /// <summary>
        /// The progress handler is ignored in this stub, so no progress is reported while a page is
        /// read, unlike dotImage, whose codecs report progress through it.
        /// </summary>
        public AtalaImage Read(Stream stream, int frameIndex, ProgressEventHandler progress)
        {
            stream.Position = 0;
            return new AtalaImage(ReadPage(stream, frameIndex));
        }

        /// <summary>Reads a page at scale times its size.</summary>
        public AtalaImage ReadScaled(Stream stream, int frameIndex, double scale, ProgressEventHandler progress)
        {
            stream.Position = 0;
            using (Bitmap page = ReadPage(stream, frameIndex))
                return new AtalaImage(new Bitmap(page, Math.Max(1, (int)(page.Width * scale)), Math.Max(1, (int)(page.Height * scale))));
        }

        internal static Bitmap ReadPage(Stream stream, int frame)
        {
            using (LibTiff tif = LibTiff.ClientOpen("in", "r", new NonClosingStream(stream), new TiffStream()))
            {
                tif.SetDirectory((short)frame);
                int width = tif.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int height = tif.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                int[] raster = new int[width * height];
                if (!tif.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                    throw new InvalidDataException("The TIFF page cannot be read.");
                Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // LibTiff gives ABGR words; GDI+ keeps ARGB.
                for (int i = 0; i < raster.Length; i++)
                {
                    int p = raster[i];
                    raster[i] = (p & unchecked((int)0xFF00FF00)) | ((p & 0xFF) << 16) | ((p >> 16) & 0xFF);
                }
                BitmapData data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
                for (int y = 0; y < height; y++)
                    Marshal.Copy(raster, y * width, data.Scan0 + y * data.Stride, width);
                bmp.UnlockBits(data);
                FieldValue[] xres = tif.GetField(TiffTag.XRESOLUTION);
                FieldValue[] yres = tif.GetField(TiffTag.YRESOLUTION);
                if (xres != null && yres != null && xres[0].ToFloat() > 0 && yres[0].ToFloat() > 0)
                {
                    FieldValue[] unit = tif.GetField(TiffTag.RESOLUTIONUNIT);
                    float scale = unit != null && (ResUnit)unit[0].ToInt() == ResUnit.CENTIMETER ? 2.54f : 1f;
                    bmp.SetResolution(xres[0].ToFloat() * scale, yres[0].ToFloat() * scale);
                }
                return bmp;
            }
        }
    }

    public abstract class ImageEncoder
    {
        internal static ImageEncoder ForType(ImageType type)
        {
            switch (type)
            {
                case ImageType.Jpeg: return new JpegEncoder(80);
                case ImageType.Png: return new GdiEncoder(ImageFormat.Png);
                case ImageType.Gif: return new GdiEncoder(ImageFormat.Gif);
                case ImageType.Bmp: return new GdiEncoder(ImageFormat.Bmp);
                default: return new TiffEncoder(TiffCompression.Default);
            }
        }

        internal virtual FileStream OpenForSave(string fileName)
        {
            return new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
        }

        /// <summary>
        /// Every encoder in this stub ignores the progress handler and reports nothing, unlike
        /// dotImage, whose encoders report save progress through it.
        /// </summary>
        public abstract void Save(Stream stream, AtalaImage image, ProgressEventHandler progress);
    }

    internal class GdiEncoder : ImageEncoder
    {
        private ImageFormat _format;

        internal GdiEncoder(ImageFormat format)
        {
            _format = format;
        }

        public override void Save(Stream stream, AtalaImage image, ProgressEventHandler progress)
        {
            image.Bitmap.Save(stream, _format);
        }
    }

    public class JpegEncoder : ImageEncoder
    {
        private int _quality;

        public JpegEncoder() : this(80) { }

        public JpegEncoder(int quality)
        {
            _quality = quality;
        }

        public override void Save(Stream stream, AtalaImage image, ProgressEventHandler progress)
        {
            ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)_quality);
            image.Bitmap.Save(stream, codec, parameters);
        }
    }

    public class TiffEncoder : ImageEncoder
    {
        private TiffCompression _compression;
        private bool _append;

        public TiffEncoder() : this(TiffCompression.Default, false) { }

        public TiffEncoder(TiffCompression compression) : this(compression, false) { }

        /// <summary>With append, each save adds a page to the TIFF already in the stream.</summary>
        public TiffEncoder(TiffCompression compression, bool append)
        {
            _compression = compression;
            _append = append;
        }

        internal override FileStream OpenForSave(string fileName)
        {
            return new FileStream(fileName, _append ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.ReadWrite);
        }

        public override void Save(Stream stream, AtalaImage image, ProgressEventHandler progress)
        {
            bool addPage = stream.Length > 0 && (_append || stream.Position > 0);
            stream.Position = 0;
            using (LibTiff tif = LibTiff.ClientOpen("out", addPage ? "a" : "w", new NonClosingStream(stream), new TiffStream()))
            {
                Bitmap bmp = image.Bitmap;
                int width = bmp.Width, height = bmp.Height;
                bool bilevel = _compression == TiffCompression.Group4FaxEncoding || _compression == TiffCompression.Modified1D || image.PixelFormat == PixelFormat.Pixel1bppIndexed;
                tif.SetField(TiffTag.IMAGEWIDTH, width);
                tif.SetField(TiffTag.IMAGELENGTH, height);
                // A bitmap made in memory may carry no resolution; TIFF readers expect one.
                tif.SetField(TiffTag.XRESOLUTION, bmp.HorizontalResolution > 0 ? bmp.HorizontalResolution : 96);
                tif.SetField(TiffTag.YRESOLUTION, bmp.VerticalResolution > 0 ? bmp.VerticalResolution : 96);
                tif.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tif.SetField(TiffTag.ROWSPERSTRIP, height);
                tif.SetField(TiffTag.BITSPERSAMPLE, bilevel ? 1 : 8);
                tif.SetField(TiffTag.SAMPLESPERPIXEL, bilevel ? 1 : 3);
                tif.SetField(TiffTag.PHOTOMETRIC, bilevel ? Photometric.MINISWHITE : Photometric.RGB);
                tif.SetField(TiffTag.COMPRESSION, bilevel ? (_compression == TiffCompression.Lzw ? Compression.LZW : _compression == TiffCompression.Modified1D ? Compression.CCITTRLE : Compression.CCITTFAX4)
                    : _compression == TiffCompression.JpegCompression ? Compression.JPEG
                    : _compression == TiffCompression.NoCompression ? Compression.NONE : Compression.LZW);
                int[] argb = Pixels.Read(bmp);
                byte[] row = new byte[bilevel ? (width + 7) / 8 : width * 3];
                for (int y = 0; y < height; y++)
                {
                    Array.Clear(row, 0, row.Length);
                    for (int x = 0; x < width; x++)
                    {
                        int p = argb[y * width + x];
                        if (bilevel)
                        {
                            if (Pixels.IsDark(p))
                                row[x >> 3] |= (byte)(0x80 >> (x & 7));
                        }
                        else
                        {
                            row[x * 3] = (byte)(p >> 16);
                            row[x * 3 + 1] = (byte)(p >> 8);
                            row[x * 3 + 2] = (byte)p;
                        }
                    }
                    tif.WriteScanline(row, y);
                }
                tif.WriteDirectory();
            }
            stream.Position = stream.Length;
        }
    }

    /// <summary>Pixel access shared by the codecs and the image commands.</summary>
    internal static class Pixels
    {
        /// <summary>The pixels as ARGB words, row by row.</summary>
        internal static int[] Read(Bitmap bmp)
        {
            Bitmap argb = bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb ? bmp : Copy(bmp);
            int[] pixels = new int[bmp.Width * bmp.Height];
            BitmapData data = argb.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            for (int y = 0; y < bmp.Height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * bmp.Width, bmp.Width);
            argb.UnlockBits(data);
            if (argb != bmp)
                argb.Dispose();
            return pixels;
        }

        internal static Bitmap Write(int[] pixels, int width, int height, Bitmap like)
        {
            Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Pixels.SameResolution(bmp, like);
            BitmapData data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            for (int y = 0; y < height; y++)
                Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
            bmp.UnlockBits(data);
            return bmp;
        }

        /// <summary>Gives dst the resolution of src, where src has one.</summary>
        internal static void SameResolution(Bitmap dst, Bitmap src)
        {
            if (src.HorizontalResolution > 0 && src.VerticalResolution > 0)
                dst.SetResolution(src.HorizontalResolution, src.VerticalResolution);
        }

        /// <summary>A 32-bit ARGB copy that Graphics can draw on.</summary>
        internal static Bitmap Copy(Bitmap bmp)
        {
            Bitmap copy = new Bitmap(bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Pixels.SameResolution(copy, bmp);
            using (Graphics g = Graphics.FromImage(copy))
                g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
            return copy;
        }

        /// <summary>Dark when the luminance of an opaque pixel is under half.</summary>
        internal static bool IsDark(int p)
        {
            int a = (p >> 24) & 0xFF, r = (p >> 16) & 0xFF, g = (p >> 8) & 0xFF, b = p & 0xFF;
            return a >= 128 && (r * 299 + g * 587 + b * 114) / 1000 < 128;
        }
    }

    /// <summary>Lets LibTiff close its handle without closing the caller's stream.</summary>
    internal class NonClosingStream : Stream
    {
        private Stream _inner;
        internal NonClosingStream(Stream inner) { _inner = inner; }
        public override bool CanRead { get { return _inner.CanRead; } }
        public override bool CanSeek { get { return _inner.CanSeek; } }
        public override bool CanWrite { get { return _inner.CanWrite; } }
        public override long Length { get { return _inner.Length; } }
        public override long Position { get { return _inner.Position; } set { _inner.Position = value; } }
        public override void Flush() { _inner.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return _inner.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return _inner.Seek(offset, origin); }
        public override void SetLength(long value) { _inner.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { _inner.Write(buffer, offset, count); }
        protected override void Dispose(bool disposing) { _inner.Flush(); }
    }
}

namespace Atalasoft.Imaging.Codec.Tiff
{
    /// <summary>One page of a TIFF file: a page of the file read, or an image to write.</summary>
    public class TiffDirectory
    {
        private byte[] _file;
        private int _page;
        private AtalaImage _image;
        private TiffCompression _compression = TiffCompression.Lzw;

        internal TiffDirectory(byte[] file, int page)
        {
            _file = file;
            _page = page;
        }

        public TiffDirectory(AtalaImage image, TiffCompression compression)
        {
            _image = image;
            _compression = compression;
        }

        internal AtalaImage Image
        {
            get
            {
                if (_image == null)
                    using (MemoryStream ms = new MemoryStream(_file))
                        _image = new AtalaImage(TiffDecoder.ReadPage(ms, _page));
                return _image;
            }
        }

        internal TiffCompression Compression { get { return _compression; } }
    }

    /// <summary>The pages of a TIFF file, read without decoding them, and written back.</summary>
    public class TiffFile
    {
        private System.Collections.Generic.List<TiffDirectory> _images = new System.Collections.Generic.List<TiffDirectory>();

        public System.Collections.Generic.List<TiffDirectory> Images { get { return _images; } }

        public void Read(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            ms.Position = 0;
            _images.Clear();
            int count = RegisteredDecoders.GetFrameCount(ms);
            for (int i = 0; i < count; i++)
                _images.Add(new TiffDirectory(ms.ToArray(), i));
        }

        public void Save(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                foreach (TiffDirectory page in _images)
                    new TiffEncoder(page.Compression, true).Save(fs, page.Image, null);
        }
    }
}
