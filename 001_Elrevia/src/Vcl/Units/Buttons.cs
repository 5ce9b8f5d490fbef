/*
 * Holds per-kind tables for bit buttons: resource names and modal results, both indexed by
 * TBitBtnKind, and a glyph array filled on demand. GetBitBtnGlyph builds a bitmap the first time a
 * kind is asked for and caches it, so later calls return the same object. The static constructor
 * fills the tables before forcing the dependent units' static constructors.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public sealed class Buttons
	{
		/// <summary>
		/// Parallel to BitBtnResNames: both have 11 entries, and the same index selects a kind's
		/// resource name and its modal result.
		/// </summary>
		internal static TModalResult[] BitBtnModalResults;
		internal static readonly int[] FillStyles;
		internal static readonly int[] DownStyles;

		internal static string[] BitBtnResNames;
		/// <summary>
		/// Eleven slots, one per kind, each null until its first request.
		/// </summary>
		internal static TBitmap[] BitBtnGlyphs;
		internal static TGlyphCache GlyphCache;
		internal static int ButtonCount;

		static Buttons() { BitBtnResNames = new string[] { "", "BBOK", "BBCANCEL", "BBHELP", "BBYES", "BBNO", "BBCLOSE", "BBABORT", "BBRETRY", "BBIGNORE", "BBALL" }; BitBtnModalResults = new TModalResult[] { (TModalResult)0, (TModalResult)1, (TModalResult)2, (TModalResult)0, (TModalResult)6, (TModalResult)7, (TModalResult)0, (TModalResult)3, (TModalResult)4, (TModalResult)5, (TModalResult)8 }; BitBtnGlyphs = new TBitmap[11]; GlyphCache = null; ButtonCount = 0; DownStyles = new int[] { 4, 2 }; FillStyles = new int[] { 2048, 0 }; RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle); Initialize(); }

		internal static TBitmap GetBitBtnGlyph(TBitBtnKind Kind)
		{
			TBitmap result;
			// Lazy creation means a glyph resource is read at most once per kind.
			if (BitBtnGlyphs[(int)Kind] == null)
			{
				BitBtnGlyphs[(int)Kind] = new TBitmap();
				// bkCustom keeps an empty bitmap; every other kind loads the resource named at its
				// index.
				if (Kind != TBitBtnKind.bkCustom)
				{
					// Looks up the name in the "Elrevia.Vcl.Buttons" resources of the executing
					// assembly.
					BitBtnGlyphs[(int)Kind].LoadFromResourceName(BitBtnResNames[(int)Kind], "Elrevia.Vcl.Buttons", Assembly.GetExecutingAssembly(), null);
				}
			}
			result = BitBtnGlyphs[(int)Kind];
			return result;
		}

		public static void Initialize()
		{
		}

		#region Classes
		/// <summary>
		/// Declares one private field of each button type in this unit.
		/// </summary>
		private sealed class UnitTypes
		{
			private TButtonLayout TButtonLayout;
			private TButtonState TButtonState;
			private TButtonStyle TButtonStyle;
			private TNumGlyphs TNumGlyphs;
			private TBitBtnActionLink TBitBtnActionLink;
			private TBitBtnKind TBitBtnKind;
			private TBitBtn TBitBtn;
		}

		#endregion
	}
}
