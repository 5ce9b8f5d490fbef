
namespace Elrevia.Delphi
{
	/// <summary>
	///	Opens and closes the device behind a text file.
	/// </summary>
	public interface ITextDeviceFactory
	{
		/// <summary>
		/// Open and Close both receive the Text whose device they handle.
		/// </summary>
		int Open(Text t, ushort Mode);
		int Close(Text t);
	}
}
