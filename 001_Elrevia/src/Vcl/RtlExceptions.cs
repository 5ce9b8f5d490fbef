using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Raised by TStrings and TStringList for a bad index, a duplicate string under dupError, or a
	/// change that a sorted list does not allow.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class EStringListError : Exception
	{
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(EStringListError).TypeHandle;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(EStringListError).TypeHandle);
			}
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		public EStringListError(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A resource that a component or form needs is missing.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public class EResNotFound : Exception
	{
		[CLSCompliant(false), ComVisible(false)]
		public class EResNotFoundClass : ClassReference
		{
			public static EResNotFoundClass Instance;

			public EResNotFoundClass()
			{
				FInstanceTypeHandle = typeof(EResNotFound).TypeHandle;
			}

			static EResNotFoundClass()
			{
				Instance = new EResNotFoundClass();
				RuntimeHelpers.RunClassConstructor(typeof(EResNotFound).TypeHandle);
			}
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateFmt(EResNotFoundClass Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		public EResNotFound(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// An operation that the control's state does not allow, such as one that needs a parent.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public class EInvalidOperation : Exception
	{
		[CLSCompliant(false), ComVisible(false)]
		public class EInvalidOperationClass : ClassReference
		{
			public static EInvalidOperationClass Instance;

			public EInvalidOperationClass()
			{
				FInstanceTypeHandle = typeof(EInvalidOperation).TypeHandle;
			}

			static EInvalidOperationClass()
			{
				Instance = new EInvalidOperationClass();
				RuntimeHelpers.RunClassConstructor(typeof(EInvalidOperation).TypeHandle);
			}
		}

		[TMethod(TMethodKinds.mkClassProcedure)]
		public static Exception CreateFmt(EInvalidOperationClass Self, [In] string Msg, [In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		public EInvalidOperation(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// The silent exception: it ends an operation, and the application shows no message for it.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SysUtils")]
	public class EAbort : Exception
	{
		public EAbort(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Windows could not create a window class, window or other resource.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SysUtils")]
	public class EOutOfResources : Exception
	{
		public EOutOfResources(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// An operating system call failed; ErrorCode is the system's error number.
	/// </summary>
	[TUnitName("Elrevia.Vcl.SysUtils")]
	public class EOSError : Exception
	{
		public int ErrorCode;

		public EOSError(string message) : base(message)
		{
		}
	}
}
