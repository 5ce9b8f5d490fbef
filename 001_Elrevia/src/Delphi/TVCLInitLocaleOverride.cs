using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;

namespace Elrevia.Delphi
{
	/// <summary>Delegate for initializing the locale override</summary>
	public delegate void TVCLInitLocaleOverride();
}
