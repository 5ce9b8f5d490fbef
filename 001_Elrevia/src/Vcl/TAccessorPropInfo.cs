/*
 * Presents public get_X/set_X accessor pairs that have no property or event X as PropertyInfo
 * objects. AddTo extends a property array with such pairs, calling Find for each special-name
 * getter whose name is not yet taken. Find checks the getter and pairs it with a setter of the
 * getter's type. The resulting object reads and writes by invoking the stored methods, and it
 * merges the attributes of the getter and its return parameter.
 */
namespace Elrevia.Vcl {
    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// A published property declared as a pair of special-name get_X/set_X methods, with no
    /// property or event X beside them: TypInfo lists and finds it as the property X. Its
    /// attributes are those of the getter and of the getter's result.
    /// </summary>
    internal sealed class TAccessorPropInfo : PropertyInfo
    {
        readonly Type FReflectedType;
        readonly MethodInfo FGetter;
        readonly MethodInfo FSetter;

        TAccessorPropInfo(Type AReflectedType, MethodInfo AGetter, MethodInfo ASetter) {
            FReflectedType = AReflectedType;
            FGetter = AGetter;
            FSetter = ASetter;
        }

        /// <summary>
        /// Returns null unless a public, parameterless, special-name get_ method exists that
        /// returns no delegate. For "Caption" it looks up get_Caption() and then set_Caption with a
        /// parameter of get_Caption's return type.
        /// </summary>
        internal static PropertyInfo Find(Type AType, string AName) {
            const BindingFlags LFlags = BindingFlags.Public | BindingFlags.Instance;
            MethodInfo LGetter = AType.GetMethod("get_" + AName, LFlags, null, Type.EmptyTypes, null);
            // A handler pair without an event beside it (WindowProc) is no published event.
            if (LGetter == null || !LGetter.IsSpecialName || typeof(Delegate).IsAssignableFrom(LGetter.ReturnType) || AType.GetEvent(AName, LFlags) != null)
                return null;
            // Only a setter that takes exactly the getter's return type is found, so a set_X of
            // another type leaves the property read-only.
            MethodInfo LSetter = AType.GetMethod("set_" + AName, LFlags, null, new Type[] { LGetter.ReturnType }, null);
            // A set_ method that is not a special name is dropped, which makes CanWrite false.
            return new TAccessorPropInfo(AType, LGetter, (LSetter != null && LSetter.IsSpecialName) ? LSetter : null);
        }

        /// <summary>
        /// AProps followed by the accessor pairs of AType whose names none of them has.
        /// </summary>
        internal static PropertyInfo[] AddTo(Type AType, PropertyInfo[] AProps) {
            System.Collections.Generic.List<PropertyInfo> Result = new System.Collections.Generic.List<PropertyInfo>(AProps);
            foreach (MethodInfo LMethod in AType.GetMethods(BindingFlags.Public | BindingFlags.Instance)) {
                // For "get_Caption", IndexOf('_') is 3, which gives "Caption". A name with no
                // underscore gives -1 and keeps the whole name, but the get_ test below then skips
                // that method.
                string LName = LMethod.Name.Substring(LMethod.Name.IndexOf('_') + 1);
                // Names already in the list, from AProps or added earlier, are skipped, so a real
                // property wins over an accessor pair and no pair is added twice.
                PropertyInfo LProp = (LMethod.IsSpecialName && LMethod.Name.StartsWith("get_") && !Result.Exists(P => P.Name == LName)) ? Find(AType, LName) : null;
                if (LProp != null)
                    Result.Add(LProp);
            }
            return Result.ToArray();
        }

        /// <summary>
        /// Substring(4) removes the "get_" prefix, which Find required.
        /// </summary>
        public override string Name { get { return FGetter.Name.Substring(4); } }
        public override Type DeclaringType { get { return FGetter.DeclaringType; } }
        public override Type ReflectedType { get { return FReflectedType; } }
        public override Type PropertyType { get { return FGetter.ReturnType; } }
        public override PropertyAttributes Attributes { get { return PropertyAttributes.None; } }
        public override bool CanRead { get { return true; } }
        public override bool CanWrite { get { return FSetter != null; } }
        public override MethodInfo GetGetMethod(bool NonPublic) { return FGetter; }
        public override MethodInfo GetSetMethod(bool NonPublic) { return FSetter; }
        public override MethodInfo[] GetAccessors(bool NonPublic) { return (FSetter != null) ? new MethodInfo[] { FGetter, FSetter } : new MethodInfo[] { FGetter }; }
        /// <summary>
        /// Empty, because Find accepted only a getter without parameters.
        /// </summary>
        public override ParameterInfo[] GetIndexParameters() { return new ParameterInfo[0]; }

        public override object GetValue(object Obj, BindingFlags InvokeAttr, Binder Binder, object[] Index, CultureInfo Culture) {
            // Index is ignored and the getter is called with no arguments.
            return FGetter.Invoke(Obj, InvokeAttr, Binder, null, Culture);
        }

        public override void SetValue(object Obj, object Value, BindingFlags InvokeAttr, Binder Binder, object[] Index, CultureInfo Culture) {
            // Index is ignored, and Value is passed as the setter's only argument.
            FSetter.Invoke(Obj, InvokeAttr, Binder, new object[] { Value }, Culture);
        }

        public override object[] GetCustomAttributes(Type AttributeType, bool Inherit) {
            object[] LOwn = FGetter.GetCustomAttributes(AttributeType, Inherit);
            // Attributes of the return parameter are read without inheritance, whatever Inherit
            // says.
            object[] LResult = FGetter.ReturnParameter.GetCustomAttributes(AttributeType, false);
            // Array.CreateInstance gives the result the element type AttributeType, so callers can
            // cast it to that array type. For example, two attributes on the getter and one on its
            // result give a length of 3.
            object[] Result = (object[])Array.CreateInstance(AttributeType, LOwn.Length + LResult.Length);
            LOwn.CopyTo(Result, 0);
            LResult.CopyTo(Result, LOwn.Length);
            return Result;
        }

        public override object[] GetCustomAttributes(bool Inherit) { return GetCustomAttributes(typeof(Attribute), Inherit); }
        /// <summary>
        /// Counts both sources, so an attribute on the getter's result alone makes this true.
        /// </summary>
        public override bool IsDefined(Type AttributeType, bool Inherit) { return GetCustomAttributes(AttributeType, Inherit).Length > 0; }
    } // TAccessorPropInfo
} // Elrevia.Vcl
