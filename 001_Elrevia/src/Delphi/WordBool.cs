
namespace Elrevia.Delphi
{
	/// <summary>Specialized boolean type for use in .NET when wrapping 
	/// Win32 structures (boolean sizes vary across languages...)</summary>
  [TSubrange]
  [TInt32Subrange(int.MinValue, int.MaxValue, typeof(WordBool))]
	public enum WordBool : short
	{
		/// <summary>Integer value that corresponds to boolean <b>false</b></summary>
		MinValue = 0,
		/// <summary>Integer value that corresponds to boolean <b>true</b></summary>
		MaxValue = -1
	}
}
