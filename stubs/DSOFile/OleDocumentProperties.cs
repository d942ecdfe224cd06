// Stand-in for DSOFile, Microsoft's COM component that reads the document properties of Office
// 97-2003 files; there is no COM here. It reads the OLE property sets "SummaryInformation" and
// "DocumentSummaryInformation" (with the user-defined section) from the compound file through the
// OpenMcdf package. It only reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OpenMcdf;

namespace DSOFile
{
    [Flags]
    public enum dsoFileOpenOptions
    {
        dsoOptionDefault = 0,
        dsoOptionDontAutoCreate = 1,
        dsoOptionUseMBCStringsForNewSets = 2,
        dsoOptionOpenReadOnlyIfNoWriteAccess = 4
    }

    public class CustomProperty
    {
        internal CustomProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        /// <summary>
        /// Read-only here; in DSOFile a custom property's Value can be set.
        /// </summary>
        public object Value { get; private set; }
    }

    /// <summary>
    /// Text properties that the file does not hold are null, counts are 0, dates are null.
    /// </summary>
    public class SummaryProperties
    {
        private readonly Dictionary<int, object> summary;
        private readonly Dictionary<int, object> documentSummary;

        internal SummaryProperties(Dictionary<int, object> summary, Dictionary<int, object> documentSummary)
        {
            this.summary = summary;
            this.documentSummary = documentSummary;
        }

        public string Title { get { return Text(summary, 2); } }
        public string Subject { get { return Text(summary, 3); } }
        public string Author { get { return Text(summary, 4); } }
        public string Keywords { get { return Text(summary, 5); } }
        public string Comments { get { return Text(summary, 6); } }
        public string Template { get { return Text(summary, 7); } }
        public string LastSavedBy { get { return Text(summary, 8); } }
        public string RevisionNumber { get { return Text(summary, 9); } }
        /// <summary>Minutes of editing.</summary>
        public int TotalEditTime { get { object v; return summary.TryGetValue(10, out v) && v is long ? (int)((long)v / TimeSpan.TicksPerMinute) : 0; } }
        public object DateLastPrinted { get { return Date(summary, 11); } }
        public object DateCreated { get { return Date(summary, 12); } }
        public object DateLastSaved { get { return Date(summary, 13); } }
        public int PageCount { get { return Number(summary, 14); } }
        public int WordCount { get { return Number(summary, 15); } }
        public int CharacterCount { get { return Number(summary, 16); } }
        public string ApplicationName { get { return Text(summary, 18); } }
        public int DocumentSecurity { get { return Number(summary, 19); } }

        public string Category { get { return Text(documentSummary, 2); } }
        public string PresentationFormat { get { return Text(documentSummary, 3); } }
        public int ByteCount { get { return Number(documentSummary, 4); } }
        public int LineCount { get { return Number(documentSummary, 5); } }
        public int ParagraphCount { get { return Number(documentSummary, 6); } }
        public int SlideCount { get { return Number(documentSummary, 7); } }
        public int NoteCount { get { return Number(documentSummary, 8); } }
        public int HiddenSlideCount { get { return Number(documentSummary, 9); } }
        public int MultimediaClipCount { get { return Number(documentSummary, 10); } }
        public string Manager { get { return Text(documentSummary, 14); } }
        public string Company { get { return Text(documentSummary, 15); } }
        public int CharacterCountWithSpaces { get { return Number(documentSummary, 17); } }
        public bool SharedDocument { get { object v; return documentSummary.TryGetValue(19, out v) && v is bool && (bool)v; } }

        /// <summary>The application version as "major.minor".</summary>
        public string Version
        {
            get
            {
                int version = Number(documentSummary, 23);
                return version == 0 ? null : (version >> 16) + "." + (version & 0xFFFF).ToString("0000");
            }
        }

        private static string Text(Dictionary<int, object> set, int id)
        {
            object v;
            return set.TryGetValue(id, out v) ? v as string : null;
        }

        private static int Number(Dictionary<int, object> set, int id)
        {
            object v;
            return set.TryGetValue(id, out v) && (v is int || v is short) ? Convert.ToInt32(v) : 0;
        }

        private static object Date(Dictionary<int, object> set, int id)
        {
            object v;
            return set.TryGetValue(id, out v) && v is long && (long)v > 0 ? (object)DateTime.FromFileTime((long)v) : null;
        }
    }

    public class OleDocumentPropertiesClass
    {
        // FMTID_UserDefinedProperties: the second section of DocumentSummaryInformation.
        private static readonly Guid UserDefinedProperties = new Guid("D5CDD505-2E9C-101B-9397-08002B2CF9AE");

        private SummaryProperties summaryProperties;
        private List<CustomProperty> customProperties;

        public SummaryProperties SummaryProperties
        {
            get { return summaryProperties; }
        }

        /// <summary>
        /// Only enumerable here; DSOFile's custom property collection also has Count, Item and Add.
        /// </summary>
        public IEnumerable CustomProperties
        {
            get { return customProperties; }
        }

