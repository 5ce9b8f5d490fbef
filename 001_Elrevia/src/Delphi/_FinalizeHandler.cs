
namespace Elrevia.Delphi
{
	/// <summary>Finalization callback</summary>
	public delegate void _FinalizeHandler();
}
