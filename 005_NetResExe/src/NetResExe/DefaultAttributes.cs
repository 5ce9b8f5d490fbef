/*
 * Supplies default LocalizabilityAttribute values for types, using a small static table first and
 * then a rule for value types. Each call returns a new attribute, so callers can change the result
 * without affecting the table or other callers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup.Localizer;

namespace NetResExe
{
    class DefaultAttributes
    {
        private static Dictionary<object, LocalizabilityAttribute> DefinedAttributes;

        static DefaultAttributes()
        {
            // Boolean is the only registered key, and it maps to an attribute with category None
            // that is marked Unreadable.
            DefinedAttributes = new Dictionary<object, LocalizabilityAttribute>();
            LocalizabilityAttribute attr = new LocalizabilityAttribute(LocalizationCategory.None);
            attr.Readability = Readability.Unreadable;
            LocalizabilityAttribute attr2 = new LocalizabilityAttribute(LocalizationCategory.None);
            attr2.Modifiability = Modifiability.Unmodifiable;
            
            DefinedAttributes.Add(typeof(Boolean), attr);
        }

        public static LocalizabilityAttribute GetDefaultAttribute(object type)
        {
            LocalizabilityAttribute result = null;
            LocalizabilityAttribute theAttr;
            // Registered types get a copy of the stored category, readability and modifiability,
            // so the shared table entry is never handed out.
            if (DefinedAttributes.ContainsKey(type))
            {
                DefinedAttributes.TryGetValue(type, out result);
                theAttr = new LocalizabilityAttribute(result.Category);
                theAttr.Readability = result.Readability;
                theAttr.Modifiability = result.Modifiability;
                return theAttr;
            }

            var itype = type as Type;
            // Value types not in the table get Inherit and Unmodifiable. Boolean matches the table
            // first, so it gets Unreadable instead.
            if (itype != null && itype.IsValueType)
            {
                var intrinsicAttr = new LocalizabilityAttribute(LocalizationCategory.Inherit);
                intrinsicAttr.Modifiability = Modifiability.Unmodifiable;
                return intrinsicAttr;
            }

            // Non-Type arguments and reference types fall back to plain Inherit.
            return new LocalizabilityAttribute(LocalizationCategory.Inherit);
        }

        internal static LocalizabilityAttribute DefaultAttribute
        {
            get
            {
                return new LocalizabilityAttribute(LocalizationCategory.Inherit);
            }
        }
    }
}
