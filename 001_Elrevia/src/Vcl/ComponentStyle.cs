using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Defines characteristics of a Component</summary>
  public enum ComponentStyle : byte
  {
		/// <summary>
		/// Members are consecutive ordinals from 0 to 3, not bit masks.
		/// </summary>
		csInheritable,
		csCheckPropAvail,
		csSubComponent,
		csTransient
  }
}
