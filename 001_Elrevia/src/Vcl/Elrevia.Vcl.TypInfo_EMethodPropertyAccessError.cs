/*
 * Defines an exception type along with a nested class-reference object that records its runtime
 * type handle and its parent's class-reference, and builds instances through virtual Create
 * factories. The outer static constructor first runs the TypInfo unit's class constructor. The
 * nested static constructor creates the single shared ClassInfo and then runs the outer type's
 * static constructor.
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
	public class EMethodPropertyAccessError : Elrevia.Vcl.EMethodPropertyError
	{
		static EMethodPropertyAccessError()
		{
			// Makes the TypInfo unit's static initialization finish before this exception type is
			// first used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class __ClassType : Elrevia.Vcl.EMethodPropertyError.__ClassType
		{
			public static new EMethodPropertyAccessError.__ClassType ClassInfo;
			
			public __ClassType()
			{
				this.FInstanceTypeHandle = typeof(EMethodPropertyAccessError).TypeHandle;
				// Reading the parent's ClassInfo runs that class's static constructor first, so
				// the parent link is already filled in when this object is stored.
				this.FClassParent = Elrevia.Vcl.EMethodPropertyError.__ClassType.ClassInfo;
			}
			
			static __ClassType()
			{
				ClassInfo = new EMethodPropertyAccessError.__ClassType();
				RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyAccessError).TypeHandle);
			}
			
			public new virtual object Create()
			{
				object result;
				result = new EMethodPropertyAccessError();
				return result;
			}
			
			public new virtual object Create(string message)
			{
				object result;
				result = new EMethodPropertyAccessError(message);
				return result;
			}
			
			public new virtual object Create(string message, System.Exception innerException)
			{
				object result;
				result = new EMethodPropertyAccessError(message, innerException);
				return result;
			}
			
		}

		
		public EMethodPropertyAccessError() : 
				base()
		{
		}
		
		public EMethodPropertyAccessError(string message) : 
				base(message)
		{
		}
		
		public EMethodPropertyAccessError(string message, System.Exception innerException) : 
				base(message, innerException)
		{
		}
		
	}

}
