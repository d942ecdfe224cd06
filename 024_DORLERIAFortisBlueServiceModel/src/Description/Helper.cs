using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.ServiceModel.Description
{
    /// <summary>
    /// Known types of the service contracts (ServiceKnownType "GetKnownTypes").
    /// </summary>
    public static class Helper
    {
        private static List<System.Type> knownTypes;

        /// <summary>
        /// The data contracts of DORLERIA.FortisBlue.DataContracts that derive from another of its
        /// data contracts (FaSystemRole for FaRole, Folder for ObjectBase ...), besides the
        /// requests and responses, so that they can travel through members of their base type.
        /// </summary>
        public static IEnumerable<System.Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            if (knownTypes == null)
            {
                List<System.Type> types = new List<System.Type>();
                foreach (System.Type type in typeof(ResultInfo).Assembly.GetTypes())
                {
                    if (type.IsPublic && !type.IsAbstract && !type.IsGenericTypeDefinition
                        && type.IsDefined(typeof(DataContractAttribute), false)
                        && type.BaseType != null && type.BaseType.IsDefined(typeof(DataContractAttribute), false)
                        && !typeof(RequestRespondBase).IsAssignableFrom(type))
                    {
                        types.Add(type);
                    }
                }
                knownTypes = types;
            }
            return knownTypes;
        }
    }
}
