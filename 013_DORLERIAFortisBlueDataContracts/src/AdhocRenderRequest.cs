/*
 * Request contract that adds one serialized file path to the shared request base, whereas
 * RenderRequest names a document by two GUIDs.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class AdhocRenderRequest : RequestBase
    {
        private string filePath;

        [DataMember]
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
    }
}
