// Stand-in for VintaSoft Barcode .NET SDK's BarcodeReader: reads the barcodes of an image file
// (first page) with ZXing.Net, limited to the scan rectangle and barcode types of its settings.
using System.Collections.Generic;
using System.Drawing;
using ZXing;

namespace Vintasoft.Barcode
{
    public interface IBarcodeInfo
    {
        string Value { get; }
        BarcodeType BarcodeType { get; }
    }

    public class ReaderSettings
    {
        public bool AutomaticRecognition { get; set; }
        public ScanDirection ScanDirection { get; set; }
        public BarcodeType ScanBarcodeTypes { get; set; }
        // An empty rectangle scans the whole image.
        public Rectangle ScanRectangle { get; set; }
    }

    public class BarcodeReader
    {
        static readonly Dictionary<BarcodeType, BarcodeFormat> formats = new Dictionary<BarcodeType, BarcodeFormat>
        {
            { BarcodeType.BT_Code39, BarcodeFormat.CODE_39 },
            { BarcodeType.BT_Code128, BarcodeFormat.CODE_128 },
            { BarcodeType.BT_Code93, BarcodeFormat.CODE_93 },
            { BarcodeType.BT_Interleaved25, BarcodeFormat.ITF },
            { BarcodeType.BT_EAN13, BarcodeFormat.EAN_13 },
            { BarcodeType.BT_EAN8, BarcodeFormat.EAN_8 },
            { BarcodeType.BT_PDF417, BarcodeFormat.PDF_417 },
            { BarcodeType.BT_Codabar, BarcodeFormat.CODABAR },
            { BarcodeType.BT_UPCE, BarcodeFormat.UPC_E },
            { BarcodeType.BT_Aztec, BarcodeFormat.AZTEC },
            { BarcodeType.BT_MaxiCode, BarcodeFormat.MAXICODE },
            { BarcodeType.BT_DataMatrix, BarcodeFormat.DATA_MATRIX },
            { BarcodeType.BT_QR, BarcodeFormat.QR_CODE }
        };

        readonly ReaderSettings settings = new ReaderSettings();
        Bitmap image;

        public ReaderSettings Settings
        {
            get { return settings; }
        }

        public IBarcodeInfo[] ReadBarcodes(string filename)
        {
            ClearImage();
            image = new Bitmap(filename);
            Bitmap scanned = image;
            if (!settings.ScanRectangle.IsEmpty)
            {
                Rectangle area = Rectangle.Intersect(settings.ScanRectangle, new Rectangle(Point.Empty, image.Size));
                scanned = image.Clone(area, image.PixelFormat);
            }

            ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
            reader.Options.TryHarder = settings.AutomaticRecognition;
            reader.AutoRotate = settings.ScanDirection == ScanDirection.BothHorizontalAndVertical;
            reader.Options.PossibleFormats = new List<BarcodeFormat>();
            foreach (KeyValuePair<BarcodeType, BarcodeFormat> format in formats)
            {
                if ((settings.ScanBarcodeTypes & format.Key) != 0)
                    reader.Options.PossibleFormats.Add(format.Value);
            }

            List<IBarcodeInfo> infos = new List<IBarcodeInfo>();
            Result[] results = reader.Options.PossibleFormats.Count == 0 ? null : reader.DecodeMultiple(scanned);
            if (scanned != image)
                scanned.Dispose();
            if (results != null)
            {
                foreach (Result result in results)
                {
                    foreach (KeyValuePair<BarcodeType, BarcodeFormat> format in formats)
                    {
                        if (format.Value == result.BarcodeFormat)
                            infos.Add(new BarcodeInfo(result.Text, format.Key));
                    }
                }
            }
            return infos.ToArray();
        }

        public void ClearImage()
        {
            if (image != null)
            {
                image.Dispose();
                image = null;
            }
        }

        class BarcodeInfo : IBarcodeInfo
        {
            public BarcodeInfo(string value, BarcodeType barcodeType)
            {
                Value = value;
                BarcodeType = barcodeType;
            }

            public string Value { get; private set; }
            public BarcodeType BarcodeType { get; private set; }
        }
    }
}
