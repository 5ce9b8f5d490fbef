using Elrevia.Vcl;
using Elrevia.Vcl.Design;

namespace Elrevia.Delphi
{
	/// <summary>Finalization callback</summary>
	public delegate void _FinalizeHandler();
}
