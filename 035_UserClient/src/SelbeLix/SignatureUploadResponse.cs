/*
 * Upload response contract that adds one serialized NewFileName to RespondBase. It reads as an
 * empty string, not null, until set.
 */
using System.Runtime.Serialization;

namespace SelbeLix
{
    [DataContract]
    public class SignatureUploadResponse : DORLERIA.FortisBlue.DataContracts.RespondBase
    {
        private string newFileName = "";

        public SignatureUploadResponse(){}

        [DataMember]
        public string NewFileName { get { return this.newFileName; } set { this.newFileName = value; } }


    }
}
