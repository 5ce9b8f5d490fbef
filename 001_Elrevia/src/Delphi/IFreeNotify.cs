
namespace Elrevia.Delphi
{
	/// <summary>
	///	Provides a way for clients to receive notification immediately before an object is destroyed. 
	/// </summary>
	public interface IFreeNotify
	{
		/// <summary>
		/// Runs while the instance still exists, immediately before it is destroyed.
		/// </summary>
		void BeforeFree();
	}
}
