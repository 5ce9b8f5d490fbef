namespace Elrevia.Vcl {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    /// <summary>
    /// Reads a component stream as TWriter writes it: the signature, then per component an
    /// optional prefix, class name, name, properties up to a null byte and children up to a null
    /// byte. Children are created through the class registry, named (which binds the owner's field
    /// of that name), read through their ReadState, and told Loaded once the whole tree is in.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TReader : TFiler, IDisposable
    {
        internal Component FOwner;
        internal Component FParent;
        internal TList FLoaded;
        internal TList FFixups;
        internal string FPropName;

        public TReader(TStream Stream, int BufSize) : base(Stream, BufSize) {
        }

        /// <summary>
        /// Bytes read ahead into the buffer but not used are given back to the stream.
        /// </summary>
        public void Dispose() {
            FlushBuffer();
        }

        public override void FlushBuffer() {
            FStream.Seek(FBufPos - FBufCount, TSeekOrigin.soCurrent);
            FBufPos = 0;
            FBufCount = 0;
        }

        [Browsable(false)]
        public Component Parent { get { return FParent; } }

        internal static Exception ReadError(string Key, params object[] Args) {
            return new EReadError(SysUtils.Format(DelphiSystem.LoadResString(typeof(RTLConsts), Key), Args));
        }

        internal byte ReadByte() {
            if (FBufPos == FBufCount) {
                FBufCount = FStream.Read(ref FBuffer, 0, FBuffer.Length);
                FBufPos = 0;
                if (FBufCount <= 0) {
                    FBufCount = 0;
                    throw ReadError(RTLConsts.SReadError);
                }
            }
            return FBuffer[FBufPos++];
        }

        internal byte[] ReadBytes(int Count) {
            byte[] Result = new byte[Count];
            for (int I = 0; I < Count; I++)
                Result[I] = ReadByte();
            return Result;
        }

        internal int ReadInt32() { return BitConverter.ToInt32(ReadBytes(4), 0); }

        internal TValueType ReadValue() { return (TValueType)ReadByte(); }

        /// <summary>
        /// Looks at the next tag without taking it; the byte just read is always still in the buffer.
        /// </summary>
        internal TValueType NextValue() {
            TValueType Result = ReadValue();
            FBufPos--;
            return Result;
        }

        internal bool EndOfList() { return NextValue() == TValueType.vaNull; }

        internal void CheckValue(TValueType Value) {
            if (ReadValue() != Value)
                throw ReadError(RTLConsts.SInvalidPropertyValue);
        }

        internal void ReadListEnd() { CheckValue(TValueType.vaNull); }

        /// <summary>
        /// A short string: a length byte and that many characters; names and idents are stored so.
        /// </summary>
        internal string ReadStr() {
            return DelphiSystem.AnsiStrToStr(ReadBytes(ReadByte()));
        }

        public int ReadInteger() {
            switch (ReadValue()) {
                case TValueType.vaInt8: return (sbyte)ReadByte();
                case TValueType.vaInt16: return BitConverter.ToInt16(ReadBytes(2), 0);
                case TValueType.vaInt32: return ReadInt32();
            }
            throw ReadError(RTLConsts.SInvalidPropertyValue);
        }

        internal long ReadInt64() {
            if (NextValue() != TValueType.vaInt64)
                return ReadInteger();
            ReadValue();
            return BitConverter.ToInt64(ReadBytes(8), 0);
        }

        internal bool ReadBoolean() {
            switch (ReadValue()) {
                case TValueType.vaFalse: return false;
                case TValueType.vaTrue: return true;
            }
            throw ReadError(RTLConsts.SInvalidPropertyValue);
        }

        internal double ReadFloat() {
            switch (NextValue()) {
                case TValueType.vaExtended: ReadValue(); return DelphiSystem.ExtendedAsBytesToDouble(ReadBytes(10));
                case TValueType.vaSingle: ReadValue(); return BitConverter.ToSingle(ReadBytes(4), 0);
                case TValueType.vaDate: ReadValue(); return BitConverter.ToDouble(ReadBytes(8), 0);
                case TValueType.vaCurrency: ReadValue(); return BitConverter.ToInt64(ReadBytes(8), 0) / 10000.0;
            }
            return ReadInt64();
        }

        public string ReadString() {
            switch (ReadValue()) {
                case TValueType.vaString: return ReadStr();
                case TValueType.vaLString: return DelphiSystem.AnsiStrToStr(ReadBytes(ReadInt32()));
                case TValueType.vaWString: return global::System.Text.Encoding.Unicode.GetString(ReadBytes(ReadInt32() * 2));
                case TValueType.vaUTF8String: return global::System.Text.Encoding.UTF8.GetString(ReadBytes(ReadInt32()));
            }
            throw ReadError(RTLConsts.SInvalidPropertyValue);
        }

        public string ReadIdent() {
            switch (ReadValue()) {
                case TValueType.vaIdent: return ReadStr();
                case TValueType.vaFalse: return "False";
                case TValueType.vaTrue: return "True";
                case TValueType.vaNil: return "nil";
                case TValueType.vaNull: return "Null";
            }
            throw ReadError(RTLConsts.SInvalidPropertyValue);
        }

        /// <summary>
        /// The element names of a set up to an empty name, as the flags value of SetType.
        /// </summary>
        internal object ReadSet(Type SetType) {
            CheckValue(TValueType.vaSet);
            long Result = 0;
            for (string S = ReadStr(); S != ""; S = ReadStr())
                Result |= Convert.ToInt64(Enum.Parse(SetType, S, true));
            return Enum.ToObject(SetType, Result);
        }

        internal void ReadSignature() {
            if (ReadInt32() != BitConverter.ToInt32(new byte[] { (byte)'T', (byte)'P', (byte)'F', (byte)'0' }, 0))
                throw ReadError(RTLConsts.SInvalidImage);
        }

        /// <summary>
        /// A byte of the form F0 | flags, when present, comes before a component's class name; with
        /// ffChildPos an integer position follows it.
        /// </summary>
        protected internal virtual void ReadPrefix(ref TFilerFlags Flags, ref int AChildPos) {
            Flags = 0;
            if (((byte)NextValue() & 0xF0) == 0xF0) {
                Flags = (TFilerFlags)(ReadByte() & 0x0F);
                if ((Flags & TFilerFlags.ffChildPos) != 0)
                    AChildPos = ReadInteger();
            }
        }

        internal static IComponentHost Host(Component AComponent) {
            return DelphiSystem.TypedConversion(AComponent, typeof(TComponentHelper)) as IComponentHost;
        }

        internal static void SetLoading(Component AComponent) {
            TComponentHelper.set_FComponentState(AComponent, TComponentHelper.get_FComponentState(AComponent) | TComponentState.csLoading | TComponentState.csReading);
        }

        /// <summary>
        /// The registry is asked first, then the classes of the root's fields, so a form's own
        /// components are found without being registered.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        internal ClassReference FindComponentClass([In] string ClassName) {
            ClassReference Result = Classes.GetClass(ClassName);
            if (Result == null && FRoot != null) {
                foreach (FieldInfo LField in FRoot.GetType().GetFields()) {
                    if (typeof(Component).IsAssignableFrom(LField.FieldType) && string.Compare(LField.FieldType.Name, ClassName, true) == 0)
                        return DelphiSystem.ClassTypeInfo(LField.FieldType.TypeHandle);
                }
            }
            if (Result == null)
                throw EClassNotFound.Create(ClassName);
            return Result;
        }

        /// <summary>
        /// Reads Root's own layout, or creates the root when Root is null. References between
        /// components are resolved and Loaded is called only after the whole tree is read.
        /// </summary>
        public Component ReadRootComponent(Component Root) {
            TFilerFlags LFlags = 0;
            int LPos = -1;
            ReadSignature();
            ReadPrefix(ref LFlags, ref LPos);
            string LClassName = ReadStr();
            string LName = ReadStr();
            if (Root == null) {
                FRoot = null;
                Root = TComponentHelper.Create(FindComponentClass(LClassName), null);
                Host(Root).SetName(LName);
            } else if (TComponentHelper.get_Name(Root) == "")
                Host(Root).SetName(LName);
            FRoot = Root;
            FLookupRoot = Root;
            FOwner = Root;
            FLoaded = new TList();
            FFixups = new TList();
            SetLoading(Root);
            FLoaded.Add(Root);
            Host(Root).ReadState(this);
            for (int I = 0; I < FLoaded.Count; I++) {
                Component LComponent = FLoaded[I] as Component;
                TComponentHelper.set_FComponentState(LComponent, TComponentHelper.get_FComponentState(LComponent) & ~TComponentState.csReading);
            }
            FixupReferences();
            for (int I = 0; I < FLoaded.Count; I++)
                Host(FLoaded[I] as Component).Loaded();
            return Root;
        }

        /// <summary>
        /// A reference "Name" is looked up among the root's components (or is the root itself),
        /// "Root.Name" among the components of that root as the registered global finders know
        /// it; a name found nowhere is left unset.
        /// </summary>
        internal void FixupReferences() {
            string LRootName = TComponentHelper.get_Name(FRoot);
            for (int I = 0; I < FFixups.Count; I++) {
                TPropertyFixup LFixup = FFixups[I] as TPropertyFixup;
                Component LRoot = FRoot;
                if (LFixup.MakeGlobalReference() && !SysUtils.SameText(LFixup.FRootName, LRootName, TLocaleOptions.loInvariantLocale))
                    LRoot = Classes.FindGlobalComponent(LFixup.FRootName);
                Component LReference = null;
                if (LRoot == FRoot && SysUtils.SameText(LFixup.FName, LRootName, TLocaleOptions.loInvariantLocale))
                    LReference = FRoot;
                else if (LRoot != null)
                    LReference = TComponentHelper.FindComponent(LRoot, LFixup.FName);
                if (LReference != null)
                    LFixup.ResolveReference(LReference);
            }
            FFixups.Clear();
        }

        /// <summary>
        /// One child: with ffInherited it already exists in the owner under its name, otherwise it
        /// is created from its class and named. Either way it joins the child parent of the
        /// component whose children are read. A child that fails while being read is freed.
        /// </summary>
        internal Component ReadComponent() {
            TFilerFlags LFlags = 0;
            int LPos = -1;
            ReadPrefix(ref LFlags, ref LPos);
            string LClassName = ReadStr();
            string LName = ReadStr();
            Component Result;
            bool LCreated = (LFlags & TFilerFlags.ffInherited) == 0;
            if (!LCreated) {
                Result = TComponentHelper.FindComponent(FOwner, LName);
                if (Result == null)
                    throw ReadError(RTLConsts.SAncestorNotFound, LName);
            } else
                Result = TComponentHelper.Create(FindComponentClass(LClassName), FOwner);
            try {
                SetLoading(Result);
                if (LCreated)
                    Host(Result).SetName(LName);
                if (FParent != null)
                    Host(Result).SetParentComponent(FParent);
                if (FLoaded.IndexOf(Result) < 0)
                    FLoaded.Add(Result);
                Host(Result).ReadState(this);
                if ((LFlags & TFilerFlags.ffChildPos) != 0 && FParent != null)
                    Host(FParent).SetChildOrder(Result, LPos);
            } catch {
                if (LCreated) {
                    FLoaded.Remove(Result);
                    TObjectHelper.Free(Result);
                }
                throw;
            }
            return Result;
        }

        /// <summary>
        /// The properties of Instance, then its children, each list ended by a null byte. The
        /// children are owned by Instance's child owner (the root by default) and parented by its
        /// child parent.
        /// </summary>
        public void ReadData(Component Instance) {
            while (!EndOfList())
                ReadProperty(Instance);
            ReadListEnd();
            Component LOwner = FOwner;
            Component LParent = FParent;
            try {
                FOwner = Host(Instance).GetChildOwner();
                if (FOwner == null)
                    FOwner = FRoot;
                FParent = Host(Instance).GetChildParent();
                while (!EndOfList())
                    ReadComponent();
                ReadListEnd();
            } finally {
                FOwner = LOwner;
                FParent = LParent;
            }
        }

        /// <summary>
        /// A dotted name walks through object properties ("Font.Size"). A name that is no
        /// property is offered to the object's DefineProperties; if nothing takes it, it is an error.
        /// </summary>
        internal void ReadProperty(object AInstance) {
            string LPath = ReadStr();
            string[] LNames = LPath.Split('.');
            object LInstance = AInstance;
            for (int I = 0; I < LNames.Length - 1; I++) {
                MemberInfo LProp = TypInfo.GetPropInfo(LInstance.GetType(), LNames[I], 0);
                LInstance = (LProp is PropertyInfo) ? TypInfo.GetObjectProp(LInstance, LProp) : null;
                if (LInstance == null)
                    throw ReadError(RTLConsts.SInvalidPropertyPath);
            }
            MemberInfo LPropInfo = TypInfo.GetPropInfo(LInstance.GetType(), LNames[LNames.Length - 1], 0);
            if (LPropInfo != null)
                ReadPropValue(LInstance, LPropInfo);
            else {
                FPropName = LNames[LNames.Length - 1];
                TPersistentHelper.Persistent(LInstance).DefineProperties(this);
                if (FPropName != "")
                    throw ReadError(RTLConsts.SUnknownProperty, LPath);
            }
        }

        internal void ReadPropValue(object Instance, MemberInfo PropInfo) {
            Type LType = TPropInfoHelper.TypeInfo(PropInfo);
            switch (TypInfo.KindOf(PropInfo)) {
                case TTypeKind.tkInteger:
                case TTypeKind.tkChar:
                case TTypeKind.tkWChar:
                    TypInfo.SetOrdProp(Instance, PropInfo, ReadInteger());
                    break;
                case TTypeKind.tkEnumeration:
                    if (LType == typeof(bool))
                        TypInfo.SetObjectProp(Instance, PropInfo, ReadBoolean(), false);
                    else if (NextValue() == TValueType.vaIdent)
                        TypInfo.SetEnumProp(Instance, PropInfo, ReadIdent());
                    else // a value without a name is written as its number
                        TypInfo.SetOrdProp(Instance, PropInfo, ReadInteger());
                    break;
                case TTypeKind.tkSet:
                    TypInfo.SetObjectProp(Instance, PropInfo, ReadSet(LType), false);
                    break;
                case TTypeKind.tkFloat:
                    TypInfo.SetFloatProp(Instance, PropInfo, ReadFloat());
                    break;
                case TTypeKind.tkWString:
                    TypInfo.SetWideStrProp(Instance, PropInfo, ReadString());
                    break;
                case TTypeKind.tkInt64:
                    TypInfo.SetInt64Prop(Instance, PropInfo, ReadInt64());
                    break;
                case TTypeKind.tkClass:
                    // A component property holds the referenced component's name, bound at the end.
                    if (ReadValue() == TValueType.vaNil)
                        TypInfo.SetObjectProp(Instance, PropInfo, null, true);
                    else {
                        FBufPos--;
                        FFixups.Add(new TPropertyFixup(Instance as MarshalByRefObject, FRoot, PropInfo, "", ReadIdent()));
                    }
                    break;
                case TTypeKind.tkMethod:
                    // An event is bound to the root's method of the name read.
                    string LMethodName = ReadIdent();
                    if (LMethodName != "nil") {
                        MemberInfo LCode = TObjectHelper.MethodAddress(DelphiSystem.ClassTypeInfo(FRoot), LMethodName);
                        if (LCode == null)
                            throw ReadError(RTLConsts.SInvalidPropertyValue);
                        TypInfo.SetMethodProp(Instance, PropInfo, new TMethod(FRoot, LCode));
                    }
                    break;
                case TTypeKind.tkVariant:
                    TypInfo.SetVariantProp(Instance, PropInfo, ReadVariant());
                    break;
                default:
                    throw ReadError(RTLConsts.SInvalidPropertyType, PropInfo.Name);
            }
        }

        internal object ReadVariant() {
            switch (NextValue()) {
                case TValueType.vaNil: case TValueType.vaNull: ReadValue(); return null;
                case TValueType.vaFalse: case TValueType.vaTrue: return ReadBoolean();
                case TValueType.vaInt8: case TValueType.vaInt16: case TValueType.vaInt32: return ReadInteger();
                case TValueType.vaInt64: return ReadInt64();
                case TValueType.vaExtended: case TValueType.vaSingle: case TValueType.vaCurrency: case TValueType.vaDate: return ReadFloat();
            }
            return ReadString();
        }

        /// <summary>
        /// Called by an object's DefineProperties: runs ReadData when Name is the property being read.
        /// </summary>
        public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) {
            if (ReadData != null && SysUtils.SameText(Name, FPropName, TLocaleOptions.loInvariantLocale)) {
                ReadData(this);
                FPropName = "";
            }
        }

        public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData) {
            if (ReadData != null && SysUtils.SameText(Name, FPropName, TLocaleOptions.loInvariantLocale)) {
                CheckValue(TValueType.vaBinary);
                TMemoryStream LStream = new TMemoryStream();
                try {
                    byte[] LData = ReadBytes(ReadInt32());
                    LStream.Write(LData, LData.Length);
                    LStream.Seek(0L, TSeekOrigin.soBeginning);
                    ReadData(LStream);
                } finally {
                    LStream.Free();
                }
                FPropName = "";
            }
        }
    } // TReader

    /// <summary>
    /// Reads a layout into components that already exist, as when an inherited or reloaded form
    /// reads its stream again: every child is looked up in its owner by name instead of created.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TAsInheritedReader : TReader
    {
        public TAsInheritedReader(TStream Stream, int BufSize) : base(Stream, BufSize) {
        }

        protected internal override void ReadPrefix(ref TFilerFlags Flags, ref int AChildPos) {
            base.ReadPrefix(ref Flags, ref AChildPos);
            Flags |= TFilerFlags.ffInherited;
        }
    } // TAsInheritedReader

    [TUnitName("Elrevia.Vcl.Classes")]
    public class EClassNotFound : EFilerError
    {
        public EClassNotFound(string message) : base(message) {
        }

        internal static EClassNotFound Create(string AClassName) {
            return new EClassNotFound(SysUtils.Format(DelphiSystem.LoadResString(typeof(RTLConsts), RTLConsts.SClassNotFound), new object[] { AClassName }));
        }
    } // EClassNotFound
} // Elrevia.Vcl
