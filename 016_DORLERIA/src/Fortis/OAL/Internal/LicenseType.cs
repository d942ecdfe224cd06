namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The licence a server ticket carries, stored as a ushort.
    /// </summary>
    public enum LicenseType : ushort
    {
        None,
        Admin,
        Lic,
        Iview,
        Scan,
        Other
    }
}
