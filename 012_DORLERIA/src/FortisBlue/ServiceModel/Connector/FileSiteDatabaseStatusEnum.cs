namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
    /// <summary>
    /// Status of a database entry as the database lists give it (the Status of the system
    /// database's rows: 1 is online).
    /// </summary>
    public enum FileSiteDatabaseStatusEnum
    {
        Active = 1
    }
}
