// Stand-in for Mono.Android's Java.Interop.TypeManager: the Java package to managed type tables
// that binding assemblies register, used by the stand-in VM to pick the wrapper type of a Java
// object.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>>();

        /// <summary>Registers, for each Java package ("org/altbeacon/beacon"), the lookup of its classes.</summary>
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (TypeManager.packages)
                for (int i = 0; i < packages.Length; i++)
                    TypeManager.packages[packages[i]] = lookups[i];
        }

        /// <summary>The managed type name that a "java/Name:Managed.Name" table gives for the Java class, or null.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings)
                if (m.Length > javaType.Length && m[javaType.Length] == ':' && m.StartsWith(javaType, StringComparison.Ordinal))
                    return m.Substring(javaType.Length + 1);
            return null;
        }

        /// <summary>The registered managed type of a Java class, when it is one of expected.</summary>
        internal static Type ManagedTypeOf(string javaClass, Type expected)
        {
            int slash = javaClass.LastIndexOf('/');
            Converter<string, Type> lookup;
            lock (packages)
                if (slash < 0 || !packages.TryGetValue(javaClass.Substring(0, slash), out lookup))
                    return null;
            var type = lookup(javaClass);
            return type != null && expected.IsAssignableFrom(type) ? type : null;
        }
    }
}
