/*
 * Supports class-registry lookup, deferred object-property assignment, reflection helpers and
 * property-error exceptions. TClassFinder collects, under the RegGroups lock, the registration
 * groups that contain a given class, and optionally every active group; it then searches those
 * groups in order for a class by name or lists their classes. TPropertyFixup records an instance,
 * a property and a target name, can split a dotted name into root and member parts, and later
 * writes the resolved object into the property. TPropInfoHelper maps a property or event to its
 * type and passes kind and data lookups to TTypeInfoHelper, which caches one TTypeData per Type in
 * a shared table. Each class's nested MetaClass exposes a singleton whose Create builds instances,
 * and static constructors first run the class constructor of the unit class the type depends on.
 */
namespace Elrevia.Vcl
{
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Classes")]
 	public class TClassFinder
		{
		/// <summary>
		/// Groups gathered by the constructor, in the order they were added; GetClass and
		/// GetClasses walk them in this order, so earlier groups take precedence.
		/// </summary>
		internal TList FGroups = null;
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.ClassReference 
			{
			public static MetaClass Instance = new MetaClass();
			public MetaClass()
				{
			FInstanceTypeHandle = typeof(TClassFinder).TypeHandle;
				}
			/// <summary>
			/// Runs TClassFinder's static constructor before the metaclass is used, so the unit
			/// initialisation that constructor triggers has already happened.
			/// </summary>
			static MetaClass()
				{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClassFinder).TypeHandle);
				}
			public virtual System.Object Create([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass = null, bool AIncludeActiveGroups = false)
 				{
				System.Object Result;
				Result = (System.Object)new TClassFinder(AClass,AIncludeActiveGroups); 
				return Result;
				}
 			}
		/// <summary>
		/// Both scans run while the registry lock is held, so the group list cannot change between
		/// them; the finally block releases the lock even if a group check throws.
		/// </summary>
		public TClassFinder([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass = null, bool AIncludeActiveGroups = false) 
			{
			FGroups = new TList();
			Elrevia.Vcl.Units.Classes.RegGroups.Lock();
			try
				{
				// A null class means the registry's current ActiveClass, so a finder built with no
				// arguments searches the groups that hold the active class.
				if (AClass == null) 
					AClass = Elrevia.Vcl.Units.Classes.RegGroups.ActiveClass;
				{
				int i = 0;
				TGroupList LGroup;
				// The loop bound is read once before iterating; the inclusive upper bound Count -
				// 1 gives zero iterations when the registry has no groups.
				int _for_to_ = Elrevia.Vcl.Units.Classes.RegGroups.FGroups.Count - 1;
				for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
					{
					LGroup = Elrevia.Vcl.Units.Classes.RegGroups.FGroups[_for_index_] as TGroupList;
					if (LGroup.InGroup(AClass)) 
						FGroups.Add((System.Object)LGroup);
					}
				}
				// This second pass appends every active group after the matching ones. A group
				// that both contains AClass and is active is added twice.
				if (AIncludeActiveGroups) 
					{
					int i = 0;
					TGroupList LGroup;
					int _for_to_ = Elrevia.Vcl.Units.Classes.RegGroups.FGroups.Count - 1;
					for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
						{
						LGroup = Elrevia.Vcl.Units.Classes.RegGroups.FGroups[_for_index_] as TGroupList;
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
		/// Queries each collected group in FGroups order and returns the first non-null class. It
		/// returns null when FGroups is empty or no group knows the name.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference GetClass([System.Runtime.InteropServices.In] string AClassName)
			{
			Elrevia.Delphi.ClassReference Result;
			Result = null;
			// The registry lock is held during every group lookup and released in the finally
			// block on both the early return and the fall-through path.
			Elrevia.Vcl.Units.Classes.RegGroups.Lock();
			try
				{
				int i = 0;
				int _for_to_ = FGroups.Count - 1;
				for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
					{
					TGroupList LGroup = FGroups[_for_index_] as TGroupList;
					Result = LGroup.GetClass(AClassName); 
					if (Result != null) 
						{
						// Clears Elrevia.Delphi.Units.System.ExceptObject before the early return
						// that hands back the match.
						Elrevia.Delphi.Units.System.ExceptObject = null;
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
		/// Passes Proc to each collected group's GetClasses in FGroups order. Proc therefore runs
		/// while the RegGroups lock is held, and a group that was added twice reports its classes
		/// twice.
		/// </summary>
		public void GetClasses(TGetClass Proc)
			{
			Elrevia.Vcl.Units.Classes.RegGroups.Lock();
			try
				{
				int i = 0;
				int _for_to_ = FGroups.Count - 1;
				for (int _for_index_ = i; _for_index_ <= _for_to_; _for_index_++)
					{
					TGroupList LGroup = FGroups[_for_index_] as TGroupList;
					LGroup.GetClasses(Proc); 
					}
				}
			finally
				{
				Elrevia.Vcl.Units.Classes.RegGroups.Unlock();
				}
			}
		/// <summary>
		/// Free, ClassType, FieldAddress, Dispatch and the static class-level members below forward
		/// to TObjectHelper, passing either this instance or the MetaClass as Self.
		/// </summary>
		public void  Free() {Elrevia.Delphi.TObjectHelper.Free((System.Object)this);}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() 
			{return Elrevia.Delphi.TObjectHelper.ClassType(this);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.String ClassName(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassName(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] System.String Name)
				{return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Type ClassInfo(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
				{return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] System.String AName)
				{return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
				{return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);}
				public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
		{return Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);}
		public void  Dispatch(ref System.Object Message) 
{Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);}
 		/// <summary>
 		/// Runs the class constructor of Elrevia.Vcl.Units.Classes, where RegGroups lives, before
 		/// any TClassFinder member runs.
 		/// </summary>
 		static TClassFinder()
			{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Records a pending assignment of an object reference to one property of one instance,
	/// identified by a root name and a member name, until ResolveReference is called.
	/// </summary>
	internal class TPropertyFixup 
		{
		/// <summary>
		/// Class reference for TPropertyFixup; its Create takes the same five values as the
		/// constructor and returns the new fixup as an object.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.ClassReference 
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
			public virtual System.Object Create(System.MarshalByRefObject Instance, System.ComponentModel.Component InstanceRoot, System.Reflection.MemberInfo PropInfo, [System.Runtime.InteropServices.In] System.String RootName, [System.Runtime.InteropServices.In] System.String Name)
 				{
				System.Object Result;
				Result = (System.Object)new TPropertyFixup(Instance,InstanceRoot,PropInfo,RootName,Name); 
				return Result;
				}
 			}
		/// <summary>
		/// Object whose property receives the reference when ResolveReference runs.
		/// </summary>
		public System.MarshalByRefObject FInstance = null;
		/// <summary>
		/// Component the instance belongs to; the constructor stores it, and the methods shown do
		/// not read it.
		/// </summary>
		public System.ComponentModel.Component FInstanceRoot = null;
		/// <summary>
		/// Member describing the property to set; ResolveReference passes it to SetObjectProp.
		/// </summary>
		public System.Reflection.MemberInfo FPropInfo = null;
		/// <summary>
		/// Root part of the reference; MakeGlobalReference overwrites it with the text before the
		/// first dot of FName.
		/// </summary>
		public System.String FRootName = null;
		/// <summary>
		/// Name of the referenced object; MakeGlobalReference may shorten it to the part after the
		/// first dot.
		/// </summary>
		public System.String FName = null;
		public TPropertyFixup(System.MarshalByRefObject Instance, System.ComponentModel.Component InstanceRoot, System.Reflection.MemberInfo PropInfo, [System.Runtime.InteropServices.In] System.String RootName, [System.Runtime.InteropServices.In] System.String Name) 
			{
			FInstance = Instance;
			FInstanceRoot = InstanceRoot;
			FPropInfo = PropInfo;
			FRootName = RootName;
			FName = Name;
			}
		/// <summary>
		/// Splits FName at its first dot into FRootName and FName and returns true; with no dot it
		/// leaves both fields unchanged and returns false. Example: "Form2.Button1" puts the dot at
		/// p = 6, so FRootName becomes "Form2" and FName "Button1". "A.B.C" splits only at the
		/// first dot into "A" and "B.C".
		/// </summary>
		public bool MakeGlobalReference()
			{
			bool Result;
			int p;
			Result = false; 
			p = 1;
			// p is 1-based and FName[p - 1] converts it to a 0-based index; the length test runs
			// first and stops indexing at the end. A null FName counts as length 0, so the loop
			// never runs and the method returns false.
			while (((p <= (FName?.Length ?? 0)) && (FName[p -1] != '.'))) 
				{p += 1;}
			// p stops at Length + 1 when no dot was found, so this test fails. A leading dot
			// (".X") gives p = 1, an empty root name and FName "X".
			if (p <= (FName?.Length ?? 0)) 
				{
				FRootName = Elrevia.Delphi.Units.System.DynStringSetCopy(FName,1,p - 1);
				// The start p + 1 skips the dot itself, and the very large count takes the rest of
				// the string whatever its length.
				FName = Elrevia.Delphi.Units.System.DynStringSetCopy(FName,p + 1,2147483647);
				Result = true;
				}
			return Result;
			}
		/// <summary>
		/// Writes Reference into the FPropInfo property of FInstance through TypInfo.SetObjectProp;
		/// it is virtual, so subclasses can resolve a reference differently.
		/// </summary>
		public virtual void ResolveReference(System.Object Reference)
			{
			Elrevia.Vcl.Units.TypInfo.SetObjectProp(FInstance,FPropInfo,Reference,true);
			}
		public void  Free() {Elrevia.Delphi.TObjectHelper.Free((System.Object)this);}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() 
			{return Elrevia.Delphi.TObjectHelper.ClassType(this);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.String ClassName(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassName(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] System.String Name)
				{return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Type ClassInfo(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
				{return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] System.String AName)
				{return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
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
	/// Class helper over MemberInfo. The static functions take the member as Self, and the instance
	/// getters apply them to the helper's FInstance.
	/// </summary>
	[Elrevia.Delphi.TClassHelper(typeof(System.Reflection.MemberInfo))]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	[System.CLSCompliantAttribute(false)]
 	public class TPropInfoHelper : Elrevia.Delphi.TClassHelperBase
		{
		/// <summary>
		/// A property gives its PropertyType and an event its EventHandlerType. Any other member
		/// kind calls PropertyNotRightType with the member's name and continues with a null type.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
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
				Result = null;
				}
			// Every branch, including the null result from the fallback branch, passes through
			// FindUniqueType together with the member, so the caller receives that function's
			// result rather than the raw reflection type.
			Result = Elrevia.Vcl.Units.TypInfo.FindUniqueType(Result,Self);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
		public static Elrevia.Vcl.TTypeKind TypeKind(System.Reflection.MemberInfo Self)
			{
			// Resolves the member's type first, then asks TTypeInfoHelper for that type's kind.
			Elrevia.Vcl.TTypeKind Result = Elrevia.Vcl.TTypeInfoHelper.TypeKind(TypeInfo(Self));
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
		public static TTypeData TypeData(System.Reflection.MemberInfo Self)
			{
			// Goes through TTypeInfoHelper.TypeData, so it returns the cached TTypeData shared by
			// every member of the same resolved type.
			Elrevia.Vcl.TTypeData Result = Elrevia.Vcl.TTypeInfoHelper.TypeData(TypeInfo(Self));
			return Result;
			}
		/// <summary>
		/// Returns exactly what TypeInfo returns, including the FindUniqueType step.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
		public static System.Type PropType(System.Reflection.MemberInfo Self)
			{
			System.Type Result;
			Result = TypeInfo(Self); 
			return Result;
			}
		/// <summary>
		/// The getters below cast FInstance to MemberInfo and call the static function of the same
		/// name.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
		public System.Type GetPropType()
			{
			System.Type Result = null;
			Result = PropType(FInstance as System.Reflection.MemberInfo);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
		public TTypeData GetTypeData()
			{
			TTypeData Result = null;
			Result = TypeData(FInstance as System.Reflection.MemberInfo);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeKind GetTypeKind()
			{
			Elrevia.Vcl.TTypeKind Result = default(Elrevia.Vcl.TTypeKind);
			Result = TypeKind(FInstance as System.Reflection.MemberInfo);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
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
	/// Conversion-specific property error; catching EPropertyError also catches it because it
	/// derives from that class.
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
			// Links the parent class reference to EPropertyError's singleton, giving class-parent
			// queries a path from this class to its base.
			FClassParent = Elrevia.Vcl.EPropertyError.MetaClass.Instance;
				}
			static MetaClass()
				{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EPropertyConvertError).TypeHandle);
				}
			public override System.Object Create()
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyConvertError(); 
				return Result;
				}
			public override System.Object Create(System.String message)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyConvertError(message); 
				return Result;
				}
			public override System.Object Create(System.String message, System.Exception innerException)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyConvertError(message,innerException); 
				return Result;
				}
			}
		/// <summary>
		/// Runs the class constructor of Elrevia.Vcl.Units.TypInfo before this exception type is
		/// first used.
		/// </summary>
		static EPropertyConvertError()
			{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			}
		public EPropertyConvertError() : base() {}
		public EPropertyConvertError(string message) : base(message) {}
		public EPropertyConvertError(string message, System.Exception innerException) : base(message, innerException) {}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Base exception for property errors, derived directly from System.Exception.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	public class EPropertyError : System.Exception
		{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class  MetaClass  : Elrevia.Delphi.ClassReference 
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
			public virtual System.Object Create()
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyError(); 
				return Result;
				}
			public virtual System.Object Create(System.String message)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyError(message); 
				return Result;
				}
			public virtual System.Object Create(System.String message, System.Exception innerException)
 				{
				System.Object Result;
				Result = (System.Object)new EPropertyError(message,innerException); 
				return Result;
				}
			}
		/// <summary>
		/// CreateFmt, CreateHelp and CreateFmtHelp forward to ExceptionHelper and pass the
		/// metaclass Self along with the message, the arguments and the help context.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Exception CreateFmt(MetaClass Self, [System.Runtime.InteropServices.In] System.String Msg, [System.Runtime.InteropServices.In] params System.Object[] Args)
			{return ExceptionHelper.CreateFmt(Self,Msg,Args);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Exception CreateHelp(MetaClass Self, [System.Runtime.InteropServices.In] System.String Msg, int AHelpContext)
			{return ExceptionHelper.CreateHelp(Self,Msg,AHelpContext);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Exception CreateFmtHelp(MetaClass Self, [System.Runtime.InteropServices.In] System.String Msg, [System.Runtime.InteropServices.In] System.Object[] Args, int AHelpContext)
			{return ExceptionHelper.CreateFmtHelp(Self,Msg,Args,AHelpContext);}
		public void  Free() {Elrevia.Delphi.TObjectHelper.Free((System.Object)this);}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() 
			{return Elrevia.Delphi.TObjectHelper.ClassType(this);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.String ClassName(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassName(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] System.String Name)
				{return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self,Name);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Type ClassInfo(MetaClass Self)
				{return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
				{return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self,AClass);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] System.String AName)
				{return Elrevia.Delphi.TObjectHelper.MethodAddress(Self,AName);}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkClassProcedure)]
		public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
				{return Elrevia.Delphi.TObjectHelper.MethodName(Self,ACode);}
				public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
		{return Elrevia.Delphi.TObjectHelper.FieldAddress(this,AName);}
		public void  Dispatch(ref System.Object Message) 
{Elrevia.Delphi.TObjectHelper.Dispatch(this,ref Message);}
 		/// <summary>
 		/// Runs the class constructor of Elrevia.Vcl.Units.TypInfo before EPropertyError or any
 		/// subclass is first used.
 		/// </summary>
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
	/// Class helper over System.Type; the static functions take the type as Self, and the instance
	/// getters apply them to FInstance cast to Type.
	/// </summary>
	[System.CLSCompliantAttribute(false)]
	[Elrevia.Delphi.TClassHelper(typeof(System.Type))]
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
 	public class TTypeInfoHelper : Elrevia.Delphi.TClassHelperBase
		{
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
		public static System.String DelphiTypeName(System.Type Self)
			{
			System.String Result;
			Result = Elrevia.Vcl.Units.TypInfo.TypeToName(Self); 
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
		public static Elrevia.Vcl.TTypeKind TypeKind(System.Type Self)
			{
			Elrevia.Vcl.TTypeKind Result = Elrevia.Vcl.Units.TypInfo.KindOf(Self);
			return Result;
			}
		/// <summary>
		/// Looks up the shared TypeDataCache keyed by the Type. An absent entry, or one that is not
		/// a TTypeData, reads as null, so a new TTypeData is built and stored. The first call for
		/// typeof(int) therefore builds and stores an instance, and later calls return that same
		/// object.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
		public static Elrevia.Vcl.TTypeData TypeData(System.Type Self)
			{
			Elrevia.Vcl.TTypeData Result = null;
			Result = Elrevia.Vcl.Units.TypInfo.TypeDataCache[(System.Object)Self] as Elrevia.Vcl.TTypeData; 
			if (Result == null) 
				{
				Result = new Elrevia.Vcl.TTypeData(Self);
				Elrevia.Vcl.Units.TypInfo.TypeDataCache[(System.Object)Self] = (System.Object)Result; 
				}
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkFunction)]
		public static Elrevia.Vcl.TTypeKind Kind(System.Type Self)
			{
			Elrevia.Vcl.TTypeKind Result;
			Result = TypeKind(Self); 
			return Result;
			}
		/// <summary>
		/// These getters cast FInstance to Type and return the matching static function's result.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeKind GetKind()
			{
			Elrevia.Vcl.TTypeKind Result = default(Elrevia.Vcl.TTypeKind);
			Result = Kind(FInstance as System.Type);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeData GetTypeData()
			{
			Elrevia.Vcl.TTypeData Result = null;
			Result = TypeData(FInstance as System.Type);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
		public Elrevia.Vcl.TTypeKind GetTypeKind()
			{
			Elrevia.Vcl.TTypeKind Result = default(Elrevia.Vcl.TTypeKind);
			Result = TypeKind(FInstance as System.Type);
			return Result;
			}
		[Elrevia.Delphi.TMethodAttribute(Elrevia.Delphi.TMethodKinds.mkPropertyGetter)]
		public string GetDelphiTypeName()
			{
			string Result = null;
			Result = DelphiTypeName(FInstance as System.Type);
			return Result;
			}
		} // end of type declaration
	
}  // end of namespace Elrevia.Vcl


namespace Elrevia.Vcl
{
	
	/// <summary>
	/// Marker type aliased to System.Object; GetImplType returns typeof(System.Object) as the type
	/// that stands behind it.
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
