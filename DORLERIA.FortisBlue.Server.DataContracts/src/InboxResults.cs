using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Adds no members; it is a distinct type so inbox results can be told apart by type.
    /// </summary>
    [Serializable]
    public class InboxResults : ContainerResults
    {
    }
}
