/*
 * Holds window-style bit tables for border, combo box style, sorting and letter case, a
 * SendMessage import, a check for a popup menu on a control or its ancestors, and a
 * class-reference object whose Create builds the strings container for combo box items. The tables
 * are read by index: position 0 of BorderStyles, Sorts and ComboCharCases is zero, so index 0 adds
 * no style bits.
 */
#pragma warning disable CS0114 // Member hides inherited member
#pragma warning disable CS0435 // Type in assembly is defined identically in another assembly
#pragma warning disable CS1587 // XML comment is not placed on a valid language element
#pragma warning disable CS1574 // XML comment has cref attribute that could not be resolved
#pragma warning disable CS1573 // no matching param tag for parameter
#pragma warning disable CS0109 // The member does not hide an inherited member; new keyword is not required
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#pragma warning disable CS0612 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Units
{
	public sealed class StdCtrls
	{   // Class StdCtrls
		#region Fields
		internal readonly static uint[] BorderStyles = new uint[]{0u, 0x00800000u};
		/// <summary>
		/// Combo box window styles indexed by TComboBoxStyle, by Sorted and by TEditCharCase.
		/// </summary>
		internal readonly static uint[] ComboBoxStyles = new uint[]{2u, 1u, 3u, 0x12u, 0x22u};
		/// <summary>
		/// Index 0 adds nothing and index 1 adds one bit, so a boolean turned into 0 or 1 can
		/// select the entry directly.
		/// </summary>
		internal readonly static uint[] Sorts = new uint[]{0u, 0x100u};
		internal readonly static uint[] ComboCharCases = new uint[]{0u, 0x2000u, 0x4000u};
		#endregion Fields
		#region Methods
		/// <summary>
		/// The window handle and message are marshalled as 32-bit unsigned values and both message
		/// parameters as 32-bit signed ones; the return is the message's own result value.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto), SuppressUnmanagedCodeSecurity]
		extern internal static int SendMessage([MarshalAs(UnmanagedType.U4), In] uint hWnd, [MarshalAs(UnmanagedType.U4), In] uint Msg, [MarshalAs(UnmanagedType.I4), In] int wParam, [MarshalAs(UnmanagedType.I4), In] int lParam);
		
		/// <summary>
		/// Follows Parent links upward from Control and returns true at the first control with a
		/// PopupMenu, false when the chain runs out; a null Control gives false at once. Example: a
		/// button without a menu, sitting on a panel that has one, returns true on the second step.
		/// </summary>
		static internal bool HasPopup(TControl Control)
		{   // HasPopup
			bool Result;
			Result = true;
			while ((object)Control != null)
			{
				if ((object)Control.PopupMenu != null)
					return Result;
				Control = Control.Parent;
			}
			Result = false;
			return Result;
		}   // HasPopup
		#endregion Methods
		/// <summary>
		/// Class reference of the strings a combo box keeps its items in.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class TCustomComboBoxStringsClass : TCustomComboBoxStrings.TCustomComboBoxStringsClass
		{
			/// <summary>
			/// Single shared instance, created by the static constructor before the class is first
			/// used.
			/// </summary>
			public static StdCtrls.TCustomComboBoxStringsClass Instance;
			static TCustomComboBoxStringsClass() { Instance = new StdCtrls.TCustomComboBoxStringsClass(); }
			/// <summary>
			/// Each call returns a new TCustomComboBoxStrings typed as object, so callers cast the
			/// result.
			/// </summary>
			public override object Create() { return new TCustomComboBoxStrings(); }
		}
	}   // Class StdCtrls
}
#pragma warning restore CS0109 // The member does not hide an inherited member; new keyword is not required
#pragma warning restore CS0114 // Member hides inherited member
#pragma warning restore CS0435 // Type in assembly is defined identically in another assembly
#pragma warning restore CS1587 // XML comment is not placed on a valid language element
#pragma warning restore CS1574 // XML comment has cref attribute that could not be resolved
#pragma warning restore CS1573 // no matching param tag for parameter
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
#pragma warning restore CS0612 // Type or member is obsolete
#pragma warning restore CS0618 // Type or member is obsolete
