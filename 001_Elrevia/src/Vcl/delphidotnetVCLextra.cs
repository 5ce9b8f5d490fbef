namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Finds classes by name across the registration groups chosen when the finder is built. The
	/// group list is fixed at construction, so groups registered or activated later are not
	/// searched.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
 	public class TClassFinder
		{
		/// <summary>
		/// Filled only by the constructor. Its order is the search order for GetClass, and a group
		/// can appear twice here.
		/// </summary>
		internal TList FGroups = null;
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.h 
			{
			/// <summary>
			/// Shared metaclass object that stands for TClassFinder wherever a class reference is
			/// passed around.
			/// </summary>
			public static MetaClass Instance = new MetaClass();
			public MetaClass()
				{
			// Ties this metaclass to TClassFinder so class-level queries resolve to that type.
			FInstanceTypeHandle = typeof(TClassFinder).TypeHandle;
				}
			static MetaClass()
				{
				// Forces TClassFinder's static constructor to run first, so the unit it depends on
				// is initialised before anything goes through the metaclass.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClassFinder).TypeHandle);
				}
			/// <summary>
			/// Factory that builds a TClassFinder through the metaclass with the same defaults as
			/// the constructor.
			/// </summary>
			public virtual System.Object __n44d8890f883820620ec58307([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))] Elrevia.Delphi.h AClass = null, bool AIncludeActiveGroups = false)
 				{
				System.Object Result;
				Result = (System.Object)new TClassFinder(AClass,AIncludeActiveGroups); 
				return Result;
				}
 			}
		/// <summary>
		/// Picks the groups to search. A null AClass means the currently active class.
		/// </summary>
		public TClassFinder([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))] Elrevia.Delphi.h AClass = null, bool AIncludeActiveGroups = false) 
			{
			FGroups = new TList();
			// The lock is held over both passes so the group list cannot change between them. The
			// finally block releases it even if a group test throws.
			Elrevia.Vcl.Units.Classes.RegGroups.Lock();
			try
				{
				// This substitution happens inside the lock, so ActiveClass is read in the same
				// state that the groups are scanned in.
				if (AClass == null) 
					AClass = Elrevia.Vcl.Units.Classes.RegGroups.ActiveClass;
				{
				int i = 0;
				v LGroup;
				int _for_to_ = Elrevia.Vcl.Units.Classes.RegGroups.FGroups.Count - 1;
				// First pass: every registered group that contains AClass, kept in registration
				// order.
				for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
					{
					LGroup = Elrevia.Vcl.Units.Classes.RegGroups.FGroups[_for_index_] as v;
					if (LGroup.InGroup(AClass)) 
						FGroups.Add((System.Object)LGroup);
					}
				}
				// Second pass: active groups are appended after the matching ones. A group that is
				// both active and contains AClass is added twice, once by each pass.
				if (AIncludeActiveGroups) 
					{
					int i = 0;
					v LGroup;
					int _for_to_ = Elrevia.Vcl.Units.Classes.RegGroups.FGroups.Count - 1;
					for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
						{
						LGroup = Elrevia.Vcl.Units.Classes.RegGroups.FGroups[_for_index_] as v;
						if (LGroup.Active) 
							FGroups.Add((System.Object)LGroup);
						}
					}
				}
			finally
				{
				Elrevia.Vcl.Units.Classes.RegGroups.Unlock();
				}
			}
		/// <summary>
		/// Returns the first match in FGroups order. An earlier group shadows a class of the same
		/// name in a later one. Returns null when no group knows the name.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))]
		public Elrevia.Delphi.h GetClass([System.Runtime.InteropServices.In] string AClassName)
			{
			Elrevia.Delphi.h Result;
			Result = null;
			// Locks the shared registry even though FGroups belongs to this finder, because each
			// group's own lookup reads registry state.
			Elrevia.Vcl.Units.Classes.RegGroups.Lock();
			try
				{
				int i = 0;
				int _for_to_ = FGroups.Count - 1;
				for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
					{
					v LGroup = FGroups[_for_index_] as v;
					Result = LGroup.GetClass(AClassName); 
					if (Result != null) 
						{
						Elrevia.Delphi.Units.System.azm = null;
						// The early return still passes through the finally block, so the lock is
						// released on a hit as well.
						return Result;
						}
					}
				}
			finally
				{
				Elrevia.Vcl.Units.Classes.RegGroups.Unlock();
				}
			return Result;
			}
		/// <summary>
		/// Calls Proc for the classes of every selected group, in FGroups order. A group listed
		/// twice reports its classes twice.
		/// </summary>
		public void GetClasses(TGetClass Proc)
			{
			// Proc runs while the registry lock is held.
			Elrevia.Vcl.Units.Classes.RegGroups.Lock();
			try
				{
				int i = 0;
				int _for_to_ = FGroups.Count - 1;
				for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
					{
					v LGroup = FGroups[_for_index_] as v;
					LGroup.GetClasses(Proc); 
					}
				}
			finally
				{
				Elrevia.Vcl.Units.Classes.RegGroups.Unlock();
				}
			}
		public void  Free() {Elrevia.Delphi.TObjectHelper.Free((System.Object)this);}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))]
		public Elrevia.Delphi.h ClassType() 
			{return Elrevia.Delphi.TObjectHelper.ClassType(this);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.String ClassName(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassName(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] System.String Name)
				{return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))]
		public static Elrevia.Delphi.h ClassParent(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Type ClassInfo(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.h AClass)
				{return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] System.String AName)
				{return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
				{return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);}
				public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
		{return Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);}
		public void  Dispatch(ref System.Object Message) 
{Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);}
 		static TClassFinder()
			{
			// Makes sure the Classes unit's static setup has run before any finder is created.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Records one property that names another object which is not yet available. Once that object
	/// is found, ResolveReference stores it into the property.
	/// </summary>
	internal class TPropertyFixup 
		{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.h 
			{
			public static MetaClass Instance = new MetaClass();
			public MetaClass()
				{
			FInstanceTypeHandle = typeof(TPropertyFixup).TypeHandle;
				}
			static MetaClass()
				{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropertyFixup).TypeHandle);
				}
			/// <summary>
			/// Factory that builds a fixup through the metaclass, passing every argument through
			/// unchanged.
			/// </summary>
			public virtual System.Object __n44d8890f883820620ec58307(System.MarshalByRefObject Instance, System.ComponentModel.Component InstanceRoot, System.Reflection.MemberInfo PropInfo, [System.Runtime.InteropServices.In] System.String RootName, [System.Runtime.InteropServices.In] System.String Name)
 				{
				System.Object Result;
				Result = (System.Object)new TPropertyFixup(Instance,InstanceRoot,PropInfo,RootName,Name); 
				return Result;
				}
 			}
		/// <summary>
		/// Object whose property receives the reference.
		/// </summary>
		public System.MarshalByRefObject FInstance = null;
		public System.ComponentModel.Component FInstanceRoot = null;
		/// <summary>
		/// Property to be set on FInstance.
		/// </summary>
		public System.Reflection.MemberInfo FPropInfo = null;
		/// <summary>
		/// Root name, which MakeGlobalReference can replace with the part before the first dot.
		/// </summary>
		public System.String FRootName = null;
		public System.String FName = null;
		/// <summary>
		/// Stores the arguments as given and checks none of them, null included.
		/// </summary>
		public TPropertyFixup(System.MarshalByRefObject Instance, System.ComponentModel.Component InstanceRoot, System.Reflection.MemberInfo PropInfo, [System.Runtime.InteropServices.In] System.String RootName, [System.Runtime.InteropServices.In] System.String Name) 
			{
			FInstance = Instance;
			FInstanceRoot = InstanceRoot;
			FPropInfo = PropInfo;
			FRootName = RootName;
			FName = Name;
			}
		/// <summary>
		/// Splits a dotted name into root and member. Returns true only when FName contains a dot,
		/// and only then changes FRootName and FName.
		/// </summary>
		public bool MakeGlobalReference()
			{
			bool Result;
			int p;
			Result = false; 
			// p is a 1-based position to match the 1-based start arguments below, so FName[p - 1]
			// is the character at position p.
			p = 1;
			// Stops at the first dot, or at Length + 1 when there is none. A null FName counts as
			// length 0, so the loop never indexes it. Example: in "Form1.Button1" the dot is at p
			// = 6.
			while (((p <= (FName?.Length ?? 0)) && (FName[p -1] != '.'))) 
				{p += 1;}
			// p within the length means a dot was found. With no dot, the method returns false and
			// both names keep their values.
			if (p <= (FName?.Length ?? 0)) 
				{
				// Root is positions 1 to p - 1. In the example that is the 5 characters "Form1". A
				// leading dot gives a count of 0.
				FRootName = Elrevia.Delphi.Units.System.baw(FName,1,p - 1);
				// Starting at p + 1 skips the dot itself. The count is int.MaxValue, so the name
				// runs from there on: "Button1" in the example. Only the first dot splits, so
				// "A.B.C" gives root "A" and name "B.C".
				FName = Elrevia.Delphi.Units.System.baw(FName,p + 1,2147483647);
				Result = true;
				}
			return Result;
			}
		/// <summary>
		/// Virtual so other fixup kinds can store the reference differently. This version sets it
		/// as an object property on FInstance.
		/// </summary>
		public virtual void ResolveReference(System.Object Reference)
			{
			Elrevia.Vcl.Units.TypInfo.SetObjectProp(FInstance,FPropInfo,Reference,true);
			}
		public void  Free() {Elrevia.Delphi.TObjectHelper.Free((System.Object)this);}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))]
		public Elrevia.Delphi.h ClassType() 
			{return Elrevia.Delphi.TObjectHelper.ClassType(this);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.String ClassName(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassName(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] System.String Name)
				{return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))]
		public static Elrevia.Delphi.h ClassParent(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Type ClassInfo(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.h AClass)
				{return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] System.String AName)
				{return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
				{return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);}
				public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
		{return Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);}
		public void  Dispatch(ref System.Object Message) 
{Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);}
 		static TPropertyFixup()
			{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Extra members on MemberInfo so that properties and events can be asked for their type
	/// information.
	/// </summary>
	[Elrevia.Delphi.TClassHelper(typeof(System.Reflection.MemberInfo))]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	[System.CLSCompliantAttribute(false)]
 	public class TPropInfoHelper : Elrevia.Delphi.TClassHelperBase
		{
		/// <summary>
		/// Properties report their declared type and events their handler type. Any other member is
		/// rejected by PropertyNotRightType.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static System.Type TypeInfo(System.Reflection.MemberInfo Self)
			{
			System.Type Result;
			if (Self is System.Reflection.PropertyInfo) 
				{
				Result = ((System.Reflection.PropertyInfo)Self).PropertyType;
				}
			else if (Self is System.Reflection.EventInfo) 
				{
				Result = ((System.Reflection.EventInfo)Self).EventHandlerType;
				}
			else 
				{
				Elrevia.Vcl.Units.TypInfo.PropertyNotRightType(Self.Name);
				// Reached only if PropertyNotRightType returns. The null is then passed on to
				// FindUniqueType.
				Result = null;
				}
			// Every result goes through FindUniqueType together with the member, so the type
			// reported can differ from the plain reflection type.
			Result = Elrevia.Vcl.Units.TypInfo.FindUniqueType(Result,Self);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static Elrevia.Vcl.TTypeKind TypeKind(System.Reflection.MemberInfo Self)
			{
			Elrevia.Vcl.TTypeKind Result = Elrevia.Vcl.TTypeInfoHelper.TypeKind(TypeInfo(Self));
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static TTypeData TypeData(System.Reflection.MemberInfo Self)
			{
			Elrevia.Vcl.TTypeData Result = Elrevia.Vcl.TTypeInfoHelper.TypeData(TypeInfo(Self));
			return Result;
			}
		/// <summary>
		/// Same as TypeInfo. Both names are kept for callers that use either one.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static System.Type PropType(System.Reflection.MemberInfo Self)
			{
			System.Type Result;
			Result = TypeInfo(Self); 
			return Result;
			}
		/// <summary>
		/// Getters act on the wrapped FInstance. A wrapped object that is not a MemberInfo arrives
		/// as null.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public System.Type GetPropType()
			{
			System.Type Result = null;
			Result = PropType(FInstance as System.Reflection.MemberInfo);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public TTypeData GetTypeData()
			{
			TTypeData Result = null;
			Result = TypeData(FInstance as System.Reflection.MemberInfo);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeKind GetTypeKind()
			{
			Elrevia.Vcl.TTypeKind Result = default(Elrevia.Vcl.TTypeKind);
			Result = TypeKind(FInstance as System.Reflection.MemberInfo);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public System.Type GetTypeInfo()
			{
			System.Type Result = null;
			Result = TypeInfo(FInstance as System.Reflection.MemberInfo);
			return Result;
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Error raised when a property value cannot be converted. It adds no members, so it is caught
	/// as EPropertyError too.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	public class EPropertyConvertError : Elrevia.Vcl.EPropertyError
		{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public new class  MetaClass  : Elrevia.Vcl.EPropertyError.MetaClass 
			{
			public static new MetaClass Instance = new MetaClass();
			public MetaClass()
				{
			FInstanceTypeHandle = typeof(EPropertyConvertError).TypeHandle;
			// Records EPropertyError as the parent so class-parent queries go up the error
			// hierarchy.
			FClassParent = Elrevia.Vcl.EPropertyError.MetaClass.Instance;
				}
			static MetaClass()
				{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EPropertyConvertError).TypeHandle);
				}
			/// <summary>
			/// These overrides make the parent's factory methods build this type instead.
			/// </summary>
			public override System.Object __n44d8890f883820620ec58307()
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyConvertError(); 
				return Result;
				}
			public override System.Object __n44d8890f883820620ec58307(System.String message)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyConvertError(message); 
				return Result;
				}
			public override System.Object __n44d8890f883820620ec58307(System.String message, System.Exception innerException)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyConvertError(message,innerException); 
				return Result;
				}
			}
		static EPropertyConvertError()
			{
			// Runs the TypInfo unit's static setup before the error type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			}
		public EPropertyConvertError() : base() {}
		public EPropertyConvertError(string message) : base(message) {}
		public EPropertyConvertError(string message, System.Exception innerException) : base(message, innerException) {}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	public class EPropertyError : System.Exception
		{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.h 
			{
			public static MetaClass Instance = new MetaClass();
			public MetaClass()
				{
			FInstanceTypeHandle = typeof(EPropertyError).TypeHandle;
				}
			static MetaClass()
				{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EPropertyError).TypeHandle);
				}
			public virtual System.Object __n44d8890f883820620ec58307()
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyError(); 
				return Result;
				}
			public virtual System.Object __n44d8890f883820620ec58307(System.String message)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyError(message); 
				return Result;
				}
			public virtual System.Object __n44d8890f883820620ec58307(System.String message, System.Exception innerException)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyError(message,innerException); 
				return Result;
				}
			}
		/// <summary>
		/// Builds, but does not throw, an error of the class Self stands for with a formatted
		/// message.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Exception CreateFmt(MetaClass Self, [System.Runtime.InteropServices.In] System.String Msg, [System.Runtime.InteropServices.In] params System.Object[] Args)
			{return ExceptionHelper.CreateFmt(Self,Msg,Args);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Exception CreateHelp(MetaClass Self, [System.Runtime.InteropServices.In] System.String Msg, int AHelpContext)
			{return ExceptionHelper.CreateHelp(Self,Msg,AHelpContext);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Exception CreateFmtHelp(MetaClass Self, [System.Runtime.InteropServices.In] System.String Msg, [System.Runtime.InteropServices.In] System.Object[] Args, int AHelpContext)
			{return ExceptionHelper.CreateFmtHelp(Self,Msg,Args,AHelpContext);}
		public void  Free() {Elrevia.Delphi.TObjectHelper.Free((System.Object)this);}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))]
		public Elrevia.Delphi.h ClassType() 
			{return Elrevia.Delphi.TObjectHelper.ClassType(this);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.String ClassName(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassName(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] System.String Name)
				{return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.h))]
		public static Elrevia.Delphi.h ClassParent(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Type ClassInfo(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.h AClass)
				{return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] System.String AName)
				{return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkClassFunction)]
		public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
				{return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);}
				public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
		{return Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);}
		public void  Dispatch(ref System.Object Message) 
{Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);}
 		static EPropertyError()
			{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			}
		public EPropertyError() : base() {}
		public EPropertyError(string message) : base(message) {}
		public EPropertyError(string message, System.Exception innerException) : base(message, innerException) {}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Extra members on System.Type giving names, kinds and cached type data.
	/// </summary>
	[System.CLSCompliantAttribute(false)]
	[Elrevia.Delphi.TClassHelper(typeof(System.Type))]
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
 	public class TTypeInfoHelper : Elrevia.Delphi.TClassHelperBase
		{
		/// <summary>
		/// The name comes from TypeToName and need not match Type.Name.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static System.String DelphiTypeName(System.Type Self)
			{
			System.String Result;
			Result = Elrevia.Vcl.Units.TypInfo.TypeToName(Self); 
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static Elrevia.Vcl.TTypeKind TypeKind(System.Type Self)
			{
			Elrevia.Vcl.TTypeKind Result = Elrevia.Vcl.Units.TypInfo.KindOf(Self);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static Elrevia.Vcl.TTypeData TypeData(System.Type Self)
			{
			Elrevia.Vcl.TTypeData Result = null;
			// The cache is keyed by the Type object. A miss reads as null through the as-cast.
			Result = Elrevia.Vcl.Units.TypInfo.TypeDataCache[(System.Object)Self] as Elrevia.Vcl.TTypeData; 
			if (Result == null) 
				{
				// Nothing locks the cache here, so two threads that miss together can each build
				// and store an entry, and the last store wins.
				Result = new Elrevia.Vcl.TTypeData(Self);
				Elrevia.Vcl.Units.TypInfo.TypeDataCache[(System.Object)Self] = (System.Object)Result; 
				}
			return Result;
			}
		/// <summary>
		/// Same as TypeKind. Both names are kept for callers that use either one.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkFunction)]
		public static Elrevia.Vcl.TTypeKind Kind(System.Type Self)
			{
			Elrevia.Vcl.TTypeKind Result;
			Result = TypeKind(Self); 
			return Result;
			}
		/// <summary>
		/// Getters act on the wrapped FInstance. A wrapped object that is not a Type arrives as
		/// null.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeKind GetKind()
			{
			Elrevia.Vcl.TTypeKind Result = default(Elrevia.Vcl.TTypeKind);
			Result = Kind(FInstance as System.Type);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeData GetTypeData()
			{
			Elrevia.Vcl.TTypeData Result = null;
			Result = TypeData(FInstance as System.Type);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeKind GetTypeKind()
			{
			Elrevia.Vcl.TTypeKind Result = default(Elrevia.Vcl.TTypeKind);
			Result = TypeKind(FInstance as System.Type);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(TMethodKind.mkPropertyGetter)]
		public string GetDelphiTypeName()
			{
			string Result = null;
			Result = DelphiTypeName(FInstance as System.Type);
			return Result;
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Delphi
{
	
	/// <summary>
	/// Byte-based string value. Data is shared, not copied, by the byte[] constructor and
	/// conversions, so changing the array changes every value that holds it.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct AnsiString : System.IFormattable, System.IComparable, System.IConvertible
		{
		public byte[] Data;
		public AnsiString(byte[] AData) {Data = AData;}
		public override string ToString()
			{
			string Result;
			Result = (string)(Elrevia.Delphi.Units.System.bbh(Data)); 
			return Result;
			}
		[System.Runtime.CompilerServices.IndexerName("Chars")]
		public Elrevia.Delphi.AnsiChar this[int At] { get {
			Elrevia.Delphi.AnsiChar Result = default(Elrevia.Delphi.AnsiChar);
			Result = (Elrevia.Delphi.AnsiChar)Data[At - 1]; 
			return Result;} set {
			// Data is passed by ref so the call can swap in a new array. Other values that held
			// the old array then keep the old bytes.
			Elrevia.Delphi.Units.System.bay(ref Data,At,value);} }
		public int Length() 
			{
			int Result = 0;
			Result = (int)(Elrevia.Delphi.Units.System.bak(Data)); 
			return Result;
			}
		public static Elrevia.Delphi.AnsiString operator + ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			// The result gets a new array from the call, so neither operand's Data is written
			// here.
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.bau(Left.Data,Right.Data));
			return Result;
			}
		public static bool operator == ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			// All six comparisons use the sign of the same compare result. The casts go through
			// the byte[] conversion below, which hands over Data.
			Result = (bool)(Elrevia.Delphi.Units.System.baq((byte[])Left,(byte[])Right) == 0);
			return Result;
			}
		public static bool operator != ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.baq((byte[])Left,(byte[])Right) != 0);
			return Result;
			}
		public static bool operator < ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.baq((byte[])Left,(byte[])Right) < 0);
			return Result;
			}
		public static bool operator <= ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.baq((byte[])Left,(byte[])Right) <= 0);
			return Result;
			}
		public static bool operator > ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.baq((byte[])Left,(byte[])Right) > 0);
			return Result;
			}
		public static bool operator >= ([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Left, [System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Right) 
			{
			bool Result = false;
			Result = (bool)(Elrevia.Delphi.Units.System.baq((byte[])Left,(byte[])Right) >= 0);
			return Result;
			}
		/// <summary>
		/// Conversion from text into bytes happens here.
		/// </summary>
		public static implicit operator Elrevia.Delphi.AnsiString(string Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.bbg(Value));
			return Result;}
				public static implicit operator Elrevia.Delphi.AnsiString(char Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.bbd(Value));
			return Result;}
				public static implicit operator Elrevia.Delphi.AnsiString(Elrevia.Delphi.AnsiChar Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Elrevia.Delphi.Units.System.bbb(Value));
			return Result;}
				/// <summary>
				/// Wraps the array itself, null included. No copy is made.
				/// </summary>
				public static implicit operator Elrevia.Delphi.AnsiString(byte[] Value)
			{
			Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
			Result.Data = (byte[])(Value);
			return Result;}
				public static implicit operator string(Elrevia.Delphi.AnsiString Value)
			{
			string Result = null;
			Result = (string)(Elrevia.Delphi.Units.System.bbh(Value.Data));
			return Result;}
				/// <summary>
				/// Returns the internal array itself, so a caller can change this value's content
				/// through it.
				/// </summary>
				public static implicit operator byte[](Elrevia.Delphi.AnsiString Value)
			{
			byte[] Result = null;
			Result = (byte[])(Value.Data);
			return Result;}
		/// <summary>
		/// With a null format this is the plain text. Otherwise the text is passed to string.Format
		/// as argument {0}. Example: format "[{0}]" with text "ab" gives "[ab]".
		/// </summary>
		public string ToString(string AFormat, System.IFormatProvider AProvider)
			{
			string Result;
			Result = ToString(); 
			if (AFormat != null) 
				{
				Result = string.Format(AProvider, AFormat, Result);
				}
			return Result;
			}
		/// <summary>
		/// Only another AnsiString can be compared. Anything else, null included, goes to
		/// InvalidCastError.
		/// </summary>
		public int CompareTo(object AValue)
			{
			int Result;
			if (AValue is Elrevia.Delphi.AnsiString) 
				{
				Result = (int)(Elrevia.Delphi.Units.System.baq(Data,((Elrevia.Delphi.AnsiString)AValue).Data)); 
				}
			else 
				{
				Elrevia.Delphi.Units.System.InvalidCastError(Elrevia.Delphi.Units.System.azn(typeof(Elrevia.Delphi.Units.System),"Elrevia.Delphi.System:SInvalidCastString"));
				// Reached only if InvalidCastError returns.
				Result = 0;
				}
			return Result;
			}
		/// <summary>
		/// Reports Object so that Convert does not treat the value as a built-in string type.
		/// </summary>
		public System.TypeCode GetTypeCode()
			{
			System.TypeCode Result = default(System.TypeCode);
			Result = System.TypeCode.Object; 
			return Result;
			}
		/// <summary>
		/// Every numeric, date and boolean conversion parses the text from ToString(AProvider) with
		/// Convert's default culture. Text that does not parse, or a number out of range, throws
		/// from Convert.
		/// </summary>
		public short ToInt16(System.IFormatProvider AProvider)
			{
			short Result;
			Result = System.Convert.ToInt16(ToString(AProvider)); 
			return Result;
			}
		public int ToInt32(System.IFormatProvider AProvider)
			{
			int Result;
			Result = System.Convert.ToInt32(ToString(AProvider)); 
			return Result;
			}
		public float ToSingle(System.IFormatProvider AProvider)
			{
			float Result;
			Result = System.Convert.ToSingle(ToString(AProvider)); 
			return Result;
			}
		public double ToDouble(System.IFormatProvider AProvider)
			{
			double Result;
			Result = System.Convert.ToDouble(ToString(AProvider)); 
			return Result;
			}
		public System.DateTime ToDateTime(System.IFormatProvider AProvider)
			{
			System.DateTime Result;
			Result = System.Convert.ToDateTime(ToString(AProvider)); 
			return Result;
			}
		public bool ToBoolean(System.IFormatProvider AProvider)
			{
			bool Result;
			Result = System.Convert.ToBoolean(ToString(AProvider)); 
			return Result;
			}
		public decimal ToDecimal(System.IFormatProvider AProvider)
			{
			decimal Result;
			Result = System.Convert.ToDecimal(ToString(AProvider)); 
			return Result;
			}
		public sbyte ToSByte(System.IFormatProvider AProvider)
			{
			sbyte Result;
			Result = System.Convert.ToSByte(ToString(AProvider)); 
			return Result;
			}
		public byte ToByte(System.IFormatProvider AProvider)
			{
			byte Result;
			Result = System.Convert.ToByte(ToString(AProvider)); 
			return Result;
			}
		public ushort ToUInt16(System.IFormatProvider AProvider)
			{
			ushort Result;
			Result = System.Convert.ToUInt16(ToString(AProvider)); 
			return Result;
			}
		public uint ToUInt32(System.IFormatProvider AProvider)
			{
			uint Result;
			Result = System.Convert.ToUInt32(ToString(AProvider)); 
			return Result;
			}
		public long ToInt64(System.IFormatProvider AProvider)
			{
			long Result;
			Result = System.Convert.ToInt64(ToString(AProvider)); 
			return Result;
			}
		public ulong ToUInt64(System.IFormatProvider AProvider)
			{
			ulong Result;
			Result = System.Convert.ToUInt64(ToString(AProvider)); 
			return Result;
			}
		/// <summary>
		/// string.ToString(IFormatProvider) returns the same text, so the provider has no effect
		/// here.
		/// </summary>
		public string ToString(System.IFormatProvider AProvider)
			{
			string Result;
			Result = (string)(this.ToString().ToString(AProvider)); 
			return Result;
			}
		public char ToChar(System.IFormatProvider AProvider)
			{
			char Result;
			Result = System.Convert.ToChar(ToString(AProvider)); 
			return Result;
			}
		public object ToType(System.Type AType, System.IFormatProvider AProvider)
			{
			object Result;
			// Hands the text to ChangeType, so the rules are the same as converting a plain string
			// to AType.
			Result = (object)(System.Convert.ChangeType((object)ToString(AProvider), AType, AProvider)); 
			return Result;
			}
		static AnsiString()
			{
			// Runs the System unit's static setup before this struct's members are used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Delphi


namespace Elrevia.Delphi
{
	
	/// <summary>
	/// Byte-based short string value. Both conversions share the array, with no copy.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct ShortString : System.IFormattable
		{
		public byte[] Data;
		public ShortString(byte[] Value) {Data = Value;}
		/// <summary>
		/// Null is kept as null. The bytes are not checked here.
		/// </summary>
		public static implicit operator Elrevia.Delphi.ShortString(byte[] Value)
			{
			Elrevia.Delphi.ShortString Result = default(Elrevia.Delphi.ShortString);
			Elrevia.Delphi.ShortString LValue;
			LValue.Data = Value;
			Result = LValue;
			return Result;}
				public static implicit operator byte[](Elrevia.Delphi.ShortString Value)
			{
			byte[] Result = null;
			Result = (byte[])(Value.Data);
			return Result;}
		public override string ToString()
			{
			string Result;
			Result = (string)(Elrevia.Delphi.Units.System.bbf(Data)); 
			return Result;
			}
		/// <summary>
		/// Formatting is done entirely by the call, with both the format and the provider passed
		/// through.
		/// </summary>
		public string ToString(string AFormat, System.IFormatProvider AProvider)
			{
			string Result;
			Result = (string)(Elrevia.Delphi.Units.System.bbk(Data,AFormat,AProvider)); 
			return Result;
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Delphi


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Alias whose runtime type is object. Values of this alias are plain objects.
	/// </summary>
	[Elrevia.Delphi.TAlias(typeof(System.Object))]
 	public class OleVariant : Elrevia.Delphi.TUniqueTypeModifier
		{
		public static System.Type GetImplType() 
			{
			System.Type Result;
			Result = typeof(System.Object); 
			return Result;
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Delphi
{
	/// <summary>
	/// Marks a struct with the fixed size of its short string. Size is a byte, so only 0 to 255 can
	/// be stated.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Struct)]
	[Elrevia.Delphi.TUnitName("Elrevia.Delphi.System")]
	public class TShortStringAttribute : System.Attribute
		{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.h 
			{
			public static MetaClass Instance = new MetaClass();
			public MetaClass()
				{
			FInstanceTypeHandle = typeof(TShortStringAttribute).TypeHandle;
				}
			static MetaClass()
				{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TShortStringAttribute).TypeHandle);
				}
			/// <summary>
			/// Factory that builds the attribute through the metaclass with the given size.
			/// </summary>
			public virtual System.Object __n44d8890f883820620ec58307(byte Size)
 				{
				System.Object Result;
				Result = (System.Object)new TShortStringAttribute(Size); 
				return Result;
				}
 			}
		private byte FSize;
		public TShortStringAttribute(byte Size) 
			{
			FSize = Size;
			}
		/// <summary>
		/// Hidden from designers. It is read-only and set only by the constructor.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public byte Size { get { byte result; 
			{
			result = FSize;
			return result;
			}} }
		static TShortStringAttribute()
			{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Delphi
