using System;

namespace Elrevia.Delphi
{
	/// <summary>Delegate for receiving a free notification for an instance</summary>
	public delegate void TVCLFreeNotify(object AInstance);
}
