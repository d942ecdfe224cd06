// Stand-in for Atalasoft.Annotate.Formatters.XmpFormatter (DotAnnotate): writes an annotation as an
// XMP packet holding its type name and every value its GetObjectData gives, nested objects and arrays
// included, and reads it back through the type's serialization constructor. Deserialize gives null
// when the saved type name is not found (the parts then rename old namespaces and retry).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Atalasoft.Annotate.Formatters
{
    public class XmpFormatter
    {
        private const string Ns = "http://www.atalasoft.com/annotate/xmp/";
        private const string Rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
        private static readonly StreamingContext Context = new StreamingContext(StreamingContextStates.All);

        public void Serialize(Stream stream, object data)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false, OmitXmlDeclaration = true };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteProcessingInstruction("xpacket", "begin='' id='W5M0MpCehiHzreSzNTczkc9d'");
                w.WriteStartElement("x", "xmpmeta", "adobe:ns:meta/");
                w.WriteStartElement("rdf", "RDF", Rdf);
                w.WriteStartElement("rdf", "Description", Rdf);
                w.WriteAttributeString("rdf", "about", Rdf, "");
                w.WriteStartElement("atalasoft", "Annotation", Ns);
                WriteValue(w, data);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteProcessingInstruction("xpacket", "end='w'");
            }
        }

        public object Deserialize(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlElement annotation = doc.GetElementsByTagName("Annotation", Ns).OfType<XmlElement>().FirstOrDefault();
            return annotation == null ? null : ReadValue(annotation);
        }

        private static string TypeName(Type type)
        {
            return type.Assembly == typeof(object).Assembly ? type.FullName : type.FullName + ", " + type.Assembly.GetName().Name;
        }

        private static void WriteValue(XmlWriter w, object value)
        {
            if (value == null)
            {
                w.WriteAttributeString("null", Ns, "true");
                return;
            }
            Type type = value.GetType();
            if (value is ISerializable)
            {
                SerializationInfo info = new SerializationInfo(type, new FormatterConverter());
                ((ISerializable)value).GetObjectData(info, Context);
                w.WriteAttributeString("type", Ns, TypeName(type));
                foreach (SerializationEntry entry in info)
                {
                    w.WriteStartElement("atalasoft", "Member", Ns);
                    w.WriteAttributeString("name", Ns, entry.Name);
                    WriteValue(w, entry.Value);
                    w.WriteEndElement();
                }
                return;
            }
            w.WriteAttributeString("type", Ns, TypeName(type));
            if (value is byte[])
                w.WriteString(Convert.ToBase64String((byte[])value));
            else if (type.IsArray)
            {
                foreach (object item in (Array)value)
                {
                    w.WriteStartElement("atalasoft", "Item", Ns);
                    WriteValue(w, item);
                    w.WriteEndElement();
                }
            }
            else if (value is PointF)
                w.WriteString(Join(((PointF)value).X, ((PointF)value).Y));
            else if (value is SizeF)
                w.WriteString(Join(((SizeF)value).Width, ((SizeF)value).Height));
            else if (value is RectangleF)
            {
                RectangleF r = (RectangleF)value;
                w.WriteString(Join(r.X, r.Y, r.Width, r.Height));
            }
            else
                w.WriteString(TypeDescriptor.GetConverter(type).ConvertToInvariantString(value));
        }

        private static object ReadValue(XmlElement e)
        {
            if (e.GetAttribute("null", Ns) == "true")
                return null;
            Type type = FindType(e.GetAttribute("type", Ns));
            if (type == null)
                return null;
            if (typeof(ISerializable).IsAssignableFrom(type))
            {
                SerializationInfo info = new SerializationInfo(type, new FormatterConverter());
                foreach (XmlElement member in e.ChildNodes.OfType<XmlElement>())
                {
                    object value = ReadValue(member);
                    info.AddValue(member.GetAttribute("name", Ns), value, value == null ? typeof(object) : value.GetType());
                }
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new Type[] { typeof(SerializationInfo), typeof(StreamingContext) }, null);
                return ctor.Invoke(new object[] { info, Context });
            }
            if (type == typeof(byte[]))
                return Convert.FromBase64String(e.InnerText);
            if (type.IsArray)
            {
                XmlElement[] items = e.ChildNodes.OfType<XmlElement>().ToArray();
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(ReadValue(items[i]), i);
                return array;
            }
            float[] f = type == typeof(PointF) || type == typeof(SizeF) || type == typeof(RectangleF)
                ? e.InnerText.Split(';').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray() : null;
            if (type == typeof(PointF))
                return new PointF(f[0], f[1]);
            if (type == typeof(SizeF))
                return new SizeF(f[0], f[1]);
            if (type == typeof(RectangleF))
                return new RectangleF(f[0], f[1], f[2], f[3]);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(e.InnerText);
        }

        private static string Join(params float[] values)
        {
            return string.Join(";", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        /// <summary>"Full.Name, Assembly": from the loaded assemblies first, else loaded by name; null if none has it.</summary>
        private static Type FindType(string name)
        {
            string[] parts = name.Split(new char[] { ',' }, 2);
            string assemblyName = parts.Length > 1 ? parts[1].Trim() : null;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assemblyName != null && assembly.GetName().Name != assemblyName)
                    continue;
                Type type = assembly.GetType(parts[0]);
                if (type != null)
                    return type;
            }
            try
            {
                return Type.GetType(name);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
