/*
 * Describes the outcome of a service call as three strings: a code, a message and further detail.
 * Each string stays null until set, nothing here constrains their values, and RespondBase carries
 * one per response.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name="ResultInfo")]
    public class ResultInfo
    {
        string resultCode;
        string resultMessage;
        string resultDetail;

        [DataMember]
        public string ResultCode
        {
            get { return resultCode; }
            set { resultCode = value; }
        }
        [DataMember]
        public string ResultMessage
        {
            get { return resultMessage; }
            set { resultMessage = value; }
        }
        [DataMember]
        public string ResultDetail
        {
            get { return resultDetail; }
            set { resultDetail = value; }
        }
    }
}
