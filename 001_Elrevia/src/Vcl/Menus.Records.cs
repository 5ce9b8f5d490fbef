using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// Handles, enumerator, iteration callbacks and the frame records of the Menus unit's classes.
public delegate void TAdvancedMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, TOwnerDrawState State);
internal delegate bool TIterator(TMenuItem MenuItem);
public delegate void TMenuChangeEvent(object Sender, TMenuItem Source, bool Rebuild);
public delegate void TMenuDrawItemEvent(object Sender, TCanvas ACanvas, Elrevia.Vcl.TRect ARect, bool Selected);
public delegate void TMenuMeasureItemEvent(object Sender, TCanvas ACanvas, ref int Width, ref int Height);

/// <summary>
/// The native menu of an item; freeing it destroys the menu.
/// </summary>
public class TMenuHandle : IDisposable
{
	[HMENU] public uint Value;

	public void Dispose()
	{
		if (Value != 0)
			Elrevia.Vcl.Units.Windows.DestroyMenu(Value);
		Value = 0;
	}
}

/// <summary>
/// Walks the children of a menu item by index, as used by TMenuItem.GetEnumerator.
/// </summary>
[TUnitName("Elrevia.Vcl.Menus")]
public class TMenuItemEnumerator
{
	internal int FIndex = -1;
	internal TMenuItem FMenuItem;

	public TMenuItemEnumerator(TMenuItem AMenuItem)
	{
		FMenuItem = AMenuItem;
	}

	public TMenuItem GetCurrent()
	{
		return FMenuItem[FIndex];
	}

	public TMenuItem Current { get { return GetCurrent(); } }

	public bool MoveNext()
	{
		bool Result = FIndex < FMenuItem.Count - 1;
		if (Result)
			FIndex++;
		return Result;
	}
}

/// <summary>
/// Holds a menu item while a shortcut is dispatched; Value turns null when the item is freed.
/// </summary>
internal class ItemHolder
{
	internal TMenuItem Value;

	internal ItemHolder(TMenuItem AValue)
	{
		Value = AValue;
	}
}

internal class TMenuItemStack
{
	internal System.Collections.Generic.List<ItemHolder> FItems = new System.Collections.Generic.List<ItemHolder>();

	internal void Push(ItemHolder AItem)
	{
		FItems.Add(AItem);
	}

	internal void Pop()
	{
		FItems.RemoveAt(FItems.Count - 1);
	}

	internal void ClearItem(TMenuItem AItem)
	{
		foreach (ItemHolder Holder in FItems)
			if (object.Equals(Holder.Value, AItem))
				Holder.Value = null;
	}
}

// Locals of TMenu.IsShortCut shared with its nested MenuShortCut.
internal struct ShortCutState
{
	internal TShortCut ShortCut;
	internal ItemHolder ShortCutItem;
}

/// <summary>
/// Searches for the item with a command id, a submenu handle or a shortcut (by Kind), into
/// submenus and merged menus.
/// </summary>
internal class MenuItemFinder
{
	internal int Value;
	internal TFindItemKind Kind;
	internal TMenuItem FoundItem;

	internal bool Find(TMenuItem MenuItem)
	{
		switch (Kind)
		{
			case TFindItemKind.fkCommand:
				if (Value == MenuItem.Command)
					FoundItem = MenuItem;
				break;
			case TFindItemKind.fkHandle:
				if (MenuItem.FHandle != null && Value == (int)MenuItem.FHandle.Value)
					FoundItem = MenuItem;
				break;
			case TFindItemKind.fkShortCut:
				if (Value == (ushort)MenuItem.FShortCut && MenuItem.FShortCut != TShortCut.scNone)
					FoundItem = MenuItem;
				break;
		}
		if (FoundItem == null)
			Elrevia.Vcl.Units.Menus.IterateMenus(new TIterator(Find), MenuItem.FMerged, MenuItem);
		return FoundItem != null;
	}
}

// Locals of TMenuItem.PopulateMenu: each item is appended to FHandle.
internal class MenuPopulator
{
	[HMENU] internal uint FHandle;
	internal bool MenuRightToLeft;

	internal bool AddIn(TMenuItem MenuItem)
	{
		MenuItem.AppendTo(FHandle, MenuRightToLeft);
		return false;
	}
}

// Locals of TMenuItem.AdvancedDrawItem shared with DrawLeftToRight and DrawRightToLeft.
internal struct OwnerDrawState
{
	internal TCanvas ACanvas;
	internal TRect ARect;
	internal TOwnerDrawState State;
	internal bool TopLevel, Selected, DrawGlyph, DrawImage, Win98Plus, Win2K, WinXP, WinXPFlatMenus;
	internal TMenu ParentMenu;
	internal TCustomImageList ImageList;
	internal TPopupAlignment Alignment;
	internal TRect GlyphRect, SaveRect;
	internal TBitmap Glyph;
	internal TColor OldBrushColor;
	internal int DrawStyle;
}

// Locals of TMenuItem.InternalRethinkHotkeys shared with UseHotkey and SaveBest.
internal struct HelpSearchState
{
	internal string LAvailable, LBestAvailable;
	internal TStringList LDid, LDoing, LBest;
	internal int LBestCount;
}

public partial class TMenuItem
{
	// Flags of the native entries, indexed by false/true (IBreaks by TMenuBreak): MFT_*/MFS_*.
	internal static class MenuFlagTables
	{
		internal static readonly uint[] IBreaks = { 0, 0x40, 0x20 };
		internal static readonly uint[] IChecks = { 0, 8 };
		internal static readonly uint[] IDefaults = { 0, 0x1000 };
		internal static readonly uint[] IEnables = { 3, 0 };
		internal static readonly uint[] IRadios = { 0, 0x200 };
		internal static readonly uint[] ISeparators = { 0, 0x800 };
		internal static readonly uint[] IRTL = { 0, 0x6000 };
		internal static readonly uint[] IOwnerDraw = { 0, 0x100 };
	}

	// DrawEdge styles by checked state, and DT_* alignments by TPopupAlignment.
	internal static class DrawEdgeTables
	{
		internal static readonly int[] EdgeStyle = { 4, 2 };
		internal static readonly int[] Alignments = { 0, 2, 1 };
	}

	internal static class TextAlignTables
	{
		internal static readonly int[] Alignments = { 0, 2, 1 };
	}
}
}
