/*
 * Response that carries one RenditionInfo for the export output. The wire member is named
 * OutputRendition after the property, not renditionInfo after the field, so renaming the property
 * changes the contract.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryExportResponse : RespondBase
    {
        private RenditionInfo renditionInfo;

        public QueryExportResponse()
        {
        }
        public QueryExportResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryExportResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

         [DataMember]
        public RenditionInfo OutputRendition
        {
            get { return renditionInfo; }
            set { renditionInfo = value; }
        }
    }
}
