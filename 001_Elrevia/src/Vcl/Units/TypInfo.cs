/*
 * Maps .NET reflection onto a run-time type information model: it sorts types into TTypeKind
 * values, finds the properties and events that should be shown, and reads and writes property
 * values through typed getters and setters. Type kinds are computed once per type and kept in
 * TypeKindCache until ClearTypeInfoCache replaces it, and TypeNames gives short names for a few
 * built-in types. Lookups pass through FindImplType and the attribute checks (FindAttribute,
 * UsableProp), and every typed Get/Set helper ends in GetObjectProp or SetObjectProp, which call
 * the property's public accessors by reflection. Enumerations and flag sets travel as ints or name
 * lists, and GetEnumObject and GetSetObject turn them back into enum objects. The static
 * constructor makes the units this code depends on initialize first, then lets _InitializeUnit
 * fill the shared tables.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    using TClass = Elrevia.Delphi.ClassReference;
    /// <summary>
    /// All members are static, so the tables below are shared by every caller in the process.
    /// </summary>
    public sealed class TypInfo
    {
        /// <summary>
        /// Runs the class constructors of the seven units used here before this unit's own setup,
        /// so their static state is ready when _InitializeUnit and later calls use them;
        /// RunClassConstructor does nothing for a type that is already initialized.
        /// </summary>
        static TypInfo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysConst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
            // Must come last: it creates TypeNames and the caches, which TypeToName and KindOf
            // index without null checks.
            _InitializeUnit();
        }

        public static string DotSep = ".";
        /// <summary>
        /// Index 0 holds the text for false and index 1 the text for true; both start empty, and
        /// _InitializeUnit sets them to bool.FalseString and bool.TrueString.
        /// </summary>
        public static string[] BooleanIdents = new string[] {"", ""};

        /// <summary>
        /// Gives a display name for a type. Null gives an empty string, and by-ref and array types
        /// are first replaced by their element type. The TypeNames table is tried next, and only
        /// then the class name of the type's class reference; for example typeof(int[]) becomes int
        /// and so gives "Integer".
        /// </summary>
        internal static string TypeToName(Type ATypeInfo)
        {
            object AKey; string RESULT;
            
            if (ATypeInfo == null)
                RESULT = "";
            else
            {
                // After this step the checks below look at the element type, so for a by-ref int[]
                // (int[]&) the element int[] is an array and its name goes through the "[]"
                // trimming.
                if (ATypeInfo.IsByRef || ATypeInfo.IsArray)
                    ATypeInfo = ATypeInfo.GetElementType();
                // The Hashtable indexer returns null for a missing key instead of throwing, and
                // that null is what sends unlisted types to the class-name branch.
                AKey = TypeNames[ATypeInfo];
                if (AKey != null)
                    RESULT = AKey as string;
                else
                    RESULT = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassTypeInfo(ATypeInfo.TypeHandle));
                // Drops a trailing '&' from the name.
                if (ATypeInfo.IsByRef && (StrUtils.EndsStr("&", RESULT)))
                    RESULT = Elrevia.Delphi.Units.System.DynStringSetCopy(RESULT, 1, RESULT.Length - 1);
                if (ATypeInfo.IsArray || (ATypeInfo.IsByRef && ATypeInfo.HasElementType && ATypeInfo.GetElementType().IsArray))
                {
                    // For example a name "Foo[]" becomes "Foo"; names that do not end in "[]" are
                    // left as they are.
                    if ((StrUtils.EndsStr("[]", RESULT)))
                        RESULT = Elrevia.Delphi.Units.System.DynStringSetCopy(RESULT, 1, RESULT.Length - 2);
                }
            }
            return RESULT;
        }


        /// <summary>
        /// Hook that GetMethodProp and SetMethodProp consult first; when it is set and its call
        /// returns true, its answer stands and the reflection path is skipped.
        /// </summary>
        public static IProxyTypInfoSupport ProxyTypInfoSupport = null;

        /// <summary>
        /// Replaces both caches with empty tables, so the next KindOf call for any type classifies
        /// it again; _InitializeUnit calls this so the tables exist before first use.
        /// </summary>
        public static void ClearTypeInfoCache()
        {
            TypeDataCache = new Hashtable();
            TypeKindCache = new Hashtable();
        }

        /// <summary>
        /// Always throws an EPropertyError built with the EPropertyConvertError metaclass and the
        /// SInvalidPropertyType message formatted with the property name; it never returns
        /// normally.
        /// </summary>
        internal static void PropertyNotRightType(string AName)
        {
            throw EPropertyError.CreateFmt(EPropertyConvertError.MetaClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyType"), new object[] { AName });
        }

        /// <summary>
        /// Reports an unknown enumeration name by throwing; an empty name is shown as "(None)" so
        /// the message does not end up with a blank.
        /// </summary>
        internal static void EnumerationNotFound(string AElement)
        {
            if (Elrevia.Delphi.Units.System.DynStringCmp(AElement, "") != 0)
                throw EPropertyError.CreateFmt(EEnumerationError.EEnumerationErrorMeta.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SUnknownEnumName"), new object[] { AElement });
            else
                throw EPropertyError.CreateFmt(EEnumerationError.EEnumerationErrorMeta.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SUnknownEnumName"), new object[] { "(None)" });
        }

        /// <summary>
        /// Numeric counterpart, used when an int could not be turned into an enum value; it too
        /// always throws.
        /// </summary>
        internal static void EnumerationNotFound(int AElement)
        {
            throw EPropertyError.CreateFmt(EEnumerationError.EEnumerationErrorMeta.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SUnknownEnumValue"), new object[] { AElement });
        }

        /// <summary>
        /// Returns the Value of a DefaultValueAttribute on the member, or null when there is none.
        /// FindAttribute matches the exact attribute type, so a subclass of DefaultValueAttribute
        /// is not picked up.
        /// </summary>
        public static object GetPropDefault(MemberInfo APropInfo)
        {
            object RESULT; Attribute vAttribute1;
            
            if (FindAttribute(APropInfo, typeof(System.ComponentModel.DefaultValueAttribute), out vAttribute1))
                RESULT = (vAttribute1 as System.ComponentModel.DefaultValueAttribute).Value;
            else
                RESULT = null;
            return RESULT;
        }

        /// <summary>
        /// Int32.MinValue stands for "no default", so a real default equal to Int32.MinValue cannot
        /// be told apart from none. Convert.ToInt32 accepts boxed numbers, enums and numeric text:
        /// a default of 5 gives 5, and an enum member worth 2 gives 2.
        /// </summary>
        public static int GetOrdPropDefault(MemberInfo APropInfo)
        {
            int RESULT; object LDefault;
            
            LDefault = GetPropDefault(APropInfo);
            if (LDefault != null)
                RESULT = System.Convert.ToInt32(LDefault);
            else
                RESULT = Int32.MinValue;
            return RESULT;
        }

        /// <summary>
        /// Turns an int into a boxed value of the given type. For bool and the three sized boolean
        /// types, any nonzero value gives the boxed bool true and zero gives false. Enums go
        /// through Enum.ToObject, which also accepts numbers that name no member, so 7 for an enum
        /// without a member 7 still gives that enum holding 7.
        /// </summary>
        public static object GetEnumObject(Type ATypeInfo, int Value)
        {
            object RESULT;
            
            try
            {
                if (ATypeInfo.Equals(typeof(bool)) || ATypeInfo.Equals(typeof(Elrevia.Delphi.ByteBool)) || ATypeInfo.Equals(typeof(Elrevia.Delphi.WordBool)) || ATypeInfo.Equals(typeof(Elrevia.Delphi.LongBool)))
                    RESULT = Value != 0;
                else
                    RESULT = System.Enum.ToObject(ATypeInfo, Value);
            }
            catch (Exception E1)
    		{
                // A RuntimeWrappedException carries a thrown object that is not an Exception;
                // unwrapping it keeps ExceptObject pointing at what was really thrown while the
                // handler runs.
                object Ex1 = (E1 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
            	{
            		Elrevia.Delphi.Units.System.ExceptObject = Ex1;
            		// Any failure, such as passing a type that is not an enum, becomes a null
            		// result, so the check below raises the unknown-value error instead of the
            		// original exception.
            		RESULT = null;
            		Elrevia.Delphi.Units.System.ExceptObject = null; 
            	}
            }
            if (RESULT == null)
                EnumerationNotFound(Value);
            return RESULT;
        }

        /// <summary>
        /// Parses a name into a boxed value. bool uses StrToBool, and the sized boolean types map
        /// true to -1 and false to 0 before the cast. Other types go through Enum.Parse, which is
        /// case-sensitive in this overload and also accepts comma-separated names and numeric text.
        /// </summary>
        public static object GetEnumObject(Type ATypeInfo, string AName)
        {
            object RESULT;
            
            if (ATypeInfo.Equals(typeof(bool)))
                RESULT = SysUtils.StrToBool(AName, false);
            else if (ATypeInfo.Equals(typeof(Elrevia.Delphi.ByteBool)))
                RESULT = (Elrevia.Delphi.ByteBool)(sbyte)(SysUtils.StrToBool(AName, false) ? -1 : 0);
            else if (ATypeInfo.Equals(typeof(Elrevia.Delphi.WordBool)))
                RESULT = (Elrevia.Delphi.WordBool)(short)(SysUtils.StrToBool(AName, false) ? -1 : 0);
            else if (ATypeInfo.Equals(typeof(Elrevia.Delphi.LongBool)))
                RESULT = (Elrevia.Delphi.LongBool)(SysUtils.StrToBool(AName, false) ? -1 : 0);
            else
                RESULT = System.Enum.Parse(ATypeInfo, AName);
            if (RESULT == null)
                EnumerationNotFound(AName);
            return RESULT;
        }

        public static TTypeData GetTypeData(Type ATypeInfo)
        {
            TTypeData RESULT;
            
            RESULT = TTypeInfoHelper.TypeData(ATypeInfo);
            return RESULT;
        }

        /// <summary>
        /// Uses the boxed value's ToString: an enum member gives its name, an undeclared enum
        /// number gives its digits, and the boolean types give "True" or "False". A failed
        /// conversion throws inside GetEnumObject before ToString is reached.
        /// </summary>
        public static string GetEnumName(Type ATypeInfo, int Value)
        {
            string RESULT;
            
            RESULT = GetEnumObject(ATypeInfo, Value).ToString();
            return RESULT;
        }

        /// <summary>
        /// Parses a set written as names, such as "[akLeft, akTop]", into one flags value. Tab,
        /// space, comma and square brackets all separate names. Each name is parsed with
        /// Enum.Parse, the results are ORed together, and the total is boxed as ATypeInfo.
        /// </summary>
        internal static object GetSetObject(Type ATypeInfo, string ANames)
        {
            object RESULT; int Lp, Len, LTmpLen;
            object LInt; string LEnumName;
            int LRes;
            
            // Lp is a 1-based position, which is why characters are read at Lp-1 and the copy
            // below starts at Lp.
            Lp = 1;
            // A null or empty string skips the loop, so the result is the enum value 0, the empty
            // set.
            Len = (ANames == null) ? 0 : ANames.Length;
            LRes = 0;
            while (Lp <= Len)
            {
                // Separators are stepped over one at a time, so a run such as ", " takes one pass
                // per character.
                if ("\t ,[]".IndexOf(ANames[Lp-1]) >= 0)
                {
                    Lp++;
                    continue;
                }
                LTmpLen = 0;
                // Grows the token until the next separator or the end of the string. Trace for
                // "[a,b]": Lp 1 is '[' and is skipped; at Lp 2 the token "a" has length 1; Lp 3 is
                // ',' and is skipped; "b" is taken at Lp 4; Lp 5 is ']'.
                while (Lp + LTmpLen <= Len && "\t ,[]".IndexOf(ANames[Lp+LTmpLen-1]) < 0)
                    LTmpLen++;
                if (LTmpLen != 0)
                {
                    LEnumName = Elrevia.Delphi.Units.System.DynStringSetCopy(ANames, Lp, LTmpLen); 
                    LInt = System.Enum.Parse(ATypeInfo, LEnumName);
                    // Bits are ORed, so repeating a name, as in "a,a", changes nothing.
                    if (LInt != null)
                        LRes |= System.Convert.ToInt32(LInt);
                    else
                        EnumerationNotFound(LEnumName);
                }
                Lp += LTmpLen;
            }
            RESULT = System.Enum.ToObject(ATypeInfo, LRes);
            if (RESULT == null)
                EnumerationNotFound(ANames);
            return RESULT;
        }

        /// <summary>
        /// Same parse as GetSetObject, returned as the plain int bit pattern; for names worth 1 and
        /// 4, "x,y" gives 5.
        /// </summary>
        public static int GetSetValue(Type ATypeInfo, string Names)
        {
            int RESULT;
            
            RESULT = System.Convert.ToInt32(GetSetObject(ATypeInfo, Names));
            return RESULT;
        }

        /// <summary>
        /// Kind of a property's or event's type, computed by TTypeInfoHelper.TypeKind on the type
        /// that TPropInfoHelper.TypeInfo gives for the member. GetPropInfo uses this overload to
        /// filter by kind.
        /// </summary>
        public static TTypeKind KindOf(MemberInfo APropInfo)
        {
            TTypeKind RESULT;
            
            RESULT = TTypeInfoHelper.TypeKind(TPropInfoHelper.TypeInfo(APropInfo));
            return RESULT;
        }

        /// <summary>
        /// True only when the type carries an attribute whose type is exactly FlagsAttribute;
        /// KindOf treats such enums as sets.
        /// </summary>
        internal static bool TypeInfoIndicatesFlags(Type ATypeInfo)
        {
            bool RESULT; Attribute vAttribute1;
            
            RESULT = FindAttribute(ATypeInfo, typeof(System.FlagsAttribute), out vAttribute1);
            return RESULT;
        }

        /// <summary>
        /// Recognises enum types that stand for integer subranges. The type needs a
        /// TSubrangeAttribute, and then either a public static MaxValue field of the type's own
        /// type or no public static fields at all.
        /// </summary>
        internal static bool TypeInfoIndicatesRangedOrd(Type ATypeInfo)
        {
            bool RESULT; FieldInfo LField; Attribute vAttribute1;
            
            RESULT = FindAttribute(ATypeInfo, typeof(Elrevia.Delphi.TSubrangeAttribute), out vAttribute1);
            if (RESULT)
            {
                LField = ATypeInfo.GetField("MaxValue", BindingFlags.Public | BindingFlags.Static);
                if (LField == null)
                {
                    FieldInfo[] vArray1 = ATypeInfo.GetFields(BindingFlags.Public | BindingFlags.Static);
                    // Declared enum members are public static fields, so an enum with named
                    // members but no MaxValue field fails this test and stays an enumeration in
                    // KindOf.
                    RESULT = ((vArray1 != null) ? vArray1.Length : 0) == 0;
                }
                else
                {
                    // A MaxValue field of some other type, say int, does not count; it must be
                    // typed as the subrange enum itself.
                    RESULT = ATypeInfo.Equals(LField.FieldType);
                }
            }
            return RESULT;
        }

        /// <summary>
        /// Maps a modifier or alias type to the type it stands for by calling its public static
        /// GetImplType or GetOriginalType through reflection; any other type is returned as is.
        /// </summary>
        internal static Type FindImplType(Type ATypeInfo)
        {
            Type RESULT;
            
            // The choice rests on the type's class reference and the two metaclasses, not on
            // attributes.
            if (Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassTypeInfo(ATypeInfo.TypeHandle), TUniqueTypeModifier.UniqueTypeModifierMeta.Instance))
            {
                try
                {
                    RESULT = (Type)ATypeInfo.InvokeMember("GetImplType", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { });
                }
                catch (Exception E1)
                {
                    object Ex1 = (E1 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E1).WrappedException : E1;
                    {
                        Elrevia.Delphi.Units.System.ExceptObject = Ex1;
                        // If the static method is missing or throws, the type itself is used, so
                        // KindOf still has a type to classify.
                        RESULT = ATypeInfo;
                        Elrevia.Delphi.Units.System.ExceptObject = null;
                    }
                }
            }
            else if (Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassTypeInfo(ATypeInfo.TypeHandle), TAliasTypeBase.AliasTypeBaseMeta.Instance))
            {
                try
                {
                    RESULT = (Type)ATypeInfo.InvokeMember("GetOriginalType", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { });
                }
                catch (Exception E2)
                {
                    object Ex2 = (E2 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E2).WrappedException : E2;
                    {
                        Elrevia.Delphi.Units.System.ExceptObject = Ex2;
                        // Same fallback for alias types: a failed GetOriginalType call leaves the
                        // alias type itself.
                        RESULT = ATypeInfo;
                        Elrevia.Delphi.Units.System.ExceptObject = null;
                    }
                }
            }
            else
                RESULT = ATypeInfo;
            return RESULT;
        }

        /// <summary>
        /// Reads only attributes declared directly on the provider, since inherit is false. A
        /// TUniqueTypeModifier attribute yields the runtime type of that attribute object, which
        /// may be a subclass. Failing that, a TAliasTypeAttribute yields its AliasType, and with
        /// neither, ATypeInfo comes back unchanged.
        /// </summary>
        internal static Type FindUniqueType(Type ATypeInfo, ICustomAttributeProvider AttributeProvider)
        {
            Type RESULT; object[] vArray1;
            
            vArray1 = AttributeProvider.GetCustomAttributes(typeof(TUniqueTypeModifier), false);
            if ((((vArray1 != null) ? vArray1.Length : 0) > 0))
                RESULT = vArray1[0].GetType();
            else
            {
                vArray1 = AttributeProvider.GetCustomAttributes(typeof(TAliasTypeAttribute), false);
                if ((((vArray1 != null) ? vArray1.Length : 0) > 0))
                    RESULT = (vArray1[0] as TAliasTypeAttribute).AliasType;
                else
                    RESULT = ATypeInfo;
            }
            return RESULT;
        }

        /// <summary>
        /// TypeKindCache maps each Type passed to KindOf to its boxed TTypeKind; ClearTypeInfoCache
        /// replaces both tables.
        /// </summary>
        internal static Hashtable TypeDataCache;
        internal static Hashtable TypeKindCache;
        /// <summary>
        /// Sorts a .NET type into a TTypeKind. The answer is cached under the type as passed in,
        /// but the classification runs on the type FindImplType gives, so an alias is cached under
        /// the alias and judged by the type behind it.
        /// </summary>
        public static TTypeKind KindOf(Type ATypeInfo)
        {
            TTypeKind RESULT; Type LImplType; TypeCode LTypeCode;
            object[] vArray1;
            
            // A stored kind is a boxed enum and is never null, so null here means only that the
            // type has not been classified yet.
            object tmp1 = TypeKindCache[ATypeInfo];
            if (tmp1 != null)
                RESULT = (TTypeKind)tmp1;
            else
            {
                LImplType = FindImplType(ATypeInfo);
                // For an enum, GetTypeCode gives the code of its underlying integer type; the
                // subrange branch uses that code to choose between tkInt64 and tkInteger.
                LTypeCode = Type.GetTypeCode(LImplType);
                if (LImplType.IsEnum)
                {
                    // The tests run in this order, with AnsiChar and flag enums picked out first
                    // and the subrange test last, so any other enum ends as tkEnumeration.
                    if (LImplType.Equals(typeof(Elrevia.Delphi.AnsiChar)))
                        RESULT = TTypeKind.tkChar;
                    else if (TypeInfoIndicatesFlags(LImplType))
                        RESULT = TTypeKind.tkSet;
                    else if (LImplType.Equals(typeof(Elrevia.Delphi.ByteBool)))
                        RESULT = TTypeKind.tkEnumeration;
                    else if (LImplType.Equals(typeof(Elrevia.Delphi.WordBool)))
                        RESULT = TTypeKind.tkEnumeration;
                    else if (LImplType.Equals(typeof(Elrevia.Delphi.LongBool)))
                        RESULT = TTypeKind.tkEnumeration;
                    else if (TypeInfoIndicatesRangedOrd(LImplType))
                    {
                        // Example: a subrange enum over long becomes tkInt64, while one over byte
                        // or int becomes tkInteger.
                        if (LTypeCode == TypeCode.Int64 || LTypeCode == TypeCode.UInt64)
                            RESULT = TTypeKind.tkInt64;
                        else
                            RESULT = TTypeKind.tkInteger;
                    }
                    else
                        RESULT = TTypeKind.tkEnumeration;
                }
                else
                {
                    // Among primitives, bool counts as an enumeration, integers up to 32 bits as
                    // tkInteger, char as tkWChar, float and double as tkFloat and 64-bit integers
                    // as tkInt64. Primitives whose type code is Object, such as IntPtr, fall
                    // through to tkUnknown.
                    if (LImplType.IsPrimitive)
                        switch(LTypeCode)
                        {
                            case TypeCode.Boolean:
                                RESULT = TTypeKind.tkEnumeration;
                                break;
                            case TypeCode.SByte:
                            case TypeCode.Byte:
                            case TypeCode.Int16:
                            case TypeCode.UInt16:
                            case TypeCode.Int32:
                            case TypeCode.UInt32:
                                RESULT = TTypeKind.tkInteger;
                                break;
                            case TypeCode.Char:
                                RESULT = TTypeKind.tkWChar;
                                break;
                            case TypeCode.DateTime:
                            case TypeCode.Decimal:
                                RESULT = TTypeKind.tkRecord;
                                break;
                            case TypeCode.Single:
                            case TypeCode.Double:
                                RESULT = TTypeKind.tkFloat;
                                break;
                            case TypeCode.String:
                                RESULT = TTypeKind.tkWString;
                                break;
                            case TypeCode.Int64:
                            case TypeCode.UInt64:
                                RESULT = TTypeKind.tkInt64;
                                break;
                            default:
                                RESULT = TTypeKind.tkUnknown;
                                break;
                        }
                    else if (LImplType.IsInterface)
                        RESULT = TTypeKind.tkInterface;
                    else if (LImplType.IsArray)
                    {
                        // A byte array is reported as tkString and any other element type as
                        // tkArray; only the element type is examined, not the rank.
                        LTypeCode = Type.GetTypeCode(LImplType.GetElementType());
                        if (LTypeCode == TypeCode.Byte)
                            RESULT = TTypeKind.tkString;
                        else
                            RESULT = TTypeKind.tkArray;
                    }
                    else if (LImplType.IsValueType)
                    {
                        // TDateTime and Currency are value types reported as floats, the two
                        // string wrappers as string kinds, and a struct marked with
                        // TShortStringAttribute as tkString; any other user struct ends as
                        // tkRecord.
                        if (LImplType.Equals(typeof(Elrevia.Delphi.TDateTime)))
                            RESULT = TTypeKind.tkFloat;
                        else if (LImplType.Equals(typeof(Elrevia.Delphi.Currency)))
                            RESULT = TTypeKind.tkFloat;
                        else if (LImplType.Equals(typeof(Elrevia.Delphi.AnsiString)))
                            RESULT = TTypeKind.tkLString;
                        else if (LImplType.Equals(typeof(Elrevia.Delphi.ShortString)))
                            RESULT = TTypeKind.tkString;
                        else
                        {
                            vArray1 = ((MemberInfo)LImplType).GetCustomAttributes(typeof(TShortStringAttribute), false);
                            if (((vArray1 != null) ? vArray1.Length : 0) > 0)
                                RESULT = TTypeKind.tkString;
                            else
                                RESULT = TTypeKind.tkRecord;
                        }
                    }
                    else if (LImplType.IsClass)
                    {
                        // Strings are reference types, so they are caught here by type code, and
                        // delegate types become tkMethod. The Variant test looks at ATypeInfo as
                        // passed, not at the implementation type.
                        if (LTypeCode == TypeCode.String)
                            RESULT = TTypeKind.tkWString;
                        else if (LImplType.IsSubclassOf(typeof(System.Delegate)))
                            RESULT = TTypeKind.tkMethod;
                        else if (ATypeInfo.Equals(typeof(Variant)) || ATypeInfo.Equals(typeof(OleVariant)))
                            RESULT = TTypeKind.tkVariant;
                        else
                            RESULT = TTypeKind.tkClass;
                    }
                    else
                        RESULT = TTypeKind.tkUnknown;
                }
                // Stored under the original ATypeInfo, so a later call with the same type returns
                // at the cache check without calling FindImplType again.
                TypeKindCache[ATypeInfo] = RESULT;
            }
            return RESULT;
        }

        /// <summary>
        /// Converts the class reference to its Type and looks the name up with the Type overload;
        /// an AKinds of 0 means no kind filter.
        /// </summary>
        public static MemberInfo GetPropInfo([TAliasType(typeof(TClass))] TClass AClass, string APropName, TTypeKinds AKinds = 0)
        {
            MemberInfo RESULT;
            
            RESULT = GetPropInfo(Elrevia.Delphi.TObjectHelper.ClassInfo(AClass), APropName, AKinds);
            return RESULT;
        }

        /// <summary>
        /// Searches the member's attributes, inherited ones included, for the first one whose
        /// runtime type equals AAttributeType exactly. GetCustomAttributes with a type filter also
        /// returns subclasses, and those are skipped. A null member gives false with AAttribute set
        /// to null.
        /// </summary>
        public static bool FindAttribute(MemberInfo APropInfo, Type AAttributeType, out Attribute AAttribute)
        {
            bool RESULT; int LAt, HAt; Attribute[] vArray1;
            
            AAttribute = null;
            if (APropInfo != null)
            {
                vArray1 = System.Attribute.GetCustomAttributes(APropInfo, AAttributeType, true);
                {
                    LAt = 0;
                    // HAt starts as the last index and is then raised to the count, so the
                    // do-while runs from 0 up to but not including the count; an empty array skips
                    // the loop.
                    HAt = ((vArray1 != null) ? vArray1.Length : 0) - 1;
                    if (HAt >= LAt)
                    {
                        HAt++;
                        do
                        {
                            if (vArray1[LAt].GetType().Equals(AAttributeType))
                            {
                                AAttribute = vArray1[LAt];
                                break;
                            }
                            LAt++;
                        }
                        while (LAt != HAt);
                    }
                }
            }
            RESULT = AAttribute != null;
            return RESULT;
        }

        /// <summary>
        /// Type version of the same exact-type search with inherited attributes included;
        /// TypeInfoIndicatesFlags, TypeInfoIndicatesRangedOrd, GetPropDefault's sibling checks and
        /// GetSetEnumType all rest on this matching rule.
        /// </summary>
        public static bool FindAttribute(Type ATypeInfo, Type AAttributeType, out Attribute AAttribute)
        {
            bool RESULT; int LAt, HAt; Attribute[] vArray1;
            
            AAttribute = null;
            if (ATypeInfo != null)
            {
                vArray1 = System.Attribute.GetCustomAttributes(ATypeInfo, AAttributeType, true);
                {
                    LAt = 0;
                    HAt = ((vArray1 != null) ? vArray1.Length : 0) - 1;
                    if (HAt >= LAt)
                    {
                        HAt++;
                        do
                        {
                            if (vArray1[LAt].GetType().Equals(AAttributeType))
                            {
                                AAttribute = vArray1[LAt];
                                break;
                            }
                            LAt++;
                        }
                        while (LAt != HAt);
                    }
                }
            }
            RESULT = AAttribute != null;
            return RESULT;
        }

        /// <summary>
        /// Decides whether a property or event is shown. Any of these rules it out: a null member,
        /// a BrowsableAttribute with Browsable false, a DesignerSerializationVisibility of Hidden,
        /// or a set-kind member whose type data has no component type.
        /// </summary>
        internal static bool UsableProp(MemberInfo APropInfo)
        {
            bool RESULT; int LAt, HAt; Attribute[] vArray1;  Attribute LAttribute = null;
            
            RESULT = false;
            if (APropInfo != null)
            {
                // All attributes are fetched once, inherited ones included, and the same array is
                // searched twice; the 'is' tests accept subclasses, unlike FindAttribute.
                vArray1 = System.Attribute.GetCustomAttributes(APropInfo, true);
                {
                    LAt = 0;
                    HAt = ((vArray1 != null) ? vArray1.Length : 0) - 1;
                    if (HAt >= LAt)
                    {
                        HAt++;
                        do
                        {
                            if (vArray1[LAt] is BrowsableAttribute)
                            {
                                LAttribute = vArray1[LAt];
                                break;
                            }
                            LAt++;
                        }
                        while (LAt != HAt);
                    }
                }
                // A member with no BrowsableAttribute counts as browsable.
                if (LAttribute == null || (LAttribute as BrowsableAttribute).Browsable)
                {
                    // Reset so the second search cannot see the BrowsableAttribute found above.
                    LAttribute = null;
                    {
                        LAt = 0;
                        HAt = ((vArray1 != null) ? vArray1.Length : 0) - 1;
                        if (HAt >= LAt)
                        {
                            HAt++;
                            do
                            {
                                if (vArray1[LAt] is System.ComponentModel.DesignerSerializationVisibilityAttribute)
                                {
                                    LAttribute = vArray1[LAt];
                                    break;
                                }
                                LAt++;
                            }
                            while (LAt != HAt);
                        }
                    }
                    if (LAttribute == null || (LAttribute as System.ComponentModel.DesignerSerializationVisibilityAttribute).Visibility != System.ComponentModel.DesignerSerializationVisibility.Hidden)
                    {
                        // TypeData is consulted only for tkSet members, because of the
                        // short-circuit; a set whose CompType() is null is the only kind left out
                        // at this step.
                        if (TTypeInfoHelper.TypeKind(TPropInfoHelper.TypeInfo(APropInfo)) != TTypeKind.tkSet || !(TTypeInfoHelper.TypeData(TPropInfoHelper.TypeInfo(APropInfo)).CompType() == null))
                            RESULT = true;
                    }
                }
            }
            return RESULT;
        }

        /// <summary>
        /// Finds a usable property or event by name on a type, optionally limited to the kinds in
        /// AKinds, and returns null instead of throwing when nothing fits.
        /// </summary>
        public static MemberInfo GetPropInfo(Type ATypeInfo, string APropName, TTypeKinds AKinds)
        {
            MemberInfo RESULT; bool LKindRejected;
            
            RESULT = null;
            LKindRejected = false;
            try
            {
                // Type.GetProperty(string) throws AmbiguousMatchException when more than one
                // public property has the name, as when a derived class redeclares a base property
                // with new; that case is handled by the walk below.
                RESULT = ATypeInfo.GetProperty(APropName);
            }
            catch (AmbiguousMatchException E1)
    		{
                Elrevia.Delphi.Units.System.ExceptObject = E1;
                // Walks from the most derived type towards object, looking only at properties
                // declared on each level, so the first hit is the most derived declaration. If no
                // level has the name, ATypeInfo ends as null and the accessor and event lookups
                // below are skipped.
                while (RESULT == null && ATypeInfo != null)
                {
                    try
                    {
                        RESULT = ATypeInfo.GetProperty(APropName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                        ATypeInfo = ATypeInfo.BaseType;
                    }
                    catch (AmbiguousMatchException E2)
    				{
                        Elrevia.Delphi.Units.System.ExceptObject = E2;
                        // An ambiguity among one level's own declarations, such as indexers
                        // overloaded by parameter list, skips that level and moves to the base
                        // type.
                        ATypeInfo = ATypeInfo.BaseType;
                        Elrevia.Delphi.Units.System.ExceptObject = null;
                    }
                    catch (Exception E3)
    				{
                        object Ex1 = (E3 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E3).WrappedException : E3;
    					{
    						Elrevia.Delphi.Units.System.ExceptObject = Ex1;
    						// Any other failure during the walk is recorded in ExceptObject and
    						// rethrown unchanged.
    						throw; 
    					}
                    }
                }
                // ExceptObject is cleared only once the ambiguity has been settled.
                Elrevia.Delphi.Units.System.ExceptObject = null;
            }
            catch (Exception E4)
    		{
                object Ex2 = (E4 is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E4).WrappedException : E4;
    			{
    				Elrevia.Delphi.Units.System.ExceptObject = Ex2;
    				// Failures of the first lookup other than ambiguity, such as a null name, are
    				// recorded in the same way and rethrown.
    				throw; 
    			}
            }
            // A pair of special-name get_/set_ methods stands for a property they were declared for.
            if (RESULT == null && ATypeInfo != null)
                RESULT = TAccessorPropInfo.Find(ATypeInfo, APropName);
            // AKinds is a bit mask with bit n standing for kind n, so a tkInteger property passes
            // only if that kind's bit is set. Kinds numbered 32 or more cannot be shown in the int
            // mask and are always rejected when a filter is given.
            if (RESULT != null && AKinds != 0)
            {
                TTypeKind LTypeKind = KindOf(RESULT);
                if ((int)LTypeKind >= 32 || ((int)AKinds & (1 << (int)LTypeKind)) == 0)
                {
                    RESULT = null;
                    // A property that was found but rejected for its kind must not be replaced by
                    // an event of the same name; this flag prevents that.
                    LKindRejected = true;
                }
            }
            if (RESULT == null && !LKindRejected)
            {
                // Events are only looked for when no filter is given or the filter includes
                // tkMethod.
                if (AKinds == 0 || (AKinds & TTypeKinds.tkMethod) != 0)
                {
                    if (ATypeInfo != null)
                        RESULT = ATypeInfo.GetEvent(APropName);
                }
            }
            // Applied last, to properties and events alike; UsableProp also gives false for null,
            // so a null result stays null.
            if (!UsableProp(RESULT))
                RESULT = null;
            return RESULT;
        }

        /// <summary>
        /// Public instance properties (with the get_/set_ pairs TAccessorPropInfo stands for) are
        /// listed first, then events, and members that fail
        /// UsableProp are left out.
        /// </summary>
        internal static System.Collections.ArrayList GetArrayListOfBrowsableProps(Type ATypeInfo)
        {
            System.Collections.ArrayList RESULT; int P; int vCount1, Lp; PropertyInfo[] vArray1; EventInfo[] LEvents;
            
            // TAccessorPropInfo.AddTo adds the accessor-pair properties to the array from
            // GetProperties; inherited public members are included because DeclaredOnly is not
            // passed.
            vArray1 = TAccessorPropInfo.AddTo(ATypeInfo, ATypeInfo.GetProperties(BindingFlags.Public | BindingFlags.Instance));
            LEvents = ATypeInfo.GetEvents(BindingFlags.Public | BindingFlags.Instance);
            
            RESULT = new System.Collections.ArrayList();
            {
                P = 0;
                // Same count-based do-while as in FindAttribute; an empty array skips the loop.
                vCount1 = ((vArray1 != null) ? vArray1.Length : 0) - 1;
                Lp = P;
                if (vCount1 >= Lp)
                {
                    vCount1++;
                    do
                    {
						// Properties keep the order GetProperties gives them, which .NET does not
						// promise to be declaration order.
						if (UsableProp(vArray1[Lp]))
                        	RESULT.Add(vArray1[Lp]);
                        Lp++;
                    }
                    while (!(Lp == vCount1));
                }
            }
            {
                P = 0;
                // Events are appended after every property, using the same loop shape.
                vCount1 = ((LEvents != null) ? LEvents.Length : 0) - 1;
                Lp = P;
                if (vCount1 >= Lp)
                {
                    vCount1++;
                    do
                    {
                        if (UsableProp(LEvents[Lp]))
                            RESULT.Add(LEvents[Lp]);
                        Lp++;
                    }
                    while (!(Lp == vCount1));
                }
            }
            return RESULT;
        }

        /// <summary>
        /// Copies the list into a MemberInfo array of the same length; every element must be a
        /// MemberInfo, as the PropertyInfo and EventInfo entries from GetArrayListOfBrowsableProps
        /// are.
        /// </summary>
        internal static MemberInfo[] GetPropListFromArrayList(System.Collections.ArrayList AArray)
        {
            MemberInfo[] RESULT;

            RESULT = new MemberInfo[AArray.Count];
            AArray.CopyTo(RESULT);
            return RESULT;
        }

        /// <summary>
        /// Usable public instance properties first, then events, as an array.
        /// </summary>
        public static MemberInfo[] GetPropInfos(Type ATypeInfo)
        {
            MemberInfo[] RESULT;
            
            RESULT = GetPropListFromArrayList(GetArrayListOfBrowsableProps(ATypeInfo));
            return RESULT;
        }

        /// <summary>
        /// Works from the object's runtime type, so a subclass instance lists the subclass's
        /// members; a null object throws NullReferenceException.
        /// </summary>
        public static MemberInfo[] GetPropList(object AObject)
        {
            MemberInfo[] RESULT;
            
            RESULT = GetPropInfos(AObject.GetType());
            return RESULT;
        }

        /// <summary>
        /// A NonSerialized attribute means the property is never stored. If a
        /// DesignerSerializationVisibility attribute is present, only Hidden counts as not stored, so
        /// Visible and Content give true here. With neither attribute, a bool accessor whose name
        /// starts with "stored_" decides, and if there is no such accessor the property is stored.
        /// </summary>
        public static bool IsStoredProp(object AInstance, MemberInfo APropInfo)
        {
            bool RESULT; int LAt, HAt; Attribute[] vArray1;  Attribute LAttribute = null; int vCount1; MethodInfo[] vArray2;
            
            RESULT = true;
            // Inherited attributes are included, and the array is searched twice, first for
            // NonSerializedAttribute and then for DesignerSerializationVisibilityAttribute.
            vArray1 = System.Attribute.GetCustomAttributes(APropInfo, true);
            {
                LAt = 0;
                HAt = ((vArray1 != null) ? vArray1.Length : 0) - 1;
                if (HAt >= LAt)
                {
                    HAt++;
                    do
                    {
                        if (vArray1[LAt] is System.NonSerializedAttribute)
                        {
                            LAttribute = vArray1[LAt];
                            break;
                        }
                        LAt++;
                    }
                    while (LAt != HAt);
                }
            }
            if (LAttribute != null)
                RESULT = false;
            else
            {
                // Reset before the second search so the result of the first cannot leak into it.
                LAttribute = null;
                {
                    LAt = 0;
                    HAt = ((vArray1 != null) ? vArray1.Length : 0) - 1;
                    if (HAt >= LAt)
                    {
                        HAt++;
                        do
                        {
                            if (vArray1[LAt] is System.ComponentModel.DesignerSerializationVisibilityAttribute)
                            {
                                LAttribute = vArray1[LAt];
                                break;
                            }
                            LAt++;
                        }
                        while (LAt != HAt);
                    }
                }
                if (LAttribute != null)
                    RESULT = (LAttribute as System.ComponentModel.DesignerSerializationVisibilityAttribute).Visibility != System.ComponentModel.DesignerSerializationVisibility.Hidden;
                else if (APropInfo is PropertyInfo)
                {
                    // GetAccessors with no arguments returns only public accessors; the first one
                    // that returns bool and whose name starts with "stored_" is called on
                    // AInstance with no arguments.
                    vArray2 = (APropInfo as PropertyInfo).GetAccessors();
                    {
                        LAt = 0;
                        vCount1 = ((vArray2 != null) ? vArray2.Length : 0) - 1;
                        if (vCount1 >= LAt)
                        {
                            vCount1++;
                            do
                            {
                                if (vArray2[LAt].ReturnType.Equals(typeof(bool)) && StrUtils.StartsStr("stored_", ((MemberInfo)vArray2[LAt]).Name))
                                {
                                    // An exception thrown inside that accessor reaches the caller
                                    // wrapped in TargetInvocationException.
                                    RESULT = System.Convert.ToBoolean(vArray2[LAt].Invoke(AInstance, new object[] { }));
                                    break;
                                }
                                LAt++;
                            }
                            while (!(LAt == vCount1));
                        }
                    }
                }
            }
            return RESULT;
        }

        /// <summary>
        /// Each typed getter unboxes the value GetObjectProp returns, so the property's type must
        /// match exactly; reading a short property with GetIntegerProp, for example, throws
        /// InvalidCastException.
        /// </summary>
        internal static bool GetBooleanProp(object AInstance, MemberInfo APropInfo)
        {
            bool RESULT;
            
            RESULT = (bool)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        /// <summary>
        /// Each typed setter passes ValidateClass as false, so no class check is made and the
        /// reflection setter alone decides whether the value fits.
        /// </summary>
        internal static void SetBooleanProp(object AInstance, MemberInfo APropInfo, bool Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static short GetSmallIntProp(object AInstance, MemberInfo APropInfo)
        {
            short RESULT;
            
            RESULT = (short)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetSmallIntProp(object AInstance, MemberInfo APropInfo, short Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static sbyte GetShortIntProp(object AInstance, MemberInfo APropInfo)
        {
            sbyte RESULT;
            
            RESULT = (sbyte)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetShortIntProp(object AInstance, MemberInfo APropInfo, sbyte Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static int GetIntegerProp(object AInstance, MemberInfo APropInfo)
        {
            int RESULT;
            
            RESULT = (int)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetIntegerProp(object AInstance, MemberInfo APropInfo, int Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static byte GetByteProp(object AInstance, MemberInfo APropInfo)
        {
            byte RESULT;
            
            RESULT = (byte)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetByteProp(object AInstance, MemberInfo APropInfo, byte Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static ushort GetWordProp(object AInstance, MemberInfo APropInfo)
        {
            ushort RESULT;
            
            RESULT = (ushort)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetWordProp(object AInstance, MemberInfo APropInfo, ushort Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static uint GetLongWordProp(object AInstance, MemberInfo APropInfo)
        {
            uint RESULT;
            
            RESULT = (uint)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetLongWordProp(object AInstance, MemberInfo APropInfo, uint Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static Elrevia.Delphi.AnsiChar GetAnsiCharProp(object AInstance, MemberInfo APropInfo)
        {
            Elrevia.Delphi.AnsiChar RESULT;
            
            RESULT = (Elrevia.Delphi.AnsiChar)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetAnsiCharProp(object AInstance, MemberInfo APropInfo, Elrevia.Delphi.AnsiChar Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static char GetWideCharProp(object AInstance, MemberInfo APropInfo)
        {
            char RESULT;
            
            RESULT = (char)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetWideCharProp(object AInstance, MemberInfo APropInfo, char Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        /// <summary>
        /// Maps false to 0 and true to -1, the all-bits-set value used for booleans as ordinals;
        /// GetOrdProp indexes it with 0 or 1.
        /// </summary>
        internal static readonly int[] CTruthTable = new int[] {0, -1};
        /// <summary>
        /// Reads any ordinal property as an int by switching on the type code of the property type.
        /// For an enum that code is the one of its underlying type, and unboxing an enum to its
        /// underlying integer type is allowed, so an int-based enum property is read through
        /// GetIntegerProp. Non-property members and non-ordinal types throw through
        /// PropertyNotRightType.
        /// </summary>
        public static int GetOrdProp(object AInstance, MemberInfo APropInfo)
        {
            int RESULT; Type LTypeInfo;
            
            RESULT = 0;
            if (APropInfo is PropertyInfo)
            {
                LTypeInfo = (APropInfo as PropertyInfo).PropertyType;
                switch(Type.GetTypeCode(LTypeInfo))
                {
                    case TypeCode.Boolean:
                        // Example: true gives -1, false gives 0.
                        RESULT = CTruthTable[GetBooleanProp(AInstance, APropInfo) ? 1 : 0];
                        break;
                    case TypeCode.SByte:
                        RESULT = GetShortIntProp(AInstance, APropInfo);
                        break;
                    case TypeCode.Int16:
                        RESULT = GetSmallIntProp(AInstance, APropInfo);
                        break;
                    case TypeCode.Int32:
                        RESULT = GetIntegerProp(AInstance, APropInfo);
                        break;
                    case TypeCode.Byte:
                        // AnsiChar is checked by type because it lands in the Byte case together
                        // with plain byte properties.
                        if (TPropInfoHelper.TypeInfo(APropInfo).Equals(typeof(Elrevia.Delphi.AnsiChar)))
                            RESULT = (byte)GetAnsiCharProp(AInstance, APropInfo);
                        else
                            RESULT = GetByteProp(AInstance, APropInfo);
                        break;
                    case TypeCode.UInt16:
                        RESULT = GetWordProp(AInstance, APropInfo);
                        break;
                    case TypeCode.UInt32:
                        // Values above Int32.MaxValue wrap: 0xFFFFFFFF comes back as -1 in the
                        // default unchecked context.
                        RESULT = (int)GetLongWordProp(AInstance, APropInfo);
                        break;
					case TypeCode.Char:
						// A char property yields its UTF-16 code, so 'A' gives 65.
						RESULT = GetWideCharProp(AInstance, APropInfo);
						break;
                    default:
                        PropertyNotRightType(APropInfo.Name);
                        break;
                }
            }
            else
                PropertyNotRightType(APropInfo.Name);
            return RESULT;
        }

        /// <summary>
        /// Writes an int to any ordinal property. Enum types are handled before the type-code
        /// switch: the three sized boolean types get -1 for any nonzero value and 0 for zero, and
        /// other enums go through GetEnumObject, which throws for a type it cannot convert.
        /// </summary>
        public static void SetOrdProp(object AInstance, MemberInfo APropInfo, int Value)
        {
            Type LTypeInfo;
            
            if (APropInfo is PropertyInfo)
            {
                if (TPropInfoHelper.TypeInfo(APropInfo).IsEnum)
                {
                    if (TPropInfoHelper.TypeInfo(APropInfo).Equals(typeof(Elrevia.Delphi.ByteBool)))
                        SetObjectProp(AInstance, APropInfo, (Elrevia.Delphi.ByteBool)(sbyte)(Value != 0 ? -1 : 0), false);
                    else if (TPropInfoHelper.TypeInfo(APropInfo).Equals(typeof(Elrevia.Delphi.WordBool)))
                        SetObjectProp(AInstance, APropInfo, (Elrevia.Delphi.WordBool)(short)(Value != 0 ? -1 : 0), false);
                    else if (TPropInfoHelper.TypeInfo(APropInfo).Equals(typeof(Elrevia.Delphi.LongBool)))
                        SetObjectProp(AInstance, APropInfo, (Elrevia.Delphi.LongBool)(Value != 0 ? -1 : 0), false);
                    else
                        SetObjectProp(AInstance, APropInfo, GetEnumObject((APropInfo as PropertyInfo).PropertyType, Value), false);
                }
                else
                {
                    // Other types narrow the int by casts; in the default unchecked context 300
                    // written to a byte property stores 44, and -1 written to a Word stores 65535.
                    LTypeInfo = (APropInfo as PropertyInfo).PropertyType;
                    switch (Type.GetTypeCode(LTypeInfo))
                    {
                        case TypeCode.Boolean:
                            // Any nonzero value sets true.
                            SetBooleanProp(AInstance, APropInfo, Value != 0);
                            break;
                        case TypeCode.SByte:
                            SetShortIntProp(AInstance, APropInfo, (sbyte)Value);
                            break;
                        case TypeCode.Int16:
                            SetSmallIntProp(AInstance, APropInfo, (short)Value);
                            break;
                        case TypeCode.Int32:
                            SetIntegerProp(AInstance, APropInfo, Value);
                            break;
                        case TypeCode.Byte:
                            if (TPropInfoHelper.TypeInfo(APropInfo).Equals(typeof(Elrevia.Delphi.AnsiChar)))
                                SetAnsiCharProp(AInstance, APropInfo, (Elrevia.Delphi.AnsiChar)(byte)Value);
                            else
                                SetByteProp(AInstance, APropInfo, (byte)Value);
                            break;
                        case TypeCode.UInt16:
                            SetWordProp(AInstance, APropInfo, (ushort)Value);
                            break;
                        case TypeCode.UInt32:
                            SetLongWordProp(AInstance, APropInfo, (uint)Value);
                            break;
						case TypeCode.Char:
							SetWideCharProp(AInstance, APropInfo, (char)Value);
							break;
                        default:
                            PropertyNotRightType(APropInfo.Name);
                            break;
                    }
                }
            }
            else
                PropertyNotRightType(APropInfo.Name);
        }

        /// <summary>
        /// Parses the name for the property's type with GetEnumObject and stores it; the member
        /// must be a PropertyInfo.
        /// </summary>
        public static void SetEnumProp(object AInstance, MemberInfo APropInfo, string Value)
        {
            SetObjectProp(AInstance, APropInfo, GetEnumObject((APropInfo as PropertyInfo).PropertyType, Value), false);
        }

        /// <summary>
        /// Stores a set written as a name list; "[]" or an empty string stores the empty set, value
        /// 0.
        /// </summary>
        public static void SetSetProp(object AInstance, MemberInfo APropInfo, string Value)
        {
            SetObjectProp(AInstance, APropInfo, GetSetObject((APropInfo as PropertyInfo).PropertyType, Value), false);
        }

        /// <summary>
        /// Element type named by a TSetElementTypeAttribute on the type, or null when the type
        /// carries none.
        /// </summary>
        public static Type GetSetEnumType(Type ATypeInfo)
        {
            Type RESULT; Attribute vAttribute1;
            
            if (FindAttribute(ATypeInfo, typeof(Elrevia.Delphi.TSetElementTypeAttribute), out vAttribute1))
                RESULT = (vAttribute1 as Elrevia.Delphi.TSetElementTypeAttribute).ElementType;
            else
                RESULT = null;
            return RESULT;
        }

        /// <summary>
        /// Calls the public getter by reflection with no arguments. When MinClass is given, a
        /// non-null result that is not an instance of MinClass's instance type is replaced by null
        /// instead of raising an error.
        /// </summary>
        public static object GetObjectProp(object AInstance, MemberInfo APropInfo, [TAliasType(typeof(TClass))] TClass MinClass = null)
        {
            object RESULT;
            
            RESULT = (APropInfo as PropertyInfo).GetGetMethod().Invoke(AInstance, new object[] { });
            if (RESULT != null && MinClass != null && !MinClass.InstanceType().IsInstanceOfType(RESULT))
                RESULT = null;
            return RESULT;
        }

        /// <summary>
        /// Returns false and leaves the property unchanged only when ValidateClass is true, Value
        /// is non-null and Value is not an instance of the property's class; null always passes the
        /// check.
        /// </summary>
        public static bool SetObjectProp(object AInstance, MemberInfo APropInfo, object Value, bool ValidateClass = true)
        {
            bool RESULT; object[] LInvokeParams;
            
            RESULT = Value == null || !ValidateClass || GetObjectPropClass(APropInfo).InstanceType().IsInstanceOfType(Value);
            if (RESULT)
            {
                LInvokeParams = new object[1];
                LInvokeParams[0] = Value;
                try
                {
                    (APropInfo as PropertyInfo).GetSetMethod().Invoke(AInstance, LInvokeParams);
                }
                catch (TargetInvocationException E1)
                {
                    Elrevia.Delphi.Units.System.ExceptObject = E1;
                    // Throws the exception raised inside the setter itself instead of the
                    // reflection wrapper, so callers see the real error type.
                    throw E1.InnerException;
                }
            }
            return RESULT;
        }

        /// <summary>
        /// Class reference for the member's declared type, or null when TPropInfoHelper.TypeInfo
        /// gives no type.
        /// </summary>
        [return: TAliasType(typeof(TClass))]
        public static TClass GetObjectPropClass(MemberInfo APropInfo)
        {
            TClass RESULT;
            
            RESULT = null;
            if (TPropInfoHelper.TypeInfo(APropInfo) != null)
                RESULT = Elrevia.Delphi.Units.System.ClassTypeInfo(TPropInfoHelper.TypeInfo(APropInfo).TypeHandle);
            return RESULT;
        }

        /// <summary>
        /// A null property value reads as an empty string; a value that is not a string gives null
        /// from the 'as' cast.
        /// </summary>
        public static string GetWideStrProp(object AInstance, MemberInfo APropInfo)
        {
            string RESULT; object vObject1;
            
            vObject1 = GetObjectProp(AInstance, APropInfo, null);
            if (vObject1 != null)
                RESULT = vObject1 as string;
            else
                RESULT = "";
            return RESULT;
        }

        /// <summary>
        /// The string setters pass the value through with no class validation.
        /// </summary>
        public static void SetWideStrProp(object AInstance, MemberInfo APropInfo, string Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        public static void SetAnsiStrProp(object AInstance, MemberInfo APropInfo, Elrevia.Delphi.AnsiString Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static float GetSingleProp(object AInstance, MemberInfo APropInfo)
        {
            float RESULT;
            
            RESULT = (float)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetSingleProp(object AInstance, MemberInfo APropInfo, float Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static double GetDoubleProp(object AInstance, MemberInfo APropInfo)
        {
            double RESULT;
            
            RESULT = (double)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetDoubleProp(object AInstance, MemberInfo APropInfo, double Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static Elrevia.Delphi.TDateTime GetTDateTimeProp(object AInstance, MemberInfo APropInfo)
        {
            Elrevia.Delphi.TDateTime RESULT;
            
            RESULT = (Elrevia.Delphi.TDateTime)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetTDateTimeProp(object AInstance, MemberInfo APropInfo, Elrevia.Delphi.TDateTime Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static Elrevia.Delphi.Currency GetCurrencyProp(object AInstance, MemberInfo APropInfo)
        {
            Elrevia.Delphi.Currency RESULT;
            
            RESULT = (Elrevia.Delphi.Currency)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetCurrencyProp(object AInstance, MemberInfo APropInfo, Elrevia.Delphi.Currency Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        /// <summary>
        /// Reads float, double, TDateTime and Currency properties as a double. TDateTime and
        /// Currency are matched by type in the default branch because their type codes are neither
        /// Single nor Double, and each is converted with its explicit double conversion.
        /// </summary>
        public static double GetFloatProp(object AInstance, MemberInfo APropInfo)
        {
            double RESULT; Type LTypeInfo;
            
            RESULT = 0.0;
            if (APropInfo is PropertyInfo)
            {
                LTypeInfo = (APropInfo as PropertyInfo).PropertyType;
                switch(Type.GetTypeCode(LTypeInfo))
                {
                    case TypeCode.Single:
                        RESULT = GetSingleProp(AInstance, APropInfo);
                        break;
                    case TypeCode.Double:
                        RESULT = GetDoubleProp(AInstance, APropInfo);
                        break;
                    default: 
                        if (LTypeInfo.Equals(typeof(Elrevia.Delphi.TDateTime)))
                            RESULT = (double)GetTDateTimeProp(AInstance, APropInfo);
                        else if (LTypeInfo.Equals(typeof(Elrevia.Delphi.Currency)))
                            RESULT = (double)GetCurrencyProp(AInstance, APropInfo);
                        else
                            PropertyNotRightType(APropInfo.Name);
                        break;
                }
            }
            else
                PropertyNotRightType(APropInfo.Name);
            return RESULT;
        }

        public static void SetFloatProp(object AInstance, MemberInfo APropInfo, double Value)
        {
            Type LTypeInfo; float LSingle;
            
            if (APropInfo is PropertyInfo)
            {
                LTypeInfo = (APropInfo as PropertyInfo).PropertyType;
                switch (Type.GetTypeCode(LTypeInfo))
                {
                    case TypeCode.Single:
                        // Example: 1e300 narrows to infinity and is refused with
                        // OverflowException, and a NaN input is refused too, while 0.1 is stored
                        // rounded to float precision.
                        LSingle = (float)Value;
                        if (float.IsInfinity(LSingle) || float.IsNaN(LSingle))
                            throw new System.OverflowException();
                        SetSingleProp(AInstance, APropInfo, LSingle);
                        break;
                    case TypeCode.Double:
                        SetDoubleProp(AInstance, APropInfo, Value);
                        break;
                    default: 
                        // TDateTime and Currency take the double through their explicit
                        // conversions; any other type is refused.
                        if (LTypeInfo.Equals(typeof(Elrevia.Delphi.TDateTime)))
                            SetTDateTimeProp(AInstance, APropInfo, (Elrevia.Delphi.TDateTime)(Value));
                        else if (LTypeInfo.Equals(typeof(Elrevia.Delphi.Currency)))
                            SetCurrencyProp(AInstance, APropInfo, (Elrevia.Delphi.Currency)(Value));
                        else
                            PropertyNotRightType(APropInfo.Name);
                        break;
                }
            }
            else
                PropertyNotRightType(APropInfo.Name);
        }

        /// <summary>
        /// Variant properties are read and written as plain objects with no conversion.
        /// </summary>
        [return: Variant]public static object GetVariantProp(object AInstance, MemberInfo APropInfo)
        {
            object RESULT;
            
            RESULT = GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        public static void SetVariantProp(object AInstance, MemberInfo APropInfo, [Variant] object Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static long GetSInt64Prop(object AInstance, MemberInfo APropInfo)
        {
            long RESULT;
            
            RESULT = (long)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetSInt64Prop(object AInstance, MemberInfo APropInfo, long Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        internal static ulong GetUInt64Prop(object AInstance, MemberInfo APropInfo)
        {
            ulong RESULT;
            
            RESULT = (ulong)GetObjectProp(AInstance, APropInfo, null);
            return RESULT;
        }

        internal static void SetUInt64Prop(object AInstance, MemberInfo APropInfo, ulong Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, false);
        }

        /// <summary>
        /// Reads long and ulong directly and hands any other ordinal to GetOrdProp, so narrower
        /// types arrive already widened to int. A ulong above Int64.MaxValue wraps: 2^64-1 comes
        /// back as -1.
        /// </summary>
        public static long GetInt64Prop(object AInstance, MemberInfo APropInfo)
        {
            long RESULT; Type LTypeInfo;
            
            RESULT = 0;
            if (APropInfo is PropertyInfo)
            {
                LTypeInfo = (APropInfo as PropertyInfo).PropertyType;
                switch(Type.GetTypeCode(LTypeInfo))
                {
                    case TypeCode.Int64:
                        RESULT = GetSInt64Prop(AInstance, APropInfo);
                        break;
                    case TypeCode.UInt64:
                        RESULT = (long)GetUInt64Prop(AInstance, APropInfo);
                        break;
                    default: 
                        RESULT = GetOrdProp(AInstance, APropInfo);
                        break;
                }
            }
            else
                PropertyNotRightType(APropInfo.Name);
            return RESULT;
        }

        /// <summary>
        /// Writes long and ulong directly; for any other type the value is cut to int before
        /// SetOrdProp, so 2^32+5 written to an int property stores 5 in the default unchecked
        /// context.
        /// </summary>
        public static void SetInt64Prop(object AInstance, MemberInfo APropInfo, long Value)
        {
            Type LTypeInfo;
            
            if (APropInfo is PropertyInfo)
            {
                LTypeInfo = (APropInfo as PropertyInfo).PropertyType;
                switch(Type.GetTypeCode(LTypeInfo))
                {
                    case TypeCode.Int64:
                        SetSInt64Prop(AInstance, APropInfo, Value);
                        break;
                    case TypeCode.UInt64:
                        SetUInt64Prop(AInstance, APropInfo, (ulong)Value);
                        break;
                    default: 
                        SetOrdProp(AInstance, APropInfo, (int)Value);
                        break;
                }
            }
            else
                PropertyNotRightType(APropInfo.Name);
        }

        /// <summary>
        /// Only properties are checked; events and other members are reported as readable.
        /// </summary>
        public static bool CanRead(MemberInfo APropInfo)
        {
            bool RESULT;
            
            if (APropInfo is PropertyInfo)
                RESULT = (APropInfo as PropertyInfo).CanRead;
            else
                RESULT = true;
            return RESULT;
        }

        /// <summary>
        /// Likewise, any member that is not a PropertyInfo is reported as writable.
        /// </summary>
        public static bool CanWrite(MemberInfo APropInfo)
        {
            bool RESULT;
            
            if (APropInfo is PropertyInfo)
                RESULT = (APropInfo as PropertyInfo).CanWrite;
            else
                RESULT = true;
            return RESULT;
        }

        /// <summary>
        /// Reads an event as a TMethod. When ProxyTypInfoSupport handles the call its answer is
        /// used. Otherwise the member must be an EventInfo, and the value comes from a public
        /// instance method named "get_" plus the event name on the class taken from AInstance,
        /// called with no arguments.
        /// </summary>
        public static TMethod GetMethodProp(object AInstance, MemberInfo APropInfo)
        {
            TMethod RESULT; MethodInfo LGetter; EventInfo LEvent;
            

            if (ProxyTypInfoSupport == null || !ProxyTypInfoSupport.GetMethodProp(AInstance, APropInfo, out RESULT))
            {
                if (!(APropInfo is EventInfo))
                    throw EPropertyError.CreateFmt(EMethodPropertyError.__ClassType.ClassInfo, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyType"), new object[] { APropInfo.Name });
                LGetter = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassTypeInfo(AInstance)).GetMethod("get_" + APropInfo.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod);
                if (LGetter == null)
                {
                    LEvent = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassTypeInfo(AInstance)).GetEvent(APropInfo.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod);
                    // An event with no getter method reads as the value built from a null
                    // delegate; an access error follows only when the event itself is not found.
                    if (LEvent != null)
                        RESULT = (TMethod)(Delegate)null;
                    else
                        throw EPropertyError.CreateFmt(EMethodPropertyAccessError.__ClassType.ClassInfo, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyAccessor"), new object[] { APropInfo.Name });
                }
                else
					RESULT = (TMethod)(LGetter.Invoke(AInstance, new object[] { }) as Delegate);
            }
            return RESULT;
        }

        /// <summary>
        /// Attaches a TMethod to an event after ProxyTypInfoSupport gets the first chance. An empty
        /// value gives a null delegate; otherwise a delegate of the event's handler type is created
        /// for the method named Value.Code.Name on the object Value.Data.
        /// </summary>
        public static void SetMethodProp(object AInstance, MemberInfo APropInfo, TMethod Value)
        {
            EventInfo LEvent; System.Delegate LD;
            
            if (ProxyTypInfoSupport == null || !ProxyTypInfoSupport.SetMethodProp(AInstance, APropInfo, Value))
            {
                if (!(APropInfo is EventInfo))
                    throw EPropertyError.CreateFmt(EMethodPropertyError.__ClassType.ClassInfo, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyType"), new object[] { APropInfo.Name });
                if (Value.IsEmpty())
                    LD = null;
                else
                {
                    LD = Delegate.CreateDelegate((APropInfo as EventInfo).EventHandlerType, Value.Data, Value.Code.Name);
                    if (LD == null)
                        throw EPropertyError.CreateFmt(EMethodPropertyDelegateError.__ClassType.ClassInfo, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyDelegate"), new object[] { APropInfo.Name });
                }
                // AddEventHandler calls the event's add accessor, so handlers already attached
                // stay attached and the new one is added alongside them.
                LEvent = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassTypeInfo(AInstance)).GetEvent(APropInfo.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod);
                if (LEvent != null)
                    LEvent.AddEventHandler(AInstance, LD);
                else
                    throw EPropertyError.CreateFmt(EMethodPropertyAccessError.__ClassType.ClassInfo, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyAccessor"), new object[] { APropInfo.Name });
            }
        }

        /// <summary>
        /// Interface properties are read as objects with no class filter.
        /// </summary>
        [return: IInterface]public static object GetInterfaceProp(object AInstance, MemberInfo APropInfo)
        {
            object RESULT;
            
            RESULT = GetObjectProp(AInstance, APropInfo, null) as object;
            return RESULT;
        }

        /// <summary>
        /// Unlike the other setters this one validates the class, so a non-null value that is not
        /// an instance of the property's type makes SetObjectProp return false without setting
        /// anything; that bool result is dropped here.
        /// </summary>
        public static void SetInterfaceProp(object AInstance, MemberInfo APropInfo, [IInterface] object Value)
        {
            SetObjectProp(AInstance, APropInfo, Value, true);
        }

        /// <summary>
        /// Keyed by Type; TypeToName uses these short names and lets unlisted types fall back to
        /// their class name.
        /// </summary>
        internal static Hashtable TypeNames;
        /// <summary>
        /// Fills the shared tables: the boolean identifiers, fresh kind and data caches, and the
        /// TypeNames map. The static constructor calls it, and calling it again rebuilds everything
        /// and so drops the cached kinds.
        /// </summary>
        public static void _InitializeUnit()
        {
            BooleanIdents[0] = bool.FalseString;
            BooleanIdents[1] = bool.TrueString;
            ClearTypeInfoCache();
            TypeNames = new System.Collections.Hashtable();
            // Only these six types have short names, so int gives "Integer" while a type such as
            // long is named through the class-name branch of TypeToName.
            TypeNames[typeof(string)] = "string";
            TypeNames[typeof(sbyte)] = "ShortInt";
            TypeNames[typeof(short)] = "SmallInt";
            TypeNames[typeof(int)] = "Integer";
            TypeNames[typeof(ushort)] = "Word";
            TypeNames[typeof(uint)] = "LongWord";
        }
    }
}
