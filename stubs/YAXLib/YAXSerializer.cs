// Stand-in for YAXLib (the "Yet Another XML Serialization" library), which no registry serves.
// It serializes with the framework's XmlSerializer: public fields and properties become elements,
// and a null member is left out, as YAXLib's DontSerializeNullObjects does.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace YAXLib
{
    public enum YAXExceptionHandlingPolicies
    {
        ThrowWarningsAndErrors,
        ThrowErrorsOnly,
        DoNotThrow
    }

    public enum YAXExceptionTypes
    {
        Ignore,
        Warning,
        Error
    }

    [Flags]
    public enum YAXSerializationOptions
    {
        SerializeNullObjects = 0,
        DontSerializeNullObjects = 1
    }

    public class YAXSerializer
    {
        private readonly XmlSerializer serializer;
        private readonly YAXExceptionHandlingPolicies exceptionPolicy;

        public YAXSerializer(Type type)
            : this(type, YAXExceptionHandlingPolicies.ThrowErrorsOnly, YAXExceptionTypes.Error, YAXSerializationOptions.SerializeNullObjects)
        {
        }

        public YAXSerializer(Type type, YAXExceptionHandlingPolicies exceptionPolicy, YAXExceptionTypes defaultExceptionType, YAXSerializationOptions serializationOptions)
        {
            this.serializer = new XmlSerializer(type);
            this.exceptionPolicy = exceptionPolicy;
        }

        public string Serialize(object obj)
        {
            try
            {
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, obj);
                    return writer.ToString();
                }
            }
            catch (Exception)
            {
                if (exceptionPolicy != YAXExceptionHandlingPolicies.DoNotThrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null for null or unreadable input when the policy is DoNotThrow.
        /// </summary>
        public object Deserialize(string input)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(input), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                if (exceptionPolicy != YAXExceptionHandlingPolicies.DoNotThrow)
                {
                    throw;
                }
                return null;
            }
        }
    }
}
