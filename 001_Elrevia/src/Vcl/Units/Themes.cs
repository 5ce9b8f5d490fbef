using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// Holds the one theme-services object of the program.
	/// </summary>
	public sealed class Themes
	{
		internal static TThemeServices FThemeServices;

		public static TThemeServices ThemeServices()
		{
			if (FThemeServices == null)
			{
				FThemeServices = new TThemeServices();
			}
			return FThemeServices;
		}
	}
}

namespace Elrevia.Vcl
{
	/// <summary>
	/// A visual-style element: the part and state numbers of its theme class.
	/// </summary>
	public struct TThemedElementDetails
	{
		public TThemedElement Element;
		public int Part;
		public int State;
	}

	/// <summary>
	/// Whether visual styles are there and on, and the drawing that depends on them.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Themes")]
	public class TThemeServices
	{
		internal bool FThemesAvailable;
		internal bool FUseThemes;

		public TThemeServices()
		{
			FThemesAvailable = Elrevia.Vcl.Units.UxTheme.InitThemeLibrary();
			ApplyThemeChange();
		}

		/// <summary>
		/// Reads again whether the program draws with visual styles, after the user changed them.
		/// </summary>
		public void ApplyThemeChange()
		{
			FUseThemes = FThemesAvailable && Elrevia.Vcl.Units.UxTheme.UseThemes();
		}

		/// <summary>
		/// Tab parts follow the theme class TAB: eight tab item parts of five states each, then the
		/// pane and the body, which have no states.
		/// </summary>
		public TThemedElementDetails GetElementDetails(TThemedTab Detail)
		{
			TThemedElementDetails Result;
			int I = (int)Detail;
			Result.Element = TThemedElement.teTab;
			Result.Part = I < 2 ? 0 : I < 42 ? (I - 2) / 5 + 1 : I - 33;
			Result.State = I < 2 || I >= 42 ? 0 : (I - 2) % 5 + 1;
			return Result;
		}

		/// <summary>
		/// Lets the parent window paint its background into Target, under a transparent control.
		/// </summary>
		public void DrawParentBackground([HWND] uint Window, [HDC] uint Target, TThemedElementDetails Details, bool OnlyIfTransparent)
		{
			int Theme = OnlyIfTransparent ? Elrevia.Vcl.Units.UxTheme.OpenThemeData(Window, "TAB") : 0;
			bool DoDraw = !OnlyIfTransparent || Elrevia.Vcl.Units.UxTheme.IsThemeBackgroundPartiallyTransparent(Theme, Details.Part, Details.State) != 0;
			if (Theme != 0) Elrevia.Vcl.Units.UxTheme.CloseThemeData(Theme);
			if (DoDraw) Elrevia.Vcl.Units.UxTheme.DrawThemeParentBackground(Window, Target, System.IntPtr.Zero);
		}

		public void DrawParentBackground([HWND] uint Window, [HDC] uint Target, System.IntPtr Details, bool OnlyIfTransparent)
		{
			Elrevia.Vcl.Units.UxTheme.DrawThemeParentBackground(Window, Target, System.IntPtr.Zero);
		}

		public bool ThemesAvailable
		{
			get { return FThemesAvailable; }
		}

		public bool ThemesEnabled
		{
			get { return FThemesAvailable && FUseThemes; }
		}
	}
}
