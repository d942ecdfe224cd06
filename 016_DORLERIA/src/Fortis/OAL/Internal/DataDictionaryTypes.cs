namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>The FieldType values of FTBDataDictionary rows; a field added to the dictionary is 1.</summary>
    internal enum DataDictionaryTypes
    {
        Field = 1
    }
}
