/*
 * Holds the two window-procedure wrappers that a combo box creates for its edit and list child
 * windows, together with the class-reference and TObjectHelper pass-through members shared by
 * these control types.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.StdCtrls")]
	public class TComboChildren
	{
		/// <summary>
		/// Class reference for TComboChildren: one shared Instance records the type handle and
		/// builds new objects through Create.
		/// </summary>
		[System.CLSCompliantAttribute(false),System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TComboChildrenClass : Elrevia.Delphi.ClassReference
		{
			public static TComboChildren.TComboChildrenClass Instance;
			public TComboChildrenClass()
			{
				FInstanceTypeHandle = typeof(TComboChildren).TypeHandle;
			}
			/// <summary>
			/// Creates the shared Instance first, then forces TComboChildren's static constructor,
			/// which in turn initializes the StdCtrls unit type.
			/// </summary>
			static TComboChildrenClass() 
			{
				TComboChildren.TComboChildrenClass.Instance = new TComboChildren.TComboChildrenClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComboChildren).TypeHandle);
			}
			public virtual object Create()
			{
				object result = new TComboChildren();
				return result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}
		/// <summary>
		/// The class-level methods below take the class reference as Self and pass straight to
		/// TObjectHelper, as do the instance methods Free, ClassType, FieldAddress and Dispatch.
		/// </summary>
		[TMethodAttribute(4)]
		public static string ClassName(TComboChildren.TComboChildrenClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethodAttribute(4)]
		public static bool ClassNameIs(TComboChildren.TComboChildrenClass Self, [In]string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethodAttribute(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TComboChildren.TComboChildrenClass Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethodAttribute(4)]
		public static Type ClassInfo(TComboChildren.TComboChildrenClass Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethodAttribute(4)]
		public static bool InheritsFrom(TComboChildren.TComboChildrenClass Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(TComboChildren.TComboChildrenClass Self, [In]string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethodAttribute(4)]
		public static string MethodName(TComboChildren.TComboChildrenClass Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In]string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TComboChildren() 
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
		}
		public TComboChildren()
		{
		}
        /// <summary>
        /// Wrapper built in the TCustomCombo constructor around its EditWndProc;
        /// TCustomCombo.Dispose frees it and sets it to null.
        /// </summary>
        internal TFNWndProc FEditInstance;
        /// <summary>
        /// Same as FEditInstance, but wrapping ListWndProc.
        /// </summary>
        internal TFNWndProc FListInstance;
	}
}
