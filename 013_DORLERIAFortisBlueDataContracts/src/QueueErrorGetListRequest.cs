using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for QueueErrorGetListRequest
    /// </summary>
    [DataContract]
    public class QueueErrorGetListRequest : RequestBase
    {
        /// <summary>
        /// This request carries no members beyond those inherited from RequestBase.
        /// </summary>
        public QueueErrorGetListRequest() : base()
        {
        }        
    }
}
