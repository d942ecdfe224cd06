using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for QueueErrorRetryAllRequest
    /// </summary>
    [DataContract]
    public class QueueErrorRetryAllRequest : RequestBase
    {
        /// <summary>
        /// Carries nothing beyond RequestBase, so its target is not chosen by any ID.
        /// </summary>
        public QueueErrorRetryAllRequest() : base()
        {
        }        
    }
}
