using System;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Method signature for "generic" event</summary>
	public delegate void SenderEventHandler(Object Sender);
}
