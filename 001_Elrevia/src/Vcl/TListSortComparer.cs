using System;
using System.Collections;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Lets ArrayList.Sort use a TListSortCompare delegate as an IComparer.
	/// </summary>
	internal class TListSortComparer : IComparer
	{
		// Class reference metaobject for TListSortComparer.
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			// Class reference metaobject declaration for TListSortComparer.
			public static MetaClass Instance;

			// Standard constructor.
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TListSortComparer).TypeHandle;
			}

			// Class reference metaobject initialization for TListSortComparer.
			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListSortComparer).TypeHandle);
			}

			// Redirected constructor for TListSortComparer.
			public virtual object Create(TListSortCompare Compare)
			{
				return new TListSortComparer(Compare);
			}
		}

		// Method 'Compare' declaration.
		public int Compare(object O1, object O2)
		{
			int result;
			// The delegate decides the order; a sign mismatch or an inconsistent result makes
			// ArrayList.Sort give an unreliable order or throw.
			result = FCompare(O1, O2);
			return result;
		}

		// Redirected constructor for class TListSortComparer.
		public TListSortComparer(TListSortCompare Compare)
		{
			// A null delegate fails only when the first comparison runs, not here.
			FCompare = Compare;
		}

		// Class constructor.
		static TListSortComparer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}

		// Redirected method release for TListSortComparer.
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		// Redirected method 'ClassType' declaration.
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		// Redirected class method 'ClassName' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static String ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		// Redirected class method 'ClassNameIs' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool ClassNameIs(MetaClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		// Redirected class method 'ClassParent' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		// Redirected class method 'ClassInfo' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		// Redirected class method 'InheritsFrom' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		// Redirected class method 'MethodAddress' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		// Redirected class method 'MethodName' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		// Redirected method 'FieldAddress' declaration.
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		// Redirected method 'Dispatch' declaration.
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		// Automatic field declaration.
		internal TListSortCompare FCompare = null;
	}
}
