using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Walks a TList by index, as used by TList.GetEnumerator.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TListEnumerator
	{
		// Class reference metaobject for TListEnumerator.
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			// Class reference metaobject declaration for TListEnumerator.
			public static MetaClass Instance;

			// Standard constructor.
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TListEnumerator).TypeHandle;
			}

			// Class reference metaobject initialization for TListEnumerator.
			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListEnumerator).TypeHandle);
			}

			// Redirected default constructor for TListEnumerator.
			public virtual object Create(TList AList)
			{
				return new TListEnumerator(AList);
			}
		}

		// Field declarations:
		internal int FIndex = -1;
		/// <summary>
		/// The enumerator holds the live list, so changes made during a walk take effect at once.
		/// </summary>
		internal TList FList = null;

		// Method 'GetCurrent' declaration.
		public object GetCurrent()
		{
			object result;
			// Before the first MoveNext the index is -1, so reading Current fails.
			result = FList[FIndex];
			return result;
		}

		// Method 'MoveNext' declaration.
		public bool MoveNext()
		{
			bool result;
			// The count is read on every call, so items added during a walk are visited too.
			result = FIndex < FList.Count - 1;
			if (result)
			{
				FIndex++;
			}
			return result;
		}

		// Standard constructor.
		public TListEnumerator(TList AList)
		{
			// Starts before the first item; the first MoveNext moves to index 0.
			FIndex = -1;
			FList = AList;
		}

		// Class constructor.
		static TListEnumerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}

		// Default property 'Current' declaration.
		[Browsable(false)]
		public object Current
		{
			get
			{
				object result;
				result = GetCurrent();
				return result;
			}
		}

		// Redirected method 'Free' declaration.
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
	}
}
