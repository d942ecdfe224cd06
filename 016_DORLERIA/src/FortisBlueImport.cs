using System.Xml.Serialization;

namespace ObjectAccessLayer
{
    /// <summary>
    /// The data file of a data-and-documents import, as FortisBlueImport.xsd describes it; the
    /// classes are named the way xsd.exe names them from the schema's element paths.
    /// </summary>
    [XmlRoot("FORTISBLUE_IMPORT")]
    public class FORTISBLUE_IMPORT
    {
        [XmlElement("DOCUMENT")]
        public FORTISBLUE_IMPORTDOCUMENT[] DOCUMENT;
    }

    public class FORTISBLUE_IMPORTDOCUMENT
    {
        [XmlElement("FILE")]
        public string[] FILE;

        [XmlArray("FIELDDATA")]
        [XmlArrayItem("FIELD")]
        public FORTISBLUE_IMPORTDOCUMENTFIELD[] FIELDDATA;

        [XmlArray("FIELDGROUPDATA")]
        [XmlArrayItem("FIELDGROUP")]
        public FORTISBLUE_IMPORTDOCUMENTFIELDGROUP[] FIELDGROUPDATA;

        [XmlAttribute]
        public string name;

        [XmlAttribute]
        public string description;
    }

    public class FORTISBLUE_IMPORTDOCUMENTFIELD
    {
        [XmlAttribute]
        public string name;

        [XmlText]
        public string Value;
    }

    public class FORTISBLUE_IMPORTDOCUMENTFIELDGROUP
    {
        [XmlElement("ROW")]
        public FORTISBLUE_IMPORTDOCUMENTFIELDGROUPROW[] ROW;

        [XmlAttribute]
        public string name;
    }

    public class FORTISBLUE_IMPORTDOCUMENTFIELDGROUPROW
    {
        [XmlElement("FIELD")]
        public FORTISBLUE_IMPORTDOCUMENTFIELD[] FIELD;
    }
}
