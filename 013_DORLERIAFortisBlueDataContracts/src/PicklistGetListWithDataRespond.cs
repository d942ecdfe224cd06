/*
 * Response contract returning an array of PicklistDefinition objects beside the RespondBase
 * members; the array stays null until set. The constructors forward UserInfo and ResultInfo to
 * RespondBase unchanged.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the Picklist WithData object.</summary>
    [DataContract]
    public class PickListGetListWithDataRespond : RespondBase
    {
        private PicklistDefinition[] picklistDefinitions;

        public PickListGetListWithDataRespond() { }
        public PickListGetListWithDataRespond(UserInfo userInfo) : base(userInfo) { }
        public PickListGetListWithDataRespond(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>Picklist Definitions</summary>
        [DataMember]
        public PicklistDefinition[] PicklistDefinitions { get { return this.picklistDefinitions; } set { this.picklistDefinitions = value; } }
    }
}
