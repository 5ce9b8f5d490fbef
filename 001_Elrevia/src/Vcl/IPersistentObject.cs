/*
 * Exposes persistent-object members through an interface: assignment both ways, owner and
 * name-path lookup, the root designer, and property definition for filers.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Persistent object members exposed through an interface</summary>
	[ComVisible(false)]
  [CLSCompliant(false)]
	public interface IPersistentObject
	{
		IDesignerNotify GetRootDesigner();
		string GetNamePath();
		void Assign(MarshalByRefObject Source);
		MarshalByRefObject GetOwner();
		void DefineProperties(TFiler Filer);
		void AssignTo(MarshalByRefObject Dest);
	}
}
