using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class NestedPickListDetail
    {
    }

    [Serializable]
    public class NestedPLComposite
    {
    }

    [Serializable]
    public class PickListDetail
    {
    }

    [Serializable]
    public class NestedPickListField
    {
    }

    [Serializable]
    public class PickListItem
    {
    }

    [Serializable]
    public class NestedPickListItemDetail
    {
    }

    [Serializable]
    public class PickListItemDetail
    {
    }

    [Serializable]
    public class PickListField
    {
    }

    [Serializable]
    public class NestedPickListItem
    {
    }
}
