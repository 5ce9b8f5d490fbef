/*
 * Defines the exception raised by the help system, together with the Delphi-style class members it
 * carries. Each static method takes the class-reference object as Self and forwards to
 * ExceptionHelper or TObjectHelper. The nested HelpSystemExceptionClass is that reference: a
 * shared Instance whose CreateInstance overloads match the three constructors. The static
 * constructors force HelpIntfs's class constructor to run before the type is used.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	using HelpIntfs = Elrevia.Vcl.Units.HelpIntfs;

	[TUnitName("Elrevia.Vcl.HelpIntfs")]
	public class EHelpSystemException : Exception
	{
		/// <summary>
		/// Forwards Self, Msg and Args to ExceptionHelper.CreateFmt and returns the built exception
		/// without throwing it. HelpManager2.ShowHelp throws the result itself, passing
		/// HelpSystemExceptionClass.Instance as Self.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateFmt(EHelpSystemException.HelpSystemExceptionClass Self, [In] String Msg, [In] params System.Object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		/// <summary>
		/// Same forwarding pattern, passing the help context number through to
		/// ExceptionHelper.CreateHelp.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateHelp(EHelpSystemException.HelpSystemExceptionClass Self, [In] String Msg, /* Int32 */ int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		[TMethod(4u)]
		public static Exception CreateFmtHelp(EHelpSystemException.HelpSystemExceptionClass Self, [In] String Msg, [In] Object[] Args, /* Int32 */ int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return : TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static String ClassName(EHelpSystemException.HelpSystemExceptionClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static Boolean ClassNameIs(EHelpSystemException.HelpSystemExceptionClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return : TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(EHelpSystemException.HelpSystemExceptionClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(EHelpSystemException.HelpSystemExceptionClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static Boolean InheritsFrom(EHelpSystemException.HelpSystemExceptionClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(EHelpSystemException.HelpSystemExceptionClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static String MethodName(EHelpSystemException.HelpSystemExceptionClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Class-reference object for EHelpSystemException; each instance points
		/// FInstanceTypeHandle at the exception type.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class HelpSystemExceptionClass : ClassReference
		{
			public static EHelpSystemException.HelpSystemExceptionClass Instance;

			public HelpSystemExceptionClass()
			{
				FInstanceTypeHandle = typeof(EHelpSystemException).TypeHandle;
			}

			/// <summary>
			/// Creates the shared Instance first, then forces EHelpSystemException's class
			/// constructor, which in turn runs HelpIntfs's.
			/// </summary>
			static HelpSystemExceptionClass()
			{
				Instance = new EHelpSystemException.HelpSystemExceptionClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EHelpSystemException).TypeHandle);
			}

			/// <summary>
			/// Each overload returns a new exception built with the matching public constructor.
			/// </summary>
			public virtual Object CreateInstance()
			{
				Object result = new EHelpSystemException();
				return result;
			}

			public virtual Object CreateInstance(String message)
			{
				Object result = new EHelpSystemException(message);
				return result;
			}

			public virtual Object CreateInstance(String message, Exception innerException)
			{
				Object result = new EHelpSystemException(message, innerException);
				return result;
			}
		}
		
		/// <summary>
		/// Runs HelpIntfs's class constructor so its static setup is done before this exception is
		/// created or thrown.
		/// </summary>
		static EHelpSystemException()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpIntfs).TypeHandle);
		}
		public EHelpSystemException() : base() { }
		public EHelpSystemException(String message) : base(message) { }
		public EHelpSystemException(String message, Exception innerException) : base(message, innerException) { }
	}
}
