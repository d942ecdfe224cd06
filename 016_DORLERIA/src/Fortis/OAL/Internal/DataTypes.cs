/*
 * Lists the field data type names offered to callers and turns them into data contract objects.
 * GetDataTypes walks the types array in order and, for each name, asks InputSources which sources
 * can fill that type, so the result holds one entry per listed name with its allowed sources.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class DataTypes
    {
        /// <summary>
        /// Only these nine names reach GetDataTypes; Boolean is declared below but absent here, so
        /// GetDataTypes does not return it.
        /// </summary>
        public string[] types = { Character, UnicodeCharacter, Date, DateTime, Integer, ShortInteger, RealNumber, Decimal, Currency };

        //These values hold the public names of the given type
        public const string Character = "Character";
        public const string UnicodeCharacter = "Unicode Character";
        public const string Date = "Date";
        public const string DateTime = "Date/Time";
        public const string Integer = "Integer";
        public const string ShortInteger = "Short Integer";
        public const string RealNumber = "Real Number";
        public const string Decimal = "Decimal";
        public const string Currency = "Currency";
        public const string Boolean = "Boolean";

        public DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryFieldDataType[] GetDataTypes()
        {
            DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryFieldDataType[] dataTypes = new DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryFieldDataType[types.Length];

            for (short i = 0; i < types.Length; i++)
            {
                DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryFieldDataType type = new DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryFieldDataType();
                type.Name = types[i];
                type.InputSources = new InputSources().GetSources(types[i]);
                dataTypes[i] = type;
            }
            return dataTypes;
        }
    }
}
