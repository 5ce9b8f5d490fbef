using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup.Localizer;
using NetResUtil;

namespace NetResExe
{
    /// <summary>
    /// Tells the BAML localizer what is localizable by reflecting over the element types: the
    /// LocalizabilityAttribute of a class or property, else the DefaultAttributes rule. Inline
    /// elements (Bold, Run, Hyperlink...) are formatting: their class name is the tag kept inside
    /// the parent's text. Types are looked up in the given assemblies, or with a null list in the
    /// named assembly (bound through the AssemblyResolver) and then in the whole domain.
    /// </summary>
    class BamlLocalizabilityByReflection : BamlLocalizabilityResolver
    {
        private readonly Assembly[] Assemblies;
        private readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();

        public BamlLocalizabilityByReflection(Assembly[] assemblies)
        {
            Assemblies = assemblies;
        }

        public override ElementLocalizability GetElementLocalizability(string assembly, string className)
        {
            ElementLocalizability loc = new ElementLocalizability();
            Type type = FindType(assembly, className);
            if (type == null)
                return loc;

            if (typeof(Inline).IsAssignableFrom(type))
                loc.FormattingTag = type.Name;
            loc.Attribute = GetAttribute(type) ?? DefaultAttributes.GetDefaultAttribute(type);
            return loc;
        }

        public override LocalizabilityAttribute GetPropertyLocalizability(string assembly, string className, string property)
        {
            Type type = FindType(assembly, className);
            if (type == null)
                return null;

            // A CLR property (the most derived, as one may hide another), else the static getter
            // of an attached property.
            Type propertyType;
            MemberInfo member = null;
            for (Type t = type; t != null && member == null; t = t.BaseType)
                member = t.GetProperty(property, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (member != null)
                propertyType = ((PropertyInfo)member).PropertyType;
            else
            {
                MethodInfo getter = type.GetMethod("Get" + property, BindingFlags.Public | BindingFlags.Static);
                if (getter == null)
                    return null;
                member = getter;
                propertyType = getter.ReturnType;
            }

            return GetAttribute(member) ?? GetAttribute(propertyType) ?? DefaultAttributes.GetDefaultAttribute(propertyType);
        }

        public override string ResolveFormattingTagToClass(string formattingTag)
        {
            foreach (Assembly assembly in SearchedAssemblies(typeof(Inline).Assembly))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }

                foreach (Type type in types)
                    if (type != null && type.Name == formattingTag && typeof(Inline).IsAssignableFrom(type))
                        return type.FullName;
            }

            return null;
        }

        public override string ResolveAssemblyFromClass(string className)
        {
            Type type = FindType(null, className);
            return type == null ? null : type.Assembly.GetName().FullName;
        }

        private static LocalizabilityAttribute GetAttribute(MemberInfo member)
        {
            object[] attributes = member.GetCustomAttributes(typeof(LocalizabilityAttribute), true);
            return attributes.Length > 0 ? (LocalizabilityAttribute)attributes[0] : null;
        }

        /// <summary>
        /// The given assemblies, or with no list the first one and every assembly of the domain.
        /// </summary>
        private IEnumerable<Assembly> SearchedAssemblies(Assembly first)
        {
            if (Assemblies != null)
                return Assemblies;
            List<Assembly> list = new List<Assembly>();
            if (first != null)
                list.Add(first);
            list.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            return list;
        }

        private Type FindType(string assembly, string className)
        {
            string key = assembly + ":" + className;
            Type type;
            if (TypeCache.TryGetValue(key, out type))
                return type;

            Assembly named = null;
            if (Assemblies == null && !string.IsNullOrEmpty(assembly))
            {
                try
                {
                    named = Assembly.Load(assembly);
                }
                catch (SystemException)
                {
                }
            }

            foreach (Assembly a in SearchedAssemblies(named))
            {
                type = a.GetType(className, false);
                if (type != null)
                    break;
            }

            if (type == null && Assemblies == null)
                type = TypeHelpers.SearchTypeInDomain(className);
            TypeCache[key] = type;
            return type;
        }
    }
}
