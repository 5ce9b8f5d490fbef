using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Exception raised by TList for a bad index, count or capacity; the message is formatted with
	/// the offending value.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class EListError : Exception
	{
		// Class reference metaobject for EListError.
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			// Class reference metaobject declaration for EListError.
			public static MetaClass Instance;

			// Standard constructor.
			public MetaClass()
			{
				// Tells the metaclass which instance type it stands for.
				FInstanceTypeHandle = typeof(EListError).TypeHandle;
			}

			// Class reference metaobject initialization for EListError.
			static MetaClass()
			{
				// The instance is made before the class constructor runs, so it is ready when
				// TList.Error passes it to CreateFmt.
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EListError).TypeHandle);
			}

			// Redirected default constructor for EListError.
			public virtual object Create()
			{
				return new EListError();
			}

			// Redirected inherited constructor for EListError.
			public virtual object Create(String message)
			{
				return new EListError(message);
			}

			// Redirected inherited constructor for EListError.
			public virtual object Create(String message, Exception innerException)
			{
				return new EListError(message, innerException);
			}
		}

		// Class method 'CreateFmt' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateFmt(MetaClass Self, [In] String Msg, [In] params Object[] Args)
		{
			// Returns the exception without throwing it, so the caller decides when to throw.
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		// Class method 'CreateHelp' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateHelp(MetaClass Self, [In] String Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}

		// Class method 'CreateFmtHelp' declaration.
		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateFmtHelp(MetaClass Self, [In] String Msg, [In] Object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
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

		// Class constructor.
		static EListError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}

		// Redirected default constructor for EListError.
		public EListError()
		{
		}

		// Redirected inherited constructor for EListError.
		public EListError(String message)
		: base(message)
		{
		}

		// Redirected inherited constructor for EListError.
		public EListError(String message, Exception innerException)
		: base(message, innerException)
		{
		}
	}
}
