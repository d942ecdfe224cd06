using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for QueueErrorDeleteAllRequest
    /// </summary>
    [DataContract]
    public class QueueErrorDeleteAllRequest : RequestBase
    {
        /// <summary>
        /// No members beyond RequestBase; no ID narrows what it refers to.
        /// </summary>
        public QueueErrorDeleteAllRequest() : base()
        {
        }        
    }
}
