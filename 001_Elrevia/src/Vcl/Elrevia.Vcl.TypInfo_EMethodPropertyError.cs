/*
 * Declares an exception type whose nested class-reference object stores its type handle and links
 * to the parent's shared ClassInfo, and whose Create overloads return new instances as object. The
 * outer static constructor first initializes the TypInfo unit, and the nested static constructor
 * creates ClassInfo before running the outer one. The three constructors only forward to the base
 * exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	using Elrevia.Delphi;
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	public class EMethodPropertyDelegateError : Elrevia.Vcl.EMethodPropertyError
	{
		static EMethodPropertyDelegateError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class __ClassType : Elrevia.Vcl.EMethodPropertyError.__ClassType
		{
			public static new EMethodPropertyDelegateError.__ClassType ClassInfo;
			
			public __ClassType()
			{
				this.FInstanceTypeHandle = typeof(EMethodPropertyDelegateError).TypeHandle;
				this.FClassParent = Elrevia.Vcl.EMethodPropertyError.__ClassType.ClassInfo;
			}
			
			static __ClassType()
			{
				ClassInfo = new EMethodPropertyDelegateError.__ClassType();
				// Runs after ClassInfo is assigned, so the outer static constructor never sees a
				// null ClassInfo.
				RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyDelegateError).TypeHandle);
			}
			
			/// <summary>
			/// These overloads are declared new rather than override, so a call through a reference
			/// typed as the parent's __ClassType reaches the parent's Create, not this one.
			/// </summary>
			public new virtual object Create()
			{
				object result;
				result = new EMethodPropertyDelegateError();
				return result;
			}
			
			public new virtual object Create(string message)
			{
				object result;
				result = new EMethodPropertyDelegateError(message);
				return result;
			}
			
			public new virtual object Create(string message, System.Exception innerException)
			{
				object result;
				result = new EMethodPropertyDelegateError(message, innerException);
				return result;
			}
			
		}

		
		public EMethodPropertyDelegateError() : 
				base()
		{
		}
		
		public EMethodPropertyDelegateError(string message) : 
				base(message)
		{
		}
		
		public EMethodPropertyDelegateError(string message, System.Exception innerException) : 
				base(message, innerException)
		{
		}
		
	}

}
