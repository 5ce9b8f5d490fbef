/*
 * Reads and writes method-valued properties on an instance and looks up a type's unit name. Each
 * call returns a bool and hands back its result through an out parameter or takes it as input.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Reads and writes method properties and unit names</summary>
	public interface IProxyTypInfoSupport
	{
		bool GetMethodProp(object AInstance, MemberInfo APropInfo, out Elrevia.Delphi.TMethod AMethod);
		bool SetMethodProp(object AInstance, MemberInfo APropInfo, [In] Elrevia.Delphi.TMethod AMethod);
		bool GetUnitName(Type ATypeInfo, out string AUnitName);
	}
}
