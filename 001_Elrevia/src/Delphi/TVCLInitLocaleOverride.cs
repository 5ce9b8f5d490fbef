using System;

namespace Elrevia.Delphi
{
	/// <summary>Delegate for initializing the locale override</summary>
	public delegate void TVCLInitLocaleOverride();
}
