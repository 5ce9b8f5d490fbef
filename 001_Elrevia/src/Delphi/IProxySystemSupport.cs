using System.Runtime.InteropServices;
using System.Reflection;

namespace Elrevia.Delphi
{
	/// <summary>
	/// Looks up the method of a class by its name.
	/// </summary>
	public interface IProxySystemSupport
	{
		/// <summary>
		/// ACode is an out parameter, so implementers must assign it even when returning false.
		/// </summary>
		bool GetMethodAddress([TAliasType(typeof(ClassReference))] ClassReference AClass, [In] string AName, out MemberInfo ACode);
	}
}
