/*
 * Converts annotation objects to and from XMP bytes with the Atalasoft XmpFormatter.
 * GetAnnotationData deserializes the bytes once. If that yields null, it rereads the same bytes as
 * text, rewrites the PrivirexAnnotations namespace prefixes to this library's namespace and
 * deserializes again. The result is returned in AnnotationDeserializationData together with the
 * rewritten text. GetAnnotationTypeName is built on that call, and Serialize produces the bytes it
 * reads.
 */
using System;
using Atalasoft.Annotate;
using Atalasoft.Annotate.Formatters;
using System.IO;
using DORLERIA.FortisBlue.Annotations.AnnotationClasses;


namespace DORLERIA.FortisBlue.Annotations
{
     /// <summary>
     /// Result of GetAnnotationData. CorrectedSerializedString stays null when the first
     /// deserialization succeeded, and holds the whole rewritten XMP text when the retry path ran.
     /// </summary>
     public class AnnotationDeserializationData
     {
         string stringSerialized;
         AnnotationData data;

        public AnnotationData Data
        {
            get { return data; }
            set { data = value; }
        }

         public string CorrectedSerializedString
        {
            get { return stringSerialized; }
            set { stringSerialized = value; }
        }

        public AnnotationDeserializationData(AnnotationData data, string stringSerialized)
        {
            this.stringSerialized = stringSerialized;
            this.data = data;
        }


     }

    public class AnnotationInformation
    {
        public static AnnotationDeserializationData GetAnnotationData(byte[] serializedData)
        {
            XmpFormatter annotationFormatter = new XmpFormatter();
            Object deserializedObj = null;
            string annotationString = null;

            using (MemoryStream ms = new MemoryStream(serializedData))
            {
                deserializedObj = annotationFormatter.Deserialize(ms);
            }

            if (deserializedObj == null) // If we are here it means we have PrivirexAnnotation Information. Need to replace its namespace as DORLERIA.FortisBlue.Annotations
            {
                using (MemoryStream ms = new MemoryStream(serializedData))
                {
                    ms.Flush();
                    ms.Position = 0;
                    // StreamReader decodes the bytes as UTF-8 by default, and StreamWriter below
                    // writes UTF-8 by default, so the retry parses the rewritten markup and not
                    // the original bytes.
                    StreamReader objReader = new StreamReader(ms);
                    string raw = objReader.ReadToEnd();
                    // Example: a type written as PrivirexAnnotations.AnnotationClasses.Ellipse
                    // becomes DORLERIA.FortisBlue.Annotations.AnnotationClasses.Ellipse. The next
                    // line rewrites any other occurrence of the bare prefix.
                    raw = raw.Replace("PrivirexAnnotations.AnnotationClasses", "DORLERIA.FortisBlue.Annotations.AnnotationClasses");
                    annotationString = raw.Replace("PrivirexAnnotations", "DORLERIA.FortisBlue.Annotations");

                    MemoryStream fromMemory = new MemoryStream();
                    StreamWriter objStreamWxriter = new StreamWriter(fromMemory);
                    objStreamWxriter.Write(annotationString);
                    objStreamWxriter.Flush();
                    // The writer leaves the stream positioned at its end, so it must be rewound or
                    // Deserialize would find nothing to read.
                    fromMemory.Position = 0;
                    deserializedObj = annotationFormatter.Deserialize(fromMemory);
                }

            }
            
            // The as-cast turns a null result, or an object that is not AnnotationData, into a
            // null Data without throwing.
            AnnotationData atData = deserializedObj as AnnotationData;
            AnnotationDeserializationData flushDeserialData = new AnnotationDeserializationData(atData,annotationString);
            return flushDeserialData;
        }

        /// <summary>
        /// Deserializes the full payload on each call. Returns an empty string when the data is
        /// null or does not implement IAnnotationInterface.
        /// </summary>
        public static string GetAnnotationTypeName(byte[] serializedData)
        {
            AnnotationData atData = GetAnnotationData(serializedData).Data;
            if (atData != null)
            {
                IAnnotationInterface interfaceToAnnotation = atData as IAnnotationInterface;
                if (interfaceToAnnotation == null)
                    return "";
                string name = interfaceToAnnotation.getAnnotationTypeName();
                // Keeps the text after the last dot. A name ending in AnnotationClasses.Ellipse
                // gives "Ellipse". FreeHand's "Free Hand" has no dot, so LastIndexOf gives -1, the
                // start becomes 0 and the whole string is returned.
                return name.Substring(name.LastIndexOf(".") + 1);
            } 
            return "";
        }

        /// <summary>
        /// Writes the annotation in XMP form, and these bytes are what GetAnnotationData reads
        /// back. ToArray copies the whole stream regardless of its position, so no rewind is
        /// needed.
        /// </summary>
        public static byte[] Serialize(AnnotationData data)
        {
            XmpFormatter annotationFormatter = new XmpFormatter();
            byte[] serializedBuff = null;

            using (MemoryStream memStm = new MemoryStream())
            {
                annotationFormatter.Serialize(memStm,  data);
                serializedBuff = memStm.ToArray();
            }

            return serializedBuff;
        }

        public AnnotationInformation() { }
    }
}
