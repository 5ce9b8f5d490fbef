using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The Menus unit: the flag tables of the native entries, the pool of command ids, the
	/// iteration over merged menus and the shortcut texts.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Menus")]
	public sealed class Menus
	{
		// Indexed by TMenuBreak, and by false/true for the others; values are MF_* flags.
		internal static readonly uint[] Breaks = { 0, 0x40, 0x20 };
		internal static readonly uint[] Checks = { 0, 8 };
		internal static readonly uint[] Enables = { 3, 0 };
		internal static readonly uint[] Separators = { 0, 0x800 };

		internal static readonly TMenuAutoFlag[] cItemAutoFlagToMenu = { TMenuAutoFlag.maAutomatic, TMenuAutoFlag.maManual, TMenuAutoFlag.maAutomatic };
		internal static readonly TMenuItemAutoFlag[] cMenuAutoFlagToItem = { TMenuItemAutoFlag.maAutomatic, TMenuItemAutoFlag.maManual };
		internal static readonly bool[] cItemAutoFlagToBoolean = { true, false, true };
		internal static readonly TMenuItemAutoFlag[] cBooleanToItemAutoFlag = { TMenuItemAutoFlag.maManual, TMenuItemAutoFlag.maAutomatic };

		internal const string ValidMenuHotkeys = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		/// <summary>
		/// Bit N is set while some item owns command id N. Id 0 is never given out.
		/// </summary>
		internal static TBits CommandPool;

		/// <summary>
		/// Holders of the items a shortcut is being dispatched to; ClearItem empties the holders of
		/// an item that is freed meanwhile.
		/// </summary>
		internal static TMenuItemStack ShortCutItems;

		// Modifier bits of a TShortCut, and the named keys with their resource strings.
		internal const ushort scShift = 0x2000, scCtrl = 0x4000, scAlt = 0x8000;
		private static readonly ushort[] KeyCodes = { 8, 9, 27, 13, 32, 33, 34, 35, 36, 37, 38, 39, 40, 45, 46 };
		private static readonly string[] KeyNames = { Consts.SmkcBkSp, Consts.SmkcTab, Consts.SmkcEsc, Consts.SmkcEnter, Consts.SmkcSpace, Consts.SmkcPgUp, Consts.SmkcPgDn, Consts.SmkcEnd, Consts.SmkcHome, Consts.SmkcLeft, Consts.SmkcUp, Consts.SmkcRight, Consts.SmkcDown, Consts.SmkcIns, Consts.SmkcDel };

		static Menus()
		{
			CommandPool = new TBits();
			CommandPool[0] = true;
			ShortCutItems = new TMenuItemStack();
		}

		internal static void Error([In] string Msg)
		{
			throw new EMenuError(Msg);
		}

		/// <summary>
		/// Takes the lowest free command id.
		/// </summary>
		internal static ushort UniqueCommand()
		{
			int Result = CommandPool.OpenBit();
			CommandPool[Result] = true;
			return (ushort)Result;
		}

		internal static int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam)
		{
			return Windows.SendMessage(hWnd, Msg, wParam, lParam);
		}

		internal static bool ImageEqual(byte[] Image1, byte[] Image2)
		{
			int Length1 = Image1 != null ? Image1.Length : 0;
			if (Length1 != (Image2 != null ? Image2.Length : 0))
				return false;
			for (int I = 0; I < Length1; I++)
				if (Image1[I] != Image2[I])
					return false;
			return true;
		}

		/// <summary>
		/// Calls Func for the children of Menu2 with the children of the merged Menu1 put in by
		/// GroupIndex: a group that Menu1 has replaces the items of that group in Menu2. Returns
		/// true as soon as Func does.
		/// </summary>
		internal static bool IterateMenus(TIterator Func, TMenuItem Menu1, TMenuItem Menu2)
		{
			int I = 0, J = 0;
			int Count1 = Menu1 != null ? Menu1.Count : 0, Count2 = Menu2 != null ? Menu2.Count : 0;
			while (I < Count1 || J < Count2)
			{
				TMenuItem Item;
				if (J >= Count2 || (I < Count1 && Menu1[I].GroupIndex <= Menu2[J].GroupIndex))
				{
					Item = Menu1[I++];
					while (J < Count2 && Menu2[J].GroupIndex == Item.GroupIndex)
						J++;
				}
				else
					Item = Menu2[J++];
				if (Func(Item))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the entries of an item and of everything below it, so owner drawing and images
		/// take effect.
		/// </summary>
		internal static bool UpdateItem(TMenuItem MenuItem)
		{
			IterateMenus(new TIterator(UpdateItem), MenuItem.FMerged, MenuItem);
			MenuItem.MenuChanged(true);
			return false;
		}

		public static TMenuItem NewLine()
		{
			TMenuItem Result = new TMenuItem(null);
			Result.set_Caption("-");
			return Result;
		}

		/// <summary>
		/// The character marked by a single '&amp;', or "" when there is none ("&amp;&amp;" is a
		/// plain ampersand).
		/// </summary>
		public static string GetHotkey([In] string Text)
		{
			int L = Text != null ? Text.Length : 0;
			for (int I = 0; I < L - 1; I++)
				if (Text[I] == '&')
				{
					if (Text[I + 1] != '&')
						return Text.Substring(I + 1, 1);
					I++;
				}
			return "";
		}

		public static string StripHotkey([In] string Text)
		{
			StringBuilder Result = new StringBuilder();
			int L = Text != null ? Text.Length : 0;
			for (int I = 0; I < L; I++)
			{
				if (Text[I] == '&' && I < L - 1)
					I++;
				Result.Append(Text[I]);
			}
			return Result.ToString();
		}

		public static TShortCut ShortCut(ushort Key, TShiftState Shift)
		{
			if ((Key & 0xFF00) != 0)
				return TShortCut.scNone;
			ushort Result = Key;
			if ((Shift & TShiftState.ssShift) != 0)
				Result |= scShift;
			if ((Shift & TShiftState.ssCtrl) != 0)
				Result |= scCtrl;
			if ((Shift & TShiftState.ssAlt) != 0)
				Result |= scAlt;
			return (TShortCut)Result;
		}

		internal static TShortCut ShortCutFromMessage(TWMKey Message)
		{
			return ShortCut(Message.CharCode, Forms.KeyDataToShiftState(Message.KeyData));
		}

		private static string KeyToText(ushort Key)
		{
			if ((Key >= 'A' && Key <= 'Z') || (Key >= '0' && Key <= '9'))
				return ((char)Key).ToString();
			if (Key >= 112 && Key <= 123)
				return "F" + (Key - 111);
			int I = Array.IndexOf(KeyCodes, Key);
			return I >= 0 ? DelphiSystem.LoadResString(typeof(Consts), KeyNames[I]) ?? "" : "";
		}

		/// <summary>
		/// Modifier names (Shift, Ctrl, Alt) followed by the key name, e.g. "Ctrl+F5".
		/// </summary>
		public static string ShortCutToText(TShortCut ShortCut)
		{
			ushort Value = (ushort)ShortCut;
			string Name = KeyToText((ushort)(Value & 0xFF));
			if (Name == "")
				return "";
			string Result = "";
			if ((Value & scShift) != 0)
				Result += DelphiSystem.LoadResString(typeof(Consts), Consts.SmkcShift);
			if ((Value & scCtrl) != 0)
				Result += DelphiSystem.LoadResString(typeof(Consts), Consts.SmkcCtrl);
			if ((Value & scAlt) != 0)
				Result += DelphiSystem.LoadResString(typeof(Consts), Consts.SmkcAlt);
			return Result + Name;
		}

		/// <summary>
		/// The inverse of ShortCutToText, ignoring case; scNone when the key name is unknown.
		/// </summary>
		public static TShortCut TextToShortCut(string Text)
		{
			ushort Shift = 0;
			bool Found = true;
			Text = Text ?? "";
			while (Found)
			{
				Found = false;
				foreach (ushort Flag in new ushort[] { scShift, scCtrl, scAlt })
				{
					string Prefix = DelphiSystem.LoadResString(typeof(Consts), Flag == scShift ? Consts.SmkcShift : Flag == scCtrl ? Consts.SmkcCtrl : Consts.SmkcAlt);
					// A modifier without a text can't be matched, and would never end the loop.
					if (!string.IsNullOrEmpty(Prefix) && Text.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
					{
						Shift |= Flag;
						Text = Text.Substring(Prefix.Length);
						Found = true;
					}
				}
			}
			if (Text == "")
				return TShortCut.scNone;
			for (ushort Key = 8; Key <= 255; Key++)
				if (string.Compare(Text, KeyToText(Key), true) == 0)
					return (TShortCut)(Key | Shift);
			return TShortCut.scNone;
		}
	}
}
