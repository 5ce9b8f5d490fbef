namespace Elrevia.Vcl {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    /// <summary>
    /// Writes a component tree in the form TReader reads. A property is written only when it is
    /// stored and differs from its default (or, with an ancestor, from the ancestor's value);
    /// events are written as the names of the root's methods they are bound to.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TWriter : TFiler, IDisposable
    {
        internal string FPropPath = "";

        public TWriter(TStream Stream, int BufSize) : base(Stream, BufSize) {
        }

        public void Dispose() {
            FlushBuffer();
        }

        public override void FlushBuffer() {
            if (FBufPos > 0)
                FStream.Write(FBuffer, 0, FBufPos);
            FBufPos = 0;
        }

        internal void WriteBytes(byte[] Bytes) {
            foreach (byte B in Bytes) {
                if (FBufPos == FBuffer.Length)
                    FlushBuffer();
                FBuffer[FBufPos++] = B;
            }
        }

        internal void WriteValue(TValueType Value) { WriteBytes(new byte[] { (byte)Value }); }

        internal void WriteListEnd() { WriteValue(TValueType.vaNull); }

        internal void WriteStr([In] string Value) {
            byte[] LBytes = DelphiSystem.StrToAnsiStr(Value);
            WriteBytes(new byte[] { (byte)LBytes.Length });
            WriteBytes(LBytes);
        }

        /// <summary>
        /// The smallest of the 8, 16 and 32 bit forms that holds Value.
        /// </summary>
        public void WriteInteger(int Value) {
            if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue) {
                WriteValue(TValueType.vaInt8);
                WriteBytes(new byte[] { (byte)(sbyte)Value });
            } else if (Value >= short.MinValue && Value <= short.MaxValue) {
                WriteValue(TValueType.vaInt16);
                WriteBytes(BitConverter.GetBytes((short)Value));
            } else {
                WriteValue(TValueType.vaInt32);
                WriteBytes(BitConverter.GetBytes(Value));
            }
        }

        internal void WriteInteger(long Value) {
            if (Value >= int.MinValue && Value <= int.MaxValue)
                WriteInteger((int)Value);
            else {
                WriteValue(TValueType.vaInt64);
                WriteBytes(BitConverter.GetBytes(Value));
            }
        }

        internal void WriteBoolean(bool Value) { WriteValue(Value ? TValueType.vaTrue : TValueType.vaFalse); }

        internal void WriteFloat(double Value) {
            WriteValue(TValueType.vaExtended);
            WriteBytes(DelphiSystem.DoubleToExtendedAsBytes(Value));
        }

        /// <summary>
        /// Plain ASCII text of up to 255 characters is a short string, longer ASCII text a long
        /// one; any other text is written as UTF-16.
        /// </summary>
        internal void WriteString([In] string Value) {
            bool LAscii = true;
            foreach (char C in Value)
                LAscii = LAscii && C < 128;
            if (LAscii && Value.Length <= 255) {
                WriteValue(TValueType.vaString);
                WriteStr(Value);
            } else if (LAscii) {
                WriteValue(TValueType.vaLString);
                WriteBytes(BitConverter.GetBytes(Value.Length));
                WriteBytes(DelphiSystem.StrToAnsiStr(Value));
            } else {
                WriteValue(TValueType.vaWString);
                WriteBytes(BitConverter.GetBytes(Value.Length));
                WriteBytes(global::System.Text.Encoding.Unicode.GetBytes(Value));
            }
        }

        internal void WriteIdent([In] string Ident) {
            if (SysUtils.SameText(Ident, "False", TLocaleOptions.loInvariantLocale))
                WriteValue(TValueType.vaFalse);
            else if (SysUtils.SameText(Ident, "True", TLocaleOptions.loInvariantLocale))
                WriteValue(TValueType.vaTrue);
            else if (SysUtils.SameText(Ident, "nil", TLocaleOptions.loInvariantLocale))
                WriteValue(TValueType.vaNil);
            else {
                WriteValue(TValueType.vaIdent);
                WriteStr(Ident);
            }
        }

        internal void WriteSet(object Value) {
            WriteValue(TValueType.vaSet);
            long LBits = Convert.ToInt64(Value);
            foreach (object LElement in Enum.GetValues(Value.GetType())) {
                long LBit = Convert.ToInt64(LElement);
                if (LBit != 0 && (LBits & LBit) == LBit)
                    WriteStr(Enum.GetName(Value.GetType(), LElement));
            }
            WriteStr("");
        }

        internal static IComponentHost Host(Component AComponent) { return TReader.Host(AComponent); }

        /// <summary>
        /// Writes Root with every component it streams; with an Ancestor only what differs from
        /// it, and the children the ancestor has too are marked inherited.
        /// </summary>
        public void WriteDescendent(Component Root, Component AAncestor) {
            FRoot = Root;
            FLookupRoot = Root;
            WriteBytes(new byte[] { (byte)'T', (byte)'P', (byte)'F', (byte)'0' });
            WriteComponent(Root, AAncestor);
        }

        internal void WriteComponent(Component Component, Component AAncestor) {
            MarshalByRefObject LAncestor = FAncestor;
            TComponentHelper.set_FComponentState(Component, TComponentHelper.get_FComponentState(Component) | TComponentState.csWriting);
            try {
                FAncestor = AAncestor;
                if (AAncestor != null && Component != FRoot)
                    WriteBytes(new byte[] { (byte)(0xF0 | (byte)TFilerFlags.ffInherited) });
                WriteStr(TObjectHelper.ClassName(TObjectHelper.ClassType(Component)));
                WriteStr(TComponentHelper.get_Name(Component));
                Host(Component).WriteState(this);
            } finally {
                FAncestor = LAncestor;
                TComponentHelper.set_FComponentState(Component, TComponentHelper.get_FComponentState(Component) & ~TComponentState.csWriting);
            }
        }

        /// <summary>
        /// The properties of Instance, then the children its GetChildren reports, each list ended
        /// by a null byte.
        /// </summary>
        public void WriteData(Component Instance) {
            Component LAncestor = FAncestor as Component;
            WriteProperties(Instance);
            WriteListEnd();
            Host(Instance).GetChildren(delegate (Component Child) {
                Component LChildAncestor = null;
                if (LAncestor != null)
                    LChildAncestor = TComponentHelper.FindComponent((Instance == FRoot) ? LAncestor : TComponentHelper.get_Owner(LAncestor), TComponentHelper.get_Name(Child));
                WriteComponent(Child, LChildAncestor);
            }, FRoot);
            WriteListEnd();
        }

        internal void WriteProperties(object Instance) {
            foreach (MemberInfo LPropInfo in TypInfo.GetPropList(Instance)) {
                if (TypInfo.IsStoredProp(Instance, LPropInfo) && IsStored(Instance, LPropInfo))
                    WriteProperty(Instance, LPropInfo);
            }
            TPersistentHelper.Persistent(Instance).DefineProperties(this);
        }

        /// <summary>
        /// Indexed and read-only values (other than owned objects) are not streamed. A stored_Name
        /// style method beside the property has the last word, as for a component's Name, which
        /// the component header carries.
        /// </summary>
        internal static bool IsStored(object Instance, MemberInfo PropInfo) {
            PropertyInfo LProp = PropInfo as PropertyInfo;
            MethodInfo LStored = Instance.GetType().GetMethod("stored_" + PropInfo.Name, Type.EmptyTypes);
            return (LProp == null || (LProp.GetIndexParameters().Length == 0 && (LProp.CanWrite || TypInfo.KindOf(PropInfo) == TTypeKind.tkClass)))
                && (LStored == null || LStored.ReturnType != typeof(bool) || (bool)LStored.Invoke(Instance, null));
        }

        internal object AncestorValue(MemberInfo PropInfo, out bool HasAncestor) {
            HasAncestor = FAncestor != null && PropInfo.DeclaringType.IsInstanceOfType(FAncestor);
            if (!HasAncestor)
                return null;
            if (PropInfo is EventInfo)
                return TypInfo.GetMethodProp(FAncestor, PropInfo).Code;
            return TypInfo.GetObjectProp(FAncestor, PropInfo);
        }

        internal void WriteProperty(object Instance, MemberInfo PropInfo) {
            bool LHasAncestor;
            object LAncestorValue = AncestorValue(PropInfo, out LHasAncestor);
            TTypeKind LKind = TypInfo.KindOf(PropInfo);
            // A record value (a rectangle, a point) has no value type of its own in the stream.
            if (LKind == TTypeKind.tkRecord)
                return;
            if (LKind == TTypeKind.tkMethod) {
                TMethod LMethod = TypInfo.GetMethodProp(Instance, PropInfo);
                // Only a method of the root can be named in its stream.
                if (LMethod.Data != FLookupRoot || LMethod.Code == null || (LHasAncestor && object.Equals(LMethod.Code.Name, (LAncestorValue as MemberInfo)?.Name)))
                    return;
                WritePropName(PropInfo.Name);
                WriteIdent(LMethod.Code.Name);
                return;
            }
            object LValue = TypInfo.GetObjectProp(Instance, PropInfo);
            if (LKind == TTypeKind.tkClass && LValue != null && !(LValue is Component)) {
                // An owned object writes its own properties under "Property.".
                if (LValue is IPersistentObject) {
                    string LPath = FPropPath;
                    MarshalByRefObject LAncestor = FAncestor;
                    FPropPath = LPath + PropInfo.Name + ".";
                    FAncestor = LAncestorValue as MarshalByRefObject;
                    try {
                        WriteProperties(LValue);
                    } finally {
                        FPropPath = LPath;
                        FAncestor = LAncestor;
                    }
                } else if (LValue is TStrings) {
                    // A string list goes as its lines, in the form the layouts give them.
                    string LText = ((TStrings)LValue).Text;
                    if (LText != "" && LText != (LAncestorValue as TStrings)?.Text) {
                        WritePropName(PropInfo.Name + ".Text");
                        WriteString(LText);
                    }
                }
                return;
            }
            // A read-only reference (Owner, a menu's Items) cannot be set again when read.
            if (!TypInfo.CanWrite(PropInfo))
                return;
            object LDefault = LHasAncestor ? LAncestorValue : TypInfo.GetPropDefault(PropInfo);
            if (object.Equals(LValue, LDefault) || (!LHasAncestor && LDefault == null && IsEmpty(LKind, LValue)))
                return;
            WritePropName(PropInfo.Name);
            WriteValueOf(LKind, LValue);
        }

        /// <summary>
        /// Without a declared default, ordinal values are always written and other values only
        /// when not empty, zero or nil.
        /// </summary>
        internal static bool IsEmpty(TTypeKind Kind, object Value) {
            switch (Kind) {
                case TTypeKind.tkInteger: case TTypeKind.tkChar: case TTypeKind.tkWChar:
                case TTypeKind.tkEnumeration: case TTypeKind.tkSet:
                    return false;
                case TTypeKind.tkFloat: case TTypeKind.tkInt64:
                    return Convert.ToDouble(Value) == 0;
                case TTypeKind.tkWString:
                    return string.IsNullOrEmpty(Value as string);
            }
            return Value == null;
        }

        internal void WriteValueOf(TTypeKind Kind, object Value) {
            if (Value == null)
                WriteValue(TValueType.vaNil);
            else if (Value is Component) {
                // A reference names the component, prefixed by its owner unless that is the root.
                Component LOwner = TComponentHelper.get_Owner(Value as Component);
                string LName = TComponentHelper.get_Name(Value as Component);
                WriteIdent((LOwner != null && LOwner != FLookupRoot) ? TComponentHelper.get_Name(LOwner) + "." + LName : LName);
            } else if (Value is bool)
                WriteBoolean((bool)Value);
            else if (Kind == TTypeKind.tkSet)
                WriteSet(Value);
            else if (Value is Enum && Kind == TTypeKind.tkEnumeration && Enum.IsDefined(Value.GetType(), Value))
                WriteIdent(Enum.GetName(Value.GetType(), Value));
            else if (Value is string)
                WriteString(Value as string);
            else if (Value is char)
                WriteInteger((int)(char)Value);
            else if (Value is long || Value is ulong || Value is uint)
                WriteInteger(Convert.ToInt64(Value));
            else if (Kind == TTypeKind.tkFloat || Value is double || Value is float)
                WriteFloat(Convert.ToDouble(Value));
            else
                WriteInteger(Convert.ToInt32(Value));
        }

        internal void WritePropName([In] string PropName) { WriteStr(FPropPath + PropName); }

        /// <summary>
        /// Called by an object's DefineProperties: writes Name through WriteData when HasData.
        /// </summary>
        public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) {
            if (HasData && WriteData != null) {
                WritePropName(Name);
                WriteData(this);
            }
        }

        public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData) {
            if (HasData && WriteData != null) {
                TMemoryStream LStream = new TMemoryStream();
                try {
                    WriteData(LStream);
                    WritePropName(Name);
                    WriteValue(TValueType.vaBinary);
                    WriteBytes(BitConverter.GetBytes((int)LStream.Size));
                    byte[] LData = new byte[LStream.Size];
                    Array.Copy(LStream.Memory, LData, LData.Length);
                    WriteBytes(LData);
                } finally {
                    LStream.Free();
                }
            }
        }
    } // TWriter
} // Elrevia.Vcl
