using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SELNOMEX.Utils.Extensions
{
    // ReSharper disable once InconsistentNaming
    public static class TypeExtensions
    {
        /// <summary>
        /// Returns all sub-classes or interface implementations of the given type.
        /// </summary>
        /// <param name="type">Base class or interface type to find descendant types for.</param>
        /// <param name="includeDerived">If set to <c>true</c> will also include the descendant types of <paramref name="type"/> in the results.</param>
        public static Type[] SubTypesOf(this Type type, bool includeDerived = false)
        {
            var types = new List<Type>();
            Assembly[] domainAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            var allTypes = domainAssemblies
                .SelectMany(domainAssembly => domainAssembly.GetTypes(), (domainAssembly, assemblyType) => assemblyType)
                .Where(x => x != type).ToList();
            types = allTypes.Where(x => x.BaseType == type || x.GetInterfaces().Contains(type)).ToList();

            if (includeDerived)
            {
                var derivedTypes = new List<Type>();

                // All types are checked, so descendants below the direct sub-types are found too.
                foreach (Type subType in allTypes)
                {
                    if (type.IsAssignableFrom(subType))
                    {
                        derivedTypes.Add(subType);
                    }
                }

                types.AddRange(derivedTypes);
            }

            // Distinct removes the direct sub-types the includeDerived branch listed again.
            return types.Distinct().ToArray();
        }
    }
}
