using System;
using System.Reflection;

namespace NetResUtil
{
    public static class TypeHelpers
    {
        /// <summary>
        /// Finds a type by its full name in every assembly loaded in the current domain. An
        /// assembly-qualified name is bound through the runtime (and so the resolver). Null if none has it.
        /// </summary>
        public static Type SearchTypeInDomain(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;
            Type type = typeName.IndexOf(',') >= 0 ? Type.GetType(typeName, false) : null;
            if (type != null)
                return type;

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName, false);
                if (type != null)
                    return type;
            }

            return null;
        }
    }
}
