/*
 * Holds three integer lookup tables for tool windows and declares fields of this unit's edge,
 * sizing and dock-form types. The static constructor assigns the tables before forcing the
 * dependent units' static constructors and calling the empty Initialize.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public sealed class ToolWin
	{
		/// <summary>
		/// InnerStyles and OuterStyles have three entries each; Ctl3DStyles has two.
		/// </summary>
		internal static readonly int[] OuterStyles;
		internal static readonly int[] InnerStyles;
		internal static readonly int[] Ctl3DStyles;

		static ToolWin() { InnerStyles = new int[] { 0, 4, 8 }; OuterStyles = new int[] { 0, 1, 2 }; Ctl3DStyles = new int[] { 32768, 0 }; RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle); RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle); Initialize(); }

		public static void Initialize()
		{
		}

		#region Classes
		/// <summary>
		/// Declares one private field of each tool-window type in this unit.
		/// </summary>
		private sealed class UnitTypes
		{
			private TEdgeBorder TEdgeBorder;
			private TEdgeBorders TEdgeBorders;
			private TEdgeStyle TEdgeStyle;
			private TToolWindow TToolWindow;
			private TSizingOrientation TSizingOrientation;
			private TToolDockForm TToolDockForm;
		}

		#endregion
	}
}