        /// <summary>
        /// readOnly and options are ignored; the file is only ever read, where DSOFile can open it
        /// for writing.
        /// </summary>
        public void Open(string sfilename, bool readOnly, dsoFileOpenOptions options)
        {
            Dictionary<int, object> summary = new Dictionary<int, object>();
            Dictionary<int, object> documentSummary = new Dictionary<int, object>();
            customProperties = new List<CustomProperty>();

            using (RootStorage root = RootStorage.OpenRead(sfilename))
            {
                ReadSections(root, "\u0005SummaryInformation", summary, null);
                ReadSections(root, "\u0005DocumentSummaryInformation", documentSummary, customProperties);
            }
            summaryProperties = new SummaryProperties(summary, documentSummary);
        }

        /// <summary>
        /// saveBeforeClose is ignored and nothing is written, where DSOFile saves changed
        /// properties when it is true.
        /// </summary>
        public void Close(bool saveBeforeClose)
        {
            summaryProperties = null;
            customProperties = null;
        }

        private static void ReadSections(RootStorage root, string name, Dictionary<int, object> first, List<CustomProperty> custom)
        {
            byte[] data;
            CfbStream stream;
            if (!root.TryOpenStream(name, out stream))
            {
                return;
            }
            using (stream)
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                data = copy.ToArray();
            }

            // Header: byte order, version, system id, class id, then the section count and for
            // each section its format id and offset.
            int sections = BitConverter.ToInt32(data, 24);
            for (int s = 0; s < sections; s++)
            {
                byte[] fmtid = new byte[16];
                Array.Copy(data, 28 + s * 20, fmtid, 0, 16);
                int offset = BitConverter.ToInt32(data, 28 + s * 20 + 16);
                Dictionary<int, object> values = s == 0 ? first : new Dictionary<int, object>();
                Dictionary<int, string> names = ReadSection(data, offset, values);
                if (custom != null && new Guid(fmtid) == UserDefinedProperties)
                {
                    foreach (KeyValuePair<int, object> value in values)
                    {
                        string propertyName;
                        if (value.Key > 1 && names.TryGetValue(value.Key, out propertyName))
                        {
                            custom.Add(new CustomProperty(propertyName, value.Value));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a section's values by property id, and returns its name dictionary (property 0).
        /// </summary>
        private static Dictionary<int, string> ReadSection(byte[] data, int offset, Dictionary<int, object> values)
        {
            Dictionary<int, string> names = new Dictionary<int, string>();
            int count = BitConverter.ToInt32(data, offset + 4);
            int codePage = 1252;
            for (int i = 0; i < count; i++)
            {
                if (BitConverter.ToInt32(data, offset + 8 + i * 8) == 1)
                {
                    codePage = BitConverter.ToUInt16(data, offset + BitConverter.ToInt32(data, offset + 12 + i * 8) + 4);
                }
            }
            Encoding encoding = codePage == 1200 ? Encoding.Unicode : Encoding.GetEncoding(codePage);
            for (int i = 0; i < count; i++)
            {
                int id = BitConverter.ToInt32(data, offset + 8 + i * 8);
                int at = offset + BitConverter.ToInt32(data, offset + 12 + i * 8);
                if (id == 0)
                {
                    int entries = BitConverter.ToInt32(data, at);
                    at += 4;
                    for (int e = 0; e < entries; e++)
                    {
                        int key = BitConverter.ToInt32(data, at);
                        int length = BitConverter.ToInt32(data, at + 4);
                        int bytes = codePage == 1200 ? length * 2 : length;
                        names[key] = encoding.GetString(data, at + 8, bytes).TrimEnd('\0');
                        at += 8 + (codePage == 1200 ? (bytes + 3) / 4 * 4 : bytes);
                    }
                    continue;
                }
                object value = ReadValue(data, at, encoding);
                if (value != null)
                {
                    values[id] = value;
                }
            }
            return names;
        }

        private static object ReadValue(byte[] data, int at, Encoding encoding)
        {
            int length;
            switch (BitConverter.ToUInt16(data, at))
            {
                case 2:  // VT_I2
                    return BitConverter.ToInt16(data, at + 4);
                case 3:  // VT_I4
                case 19: // VT_UI4
                    return BitConverter.ToInt32(data, at + 4);
                case 5:  // VT_R8
                    return BitConverter.ToDouble(data, at + 4);
                case 7:  // VT_DATE
                    return DateTime.FromOADate(BitConverter.ToDouble(data, at + 4));
                case 11: // VT_BOOL
                    return BitConverter.ToInt16(data, at + 4) != 0;
                case 30: // VT_LPSTR
                    length = BitConverter.ToInt32(data, at + 4);
                    return encoding.GetString(data, at + 8, length).TrimEnd('\0');
                case 31: // VT_LPWSTR
                    length = BitConverter.ToInt32(data, at + 4);
                    return Encoding.Unicode.GetString(data, at + 8, length * 2).TrimEnd('\0');
                case 64: // VT_FILETIME
                    return BitConverter.ToInt64(data, at + 4);
                default:
                    return null;
            }
        }
    }
}
