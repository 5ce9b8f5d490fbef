namespace Elrevia.Vcl
{
	/// <summary>Measures a menu item</summary>
	public interface IMenuItem
	{
		/// <summary>
		/// Width and Height are passed by ref so the item can change the measured size.
		/// </summary>
		void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height);
	}
}
