/*
 * Defines stream and filer exception types, a list guarded by a lock, and a registry that maps
 * class names to class references within groups of base classes. Each class has a nested metaclass
 * whose static Instance serves as its class reference and whose virtual _ctor overloads build
 * instances. Static constructors force the Units.Classes class constructor to run before a type is
 * used. TGroupList stores names and aliases case-insensitively, mapping them to shared
 * TGroupListEntry objects. TGroupListEntry raises EFilerError when an existing name is rebound to
 * a different class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Reflection;
using System.Collections;

namespace Elrevia.Vcl
{
	using CString = String;
	using TClass = Elrevia.Delphi.ClassReference;

  #region Forward class declarations
  
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EFilerError: Elrevia.Vcl.EStreamError {
    /// <summary>
    /// Forces the Units.Classes type initializer to run before this exception type is first used,
    /// so unit-level setup is in place.
    /// </summary>
    static EFilerError() {
      RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
    }
    public EFilerError() {
    }
    public EFilerError(CString message) : base(message) {
    }
    public EFilerError(CString message, Exception innerException) : base(message, innerException) {
    }
    
    [CLSCompliant(false), ComVisible(false)]
    public class EFilerErrorClass: EStreamError.EStreamErrorClass {
      /// <summary>
      /// Hides the inherited Instance, so EFilerErrorClass.Instance yields the EFilerError
      /// metaclass while EStreamErrorClass.Instance keeps yielding the parent's.
      /// </summary>
      new public static Elrevia.Vcl.EFilerError.EFilerErrorClass Instance;
      public EFilerErrorClass() : base() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.EFilerError).TypeHandle;
        // Reading EStreamErrorClass.Instance here triggers that class's static constructor if it
        // has not run yet, so the parent link is set to the created parent metaclass.
        FClassParent = EStreamError.EStreamErrorClass.Instance;
      }
      /// <summary>
      /// Instance is assigned before the EFilerError type initializer is forced to run, so code in
      /// that initializer that reads Instance finds it set.
      /// </summary>
      static EFilerErrorClass() { Instance = new EFilerErrorClass();
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EFilerError).TypeHandle); }
      /// <summary>
      /// The virtual new modifier opens a new slot. A call through an EFilerErrorClass reference
      /// builds an EFilerError, but a call through a reference typed as EStreamErrorClass still
      /// reaches the parent's _ctor.
      /// </summary>
      virtual new public object _ctor() {
        object Self = new Elrevia.Vcl.EFilerError();
        return Self;
      }
      virtual new public object _ctor(CString message) {
        object Self = new Elrevia.Vcl.EFilerError(message);
        return Self;
      }
      virtual new public object _ctor(CString message, Exception innerException) {
        object Self = new Elrevia.Vcl.EFilerError(message, innerException);
        return Self;
      }
    }
  }
  
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EStreamError: Exception {
    
    /// <summary>
    /// The class-level helpers take the metaclass as an explicit Self argument and forward to
    /// ExceptionHelper or TObjectHelper. Passing a descendant metaclass such as
    /// EFilerErrorClass.Instance makes the helper act for that descendant, as
    /// TGroupListEntry.SetClassRef does.
    /// </summary>
    [TMethodAttribute(4)]
    public static Exception CreateFmt(EStreamError.EStreamErrorClass Self, [In] CString Msg, [In] params object[] Args) { return ExceptionHelper.CreateFmt(Self, Msg, Args); }
    
    [TMethodAttribute(4)]
    public static Exception CreateHelp(EStreamError.EStreamErrorClass Self, [In] CString Msg, int AHelpContext) { return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
    
    [TMethodAttribute(4)]
    public static Exception CreateFmtHelp(EStreamError.EStreamErrorClass Self, [In] CString Msg, [In] object[] Args, int AHelpContext) { return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }
    /// <summary>
    /// Instance members forward the object itself to TObjectHelper. The static members above pass
    /// the metaclass instead.
    /// </summary>
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(TClass))]
    public TClass ClassType() { return TObjectHelper.ClassType(this); }
    [TMethodAttribute(4)]
    public static CString ClassName(EStreamError.EStreamErrorClass Self) { return TObjectHelper.ClassName(Self); }
    [TMethodAttribute(4)]
    public static bool ClassNameIs(EStreamError.EStreamErrorClass Self, [In] CString Name) { return TObjectHelper.ClassNameIs(Self, Name); }
    [TMethodAttribute(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(EStreamError.EStreamErrorClass Self) { return TObjectHelper.ClassParent(Self); }
    [TMethodAttribute(4)]
    public static Type ClassInfo(EStreamError.EStreamErrorClass Self) { return TObjectHelper.ClassInfo(Self); }
    [TMethodAttribute(4)]
    public static bool InheritsFrom(EStreamError.EStreamErrorClass Self, TClass AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(EStreamError.EStreamErrorClass Self, [In] CString AName) { return TObjectHelper.MethodAddress(Self, AName); }
    [TMethodAttribute(4)]
    public static CString MethodName(EStreamError.EStreamErrorClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
    public object FieldAddress([In] CString AName) { return TObjectHelper.FieldAddress(this, AName); }
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
    static EStreamError() {
      RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
    }
    public EStreamError() {
    }
    public EStreamError(CString message) : base(message) {
    }
    public EStreamError(CString message, Exception innerException) : base(message, innerException) {
    }
    
    [CLSCompliant(false), ComVisible(false)]
    public class EStreamErrorClass: TClass {
      public static Elrevia.Vcl.EStreamError.EStreamErrorClass Instance;
      public EStreamErrorClass() : base() {
        // The root metaclass sets only the instance type handle and leaves FClassParent alone.
        // EFilerErrorClass, by contrast, links to this class's Instance as its parent.
        FInstanceTypeHandle = typeof(Elrevia.Vcl.EStreamError).TypeHandle;
      }
      static EStreamErrorClass() { Instance = new EStreamErrorClass();
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EStreamError).TypeHandle); }
      virtual public object _ctor() {
        object Self = new Elrevia.Vcl.EStreamError();
        return Self;
      }
      virtual public object _ctor(CString message) {
        object Self = new Elrevia.Vcl.EStreamError(message);
        return Self;
      }
      virtual public object _ctor(CString message, Exception innerException) {
        object Self = new Elrevia.Vcl.EStreamError(message, innerException);
        return Self;
      }
    }
  }
  
  /// <summary>
  /// This is a marker type that stands for System.String through TAlias. GetImplType reports the
  /// runtime type that the alias maps to.
  /// </summary>
  [TAlias(typeof(System.String))]
  public class TComponentName: Elrevia.Delphi.TUniqueTypeModifier {
    
    public static Type GetImplType() { return typeof(System.String); }
  }
  
  /// <summary>
  /// Wraps a TList so that Add, Clear and Remove each run while holding the Monitor on this
  /// TThreadList object. Other code that needs the inner list must bracket its use with LockList
  /// and UnlockList.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TThreadList {
    internal TList FList;
    /// <summary>
    /// Defaults to dupIgnore in the constructor. The Duplicates property reads and writes it
    /// without taking the lock.
    /// </summary>
    internal TDuplicates FDuplicates;
    
    public TThreadList() {
      FList = new TList();
      FDuplicates = TDuplicates.dupIgnore;
    }
    /// <summary>
    /// Under dupAccept the item is always appended. Otherwise it is appended only when IndexOf
    /// reports -1. An item that is already present is skipped under dupIgnore, or raises through
    /// TList.Error under dupError. For example, under dupIgnore, adding the same object twice
    /// leaves one copy in the list.
    /// </summary>
    public void Add(object Item) {
      // The returned list is not needed here. LockList is called only to take the monitor, which
      // is released in finally even if TList.Error throws.
      LockList();
      try {
        if ((Duplicates == TDuplicates.dupAccept) || (FList.IndexOf(Item) == -1)) {
          FList.Add(Item);
        } else if (Duplicates == TDuplicates.dupError) {
          TList.Error(Elrevia.Delphi.Units.System.ClassTypeInfo(FList) as TList.MetaClass, Elrevia.Delphi.Units.System.LoadResString(typeof(Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateItem"), (int)Item);
        }
      } finally {
        UnlockList();
      }
    }
    public void Clear() {
      LockList();
      try {
        FList.Clear();
      } finally {
        UnlockList();
      }
    }
    /// <summary>
    /// Enters the monitor and returns it still held. Every call must be matched by one UnlockList
    /// on the same thread. Monitor is reentrant, so a thread that already holds the list can still
    /// call Add, Clear or Remove.
    /// </summary>
    public TList LockList() {
      System.Threading.Monitor.Enter(this);
      TList Result = FList;
      return Result;
    }
    public void Remove(object Item) {
      LockList();
      try {
        FList.Remove(Item);
      } finally {
        UnlockList();
      }
    }
    /// <summary>
    /// Exits the monitor on this object. A thread that does not hold it gets a
    /// SynchronizationLockException from Monitor.Exit.
    /// </summary>
    public void UnlockList() {
      System.Threading.Monitor.Exit(this);
    }
    
    [Browsable(false)]
    public TDuplicates Duplicates { get { return FDuplicates; } set { FDuplicates = value; } }
    
    [CLSCompliant(false), ComVisible(false)]
    public class TThreadListClass: TClass {
      public static Elrevia.Vcl.TThreadList.TThreadListClass Instance;
      public TThreadListClass() : base() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.TThreadList).TypeHandle;
      }
      static TThreadListClass() {
        Instance = new TThreadListClass();
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TThreadList).TypeHandle); }
      virtual public object _ctor() {
        object Self = new Elrevia.Vcl.TThreadList();
        return Self;
      }
    }
    
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(TClass))]
    public TClass ClassType() { return TObjectHelper.ClassType(this); }
    [TMethodAttribute(4)]
    public static CString ClassName(TThreadList.TThreadListClass Self) { return TObjectHelper.ClassName(Self); }
    [TMethodAttribute(4)]
    public static bool ClassNameIs(TThreadList.TThreadListClass Self, [In] CString Name) { return TObjectHelper.ClassNameIs(Self, Name); }
    [TMethodAttribute(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TThreadList.TThreadListClass Self) { return TObjectHelper.ClassParent(Self); }
    [TMethodAttribute(4)]
    public static Type ClassInfo(TThreadList.TThreadListClass Self) { return TObjectHelper.ClassInfo(Self); }
    [TMethodAttribute(4)]
    public static bool InheritsFrom(TThreadList.TThreadListClass Self, TClass AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(TThreadList.TThreadListClass Self, [In] CString AName) { return TObjectHelper.MethodAddress(Self, AName); }
    [TMethodAttribute(4)]
    public static CString MethodName(TThreadList.TThreadListClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
    public object FieldAddress([In] CString AName) { return TObjectHelper.FieldAddress(this, AName); }
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
    static TThreadList() {
      RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
    }
  }
  
  /// <summary>
  /// This is a marker type that stands for System.Object through TAlias, in the same way
  /// TComponentName stands for System.String.
  /// </summary>
  [TAlias(typeof(System.Object))]
  public class Variant: Elrevia.Delphi.TUniqueTypeModifier {
    
    public static Type GetImplType() { return typeof(System.Object); }
  }
  
  #endregion
  
  #region Class Classes.TGroupList
  
  /// <summary>
  /// Holds one group of registered classes. FGroupClasses lists the base classes that define
  /// membership in the group, and FClassList maps names and aliases to TGroupListEntry objects.
  /// FAliasList records the alias keys that UnregisterClass has to remove along with a class.
  /// </summary>
  internal class TGroupList {
    [CLSCompliant(false), ComVisible(false)]
    public class TGroupListClass: TClass {
      public static Elrevia.Vcl.TGroupList.TGroupListClass Instance;
      public TGroupListClass() : base() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.TGroupList).TypeHandle;
      }
      static TGroupListClass() { Instance = new TGroupListClass();
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TGroupList).TypeHandle); }
      virtual public object _ctor([TAliasType(typeof(TClass))] TClass AClass) {
        object Self = new Elrevia.Vcl.TGroupList(AClass);
        return Self;
      }
    }
    /// <summary>
    /// Keys are class names or aliases, compared case-insensitively. Several keys can point to one
    /// shared TGroupListEntry.
    /// </summary>
    internal System.Collections.Hashtable FClassList;
    /// <summary>
    /// Maps alias names to the entries they point to. Each of these keys also appears in
    /// FClassList.
    /// </summary>
    internal System.Collections.Hashtable FAliasList;
    internal TList FGroupClasses;
    internal bool FActive;
    
    /// <summary>
    /// Scans every group base class that AClass inherits from and keeps the most derived one. Take
    /// bases B and D, where D derives from B, and a class X that derives from D. B is taken first,
    /// then D replaces it because D inherits from B, so D is returned. The result is null when
    /// AClass inherits from none of the bases.
    /// </summary>
    [return: TAliasType(typeof(TClass))]
    internal TClass BestClass([TAliasType(typeof(TClass))] TClass AClass) {
      TClass GroupClass;
      int i;
      TClass Result = null;
      Int32 stop1 = FGroupClasses.Count - 1;
      for (i = 0; i <= stop1; i++) {
        {
          GroupClass = Elrevia.Delphi.Units.System.ClassTypeInfo(FGroupClasses[i]);
          if (TObjectHelper.InheritsFrom(AClass, GroupClass)) {
            if ((Result == null) || (TObjectHelper.InheritsFrom(GroupClass, Result))) {
              Result = GroupClass;
            }
          }
        }
      }
      return Result;
    }
    /// <summary>
    /// The group starts with AClass as its only base. Both hashtables use case-insensitive hashing
    /// and comparison, so "TFoo" and "tfoo" are the same key.
    /// </summary>
    public TGroupList([TAliasType(typeof(TClass))] TClass AClass) :base() {
      FClassList = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
      FAliasList = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
      FGroupClasses = new TList();
      FGroupClasses.Add(AClass);
    }
    static TGroupList() {
    RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle); }
    
    /// <summary>
    /// Picks whichever of the two groups has a more specific base for AClass. A null group, or a
    /// group with no matching base, loses to the other. When both match, Group1 wins only if its
    /// best class inherits from Group2's; otherwise Group2 wins, including when the two classes are
    /// unrelated. The result is null when neither group matches.
    /// </summary>
    [TMethodAttribute(4)]
    public static TGroupList BestGroup(TGroupListClass Self, TGroupList Group1, TGroupList Group2, [TAliasType(typeof(TClass))] TClass AClass) {
      TClass C1;
      TClass C2;
      TGroupList Result;
      if (Group1 != null) {
        C1 = Group1.BestClass(AClass);
      } else {
        C1 = null;
      }
      if (Group2 != null) {
        C2 = Group2.BestClass(AClass);
      } else {
        C2 = null;
      }
      if (C1 == null) {
        if (C2 == null) {
          Result = null;
        } else {
          Result = Group2;
        }
      } else if (C2 == null) {
        Result = Group1;
      } else if (TObjectHelper.InheritsFrom(C1, C2)) {
        Result = Group1;
      } else {
        Result = Group2;
      }
      return Result;
    }
    /// <summary>
    /// Adds another base class without checking for duplicates. A class added twice is taken out
    /// one copy at a time by UnregisterClass.
    /// </summary>
    public void AddClass([TAliasType(typeof(TClass))] TClass AClass) {
      FGroupClasses.Add(AClass);
    }
    
    /// <summary>
    /// The lookup may resolve the entry's reference again through GetClassRef. An entry that still
    /// yields null is dropped from FClassList, so the next lookup of that name finds nothing.
    /// </summary>
    [return: TAliasType(typeof(TClass))]
    public TClass GetClass([In] CString AClassName) {
      TGroupListEntry Entry = FClassList[(String)(AClassName)] as TGroupListEntry;
      TClass Result;
      if (Entry != null) {
        Result = Entry.GetClassRef();
      if (Result == null) {
        FClassList.Remove((String)(AClassName));
      }
      } else {
      Result = null;
      }
      return Result;
    }
    /// <summary>
    /// Enumerates the values of FClassList, which include the entries stored under alias keys. A
    /// class with aliases is therefore passed to Proc once for each key. Hashtable order is
    /// unspecified, and entries that resolve to null are skipped.
    /// </summary>
    public void GetClasses(TGetClass Proc) {
      TClass C;
      TGroupListEntry Entry;
      if (this.FClassList.Count > 0) {
        IEnumerator stdEnum = this.FClassList.Values.GetEnumerator();
        while (stdEnum.MoveNext()) {
          Entry = stdEnum.Current as TGroupListEntry;
          C = Entry.GetClassRef();
          if (C != null) {
            Proc(C);
          }
        }
      }
    }
    /// <summary>
    /// Returns true as soon as AClass inherits from one of the group bases. The result is false for
    /// an empty base list.
    /// </summary>
    public bool InGroup([TAliasType(typeof(TClass))] TClass AClass) {
      int i;
      bool Result = false;
      Int32 stop1 = FGroupClasses.Count - 1;
      for (i = 0; i <= stop1; i++) {
        {
          if (TObjectHelper.InheritsFrom(AClass, Elrevia.Delphi.Units.System.ClassTypeInfo(FGroupClasses[i]))) {
            Result = true;
            break;
          }
        }
      }
      
      return Result;
    }
    /// <summary>
    /// A new name gets a fresh entry. For a known name, SetClassRef leaves the entry unchanged if
    /// the class is the same, and binds the class if the entry was cleared. It throws EFilerError
    /// if the name is bound to a different class.
    /// </summary>
    public void RegisterClass([TAliasType(typeof(TClass))] TClass AClass) {
      TGroupListEntry Entry;
      CString AClassName;
      AClassName = TObjectHelper.ClassName(AClass);
      Entry = FClassList[(String)(AClassName)] as TGroupListEntry;
      if (Entry == null) {
        FClassList[(String)(AClassName)] = new TGroupListEntry(AClass);
      } else {
        Entry.SetClassRef(AClass);
      }
    }
    /// <summary>
    /// Clears the entry's reference before removing its name, so any holder of the entry sees that
    /// it is unbound. Matching aliases are then removed from both tables. Finally, AClass is also
    /// dropped from the group bases when present, even if it was never registered by name.
    /// </summary>
    public void UnregisterClass([TAliasType(typeof(TClass))] TClass AClass) {
      int i;
      TGroupListEntry Entry;
      Entry = FClassList[(String)(TObjectHelper.ClassName(AClass))] as TGroupListEntry;
      if (Entry != null) {
        Entry.SetClassRef(null);
        FClassList.Remove((String)(TObjectHelper.ClassName(AClass)));
        if (this.FAliasList.Count > 0) {
          // The alias keys are copied into an array first, so that both hashtables can be changed
          // inside the loop without invalidating an enumerator.
          CString[] AliasNames = new CString[this.FAliasList.Count];
          this.FAliasList.Keys.CopyTo(AliasNames, 0);
          Int32 stop1 = AliasNames.Length - 1;
          for (i = 0; i <= stop1; i++) {
            // Aliases are matched by entry identity and not by name, so every alias that shared
            // this class's entry is removed.
            if (Object.Equals(this.FAliasList[(CString)AliasNames[i]], Entry)) {
              FClassList.Remove((String)(AliasNames[i]));
              FAliasList.Remove((String)(AliasNames[i]));
            }
          }
        }
      }
      i = FGroupClasses.IndexOf(AClass);
      if (i != -1) {
        FGroupClasses.Delete(i);
      }
    }
    public void RegisterClassAlias([TAliasType(typeof(TClass))] TClass AClass, [In] CString Alias) {
      TGroupListEntry Entry;
      // The class is registered first so an entry exists under its own name. The alias then shares
      // that same entry object. If the name is already bound to a different class, RegisterClass
      // raises the duplicate error before any alias is added.
      RegisterClass(AClass);
      Entry = FClassList[(String)(TObjectHelper.ClassName(AClass))] as TGroupListEntry;
      if (Entry != null) {
        // The indexer overwrites any existing key, so an alias that equals another class's name
        // replaces that class's entry under this key.
        FClassList[Alias] = Entry;
        FAliasList[Alias] = Entry;
      }
    }
    /// <summary>
    /// Checks only whether the name exists, case-insensitively. It also returns true when a
    /// different class with the same name, or an alias equal to that name, is registered.
    /// </summary>
    public bool Registered([TAliasType(typeof(TClass))] TClass AClass) {
      bool Result;
      Result = FClassList.Contains(TObjectHelper.ClassName(AClass));
      return Result;
    }
    
    [Browsable(false)]
    public bool Active { get { return FActive; } set { FActive = value; } }
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(TClass))]
    public TClass ClassType() { return TObjectHelper.ClassType(this); }
    [TMethodAttribute(4)]
    public static CString ClassName(TGroupListClass Self) { return TObjectHelper.ClassName(Self); }
    [TMethodAttribute(4)]
    public static bool ClassNameIs(TGroupListClass Self, [In] CString Name) { return TObjectHelper.ClassNameIs(Self, Name); }
    [TMethodAttribute(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TGroupListClass Self) { return TObjectHelper.ClassParent(Self); }
    [TMethodAttribute(4)]
    public static Type ClassInfo(TGroupListClass Self) { return TObjectHelper.ClassInfo(Self); }
    [TMethodAttribute(4)]
    public static bool InheritsFrom(TGroupListClass Self, TClass AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(TGroupListClass Self, [In] CString AName) { return TObjectHelper.MethodAddress(Self, AName); }
    [TMethodAttribute(4)]
    public static CString MethodName(TGroupListClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
    public object FieldAddress([In] CString AName) { return TObjectHelper.FieldAddress(this, AName); }
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
    }
  
  #endregion
  
  #region Class Classes.TGroupListEntry
  
  /// <summary>
  /// Holds the class bound to one registered name. FQualifiedName, the full name of the runtime
  /// type of the class-reference object, lets GetClassRef look the reference up again after it has
  /// been cleared.
  /// </summary>
  internal class TGroupListEntry {
    [CLSCompliant(false), ComVisible(false)]
    public class TGroupListEntryClass: TClass {
      public static Elrevia.Vcl.TGroupListEntry.TGroupListEntryClass Instance;
      public TGroupListEntryClass() : base() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.TGroupListEntry).TypeHandle;
      }
      static TGroupListEntryClass() { Instance = new TGroupListEntryClass();
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TGroupListEntry).TypeHandle); }
      virtual public object _ctor([TAliasType(typeof(TClass))] TClass AClassRef) {
        object Self = new Elrevia.Vcl.TGroupListEntry(AClassRef);
        return Self;
      }
      virtual public object _ctor() {
        object Self = new Elrevia.Vcl.TGroupListEntry();
        return Self;
      }
    }
    private CString FQualifiedName;
    private TClass FClassRef;
    public TGroupListEntry([TAliasType(typeof(TClass))] TClass AClassRef) :base() {
      FClassRef = AClassRef;
      // Dereferences AClassRef, so this constructor throws NullReferenceException when given null.
      FQualifiedName = FClassRef.GetType().FullName;
    }
    /// <summary>
    /// Leaves both FClassRef and FQualifiedName null.
    /// </summary>
    public TGroupListEntry() {
    }
    /// <summary>
    /// Reports only whether a reference is held right now. Unlike GetClassRef, it never tries to
    /// resolve a cleared reference.
    /// </summary>
    public bool ClassRefValid() {
      bool Result;
      Result = FClassRef != null;
      return Result;
    }
    
    /// <summary>
    /// When FClassRef is null, it is rebuilt from the type found by FQualifiedName and cached, so
    /// later calls return the cached value without a lookup.
    /// </summary>
    [return: TAliasType(typeof(TClass))]
    public TClass GetClassRef() {
      if (FClassRef == null) {
        FClassRef = Elrevia.Delphi.Units.System.ClassTypeInfo(System.Type.GetType(FQualifiedName, false).TypeHandle);
      }
      TClass Result = FClassRef;
      return Result;
    }
    /// <summary>
    /// Binding null always succeeds and clears the entry. A non-null value replaces a null
    /// reference or an equal one. A different non-null class raises EFilerError, with the message
    /// formatted from the SDuplicateClass resource and the new class's name. In that case FClassRef
    /// keeps its old value.
    /// </summary>
    public void SetClassRef([TAliasType(typeof(TClass))] TClass Value) {
      if ((Value != null) && (FClassRef != null) && !FClassRef.Equals(Value)) {
        throw EStreamError.CreateFmt(EFilerError.EFilerErrorClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateClass"), new object[] {TObjectHelper.ClassName(Value)});
      }
      FClassRef = Value;
    }
    static TGroupListEntry() {
    RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle); }
    /// <summary>
    /// These forwarders follow the same pattern as the other classes, passing the instance or the
    /// metaclass to TObjectHelper.
    /// </summary>
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(TClass))]
    public TClass ClassType() { return TObjectHelper.ClassType(this); }
    [TMethodAttribute(4)]
    public static CString ClassName(TGroupListEntryClass Self) { return TObjectHelper.ClassName(Self); }
    [TMethodAttribute(4)]
    public static bool ClassNameIs(TGroupListEntryClass Self, [In] CString Name) { return TObjectHelper.ClassNameIs(Self, Name); }
    [TMethodAttribute(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TGroupListEntryClass Self) { return TObjectHelper.ClassParent(Self); }
    [TMethodAttribute(4)]
    public static Type ClassInfo(TGroupListEntryClass Self) { return TObjectHelper.ClassInfo(Self); }
    [TMethodAttribute(4)]
    public static bool InheritsFrom(TGroupListEntryClass Self, TClass AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
    [TMethodAttribute(4)]
    public static MemberInfo MethodAddress(TGroupListEntryClass Self, [In] CString AName) { return TObjectHelper.MethodAddress(Self, AName); }
    [TMethodAttribute(4)]
    public static CString MethodName(TGroupListEntryClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
    public object FieldAddress([In] CString AName) { return TObjectHelper.FieldAddress(this, AName); }
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
    }
  
  #endregion
}
