using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// ActionType defaults to 0, which matches no ProcessActions member; the data slots for other
    /// action types stay unset.
    /// </summary>
    [Serializable]
    public class ProcessAction
    {
        public ProcessActions ActionType { get; set; }
        public DatabaseLookupAction DatabaseLookupData { get; set; }
        public DeleteAction DeleteData { get; set; }
        public EmailAction EmailData { get; set; }
        public AddFieldGroupAction FGActionData { get; set; }
        public MoveAction MoveData { get; set; }
        public PolicyAction PolicyData { get; set; }
        public RunQueryAction RunData { get; set; }
        public SetDataAction SetData { get; set; }
    }
}
