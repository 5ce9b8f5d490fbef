/*
 * Holds the resource keys for runtime-library messages as string constants, each marked with the
 * same attribute, plus a static constructor that forces the System unit's type initializer to run
 * before this unit's InitializeUnit. Because the keys are compile-time constants, code that reads
 * them gets the values built in and does not trigger that constructor; only touching a
 * non-constant member such as InitializeUnit does.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units ;
	
	/// <summary>
	/// Sealed, with only constants and static members, so it is never used through an instance and
	/// has no instance state.
	/// </summary>
	public  sealed class RTLConsts
	{
		#region Constants sections
		/// <summary>
		/// Every key uses the form "Elrevia.Vcl.RTLConsts:" followed by the constant's own name.
		/// Renaming a constant without changing its key, or the other way round, breaks the link
		/// between the name and its resource entry.
		/// </summary>
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SAncestorNotFound =
			  "Elrevia.Vcl.RTLConsts:SAncestorNotFound";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SAssignError =
			  "Elrevia.Vcl.RTLConsts:SAssignError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SBitsIndexError =
			  "Elrevia.Vcl.RTLConsts:SBitsIndexError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SCheckSynchronizeError =
			  "Elrevia.Vcl.RTLConsts:SCheckSynchronizeError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SClassNotFound =
			  "Elrevia.Vcl.RTLConsts:SClassNotFound";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SDuplicateClass =
			  "Elrevia.Vcl.RTLConsts:SDuplicateClass";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SDuplicateItem =
			  "Elrevia.Vcl.RTLConsts:SDuplicateItem";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SDuplicateName =
			  "Elrevia.Vcl.RTLConsts:SDuplicateName";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SDuplicateString =
			  "Elrevia.Vcl.RTLConsts:SDuplicateString";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidImage =
			  "Elrevia.Vcl.RTLConsts:SInvalidImage";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidName =
			  "Elrevia.Vcl.RTLConsts:SInvalidName";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidProperty =
			  "Elrevia.Vcl.RTLConsts:SInvalidProperty";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidPropertyPath =
			  "Elrevia.Vcl.RTLConsts:SInvalidPropertyPath";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidPropertyType =
			  "Elrevia.Vcl.RTLConsts:SInvalidPropertyType";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidPropertyValue =
			  "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidMethodPropertyDelegate =
			  "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyDelegate";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidMethodPropertyAccessor =
			  "Elrevia.Vcl.RTLConsts:SInvalidMethodPropertyAccessor";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SListCapacityError =
			  "Elrevia.Vcl.RTLConsts:SListCapacityError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SListCountError =
			  "Elrevia.Vcl.RTLConsts:SListCountError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SListIndexError =
			  "Elrevia.Vcl.RTLConsts:SListIndexError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SPropertyException =
			  "Elrevia.Vcl.RTLConsts:SPropertyException";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SReadError =
			  "Elrevia.Vcl.RTLConsts:SReadError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SReadOnlyProperty =
			  "Elrevia.Vcl.RTLConsts:SReadOnlyProperty";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SResNotFound =
			  "Elrevia.Vcl.RTLConsts:SResNotFound";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SSortedListError =
			  "Elrevia.Vcl.RTLConsts:SSortedListError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SUnknownGroup =
			  "Elrevia.Vcl.RTLConsts:SUnknownGroup";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SUnknownProperty =
			  "Elrevia.Vcl.RTLConsts:SUnknownProperty";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SWriteError =
			  "Elrevia.Vcl.RTLConsts:SWriteError";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SUnknownEnumName =
			  "Elrevia.Vcl.RTLConsts:SUnknownEnumName";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SUnknownEnumValue =
			  "Elrevia.Vcl.RTLConsts:SUnknownEnumValue";
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SInvalidTypeInfoType =
			  "Elrevia.Vcl.RTLConsts:SInvalidTypeInfoType";
		/// <summary>
		/// A new constant needs the attribute and a key whose suffix matches its name; a mismatched
		/// key still compiles, so only this pattern keeps name and key aligned.
		/// </summary>
		[Elrevia.Delphi.TResourceKeyString]
		public const  string SNoConstructorFound =
			  "Elrevia.Vcl.RTLConsts:SNoConstructorFound";
		#endregion
		
		#region Constructor
		/// <summary>
		/// RunClassConstructor runs the System unit's static constructor now if it has not yet run,
		/// and does nothing if it has, so that unit is ready before InitializeUnit is called.
		/// </summary>
		static RTLConsts()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			InitializeUnit();
		}
		#endregion
		
		#region Defined methods
		/// <summary>
		/// Empty. An outside call first triggers the static constructor, which calls this once, and
		/// then the call itself runs it again, so any code added here must tolerate running twice.
		/// </summary>
		public static  void  InitializeUnit()
		{
		}
		#endregion
	}
}
