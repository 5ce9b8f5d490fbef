using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl
{
	/// <summary>Method signature for "generic" event</summary>
	public delegate void SenderEventHandler(Object Sender);
}
