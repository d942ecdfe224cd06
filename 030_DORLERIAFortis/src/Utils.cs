using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// Helpers of the object access layer and the administration service.
    /// </summary>
    public static class Utils
    {
        // The sample database that ships with the studio (express) install.
        private static readonly Guid sampleDatabaseID = new Guid("2fefc927-da4d-45a1-b3eb-e5be981f7403");

        // The document types of the sample database; none is known, so every type counts.
        private static readonly Guid[] sampleDocTypeIDs = new Guid[0];

        /// <summary>
        /// The text of an enum value's Description attribute, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// The object written with the BinaryFormatter, as stored in the database.
        /// </summary>
        public static byte[] Serialize(object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The object that Serialize stored.
        /// </summary>
        public static object Deserialize(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }

        public static bool IsSampleDatabase(Guid id)
        {
            return id == sampleDatabaseID;
        }

        public static bool IsSampleDocType(Guid id)
        {
            return Array.IndexOf(sampleDocTypeIDs, id) >= 0;
        }

        /// <summary>
        /// Whether a global variable's value fits its data type (the type's description:
        /// "Integer", "Decimal", "Currency", "Real Number", "Date", "Date/Time", "Time",
        /// "Boolean"; any other type is text, limited to size characters when size is positive).
        /// </summary>
        public static bool CheckCompatibility(this string value, string dataType, string size)
        {
            string text = value ?? "";
            switch ((dataType ?? "").ToLower())
            {
                case "integer":
                    int i;
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out i);
                case "decimal":
                case "currency":
                    decimal d;
                    return decimal.TryParse(text, NumberStyles.Currency, CultureInfo.CurrentCulture, out d);
                case "real number":
                    double r;
                    return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out r);
                case "date":
                case "date/time":
                case "datetime":
                case "time":
                    DateTime t;
                    return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out t);
                case "boolean":
                    bool b;
                    return bool.TryParse(text, out b);
                default:
                    int maxLength;
                    return !int.TryParse(size, out maxLength) || maxLength <= 0 || text.Length <= maxLength;
            }
        }

        /// <summary>
        /// Rounds a number to scale decimals; sets it to "error" when it is no number or has more
        /// than precision - scale digits before the decimal point. A negative scale or precision
        /// is not set.
        /// </summary>
        public static void CheckScalePrecisionForGV(ref string value, int scale, int precision)
        {
            decimal number;
            if (!decimal.TryParse(value, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out number))
            {
                value = "error";
                return;
            }
            if (scale >= 0)
            {
                number = Math.Round(number, scale, MidpointRounding.AwayFromZero);
            }
            if (precision > 0)
            {
                decimal integerPart = Math.Truncate(Math.Abs(number));
                int digits = integerPart == 0 ? 0 : integerPart.ToString(CultureInfo.InvariantCulture).Length;
                if (digits > precision - Math.Max(scale, 0))
                {
                    value = "error";
                    return;
                }
            }
            value = number.ToString(CultureInfo.CurrentCulture);
        }

        public static Guid[] convertArrayListToGuidArray(ArrayList list)
        {
            return (Guid[])list.ToArray(typeof(Guid));
        }

        /// <summary>
        /// Creates a server folder. On failure message is the resource key of the reason:
        /// DirectoryAlreadyExists or DirectoryCreateError.
        /// </summary>
        public static bool createFolder(string path, out string message)
        {
            message = "";
            if (Directory.Exists(path))
            {
                message = "DirectoryAlreadyExists";
                return false;
            }
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception)
            {
                message = "DirectoryCreateError";
                return false;
            }
        }

        public static bool isValidServerFolder(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>
        /// The files of a folder that match any of the ';'-separated patterns ("*.csv;*.xml").
        /// </summary>
        public static FileInfo[] getFiles(string path, string searchPattern)
        {
            DirectoryInfo folder = new DirectoryInfo(path);
            List<FileInfo> files = new List<FileInfo>();
            foreach (string pattern in searchPattern.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                files.AddRange(folder.GetFiles(pattern));
            }
            return files.ToArray();
        }

        public static DirectoryInfo[] getDirectories(string path)
        {
            return new DirectoryInfo(path).GetDirectories();
        }
    }
}
