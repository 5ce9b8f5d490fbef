using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	using Elrevia.Delphi;
	/// <summary>
	/// Raised when a method (event) property is asked for through a member that is no event, and
	/// the base of the access and delegate errors.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.TypInfo")]
	public class EMethodPropertyError : Elrevia.Vcl.EPropertyError
	{
		static EMethodPropertyError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class __ClassType : Elrevia.Vcl.EPropertyError.MetaClass
		{
			public static EMethodPropertyError.__ClassType ClassInfo;
			
			public __ClassType()
			{
				this.FInstanceTypeHandle = typeof(EMethodPropertyError).TypeHandle;
				this.FClassParent = Elrevia.Vcl.EPropertyError.MetaClass.Instance;
			}
			
			static __ClassType()
			{
				ClassInfo = new EMethodPropertyError.__ClassType();
				RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyError).TypeHandle);
			}
		}
		
		public EMethodPropertyError() : base()
		{
		}
		
		public EMethodPropertyError(string message) : base(message)
		{
		}
		
		public EMethodPropertyError(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
