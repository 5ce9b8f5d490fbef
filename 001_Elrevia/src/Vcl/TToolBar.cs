/*
 * Hosts a row of child controls inside a native toolbar window and keeps the two in step. FButtons
 * is the ordered list of children, and the code uses its index as the native item index. Every
 * item built here stores the child's GetHashCode in dwData or lParam, so FButtonHashTable can turn
 * native notifications back into controls. Adding, removing and moving children goes through
 * InsertButton, RemoveButton and ReorderButton, which pick an index with ButtonIndex;
 * RepositionButtons then copies the native item rectangles back onto the children. CalcSize,
 * WrapHorz and the two WrapSize searches work out wrapping and AutoSize, while CNNotify handles
 * custom drawing and customization, and TrackMenu runs a modal menu loop. FUpdateCount brackets
 * batches so that nested layout calls do nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TToolBar : TToolWindow
	{
		/// <summary>
		/// Class-reference object for TToolBar: it records the instance type handle and the parent
		/// class, and builds toolbars through Create, so code that holds only the metaclass can
		/// construct one.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TToolBarMeta : TToolWindow.TToolWindowClass
		{
			/// <summary>
			/// Singleton set by the static constructor below; the constructor links each new
			/// metaclass to its parent's Instance.
			/// </summary>
			public static new TToolBar.TToolBarMeta Instance;

			public TToolBarMeta()
			{
				FInstanceTypeHandle = typeof(TToolBar).TypeHandle;
				FClassParent = TToolWindow.TToolWindowClass.Instance;
			}

			/// <summary>
			/// Creates Instance first, then forces TToolBar's own static constructor to run, which
			/// in turn runs the ComCtrls class constructor before any toolbar is made.
			/// </summary>
			static TToolBarMeta()
			{
				Instance = new TToolBar.TToolBarMeta();
				RuntimeHelpers.RunClassConstructor(typeof(TToolBar).TypeHandle);
			}

			/// <summary>
			/// Virtual-constructor entry: passes AOwner through to the public TToolBar constructor.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TToolBar(AOwner);
				return Result;
			}
		}

		/// <summary>
		/// State shared by one wrap calculation: one bit per FButtons index. While WrapStates is
		/// null, CalcSize reads each button's own Wrap property instead.
		/// </summary>
		private struct WrapFrame
		{
			internal TBits WrapStates;
		}

		/// <summary>
		/// Result of ControlHitTest. CapControl is the capturing child, kept only when its Parent
		/// is this toolbar. Control is the child under the mouse position.
		/// </summary>
		private struct HitTestFrame
		{
			internal TControl CapControl;
			internal TControl Control;
		}

		/// <summary>
		/// Scratch bitmap for GradientDrawButton; it is resized for each button and drawn onto
		/// Canvas at the button's position.
		/// </summary>
		internal TBitmap FBitmap;

		internal bool FAllowTextButtons;

		internal int FButtonWidth;

		internal int FButtonHeight;

		/// <summary>
		/// Ordered children, buttons and other controls alike. UpdateItem and RepositionButton
		/// treat a list index and a native item index as the same slot.
		/// </summary>
		internal TList FButtons;

		internal string FCaption;

		internal TCanvas FCanvas;

		internal bool FCanvasChanged;

		internal bool FCustomizable;

		internal bool FCustomizing;

		internal TTBGradientDrawingOptions FGradientDrawingOptions;

		internal TGradientDirection FGradientDirection;

		internal TTBDrawingStyle FDrawingStyle;

		internal TColor FGradientEndColor;

		internal TColor FGradientStartColor;

		internal TColor FHotTrackColor;

		internal bool FShowCaptions;

		internal bool FList;

		internal bool FFlat;

		/// <summary>
		/// Index from the last delete query made outside customization; the next insert query for
		/// that same index answers 0. -1 means none is pending.
		/// </summary>
		internal int FLastQueryDeleteIndex;

		internal bool FTransparent;

		/// <summary>
		/// Set by every SetTransparent call, even one that changes nothing, and returned by
		/// stored_Transparent.
		/// </summary>
		internal bool FTransparentSet;

		internal bool FWrapable;

		internal TCustomImageList FImages;

		internal TChangeLink FImageChangeLink;

		internal TCustomImageList FDisabledImages;

		internal TChangeLink FDisabledImageChangeLink;

		internal TCustomImageList FHotImages;

		internal TChangeLink FHotImageChangeLink;

		internal int FIndent;

		/// <summary>
		/// Set in CreateParams from InitCommonControl; UpdateImages uses it to choose between
		/// handing over image lists and loading a bitmap strip.
		/// </summary>
		internal bool FNewStyle;

		/// <summary>
		/// 1x1 bitmap filled in the constructor; LoadImages hands a copy to the native toolbar when
		/// no image list is assigned.
		/// </summary>
		internal TBitmap FNullBitmap;

		/// <summary>
		/// Bitmap handle last given to the native toolbar by LoadImages. Zero means the next load
		/// adds instead of replacing; CreateWnd resets it for each new window.
		/// </summary>
		internal uint FOldHandle;

		/// <summary>
		/// True while a saved layout is being restored or reset; RemoveButton and the
		/// end-of-customization notification behave differently while it is set.
		/// </summary>
		internal bool FRestoring;

		/// <summary>
		/// Nesting depth of BeginUpdate/EndUpdate; while it is above zero, RepositionButtons,
		/// UpdateButton, RefreshButton and AlignControls do nothing.
		/// </summary>
		internal int FUpdateCount;

		/// <summary>
		/// Filled in CreateWnd from the system font's text metrics.
		/// </summary>
		internal int FHeightMargin;

		/// <summary>
		/// Number of separators added during the current customization session; reset when
		/// customization begins and added to the index given to OnCustomizeNewButton.
		/// </summary>
		internal int FSeparators;

		internal TTBAdvancedCustomDrawEvent FOnAdvancedCustomDraw;

		internal TTBAdvancedCustomDrawBtnEvent FOnAdvancedCustomDrawButton;

		internal TTBCustomDrawEvent FOnCustomDraw;

		internal TTBCustomDrawBtnEvent FOnCustomDrawButton;

		internal TTBCustomizeQueryEvent FOnCustomizeCanDelete;

		internal TTBCustomizeQueryEvent FOnCustomizeCanInsert;

		internal TTBNewButtonEvent FOnCustomizeNewButton;

		internal TNotifyEvent FOnCustomized;

		internal TTBButtonEvent FOnCustomizeDelete;

		internal TTBButtonEvent FOnCustomizeAdded;

		internal TNotifyEvent FOnCustomizing;

		internal TNotifyEvent FOnCustomizeReset;

		/// <summary>
		/// When true during the menu loop, a WM capture change cancels the loop through CancelMenu.
		/// </summary>
		internal bool FCaptureChangeCancels;

		/// <summary>
		/// True while TrackMenu is pumping messages; key, capture and click handlers branch on it.
		/// </summary>
		internal bool FInMenuLoop;

		/// <summary>
		/// Popup currently shown for a button. It is either the button's own DropdownMenu or a
		/// temporary menu holding items borrowed from FButtonMenu.
		/// </summary>
		internal TPopupMenu FTempMenu;

		/// <summary>
		/// Menu item whose children were moved into FTempMenu; ClearTempMenu moves them back.
		/// </summary>
		internal TMenuItem FButtonMenu;

		internal TToolButton FMenuButton;

		internal bool FMenuResult;

		internal bool FMenuDropped;

		internal TMainMenu FMenu;

		internal string FCustomizeKeyName;

		internal string FCustomizeValueName;

		/// <summary>
		/// Font created in the item pre-paint stage when a handler changed the canvas font; it is
		/// deleted in the matching post-paint stage.
		/// </summary>
		internal int FOurFont;

		/// <summary>
		/// Font that was selected in the item DC before FOurFont, restored in post-paint.
		/// </summary>
		internal int FStockFont;

		internal bool FHideClippedButtons;

		/// <summary>
		/// Maps a control's GetHashCode to the control. Native items carry that key in dwData or
		/// lParam, so notifications and RepositionButton can find the control again. An entry is
		/// added only when the control is not already a value in the table.
		/// </summary>
		protected internal System.Collections.Hashtable FButtonHashTable;

		/// <summary>
		/// True when the end color differs from the default the constructor computes the same way,
		/// so only non-default colors are stored.
		/// </summary>
		internal bool IsGradientEndColorStored()
		{
			bool Result;
			Result = !(FGradientEndColor == Elrevia.Vcl.Units.GraphUtil.GetShadowColor((TColor)(-16777201), -25));
			return Result;
		}

		/// <summary>
		/// Picks the list slot for a control dropped at (ALeft, ATop). The first pass finds the row
		/// whose end item's Top is closest to ATop; a row ends at a wrapping TToolButton or at the
		/// last item. The second pass returns the first item in that row, other than OldIndex, with
		/// Left at or beyond ALeft, or the slot after the row. Example: three buttons at Left 0,
		/// 23, 46 on one row, a new control (OldIndex -1) at ALeft 30 gives 2.
		/// </summary>
		internal int ButtonIndex(int OldIndex, int ALeft, int ATop)
		{
			int Result;
			// With at most one item, a control already in the list keeps its slot.
			if (OldIndex >= 0 && FButtons.Count <= 1)
				Result = OldIndex;
			else
			{
				Result = 0;
				if (FButtons.Count != 0)
				{
					int I;
					TControl AControl;
					int Dif;
					int WrapStart = 0;
					int LastWrap = 0;
					int EndOfRow = 0;
					// Stops as soon as a row end with exactly the same Top is found (Dif 0). The
					// control being moved is never measured against itself.
					for (Dif = int.MaxValue; Dif > 0 && Result < FButtons.Count; ++Result)
						if (Result != OldIndex)
						{
							AControl = FButtons[Result] as TControl;
							if (AControl is TToolButton && (AControl as TToolButton).Wrap || Result == FButtons.Count - 1)
							{
								if (System.Math.Abs(ATop - AControl.Top) < Dif)
								{
									Dif = System.Math.Abs(ATop - AControl.Top);
									LastWrap = WrapStart;
									EndOfRow = Result;
								}
								// The next row starts after this wrapping item.
								WrapStart = Result + 1;
							}
						}
						else
							EndOfRow = Result;
					I = EndOfRow;
					Result = LastWrap;
					if (I >= Result)
					{
						++I;
						do
						{
							if (Result != OldIndex && ALeft <= (FButtons[Result] as TControl).Left)
								break;
							++Result;
						}
						while (Result != I);
					}
					// A result just after OldIndex inside its own row means the control would land
					// where it already is, so OldIndex is kept and no move happens. Example:
					// moving button 0 to ALeft 10 gives 1, which becomes 0.
					if (Result == OldIndex + 1 && LastWrap <= OldIndex && OldIndex <= EndOfRow)
						Result = OldIndex;
				}
			}
			return Result;
		}

		/// <summary>
		/// Hooked to the canvas font and brush OnChange during item pre-paint, so CNNotify can tell
		/// whether a draw handler changed either one.
		/// </summary>
		internal void CanvasChanged(object Sender)
		{
			FCanvasChanged = true;
		}

		/// <summary>
		/// Fills a native customization request for item iItem. Indices inside FButtons describe
		/// the existing control; indices beyond it ask OnCustomizeNewButton for a new button.
		/// Returns false when there is no handler, no new button, or a non-button control.
		/// </summary>
		internal bool DoGetButton(ref tagNMTOOLBAR NMToolbar)
		{
			TControl Control;
			bool Result;
			TToolButton Button;
			TToolButton NewButton;
			string s;
			byte[] bytes;
			Control = null;
			if (NMToolbar.iItem >= FButtons.Count)
			{
				Result = FOnCustomizeNewButton != null;
				if (Result)
				{
					NewButton = null;
					// Index passed to the handler counts past the current list plus separators
					// added this session. Example: Count 5, FSeparators 1, iItem 5 gives 1.
					FOnCustomizeNewButton(this, NMToolbar.iItem - FButtons.Count + FSeparators, ref NewButton);
					Control = NewButton;
					Result = Control != null;
					if (Result)
					{
						NewButton.FToolBar = this;
						// A button that is already in the list is not inserted again and does not
						// raise OnCustomizeAdded.
						if (FButtons.IndexOf(NewButton) == -1)
						{
							FButtons.Insert(NMToolbar.iItem, NewButton);
							if (FOnCustomizeAdded != null)
								FOnCustomizeAdded(this, NewButton);
						}
					}
				}
			}
			else
			{
				Control = FButtons[NMToolbar.iItem] as TControl;
				Result = Control is TToolButton;
			}
			if (Result)
			{
				Button = (TToolButton)Control;
				// Style ordinals 3 and 4 report the localized separator text instead of a caption.
				// Two trailing nulls end the string, as the add-string message expects a
				// null-separated list that ends in an empty entry.
				if ((byte)Button.Style >= 3 && (byte)Button.Style < 5)
					s = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SSeparator") + "\0" + "\0";
				else
					s = Button.Caption + "\0" + "\0";
				bytes = Elrevia.Delphi.Units.System.PlatformBytesOf(s);
				// Caps the copied text at 128 characters' worth of bytes. Example: with 2-byte
				// characters, 300 bytes are cut to 256.
				if ((bytes != null ? bytes.Length : 0) > 128 * Marshal.SystemDefaultCharSize)
				{
					byte[] Truncated = new byte[128 * Marshal.SystemDefaultCharSize];
					Array.Copy(bytes, Truncated, Truncated.Length);
					bytes = Truncated;
				}
				Marshal.Copy(bytes, 0, NMToolbar.pszText, bytes != null ? bytes.Length : 0);
				// cchText is counted in characters, so the byte count is divided by the system
				// character size.
				NMToolbar.cchText = (bytes != null ? bytes.Length : 0) / Marshal.SystemDefaultCharSize;
				// A native string is registered only when captions are shown or this is an allowed
				// text button; otherwise iString is -1 and the item has no text.
				if (ShowCaptions || AllowTextButtons && Button.FStyle == TToolButtonStyle.tbsTextButton)
					NMToolbar.tbButton.iString = Perform((uint)Elrevia.Vcl.Units.ComCtrls._TB_ADDSTRING, 0, s);
				else
					NMToolbar.tbButton.iString = -1;
				NMToolbar.tbButton.idCommand = Button.Index;
				NMToolbar.tbButton.iBitmap = Button.ImageIndex;
				NMToolbar.tbButton.fsStyle = (byte)Elrevia.Vcl.Units.ComCtrls.ButtonStyles[(int)(byte)Button.Style];
				NMToolbar.tbButton.fsState = Button.GetButtonState();
				// dwData holds the control's hash key so later notifications can find it through
				// FButtonHashTable.
				NMToolbar.tbButton.dwData = Control.GetHashCode();
				if (!FButtonHashTable.ContainsValue(Control))
					FButtonHashTable.Add(NMToolbar.tbButton.dwData, Control);
			}
			return Result;
		}

		/// <summary>
		/// Old-style image path. It builds a bitmap strip from AImages, or copies FNullBitmap when
		/// there is none. The first call adds the strip to the native toolbar; later calls replace
		/// FOldHandle's strip for ButtonCount buttons and then delete the old handle. The toolbar
		/// window then uses the new handle, which becomes FOldHandle.
		/// </summary>
		internal void LoadImages(TCustomImageList AImages)
		{
			uint Handle;
			TBitmap Bitmap;
			object Param;
			if (AImages != null)
				Handle = CreateImageBitmap(this, AImages);
			else
			{
				Bitmap = new TBitmap();
				try
				{
					Bitmap.Assign(FNullBitmap);
					// ReleaseHandle detaches the bitmap handle, so Bitmap.Free in the finally
					// block leaves it alive for the native toolbar.
					Handle = Bitmap.ReleaseHandle();
				}
				finally
				{
					Bitmap.Free();
				}
			}
			if (FOldHandle == 0U)
			{
				tagTBADDBITMAP AddBitmap;
				// With hInst 0, nID carries a bitmap handle rather than a resource id.
				AddBitmap.hInst = 0;
				AddBitmap.nID = Handle;
				Param = AddBitmap;
				Perform(1043u, ButtonCount, ref Param);
			}
			else
			{
				TBREPLACEBITMAP ReplaceBitmap;
				ReplaceBitmap.hInstOld = 0;
				ReplaceBitmap.nIDOld = FOldHandle;
				ReplaceBitmap.hInstNew = 0;
				ReplaceBitmap.nIDNew = Handle;
				ReplaceBitmap.nButtons = ButtonCount;
				Param = ReplaceBitmap;
				Perform(1070u, 0, ref Param);
				if (FOldHandle != 0U)
					Elrevia.Vcl.Units.Windows.DeleteObject(FOldHandle);
			}
			FOldHandle = Handle;
		}

		/// <summary>
		/// Returns null for a child that is not a TToolButton.
		/// </summary>
		internal TToolButton GetButton(int Index)
		{
			TToolButton Result;
			Result = FButtons[Index] as TToolButton;
			return Result;
		}

		/// <summary>
		/// Counts FButtons, which can differ from InternalButtonCount while a batch is in progress.
		/// </summary>
		internal int GetButtonCount()
		{
			int Result;
			Result = FButtons.Count;
			return Result;
		}

		/// <summary>
		/// Reads the real button size back from the native toolbar. It leaves AWidth and AHeight
		/// unchanged when there is no handle or every query fails.
		/// </summary>
		internal void GetButtonSize(ref int AWidth, ref int AHeight)
		{
			int i, r;
			object Param;
			TRect R = default(TRect);
			_TBBUTTON B = default(_TBBUTTON);
			if (HandleAllocated())
			{
				if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262214)
				{
					// Newer common controls return both sizes packed in one value: height in the
					// high word, width in the low word. Example: 0x00160017 gives height 22 and
					// width 23.
					r = Perform(1082u, 0, 0);
					AHeight = (int)((uint)r >> 16);
					AWidth = r & 65535;
				}
				else
				{
					i = InternalButtonCount() - 1;
					if (i >= 0)
					{
						// Walks back from the last item while items have bit 1 of fsStyle set,
						// stopping at the first item without it or at a failed query.
						while (i >= 0)
						{
							Param = B;
							r = Perform(1047u, i, ref Param);
							B = (_TBBUTTON)Param;
							if (r == 0 || (B.fsStyle & 1) == 0)
								break;
							i = i - 1;
						}
						// If every item has that bit, only the height is taken, from item 0's
						// rectangle; otherwise both sizes come from the item found.
						if (i < 0)
						{
							Param = R;
							r = Perform(1053u, 0, ref Param);
							R = (TRect)Param;
							if (r != 0)
								AHeight = R.Bottom - R.Top;
						}
						else
						{
							Param = R;
							r = Perform(1053u, i, ref Param);
							R = (TRect)Param;
							if (r != 0)
							{
								AHeight = R.Bottom - R.Top;
								AWidth = R.Right - R.Left;
							}
						}
					}
				}
			}
		}

		internal int GetRowCount()
		{
			int Result;
			Result = Perform(1064u, 0, 0);
			return Result;
		}

		/// <summary>
		/// Turning text buttons on also sets FList directly, so AllowTextButtons implies List. The
		/// window is recreated unless the component is loading, and AdjustSize runs either way.
		/// </summary>
		internal void SetAllowTextButtons(bool Value)
		{
			if (FAllowTextButtons != Value)
			{
				FAllowTextButtons = Value;
				if (FAllowTextButtons)
					FList = true;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
					RecreateWnd();
				AdjustSize();
			}
		}

		/// <summary>
		/// Turning List off also clears FAllowTextButtons, keeping the pairing that
		/// SetAllowTextButtons sets up; the style change needs a new window.
		/// </summary>
		internal void SetList(bool Value)
		{
			if (FList != Value)
			{
				FList = Value;
				if (!FList)
					FAllowTextButtons = false;
				RecreateWnd();
			}
		}

		/// <summary>
		/// The window is recreated unless loading, because captions affect the creation style in
		/// CreateParams.
		/// </summary>
		internal void SetShowCaptions(bool Value)
		{
			if (FShowCaptions != Value)
			{
				FShowCaptions = Value;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
					RecreateWnd();
				AdjustSize();
			}
		}

		/// <summary>
		/// FFlat feeds the creation style, so the window must be rebuilt.
		/// </summary>
		internal void SetFlat(bool Value)
		{
			if (FFlat != Value)
			{
				FFlat = Value;
				RecreateWnd();
			}
		}

		internal void SetTransparent(bool Value)
		{
			if (FTransparent != Value)
			{
				FTransparent = Value;
				RecreateWnd();
			}
			// Marked as set even when Value equals the current state, so any assignment makes the
			// property stored.
			FTransparentSet = true;
		}

		/// <summary>
		/// Changes only the layout, not the window: AdjustSize runs only under AutoSize.
		/// </summary>
		internal void SetWrapable(bool Value)
		{
			if (FWrapable != Value)
			{
				FWrapable = Value;
				if (AutoSize)
					AdjustSize();
			}
		}

		/// <summary>
		/// Called through ControlChange for each new child. While the child is loading it is simply
		/// appended and pushed to the native toolbar. Otherwise a child already in the list is
		/// moved by position, and a new one is inserted at the slot ButtonIndex picks. Afterwards
		/// items are repositioned, from 0 when wrapping can shift rows, and all native items are
		/// rebuilt.
		/// </summary>
		internal void InsertButton(TControl Control)
		{
			int Index;
			int OldIndex;
			if (Control is TToolButton)
				(Control as TToolButton).FToolBar = this;
			if ((TComponentHelper.get_ComponentState(Control) & TComponentState.csLoading) == 0)
			{
				OldIndex = FButtons.IndexOf(Control);
				if (OldIndex >= 0)
					Index = ReorderButton(OldIndex, Control.Left, Control.Top);
				else
				{
					Index = ButtonIndex(OldIndex, Control.Left, Control.Top);
					FButtons.Insert(Index, Control);
					UpdateItem(Elrevia.Vcl.Units.ComCtrls._TB_INSERTBUTTON, Index, Index);
				}
			}
			else
			{
				Index = FButtons.Add(Control);
				UpdateButton(Index);
			}
			if (Wrapable)
				RepositionButtons(0);
			else
				RepositionButtons(Index);
			RecreateButtons();
		}

		/// <summary>
		/// Called through ControlChange when a child leaves. While customizing, unless a restore is
		/// running, only FButtons and the button's back link change; the hash entry, native item
		/// and layout are left as they are.
		/// </summary>
		internal void RemoveButton(TControl Control)
		{
			int FromIndex;
			int I;
			FromIndex = FButtons.IndexOf(Control);
			if (FromIndex >= 0)
			{
				if (Control is TToolButton)
					(Control as TToolButton).FToolBar = null;
				// TList.Remove returns the index the control had, which here equals FromIndex.
				I = FButtons.Remove(Control);
				if (!FCustomizing || FRestoring)
				{
					// The hash entry is dropped before the native item at the same index is
					// deleted.
					FButtonHashTable.Remove(Control.GetHashCode());
					Perform(1046u, I, 0);
					ResizeButtons();
					if (Wrapable)
						RepositionButtons(0);
					else
						RepositionButtons(I);
					RecreateButtons();
				}
			}
		}

		/// <summary>
		/// Rebuilds one native item by deleting it and inserting it again at Index. Returns false
		/// without any change while loading or inside an update batch, and also when Index is past
		/// the native count.
		/// </summary>
		internal bool RefreshButton(int Index)
		{
			int Flags;
			bool Result;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && FUpdateCount == 0)
			{
				BeginUpdate();
				try
				{
					Flags = Elrevia.Vcl.Units.Windows.GetWindowLong(Handle, -16);
					// Clears the 0x10000000 bit of the window style (mask -268435457) while items
					// change; the finally block puts the original style back even if a message
					// throws.
					Elrevia.Vcl.Units.Windows.SetWindowLong(Handle, -16, Flags & -268435457);
					try
					{
						// Short-circuit order: a failed delete skips the insert, and the result is
						// false.
						Result = !(Index >= InternalButtonCount() || !UpdateItem(1046, Index, Index) || !UpdateItem(Elrevia.Vcl.Units.ComCtrls._TB_INSERTBUTTON, Index, Index));
					}
					finally
					{
						Elrevia.Vcl.Units.Windows.SetWindowLong(Handle, -16, Flags);
					}
				}
				finally
				{
					EndUpdate();
				}
			}
			else
				Result = false;
			return Result;
		}

		/// <summary>
		/// Pushes FButtons[Index] to the native toolbar. An existing native slot is updated in
		/// place through button-info; an index past the native count is inserted. Does nothing
		/// while loading or inside a batch.
		/// </summary>
		internal void UpdateButton(int Index)
		{
			int Flags;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && FUpdateCount <= 0)
			{
				BeginUpdate();
				try
				{
					HandleNeeded();
					Flags = Elrevia.Vcl.Units.Windows.GetWindowLong(Handle, -16);
					Elrevia.Vcl.Units.Windows.SetWindowLong(Handle, -16, Flags & -268435457);
					try
					{
						if (Index < InternalButtonCount())
							UpdateItem2(Elrevia.Vcl.Units.ComCtrls._TB_SETBUTTONINFO, Index, Index);
						else
							UpdateItem(Elrevia.Vcl.Units.ComCtrls._TB_INSERTBUTTON, Index, Index);
					}
					finally
					{
						Elrevia.Vcl.Units.Windows.SetWindowLong(Handle, -16, Flags);
					}
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// Syncs every list entry to the native toolbar in order: indices the native control
		/// already has are updated, the rest are appended. It never deletes native items, which is
		/// why CreateButtons clears them first.
		/// </summary>
		internal void UpdateButtons()
		{
			int I;
			int Last;
			int Flags;
			int IntCnt;
			BeginUpdate();
			try
			{
				HandleNeeded();
				Flags = Elrevia.Vcl.Units.Windows.GetWindowLong(Handle, -16);
				Elrevia.Vcl.Units.Windows.SetWindowLong(Handle, -16, Flags & -268435457);
				try
				{
					IntCnt = InternalButtonCount();
					Last = FButtons.Count - 1;
					for (I = 0; I <= Last; I++)
					{
						if (I < IntCnt)
							UpdateItem2(Elrevia.Vcl.Units.ComCtrls._TB_SETBUTTONINFO, I, I);
						else
							UpdateItem(Elrevia.Vcl.Units.ComCtrls._TB_INSERTBUTTON, I, I);
					}
				}
				finally
				{
					Elrevia.Vcl.Units.Windows.SetWindowLong(Handle, -16, Flags);
				}
			}
			finally
			{
				EndUpdate();
			}
			// Runs after EndUpdate so the batch guard in RepositionButtons lets it through.
			RepositionButtons(0);
		}

		/// <summary>
		/// Reads item Index's native state, hands it to the owning TToolButton found by dwData,
		/// then writes back the state the button reports, addressed by Button.Index.
		/// </summary>
		internal void UpdateButtonState(int Index)
		{
			TToolButton Button;
			ushort NewState;
			_TBBUTTON B = default(_TBBUTTON);
			object Param = B;
			int Found = Perform(1047u, Index, ref Param);
			B = (_TBBUTTON)Param;
			if (Found != 0)
			{
				Button = FButtonHashTable[B.dwData] as TToolButton;
				Button.SetButtonState(B.fsState);
				NewState = Button.GetButtonState();
				Perform(1041u, Button.Index, NewState);
			}
		}

		/// <summary>
		/// Only TToolButton entries are synced; other controls have no button state.
		/// </summary>
		internal void UpdateButtonStates()
		{
			int I;
			int Last;
			Last = FButtons.Count - 1;
			for (I = 0; I <= Last; I++)
				if (FButtons[I] as TControl is TToolButton)
					UpdateButtonState(I);
		}

		/// <summary>
		/// Builds a _TBBUTTON for FButtons[FromIndex] and sends Message with ToIndex as wParam;
		/// returns true when the reply is nonzero. Buttons take style, state, grouping, image and
		/// optional text. Any other control becomes a placeholder item whose width stands in for
		/// the bitmap index.
		/// </summary>
		internal bool UpdateItem(int Message, int FromIndex, int ToIndex)
		{
			TControl C;
			TToolButton Button;
			int R;
			bool Result;
			_TBBUTTON B = default(_TBBUTTON);
			string S;
			object Param;
			C = FButtons[FromIndex] as TControl;
			if (C is TToolButton)
			{
				Button = C as TToolButton;
				// Separator ordinals 3 and 4 use iBitmap to carry their width instead of an image
				// index.
				if ((byte)Button.Style >= 3 && (byte)Button.Style < 5)
				{
					B.iBitmap = Button.Width;
					B.idCommand = FromIndex;
				}
				else
				{
					// Any negative ImageIndex is sent as -2.
					if (Button.ImageIndex < 0)
						B.iBitmap = -2;
					else
						B.iBitmap = Button.ImageIndex;
					B.idCommand = FromIndex;
				}
				B.fsStyle = (byte)Elrevia.Vcl.Units.ComCtrls.ButtonStyles[(int)(byte)Button.Style];
				// Adds style bit 16 for auto-sized buttons, only on newer common-control versions.
				if (Button.AutoSize && Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215)
					B.fsStyle = (byte)(B.fsStyle | 16U);
				B.fsState = Button.GetButtonState();
				if (Button.FGrouped)
					B.fsStyle = (byte)(B.fsStyle | 4U);
				B.dwData = C.GetHashCode();
				if (!FButtonHashTable.ContainsValue(C))
					FButtonHashTable.Add(B.dwData, C);
				if (ShowCaptions || AllowTextButtons && Button.Style == TToolButtonStyle.tbsTextButton)
				{
					if (!string.IsNullOrEmpty(Button.Caption))
						S = Button.Caption + "\0" + "\0";
					else
						S = " " + "\0" + "\0";
					B.iString = Perform((uint)Elrevia.Vcl.Units.ComCtrls._TB_ADDSTRING, 0, S);
				}
				else
					B.iString = -1;
			}
			else
			{
				// Non-button children get the separator-style entry, idCommand -1 and their width,
				// so the native toolbar keeps room for them at that slot.
				B.fsStyle = (byte)Elrevia.Vcl.Units.ComCtrls.ButtonStyles[3];
				B.iBitmap = C.Width;
				B.idCommand = -1;
				// At run time, a hidden child's slot is marked with the hidden state; at design
				// time the slot stays so the control remains reachable.
				if (!C.Visible && (TComponentHelper.get_ComponentState(C) & TComponentState.csDesigning) == 0)
					B.fsState = (byte)(B.fsState | Elrevia.Vcl.Units.ComCtrls.ButtonStates[3]);
				B.dwData = C.GetHashCode();
				if (!FButtonHashTable.ContainsValue(C))
					FButtonHashTable.Add(B.dwData, C);
				B.iString = -1;
			}
			Param = B;
			R = Perform((uint)Message, ToIndex, ref Param);
			B = (_TBBUTTON)Param;
			Result = R != 0;
			return Result;
		}

		/// <summary>
		/// Same field mapping as UpdateItem, but through a TBBUTTONINFO with a dwMask that names
		/// the fields set. It is used to update items already present. Mask 124 covers every
		/// button, bit 1 adds the image and bit 2 the text; placeholders use 126.
		/// </summary>
		internal bool UpdateItem2(int Message, int FromIndex, int ToIndex)
		{
			TToolButton Button;
			TControl C;
			int R;
			bool Result;
			TBBUTTONINFO BI = default(TBBUTTONINFO);
			string S;
			IntPtr BS = IntPtr.Zero;
			try
			{
				C = FButtons[FromIndex] as TControl;
				// cbSize must match the marshalled struct size for the native control to accept
				// it.
				BI.cbSize = (uint)Marshal.SizeOf(BI);
				object Param;
				if (C is TToolButton)
				{
					Button = C as TToolButton;
					BI.dwMask = 124;
					if ((byte)Button.Style >= 3 && (byte)Button.Style < 5)
						BI.idCommand = FromIndex;
					else
					{
						BI.dwMask = BI.dwMask | 1;
						if (Button.ImageIndex < 0)
							BI.iImage = -2;
						else
							BI.iImage = Button.ImageIndex;
						BI.idCommand = FromIndex;
					}
					BI.cx = (ushort)Button.Width;
					BI.fsStyle = (byte)Elrevia.Vcl.Units.ComCtrls.ButtonStyles[(int)(byte)Button.Style];
					// Unlike UpdateItem, this path adds bit 16 for AutoSize without a version
					// check.
					if (Button.AutoSize)
						BI.fsStyle = (byte)(BI.fsStyle | 16U);
					if (Button.Grouped)
						BI.fsStyle = (byte)(BI.fsStyle | 4U);
					BI.fsState = Button.GetButtonState();
					BI.lParam = (uint)C.GetHashCode();
					if (ShowCaptions || AllowTextButtons && Button.Style == TToolButtonStyle.tbsTextButton)
					{
						if (!string.IsNullOrEmpty(Button.Caption))
							S = Button.Caption + "\0" + "\0";
						else
							S = " " + "\0" + "\0";
						// Allocates an unmanaged copy of the text; the finally block frees it once
						// the message has returned. cchText counts both trailing nulls.
						BS = Marshal.StringToHGlobalAuto(S);
						BI.pszText = BS;
						BI.cchText = S.Length;
						BI.dwMask = BI.dwMask | 2;
					}
					else
					{
						BI.pszText = IntPtr.Zero;
						BI.cchText = 0;
					}
				}
				else
				{
					BI.dwMask = 126;
					BI.fsStyle = (byte)Elrevia.Vcl.Units.ComCtrls.ButtonStyles[3];
					BI.cx = (ushort)C.Width;
					BI.idCommand = -1;
					BI.lParam = (uint)C.GetHashCode();
					BI.pszText = IntPtr.Zero;
					BI.cchText = 0;
				}
				Param = BI;
				R = Perform((uint)Message, ToIndex, ref Param);
				BI = (TBBUTTONINFO)Param;
				Result = R != 0;
			}
			finally
			{
				if (BS != IntPtr.Zero)
					Marshal.FreeHGlobal(BS);
			}
			return Result;
		}

		/// <summary>
		/// Returns borrowed items from FTempMenu to FButtonMenu and frees the temporary popup. It
		/// acts only when all four references are set, so a button's own DropdownMenu, which leaves
		/// FButtonMenu null, is never freed here.
		/// </summary>
		internal void ClearTempMenu()
		{
			int Index;
			TMenuItem ACopy;
			if (FButtonMenu != null && FMenuButton != null && FMenuButton.MenuItem != null && FTempMenu != null)
			{
				Index = FTempMenu.Items.Count - 1;
				if (Index >= 0)
				{
					// Takes items from the end and inserts each at 0, which keeps the original
					// order. Example: A,B,C returns as C, then B,C, then A,B,C.
					do
					{
						ACopy = FTempMenu.Items[Index];
						FTempMenu.Items.Delete(Index);
						FButtonMenu.Insert(0, ACopy);
						--Index;
					}
					while (Index != -1);
				}
				FTempMenu.Free();
				FTempMenu = null;
				FMenuButton = null;
				FButtonMenu = null;
			}
		}

		/// <summary>
		/// Rebuilds the whole native item set. Inside a batch it sets the struct size and indent,
		/// then the image size from the first list present (Images, then DisabledImages, then
		/// HotImages, else 0), then the button size, clamped to at least 1. It then deletes every
		/// native item and recreates them from FButtons, loads images, and reads the real button
		/// size back into the fields.
		/// </summary>
		internal void CreateButtons(int NewWidth, int NewHeight)
		{
			int OldCount;
			BeginUpdate();
			try
			{
				HandleNeeded();
				Perform(1054u, Marshal.SizeOf(typeof(_TBBUTTON)), 0);
				Perform(1071u, FIndent, 0);
				int ImageWidth;
				int ImageHeight;
				if (FImages != null)
				{
					ImageWidth = FImages.Width;
					ImageHeight = FImages.Height;
				}
				else if (FDisabledImages != null)
				{
					ImageWidth = FDisabledImages.Width;
					ImageHeight = FDisabledImages.Height;
				}
				else if (FHotImages != null)
				{
					ImageWidth = FHotImages.Width;
					ImageHeight = FHotImages.Height;
				}
				else
				{
					ImageWidth = 0;
					ImageHeight = 0;
				}
				// Width goes in the low word and height in the high word. Example: 16x16 is 16 |
				// 16<<16 = 1048592.
				Perform(1056u, 0, (ushort)ImageWidth | (ushort)ImageHeight << 16);
				if (NewWidth <= 0)
					NewWidth = 1;
				if (NewHeight <= 0)
					NewHeight = 1;
				Perform(1055u, 0, (ushort)NewWidth | (ushort)NewHeight << 16);
				FButtonWidth = NewWidth;
				FButtonHeight = NewHeight;
			}
			finally
			{
				EndUpdate();
			}
			OldCount = InternalButtonCount();
			// Deletes from index 0 each time, so the loop runs once for each item counted before
			// it started.
			while (OldCount > 0)
			{
				Perform(1046u, 0, 0);
				OldCount = OldCount - 1;
			}
			UpdateButtons();
			UpdateImages();
			// The native control may adjust the requested size; the fields end up holding what it
			// actually uses.
			GetButtonSize(ref FButtonWidth, ref FButtonHeight);
		}

		/// <summary>
		/// With themes enabled the window is recreated before items are rebuilt at the new width.
		/// </summary>
		internal void SetButtonWidth(int Value)
		{
			if (Value != FButtonWidth)
			{
				FButtonWidth = Value;
				if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
					RecreateWnd();
				RecreateButtons();
			}
		}

		internal void SetButtonHeight(int Value)
		{
			if (Value != FButtonHeight)
			{
				FButtonHeight = Value;
				if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
					RecreateWnd();
				RecreateButtons();
			}
		}

		/// <summary>
		/// New-style controls receive the three image list handles directly; otherwise, once a
		/// handle exists, the normal list is converted to a bitmap strip.
		/// </summary>
		internal void UpdateImages()
		{
			if (FNewStyle)
			{
				if (FImages != null)
					SetImageList(FImages.Handle);
				if (FDisabledImages != null)
					SetDisabledImageList(FDisabledImages.Handle);
				if (FHotImages != null)
					SetHotImageList(FHotImages.Handle);
			}
			else if (HandleAllocated())
				LoadImages(FImages);
		}

		/// <summary>
		/// Change link callback: rebuilds only for the list currently assigned as Images, and only
		/// once a window exists.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			if (HandleAllocated() && object.Equals(Sender, Images))
				RecreateButtons();
		}

		internal void SetImageList(int Value)
		{
			if (HandleAllocated())
				Perform(1072u, 0, Value);
			Invalidate();
		}

		/// <summary>
		/// Moves the change link and free notification from the old list to the new one. A null
		/// value also clears the native list, and items are rebuilt in every case.
		/// </summary>
		internal void SetImages(TCustomImageList Value)
		{
			if (FImages != null)
				FImages.UnRegisterChanges(FImageChangeLink);
			FImages = Value;
			if (FImages != null)
			{
				FImages.RegisterChanges(FImageChangeLink);
				FImages.FreeNotification(this);
			}
			else
				SetImageList(0);
			RecreateButtons();
		}

		/// <summary>
		/// Change link callback for the disabled list; same rules as ImageListChange.
		/// </summary>
		internal void DisabledImageListChange(object Sender)
		{
			if (HandleAllocated() && object.Equals(Sender, DisabledImages))
				RecreateButtons();
		}

		internal void SetDisabledImageList(int Value)
		{
			if (HandleAllocated())
				Perform(1078u, 0, Value);
			Invalidate();
		}

		/// <summary>
		/// Same hand-over as SetImages, for the disabled image list.
		/// </summary>
		internal void SetDisabledImages(TCustomImageList Value)
		{
			if (FDisabledImages != null)
				FDisabledImages.UnRegisterChanges(FDisabledImageChangeLink);
			FDisabledImages = Value;
			if (FDisabledImages != null)
			{
				FDisabledImages.RegisterChanges(FDisabledImageChangeLink);
				FDisabledImages.FreeNotification(this);
			}
			else
				SetDisabledImageList(0);
			RecreateButtons();
		}

		/// <summary>
		/// Change link callback for the hot list; same rules as ImageListChange.
		/// </summary>
		internal void HotImageListChange(object Sender)
		{
			if (HandleAllocated() && object.Equals(Sender, HotImages))
				RecreateButtons();
		}

		internal void SetHotImageList(int Value)
		{
			if (HandleAllocated())
				Perform(1076u, 0, Value);
			Invalidate();
		}

		/// <summary>
		/// Same hand-over as SetImages, for the hot image list.
		/// </summary>
		internal void SetHotImages(TCustomImageList Value)
		{
			if (FHotImages != null)
				FHotImages.UnRegisterChanges(FHotImageChangeLink);
			FHotImages = Value;
			if (FHotImages != null)
			{
				FHotImages.RegisterChanges(FHotImageChangeLink);
				FHotImages.FreeNotification(this);
			}
			else
				SetHotImageList(0);
			RecreateButtons();
		}

		/// <summary>
		/// The indent is sent to the native control in CreateButtons, which the new window runs.
		/// </summary>
		internal void SetIndent(int Value)
		{
			if (FIndent != Value)
			{
				FIndent = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Switches the toolbar to mirror a main menu. It drops csAcceptsControls and recreates the
		/// window if needed, forces ShowCaptions, and frees the buttons of a previous menu. Then it
		/// creates auto-sized, grouped buttons until there is one per top-level item and binds item
		/// i to button i. Setting null removes the old menu's buttons and creates none.
		/// </summary>
		internal void SetMenu([In] TMainMenu Value)
		{
			int i;
			int Last;
			TToolButton ToolBtn;
			if (!object.Equals(FMenu, Value))
			{
				if ((ControlStyle & TControlStyle.csAcceptsControls) != 0)
				{
					ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csMenuEvents;
					RecreateWnd();
				}
				ShowCaptions = true;
				if (FMenu != null)
				{
					// Frees from the end, since each Free removes a child from FButtons through
					// ControlChange.
					for (i = ButtonCount - 1; i >= 0; i--)
						this[i].Free();
				}
				if (FMenu != null)
					FMenu.RemoveFreeNotification(this);
				FMenu = Value;
				if (FMenu != null)
				{
					FMenu.FreeNotification(this);
					Last = FMenu.Items.Count - 1;
					for (i = ButtonCount; i <= Last; i++)
					{
						ToolBtn = new TToolButton(this);
						try
						{
							ToolBtn.AutoSize = true;
							ToolBtn.Grouped = true;
							// Assigning Parent adds the button to FButtons through ControlChange;
							// if anything in this block throws, the new button is freed before the
							// exception moves on.
							ToolBtn.Parent = this;
							this[i].MenuItem = FMenu.Items[i];
						}
						catch
						{
							ToolBtn.Free();
							throw;
						}
					}
					// Binds every slot, including buttons that existed before this call, to the
					// menu item with the same index.
					Last = FMenu.Items.Count - 1;
					for (i = 0; i <= Last; i++)
						this[i].MenuItem = FMenu.Items[i];
				}
			}
		}

		/// <summary>
		/// Handles a non-button child that was moved or resized. If its position gives a new slot,
		/// all buttons are resized and repositioned from 0. If not, a width that differs from the
		/// native item forces a refresh of that item first. At design time a height change becomes
		/// the new ButtonHeight instead; otherwise only the one item is repositioned.
		/// </summary>
		internal void AdjustControl(TControl Control)
		{
			int Index;
			int NewIndex;
			bool CheckWidth;
			bool CheckHeight;
			object Param;
			TRect Rectangle = default(TRect);
			Index = FButtons.IndexOf(Control);
			if (Index != -1)
			{
				CheckWidth = ReorderButton(Index, Control.Left, Control.Top) != Index;
				CheckHeight = false;
				if (CheckWidth)
				{
					NewIndex = FButtons.IndexOf(Control);
					if (NewIndex < Index)
						Index = NewIndex;
				}
				else
				{
					Param = Rectangle;
					int Found = Perform(1053u, Index, ref Param);
					Rectangle = (TRect)Param;
					if (Found != 0)
					{
						CheckHeight = Control.Width != Rectangle.Right - Rectangle.Left;
						CheckWidth = CheckHeight;
					}
				}
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && Control.Height != ButtonHeight)
					ButtonHeight = Control.Height;
				else if (CheckWidth)
				{
					if (CheckHeight)
						RefreshButton(Index);
					ResizeButtons();
					RepositionButtons(0);
				}
				else
					RepositionButton(Index);
			}
		}

		/// <summary>
		/// Runs when the toolbar is neither loading nor being destroyed, or whenever a window
		/// already exists. CreateButtons calls HandleNeeded, so this can create the window.
		/// </summary>
		internal void RecreateButtons()
		{
			if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csDestroying)) == 0 || HandleAllocated())
			{
				CreateButtons(FButtonWidth, FButtonHeight);
				ResizeButtons();
			}
		}

		/// <summary>
		/// After native customization, rebuilds FButtons in the native item order. Items without
		/// dwData get a new separator button owned by the toolbar's owner, and their native item is
		/// replaced by one carrying its hash key. Every other item is found through the hash table.
		/// Everything is then rebuilt from the new list.
		/// </summary>
		internal void RecreateButtonsFromToolbar()
		{
			TToolButton ABtn;
			int Cnt;
			int I;
			object Param;
			_TBBUTTON B = default(_TBBUTTON);
			Cnt = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1048u, 0, 0);
			FButtons.Clear();
			for (I = 0; I < Cnt; I++)
			{
				Param = B;
				Elrevia.Vcl.Units.Messages.SendGetStructMessage(Handle, 1047u, I, ref Param, false);
				B = (_TBBUTTON)Param;
				if (B.dwData == 0)
				{
					ABtn = new TToolButton(TComponentHelper.get_Owner(this));
					ABtn.Style = TToolButtonStyle.tbsSeparator;
					if (!FButtonHashTable.ContainsValue(ABtn))
						FButtonHashTable.Add(ABtn.GetHashCode(), ABtn);
					B.dwData = ABtn.GetHashCode();
					ABtn.FToolBar = this;
					Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 1046u, I, 0);
					Elrevia.Vcl.Units.Messages.SendStructMessage(Handle, (uint)Elrevia.Vcl.Units.ComCtrls._TB_INSERTBUTTON, I, B);
				}
				else
					ABtn = FButtonHashTable[B.dwData] as TToolButton;
				FButtons.Add(ABtn);
			}
			RecreateButtons();
		}

		/// <summary>
		/// Only a counter: EndUpdate does not refresh anything at zero, so callers must reposition
		/// afterwards themselves.
		/// </summary>
		internal void BeginUpdate()
		{
			++FUpdateCount;
		}

		internal void EndUpdate()
		{
			--FUpdateCount;
		}

		/// <summary>
		/// Sends 1057 to the native toolbar, then refits the control under AutoSize; nothing
		/// happens while loading or without a window.
		/// </summary>
		internal void ResizeButtons()
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && HandleAllocated())
			{
				Perform(1057u, 0, 0);
				if (AutoSize)
					AdjustSize();
			}
		}

		/// <summary>
		/// Saves (Save true) or restores the native button layout under the registry root in hkr,
		/// using CustomizeKeyName and CustomizeValueName as key and value names.
		/// </summary>
		internal void SaveButtons(bool Save)
		{
			tagTBSAVEPARAMS S;
			S.hkr = -2147483647;
			S.pszSubKey = FCustomizeKeyName;
			S.pszValueName = FCustomizeValueName;
			Elrevia.Vcl.Units.Messages.SendStructMessage(Handle, (uint)Elrevia.Vcl.Units.ComCtrls._TB_SAVERESTORE, Save ? 1 : 0, S);
		}

		/// <summary>
		/// Item count reported by the native window, which can lag behind FButtons.Count.
		/// </summary>
		internal int InternalButtonCount()
		{
			int Result;
			Result = Perform(1048u, 0, 0);
			return Result;
		}

		/// <summary>
		/// Moves FButtons[OldIndex] to the slot ButtonIndex picks and returns the new index.
		/// Example: buttons at 0, 23, 46 with button 0 dropped at ALeft 30: ButtonIndex gives 2,
		/// which becomes 1 after the removal, so the order becomes 1,0,2.
		/// </summary>
		internal int ReorderButton(int OldIndex, int ALeft, int ATop)
		{
			int NewIndex;
			TControl AControl;
			NewIndex = ButtonIndex(OldIndex, ALeft, ATop);
			if (NewIndex != OldIndex)
			{
				// ButtonIndex counts slots before the control is removed, so a move to the right
				// lands one lower once the old slot is gone.
				if (OldIndex < NewIndex)
					NewIndex = NewIndex - 1;
				AControl = FButtons[OldIndex] as TControl;
				FButtons.Delete(OldIndex);
				FButtons.Insert(NewIndex, AControl);
				BeginUpdate();
				try
				{
					// The native item is deleted and reinserted at NewIndex; UpdateItem adds the
					// hash entry again.
					FButtonHashTable.Remove(AControl.GetHashCode());
					Perform(1046u, OldIndex, 0);
					UpdateItem(Elrevia.Vcl.Units.ComCtrls._TB_INSERTBUTTON, NewIndex, NewIndex);
				}
				finally
				{
					EndUpdate();
				}
			}
			return NewIndex;
		}

		[MessageMethod(533)]
		public virtual void WMCaptureChanged(ref TMessage Message)
		{
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TMessage;
			if (FInMenuLoop && FCaptureChangeCancels)
				CancelMenu();
		}

		[MessageMethod(20)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			if (!Transparent)
				base.WMEraseBkgnd(ref Message);
			else
			{
				object Msg = Message;
				DefaultHandler(ref Msg);
				Message = Msg as TWMEraseBkgnd;
			}
		}

		[MessageMethod(135)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			if (FInMenuLoop)
				Message.Result = 1;
		}

		[MessageMethod(13)]
		public virtual void WMGetText(ref TWMGetText Message)
		{
			string S;
			int L;
			S = FCaption;
			if ((FCaption?.Length ?? 0) > Message.TextMax - 1)
			{
				L = Message.TextMax - 1;
				if (S == null)
					S = string.Empty;
				if (L > S.Length)
					S = S.PadRight(L);
				else
					S = S.Substring(0, L);
			}
			Message.Text = S;
			Message.Result = S?.Length ?? 0;
		}

		[MessageMethod(14)]
		public virtual void WMGetTextLength(ref TWMNoParams Message)
		{
			Message.Result = FCaption?.Length ?? 0;
		}

		[MessageMethod(256)]
		public virtual void WMKeyDown(ref TWMKey Message)
		{
			int I;
			TToolButton B;
			TPoint P;
			if (FInMenuLoop)
			{
				I = Perform(1095u, 0, 0);
				switch (Message.CharCode)
				{
				case 13:
				case 40:
					if (I > -1 && I < FButtons.Count)
					{
						B = FButtons[I] as TToolButton;
						P = B.ClientToScreen(Elrevia.Vcl.Units.Types.Point(1, 1));
						ClickButton(B);
					}
					if (Message.CharCode == 40)
						return;
					break;
				case 27:
					CancelMenu();
					break;
				}
			}
			base.WMKeyDown(ref Message);
		}

		[MessageMethod(85)]
		public virtual void WMNotifyFormat(ref TWMNotifyFormat Message)
		{
			Message.Result = Elrevia.Vcl.Units.ComCtrls.DefWindowProc(Handle, Message.Msg, (int)Message.From, Message.Command);
		}

		[MessageMethod(12)]
		public virtual void WMSetText(ref TWMSetText Message)
		{
			FCaption = Message.Text;
		}

		[MessageMethod(5)]
		public virtual void WMSize(ref TWMSize Message)
		{
			int NewWidth;
			int NewHeight;
			base.WMSize(ref Message);
			if (!AutoSize)
			{
				NewWidth = Width;
				NewHeight = Height;
				WrapButtons(ref NewWidth, ref NewHeight);
			}
		}

		[MessageMethod(262)]
		public virtual void WMSysChar(ref TWMKey Message)
		{
			TCustomForm Form;
			object Msg;
			Form = Elrevia.Vcl.Units.Forms.GetParentForm(this, true);
			if (Form != null)
			{
				Msg = Message;
				Form.Dispatch(ref Msg);
				Message = Msg as TWMKey;
			}
			else
			{
				Msg = Message;
				DefaultHandler(ref Msg);
				Message = Msg as TWMKey;
			}
		}

		[MessageMethod(274)]
		public virtual void WMSysCommand(ref TWMSysCommand Message)
		{
			if (!FInMenuLoop && Enabled && Showing && (ShowCaptions || AllowTextButtons) && IsMenuBar(this) && (Message.CmdType & 65520) == 61696 && Message.Key != 32 && Message.Key != 45 && Elrevia.Vcl.Units.Windows.GetCapture() == 0U)
			{
				TToolButton Button;
				if (Message.Key == 0)
					Button = null;
				else
					Button = FindButtonFromAccel(Message.Key);
				if (Message.Key == 0 || (Button != null && (!AllowTextButtons || Button.ImageIndex > -1)))
				{
					TrackMenu(Button);
					Message.Result = 1;
				}
			}
		}

		[MessageMethod(71)]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
		{
			uint Rgn, Rgn1;
			int Y, X;
			TRect R;
			if (Flat && HandleAllocated() && (Parent != null))
			{
				Elrevia.Vcl.Units.Windows.GetWindowRect(Handle, out R);
				X = R.Right - R.Left - ClientWidth;
				Y = R.Bottom - R.Top - ClientHeight;
				Rgn = Elrevia.Vcl.Units.Windows.CreateRectRgn(0, 0, Width - X, Height - Y);
				tagWINDOWPOS WindowPos = Message.WindowPos;
				Rgn1 = Elrevia.Vcl.Units.Windows.CreateRectRgn(0, 0, WindowPos.cx - Y, WindowPos.cy - Y);
				Elrevia.Vcl.Units.Windows.CombineRgn(Rgn, Rgn1, Rgn, 3);
				Elrevia.Vcl.Units.Windows.GetRgnBox(Rgn, out R);
				R.Left = R.Left - 2;
				Elrevia.Vcl.Units.Windows.DeleteObject(Rgn);
				Elrevia.Vcl.Units.Windows.DeleteObject(Rgn1);
				base.WMWindowPosChanged(ref Message);
				Elrevia.Vcl.Units.Windows.RedrawWindow(Handle, ref R, 0U, 5U);
			}
			else
				base.WMWindowPosChanged(ref Message);
		}

		[MessageMethod(70)]
		public virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message)
		{
			TRect R;
			if (Transparent)
			{
				if ((Message.WindowPos.flags & 3U) != 3U && (Parent != null) && Parent.HandleAllocated())
				{
					R = BoundsRect;
					Elrevia.Vcl.Units.Windows.InvalidateRect(Parent.Handle, ref R, (Elrevia.Delphi.LongBool)(-1));
				}
			}
			base.WMWindowPosChanging(ref Message);
		}

		[MessageMethod(45069)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			RecreateWnd();
		}

		[MessageMethod(45062)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			TToolButton CurBtn;
			if (Enabled && Showing && (ShowCaptions || AllowTextButtons) && FormHasFocus(this))
			{
				CurBtn = FindButtonFromAccel(Message.CharCode);
				if (CurBtn != null)
				{
					if (!AllowTextButtons || CurBtn.Style == TToolButtonStyle.tbsTextButton)
					{
						if (CurBtn.Style != TToolButtonStyle.tbsDropDown || Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215)
						{
							if (CurBtn.DropdownMenu != null || CurBtn.MenuItem != null)
								TrackMenu(CurBtn);
							else
								CurBtn.Click();
						}
						else
							CurBtn.Click();
						Message.Result = 1;
					}
					else
						base.CMDialogChar(ref Message);
				}
				else
					base.CMDialogChar(ref Message);
			}
			else
				base.CMDialogChar(ref Message);
		}

		[MessageMethod(45068)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			object Msg;
			base.CMEnabledChanged(ref Message);
			Msg = Message;
			Broadcast(ref Msg);
			Message = Msg as TMessage;
		}

		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			if (HandleAllocated())
			{
				if (FShowCaptions || FAllowTextButtons)
				{
					Perform(48u, (int)Font.Handle, 0);
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
						RecreateWnd();
				}
			}
			NotifyControls(45320);
		}

		[MessageMethod(45065)]
		public virtual void CMParentColorChanged(ref TMessage Message)
		{
			base.CMParentColorChanged(ref Message);
			if (Transparent)
				Invalidate();
		}

		[MessageMethod(48386)]
		public virtual void CNChar(ref TWMKey Message)
		{
			if (FInMenuLoop && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && Perform(45062u, (int)Message.CharCode, Message.KeyData) != 0)
				Message.Result = 1;
		}

		[MessageMethod(48388)]
		public virtual void CNSysKeyDown(ref TWMKey Message)
		{
			base.CNSysKeyDown(ref Message);
			if (Message.CharCode == 18)
				CancelMenu();
		}

		[MessageMethod(45109)]
		public virtual void CMSysFontChanged(ref TMessage Message)
		{
			base.CMSysFontChanged(ref Message);
			RecreateWnd();
		}

		[MessageMethod(5120)]
		public virtual void CNDropDownClosed(ref TMessage Message)
		{
			ClearTempMenu();
			FMenuDropped = false;
			if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() == 327760 && FMenuButton != null)
				FMenuButton.Invalidate();
			FCaptureChangeCancels = true;
		}

		[MessageMethod(48206)]
		public virtual void CNNotify(ref TWMNotifyTLB Message)
		{
			TTBCustomDrawFlags Flags = default(TTBCustomDrawFlags);
			TCustomDrawState State;
			tagLOGFONT F = default(tagLOGFONT);
			TToolButton Button;
			int I;
			bool Result;
			bool ControlDrawn;
			TRect R;
			object Param;
			_NMTBCUSTOMDRAW CD;
			tagNMTOOLBAR TB;
			switch (Message.NMHdr.code)
			{
			case -710:
				TB = Message.NMToolBar;
				Param = TB.tbButton;
				// The item is read back from the native control so dwData can locate the button
				// through the hash table.
				I = Perform(1047u, TB.iItem, ref Param);
				TB.tbButton = (_TBBUTTON)Param;
				if (I != 0)
				{
					Button = FButtonHashTable[TB.tbButton.dwData] as TToolButton;
					if (Button != null)
						Button.CheckMenuDropdown();
				}
				Message.NMToolBar = TB;
				break;
			case -12:
				CD = Message.NMTBCustomDraw;
				try
				{
					// Canvas is locked for the whole draw notification and unlocked in the finally
					// block; each stage attaches the notification's DC only for its own duration.
					FCanvas.Lock();
					Message.Result = 0;
					if ((CD.nmcd.dwDrawStage & 65536u) == 0u)
					{
						R = ClientRect;
						switch (CD.nmcd.dwDrawStage)
						{
						// Control pre-paint: handlers or gradient style draw the background. A
						// false result replies 4 and returns at once; otherwise the canvas colors
						// become the text and face colors for native painting.
						case 1:
							ControlDrawn = IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPrePaint);
							if (ControlDrawn || DrawingStyle == TTBDrawingStyle.dsGradient)
							{
								try
								{
									FCanvas.Handle = CD.nmcd.hdc;
									FCanvas.Font = Font;
									FCanvas.Brush = Brush;
									if (ControlDrawn)
										Result = CustomDraw(R, TCustomDrawStage.cdPrePaint);
									else
										Result = GradientDrawToolBar(R);
									if (!Result)
									{
										Message.Result = 4;
										return;
									}
									CD.clrText = (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FCanvas.Font.Color);
									CD.clrBtnFace = (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FCanvas.Brush.Color);
								}
								finally
								{
									// Detaches the borrowed DC so the canvas never keeps a handle
									// owned by the native control.
									FCanvas.Handle = 0U;
								}
							}
							// Requests per-item stage notifications (32) when item handlers or
							// gradient drawing need them, item post-paint (16) and item post-erase
							// (64).
							if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPrePaint) || IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPreErase) || IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPreErase) || DrawingStyle == TTBDrawingStyle.dsGradient)
								Message.Result = Message.Result | 32;
							if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
								Message.Result = Message.Result | 16;
							if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostErase))
								Message.Result = Message.Result | 64;
							break;
						case 2:
							if (IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostPaint))
								CustomDraw(R, TCustomDrawStage.cdPostPaint);
							break;
						case 3:
							if (IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPreErase))
								CustomDraw(R, TCustomDrawStage.cdPreErase);
							break;
						case 4:
							if (IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostErase))
								CustomDraw(R, TCustomDrawStage.cdPostErase);
							break;
						}
						Message.NMTBCustomDraw = CD;
					}
					else
					{
						Button = null;
						// Item stages: dwItemSpec indexes FButtons; an out-of-range index or a
						// non-button child ends handling with Result 0.
						if ((long)(ulong)CD.nmcd.dwItemSpec < FButtons.Count)
							Button = this[(int)CD.nmcd.dwItemSpec];
						if (Button == null)
							return;
						switch (CD.nmcd.dwDrawStage)
						{
						// Item pre-paint. Font and brush changes are tracked through
						// CanvasChanged. OnCustomDrawButton and OnAdvancedCustomDrawButton run
						// first; gradient style then redraws the button with fresh flags. Each
						// requested flag adds its own bit to the reply.
						case 65537:
							try
							{
								FCanvas.Handle = CD.nmcd.hdc;
								FCanvas.Font = Font;
								FCanvas.Brush = Brush;
								FCanvas.Font.set_OnChange(new TNotifyEvent(CanvasChanged));
								FCanvas.Brush.set_OnChange(new TNotifyEvent(CanvasChanged));
								FCanvasChanged = false;
								State = (TCustomDrawState)(ushort)(ushort)CD.nmcd.uItemState;
								Flags = 0;
								Result = CustomDrawButton(Button, State, TCustomDrawStage.cdPrePaint, ref Flags);
								if (Result && DrawingStyle == TTBDrawingStyle.dsGradient)
								{
									Flags = 0;
									Result = GradientDrawButton(Button, State, ref Flags);
								}
								if ((Flags & TTBCustomDrawFlags.tbNoEdges) != 0)
									Message.Result = Message.Result | 65536;
								if ((Flags & TTBCustomDrawFlags.tbHiliteHotTrack) != 0)
									Message.Result = Message.Result | 131072;
								if ((Flags & TTBCustomDrawFlags.tbNoOffset) != 0)
									Message.Result = Message.Result | 262144;
								if ((Flags & TTBCustomDrawFlags.tbNoMark) != 0)
									Message.Result = Message.Result | 524288;
								if ((Flags & TTBCustomDrawFlags.tbNoEtchedEffect) != 0)
									Message.Result = Message.Result | 1048576;
								CD.clrText = (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FCanvas.Font.Color);
								CD.clrBtnFace = (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FCanvas.Brush.Color);
								// A false result replies with bit 4 added and returns before any
								// font is selected.
								if (!Result)
								{
									Message.Result = Message.Result | 4;
									return;
								}
								// When a handler changed the font or brush, a copy of the canvas
								// font is created and selected into the native DC, the previous
								// font is saved, and bit 2 is added. Post-paint undoes this.
								if (FCanvasChanged)
								{
									FCanvasChanged = false;
									FCanvas.Font.set_OnChange(null);
									FCanvas.Brush.set_OnChange(null);
									if (Elrevia.Vcl.Units.Windows.GetObject(FCanvas.Font.Handle, Marshal.SizeOf(F), out F) != 0)
									{
										FCanvas.Handle = 0U;
										FOurFont = (int)Elrevia.Vcl.Units.Windows.CreateFontIndirect(ref F);
										FStockFont = (int)Elrevia.Vcl.Units.Windows.SelectObject(CD.nmcd.hdc, (uint)FOurFont);
										Message.Result = Message.Result | 2;
										Message.NMTBCustomDraw = CD;
									}
								}
								if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
									Message.Result = Message.Result | 16;
							}
							finally
							{
								FCanvas.Handle = 0U;
							}
							break;
						// Item post-paint: runs the handlers, then restores FStockFont and deletes
						// FOurFont if pre-paint created it, clearing both.
						case 65538:
							try
							{
								FCanvas.Handle = CD.nmcd.hdc;
								FCanvas.Font = Font;
								FCanvas.Brush = Brush;
								if (Button != null)
								{
									State = (TCustomDrawState)(ushort)(ushort)CD.nmcd.uItemState;
									CustomDrawButton(Button, State, TCustomDrawStage.cdPostPaint, ref Flags);
								}
							}
							finally
							{
								FCanvas.Handle = 0U;
							}
							if (FOurFont == 0 || FStockFont == 0)
								break;
							Elrevia.Vcl.Units.Windows.SelectObject(CD.nmcd.hdc, (uint)FStockFont);
							Elrevia.Vcl.Units.Windows.DeleteObject((uint)FOurFont);
							FOurFont = 0;
							FStockFont = 0;
							break;
						case 65539:
							if (Button == null)
								break;
							State = (TCustomDrawState)(ushort)(ushort)CD.nmcd.uItemState;
							CustomDrawButton(Button, State, TCustomDrawStage.cdPreErase, ref Flags);
							break;
						case 65540:
							if (Button == null)
								break;
							State = (TCustomDrawState)(ushort)(ushort)CD.nmcd.uItemState;
							CustomDrawButton(Button, State, TCustomDrawStage.cdPostErase, ref Flags);
							break;
						}
					}
				}
				finally
				{
					FCanvas.Unlock();
				}
				break;
			case -706:
				TB = Message.NMToolBar;
				// Outside customization, an insert query right after a delete query for the same
				// index is refused.
				if (!FCustomizing && TB.iItem == FLastQueryDeleteIndex)
					Message.Result = 0;
				else
				{
					Message.Result = DoQueryInsert(TB.iItem) ? 1 : 0;
					// A native separator without dwData becomes a new separator button at that
					// index, counted in FSeparators.
					if (TB.tbButton.dwData == 0 && TB.tbButton.fsStyle == Elrevia.Vcl.Units.ComCtrls.ButtonStyles[3])
					{
						Button = new TToolButton(TComponentHelper.get_Owner(this));
						Button.Style = TToolButtonStyle.tbsSeparator;
						FButtons.Insert(TB.iItem, Button);
						FSeparators++;
					}
				}
				FLastQueryDeleteIndex = -1;
				break;
			case -707:
				TB = Message.NMToolBar;
				Message.Result = DoQueryDelete(TB.iItem) ? 1 : 0;
				if (FCustomizing)
					break;
				// Remembered only outside customization, for the next insert query.
				FLastQueryDeleteIndex = TB.iItem;
				break;
			case -720:
			case -700:
				TB = Message.NMToolBar;
				// Item info is only supplied while a customization session is running.
				if (!FCustomizing)
					break;
				Message.Result = DoGetButton(ref TB) ? 1 : 0;
				Message.NMToolBar = TB;
				break;
			case -715:
				// The delete event fires only for user deletions during customization, not during
				// a restore.
				if (!FCustomizing || FRestoring || FOnCustomizeDelete == null)
					break;
				TB = Message.NMToolBar;
				Button = FButtons[TB.iItem] as TToolButton;
				FOnCustomizeDelete(this, Button);
				break;
			case -703:
				// Session start: clears the separator count, raises OnCustomizing and saves the
				// current layout unless a restore is running.
				FCustomizing = true;
				FSeparators = 0;
				if (FOnCustomizing != null)
					FOnCustomizing(this);
				if (FRestoring)
					break;
				SaveButtons(true);
				break;
			case -704:
				// Session end: the list is rebuilt from the native order; during a restore only
				// OnCustomizeReset fires. Either way the restore flag is cleared.
				if (!FRestoring)
				{
					RecreateButtonsFromToolbar();
					FCustomizing = false;
				}
				else if (FOnCustomizeReset != null)
					FOnCustomizeReset(this);
				FRestoring = false;
				break;
			case -708:
				// A change outside customization rebuilds the list at once; OnCustomized fires in
				// both cases.
				if (!FCustomizing)
					RecreateButtonsFromToolbar();
				if (FOnCustomized == null)
					break;
				FOnCustomized(this);
				break;
			case -705:
				// Reset: reloads the saved layout and rebuilds the list with the restoring flag
				// set, so removals and deletion events behave as in a restore.
				FRestoring = true;
				SaveButtons(false);
				RecreateButtonsFromToolbar();
				FRestoring = false;
				break;
			}
		}

		/// <summary>
		/// Customization is a creation style, so the window is rebuilt.
		/// </summary>
		internal void SetCustomizable([In] bool Value)
		{
			if (Value != FCustomizable)
			{
				FCustomizable = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Clipped-button hiding is applied as an extended style in CreateWnd, so the window is
		/// rebuilt.
		/// </summary>
		internal void SetHideClippedButtons([In] bool Value)
		{
			if (FHideClippedButtons != Value)
			{
				FHideClippedButtons = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Gradient settings only affect painting, so a repaint is enough once a window exists.
		/// </summary>
		internal void SetGradientDrawingOptions(TTBGradientDrawingOptions Value)
		{
			if (Value != FGradientDrawingOptions)
			{
				FGradientDrawingOptions = Value;
				if (HandleAllocated())
					Repaint();
			}
		}

		internal void SetGradientDirection(TGradientDirection Value)
		{
			if (FGradientDirection != Value)
			{
				FGradientDirection = Value;
				if (HandleAllocated())
					Repaint();
			}
		}

		internal void SetGradientEndColor(TColor Value)
		{
			if (Value != FGradientEndColor)
			{
				FGradientEndColor = Value;
				if (HandleAllocated())
					Repaint();
			}
		}

		internal void SetGradientStartColor(TColor Value)
		{
			if (Value != FGradientStartColor)
			{
				FGradientStartColor = Value;
				if (HandleAllocated())
					Repaint();
			}
		}

		internal void SetDrawingStyle(TTBDrawingStyle Value)
		{
			if (Value != FDrawingStyle)
			{
				FDrawingStyle = Value;
				if (HandleAllocated())
					Repaint();
			}
		}

		/// <summary>
		/// Every child addition and removal passes through here to keep FButtons and the native
		/// items in step.
		/// </summary>
		protected internal override void ControlChange(bool Inserting, TControl Child)
		{
			base.ControlChange(Inserting, Child);
			if (Inserting)
				InsertButton(Child);
			else
				RemoveButton(Child);
		}

		/// <summary>
		/// Ignored inside a batch. A null control repositions everything; non-button children go to
		/// AdjustControl; TToolButtons are placed by RepositionButtons.
		/// </summary>
		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			if (FUpdateCount <= 0)
			{
				if (AControl == null)
					RepositionButtons(0);
				else if (!(AControl is TToolButton))
					AdjustControl(AControl);
			}
		}

		/// <summary>
		/// Size proposals pass through WrapButtons, whose result is true in every path.
		/// </summary>
		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool Result;
			Result = WrapButtons(ref NewWidth, ref NewHeight);
			return Result;
		}

		/// <summary>
		/// Releases the key hooks and mouse capture and leaves menu mode only if the loop is
		/// running. The flags are cleared and the current item reset to -1 every time.
		/// </summary>
		protected internal virtual void CancelMenu()
		{
			if (FInMenuLoop)
			{
				Elrevia.Vcl.Units.ComCtrls.ReleaseToolMenuKeyHooks();
				MouseCapture = false;
				Perform(1097u, 0, 0);
			}
			FInMenuLoop = false;
			FCaptureChangeCancels = false;
			Perform(1096u, -1, 0);
		}

		/// <summary>
		/// Empty override, so the inherited scaling does not run for the toolbar.
		/// </summary>
		protected internal override void ChangeScale(int M, int D)
		{
		}

		/// <summary>
		/// Shows the popup for a button. Its own DropdownMenu is used as is. With a MenuItem, the
		/// item is clicked and its children move into a new temporary popup that copies BiDiMode,
		/// help context and images. Mouse hooks are installed only for grouped or menu-item
		/// buttons. The finally block posts 5120 on every path, even when there is no menu to show.
		/// </summary>
		protected internal virtual bool CheckMenuDropdown(TToolButton Button)
		{
			int i;
			bool MouseCap;
			TMenu ParentMenu;
			TMenuItem C;
			bool Result = false;
			if (Button != null)
			{
				FCaptureChangeCancels = false;
				try
				{
					if (Button.DropdownMenu != null)
						FTempMenu = Button.DropdownMenu;
					else if (Button.MenuItem != null)
					{
						Button.MenuItem.Click();
						ClearTempMenu();
						FTempMenu = new TPopupMenu(this);
						ParentMenu = Button.MenuItem.GetParentMenu();
						if (ParentMenu != null)
							FTempMenu.BiDiMode = ParentMenu.BiDiMode;
						FTempMenu.HelpContext = Button.MenuItem.get_HelpContext();
						FTempMenu.TrackButton = TTrackButton.tbLeftButton;
						ParentMenu = Button.MenuItem.GetParentMenu();
						if (ParentMenu != null)
							FTempMenu.Images = ParentMenu.Images;
						FButtonMenu = Button.MenuItem;
						// Children move from the end and are inserted at 0, keeping their order;
						// ClearTempMenu moves them back the same way.
						i = FButtonMenu.Count - 1;
						if (i >= 0)
						{
							do
							{
								C = FButtonMenu[i];
								FButtonMenu.Delete(i);
								FTempMenu.Items.Insert(0, C);
								--i;
							}
							while (i != -1);
						}
					}
					else
						return Result;
					SendCancelMode(null);
					FTempMenu.PopupComponent = this;
					MouseCap = !(!Button.Grouped && Button.MenuItem == null);
					if (MouseCap)
					{
						Elrevia.Vcl.Units.ComCtrls.MenuButtonIndex = Button.Index;
						Elrevia.Vcl.Units.ComCtrls.MenuToolBar = this;
						Elrevia.Vcl.Units.ComCtrls.InitToolMenuHooks();
					}
					Perform(1096u, -1, 0);
					try
					{
						// Opens at the button's bottom-left, or bottom-right for right-to-left
						// menus. When the estimate of system metric 15 times the item count would
						// pass the monitor height, it opens one button height higher.
						TPoint P = Button.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, Button.ClientHeight));
						if (FTempMenu.IsRightToLeft())
							P.X = P.X + Button.Width;
						FMenuDropped = true;
						if (Elrevia.Vcl.Units.Windows.GetSystemMetrics(15) * FTempMenu.Items.Count + P.Y > Elrevia.Vcl.Units.Forms.Screen.MonitorFromPoint(P, TMonitorDefaultTo.mdNearest).Height)
							P.Y = P.Y - Button.Height;
						if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() == 327760)
							Button.Invalidate();
						FTempMenu.Popup(P.X, P.Y);
					}
					finally
					{
						if (MouseCap)
							Elrevia.Vcl.Units.ComCtrls.ReleaseToolMenuHooks();
					}
					FMenuButton = Button;
					// If the menu loop is still modal, the button stays marked as the current
					// item.
					if (Elrevia.Vcl.Units.ComCtrls.StillModal)
						Perform(1096u, Button.Index, 0);
					Result = true;
				}
				finally
				{
					Elrevia.Vcl.Units.Windows.PostMessage(Handle, 5120u, 0, 0);
				}
			}
			return Result;
		}

		/// <summary>
		/// Posts message 513 with wParam 1 at the button's top-left in toolbar client coordinates,
		/// so WndProc sees a press on it. Example: a button at client (46, 0) packs lParam as 46 |
		/// 0&lt;&lt;16 = 46.
		/// </summary>
		protected internal virtual void ClickButton(TToolButton Button)
		{
			TPoint P;
			TPoint ClientPos;
			TSmallPoint Pos;
			ushort X, Y;
			int lParam;
			FCaptureChangeCancels = false;
			P = Button.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, 0));
			ClientPos = ScreenToClient(P);
			Pos.X = (short)ClientPos.X;
			Pos.Y = (short)ClientPos.Y;
			X = (ushort)Pos.X;
			Y = (ushort)Pos.Y;
			lParam = X | Y << 16;
			Elrevia.Vcl.Units.Windows.PostMessage(Handle, 513u, 1, lParam);
		}

		/// <summary>
		/// Creates the native toolbar class. Each style table is indexed with 0 or 1 from its flag,
		/// and captions or text buttons add 32768.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			TWndClassInfo WindowClass;
			FNewStyle = Elrevia.Vcl.Units.ComCtrls.InitCommonControl(4);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "ToolbarWindow32");
			Params.Style = Params.Style | 78u | TCreateParamsStyles.FlatStyles[FFlat ? 1 : 0] | TCreateParamsStyles.ListStyles[FList ? 1 : 0] | TCreateParamsStyles.TransparentStyles[FTransparent ? 1 : 0] | TCreateParamsStyles.CustomizeStyles[FCustomizable ? 1 : 0] | TCreateParamsStyles.FlatOnXp[Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled ? 1 : 0];
			if (ShowCaptions || AllowTextButtons)
				Params.Style = Params.Style | 32768u;
			WindowClass = Params.WindowClass;
			// Clears the two lowest class-style bits (4294967292 keeps every other bit).
			WindowClass.style = WindowClass.style & 4294967292u;
			Params.WindowClass = WindowClass;
		}

		/// <summary>
		/// After the window exists, adjusts the extended style. Bit 1 is always set; on newer
		/// versions bit 16 follows HideClippedButtons and bit 8 requires both AllowTextButtons and
		/// List. It forgets the old bitmap handle, derives FHeightMargin from the system font, then
		/// rebuilds items.
		/// </summary>
		protected internal override void CreateWnd()
		{
			uint Style;
			uint Dc;
			uint SaveFont;
			uint OldFont;
			tagTEXTMETRIC TM;
			base.CreateWnd();
			if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215)
			{
				Style = (uint)(Perform(1109u, 0, 0) | 1);
				if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 327761)
				{
					if (FHideClippedButtons)
						Style = Style | 16u;
					else
						Style = Style & 4294967279u;
					if (FAllowTextButtons && FList)
						Style = Style | 8u;
					else
						Style = Style & 4294967287u;
				}
				Perform(1108u, 0, (int)Style);
			}
			FOldHandle = 0U;
			SaveFont = Elrevia.Vcl.Units.Windows.GetStockObject(Elrevia.Vcl.Units.Windows.SYSTEM_FONT);
			if (SaveFont != 0U)
			{
				Dc = Elrevia.Vcl.Units.Windows.GetDC(0U);
				if (Dc != 0U)
				{
					OldFont = Elrevia.Vcl.Units.Windows.SelectObject(Dc, SaveFont);
					if ((int)Elrevia.Vcl.Units.Windows.GetTextMetrics(Dc, out TM) != 0)
						FHeightMargin = TM.tmHeight - TM.tmInternalLeading - TM.tmExternalLeading + 1;
					Elrevia.Vcl.Units.Windows.SelectObject(Dc, OldFont);
					Elrevia.Vcl.Units.Windows.ReleaseDC(0U, Dc);
				}
			}
			RecreateButtons();
			Invalidate();
		}

		/// <summary>
		/// Fills the background only when gdoGradient is set, and returns true so CNNotify carries
		/// on with native painting.
		/// </summary>
		protected internal virtual bool GradientDrawToolBar([In] TRect ARect)
		{
			bool Result = true;
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0)
				Elrevia.Vcl.Units.GraphUtil.GradientFillCanvas(Canvas, FGradientStartColor, FGradientEndColor, ARect, GradientDirection);
			return Result;
		}

		/// <summary>
		/// Paints a whole button into FBitmap and draws it onto Canvas at the button's position.
		/// With gdoGradient, the bitmap is first filled at toolbar size, the button's area is
		/// copied to the origin, and the bitmap is then cut to button size, so the background lines
		/// up with the toolbar gradient. Otherwise the button color is used. Result stays false, so
		/// CNNotify adds 4 and returns before any font handling.
		/// </summary>
		protected internal virtual bool GradientDrawButton(TToolButton Button, TCustomDrawState State, ref TTBCustomDrawFlags Flags)
		{
			TRect R = default(TRect);
			TCustomImageList ImageList;
			int IL, IT;
			bool Result = false;
			FBitmap.Canvas.Pen.Assign(Canvas.Pen);
			FBitmap.Canvas.Brush.Assign(Canvas.Brush);
			FBitmap.Canvas.Font.Assign(Canvas.Font);
			ImageList = null;
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0)
			{
				FBitmap.SetSize(Width, Height);
				Elrevia.Vcl.Units.GraphUtil.GradientFillCanvas(FBitmap.Canvas, FGradientStartColor, FGradientEndColor, ClientRect, GradientDirection);
				FBitmap.Canvas.CopyRect(Elrevia.Vcl.Units.Types.Rect(0, 0, Button.Width, Button.Height), FBitmap.Canvas, Button.BoundsRect);
				FBitmap.SetSize(Button.Width, Button.Height);
			}
			else
			{
				FBitmap.SetSize(Button.Width, Button.Height);
				FBitmap.Canvas.Brush.Color = Button.Color;
				FBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
				FBitmap.Canvas.FillRect(FBitmap.Canvas.ClipRect);
			}
			if (Button.Style == TToolButtonStyle.tbsButton || Button.Style == TToolButtonStyle.tbsCheck || Button.Style == TToolButtonStyle.tbsDropDown || Button.Style == TToolButtonStyle.tbsTextButton)
			{
				// Image list priority: hot list when hot, the disabled list when disabled, and
				// Images as the fallback.
				if ((State & TCustomDrawState.cdsHot) != 0)
					ImageList = HotImages;
				if (!Button.Enabled)
					ImageList = DisabledImages;
				if (ImageList == null)
					ImageList = Images;
				if ((State & TCustomDrawState.cdsHot) != 0 || Button.Down && Button.Enabled)
				{
					// With gdoHotTrack, draws an outer rectangle in the darker shade SC and an
					// inner one in C, which is darkened further when selected. Drop-down buttons
					// get a separate box for the 14-pixel arrow area; with Pen.Width 1 the split
					// is 14 - 0 = 14 from the right.
					if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoHotTrack) != 0)
					{
						TColor C, SC;
						C = HotTrackColor;
						if ((State & TCustomDrawState.cdsSelected) != 0)
							C = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(C, -25);
						SC = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(C, -50);
						R = Elrevia.Vcl.Units.Types.Rect(0, 0, Button.Width, Button.Height);
						FBitmap.Canvas.Brush.Color = SC;
						if (Button.Style == TToolButtonStyle.tbsDropDown)
							R.Right = R.Right - (14 - FBitmap.Canvas.Pen.Width / 2);
						FBitmap.Canvas.FillRect(R);
						Elrevia.Vcl.Units.Windows.InflateRect(ref R, -FBitmap.Canvas.Pen.Width, -FBitmap.Canvas.Pen.Width);
						FBitmap.Canvas.Brush.Color = C;
						FBitmap.Canvas.FillRect(R);
						Elrevia.Vcl.Units.Windows.InflateRect(ref R, FBitmap.Canvas.Pen.Width, FBitmap.Canvas.Pen.Width);
						if (Button.Style == TToolButtonStyle.tbsDropDown)
						{
							R.Left = R.Right;
							R.Right = R.Right + (14 - FBitmap.Canvas.Pen.Width / 2);
							FBitmap.Canvas.Brush.Color = SC;
							FBitmap.Canvas.FillRect(R);
							Elrevia.Vcl.Units.Windows.InflateRect(ref R, -FBitmap.Canvas.Pen.Width, -FBitmap.Canvas.Pen.Width);
							FBitmap.Canvas.Brush.Color = C;
							FBitmap.Canvas.FillRect(R);
						}
					}
					else
					{
						// Without hot tracking, a 3D frame is drawn, inverted when the button is
						// down.
						TColor T, B;
						if (Button.Down)
						{
							T = (TColor)(-16777195);
							B = (TColor)(-16777194);
						}
						else
						{
							T = (TColor)(-16777194);
							B = (TColor)(-16777195);
						}
						R = Elrevia.Vcl.Units.Types.Rect(0, 0, Button.Width, Button.Height);
						Elrevia.Vcl.Units.ExtCtrls.Frame3D(FBitmap.Canvas, ref R, T, B, Canvas.Pen.Width);
						if (Button.Style == TToolButtonStyle.tbsDropDown)
						{
							FBitmap.Canvas.MoveTo(R.Right - 14, 0);
							FBitmap.Canvas.LineTo(R.Right - 14, Button.Height);
						}
					}
				}
				if (ImageList != null && Button.ImageIndex >= 0 && Button.ImageIndex < ImageList.Count || ImageList != null && Button.Style == TToolButtonStyle.tbsTextButton)
				{
					// Image left is 4 in list or text layouts, otherwise centered. Example: Width
					// 36 with a 16-pixel image gives 10, or 3 for a drop-down.
					if (ShowCaptions && List || AllowTextButtons && Button.Style == TToolButtonStyle.tbsTextButton)
						IL = 4;
					else
					{
						IL = (Button.Width - ImageList.Width) / 2;
						if (Button.Style == TToolButtonStyle.tbsDropDown)
							IL = IL - 7;
					}
					if (List && !AllowTextButtons || AllowTextButtons && Button.Style == TToolButtonStyle.tbsTextButton)
						IT = (Button.Height - ImageList.Height) / 2;
					else
						IT = 4;
					// The enabled flag is true at design time, for enabled buttons, and when
					// drawing from the disabled list itself; only a disabled button drawn from
					// another list uses the disabled look.
					ImageList.Draw(FBitmap.Canvas, IL, IT, Button.ImageIndex, TDrawingStyle.dsTransparent, TImageType.itImage, !(!Button.Enabled && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && (Button.Enabled || !object.Equals(ImageList, DisabledImages))));
				}
				if (Button.Style == TToolButtonStyle.tbsDropDown)
				{
					// Arrow centered at 10 pixels from the right edge and half the height, in the
					// font color or a system color when disabled.
					IL = Button.Width - 10;
					IT = Button.Height / 2;
					FBitmap.Canvas.Pen.Color = Button.Font.Color;
					if (!Button.Enabled)
					{
						FBitmap.Canvas.Pen.Color = (TColor)(-16777199);
					}
					FBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
					Elrevia.Vcl.Units.GraphUtil.DrawArrow(FBitmap.Canvas, TScrollDirection.sdDown, Elrevia.Vcl.Units.Types.Point(IL, IT), 3);
				}
				if (ShowCaptions && !AllowTextButtons || AllowTextButtons && Button.Style == TToolButtonStyle.tbsTextButton)
				{
					FBitmap.Canvas.Brush.Style = TBrushStyle.bsClear;
					// In list mode, text starts after the image unless this is a text button
					// without an image. Without list mode it sits below the image; otherwise it is
					// centered vertically.
					if (ImageList != null && List)
					{
						if (Button.Style != TToolButtonStyle.tbsTextButton ||
							(Button.Style == TToolButtonStyle.tbsTextButton && Button.ImageIndex != -1))
							R.Left = ImageList.Width;
						else
							R.Left = 0;
					}
					else
						R.Left = 0;
					R.Right = Button.Width;
					string S_ = Button.Caption;
					if (Button.Style == TToolButtonStyle.tbsDropDown)
						R.Right = R.Right - (14 - FBitmap.Canvas.Pen.Width / 2);
					if (!List && ImageList != null)
						R.Top = ImageList.Height + 4;
					else
						R.Top = Button.Height / 2 - FBitmap.Canvas.TextHeight(S_) / 2;
					R.Bottom = R.Top + FBitmap.Canvas.TextHeight(S_);
					FBitmap.Canvas.Font.Color = Button.Font.Color;
					if (!Button.Enabled)
					{
						FBitmap.Canvas.Font.Color = (TColor)(-16777199);
					}
					Elrevia.Vcl.Units.Windows.DrawText(FBitmap.Canvas.Handle, S_, S_?.Length ?? 0, ref R, 33029u);
				}
			}
			Canvas.Draw(Button.Left, Button.Top, FBitmap);
			return Result;
		}

		/// <summary>
		/// OnCustomDraw runs only at pre-paint; OnAdvancedCustomDraw runs at every stage and sees
		/// the same Result. Either can set it to false; the default is true.
		/// </summary>
		protected internal virtual bool CustomDraw([In] TRect ARect, TCustomDrawStage Stage)
		{
			bool Result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDraw != null)
				FOnCustomDraw(this, ARect, ref Result);
			if (FOnAdvancedCustomDraw != null)
				FOnAdvancedCustomDraw(this, ARect, Stage, ref Result);
			return Result;
		}

		/// <summary>
		/// Same pattern for buttons; only the advanced handler can set the custom-draw flags.
		/// </summary>
		protected internal virtual bool CustomDrawButton(TToolButton Button, TCustomDrawState State, TCustomDrawStage Stage, ref TTBCustomDrawFlags Flags)
		{
			bool Result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDrawButton != null)
				FOnCustomDrawButton(this, Button, State, ref Result);
			if (FOnAdvancedCustomDrawButton != null)
				FOnAdvancedCustomDrawButton(this, Button, State, Stage, ref Flags, ref Result);
			return Result;
		}

		/// <summary>
		/// Defaults to allowing the insert when there is no handler.
		/// </summary>
		protected internal virtual bool DoQueryInsert(int Index)
		{
			bool Result = true;
			if (FOnCustomizeCanInsert != null)
				FOnCustomizeCanInsert(this, Index, ref Result);
			return Result;
		}

		protected internal virtual bool DoQueryDelete(int Index)
		{
			bool Result = true;
			if (FOnCustomizeCanDelete != null)
				FOnCustomizeCanDelete(this, Index, ref Result);
			return Result;
		}

		/// <summary>
		/// Returns the first visible, enabled TToolButton whose caption holds Accel as its
		/// accelerator, or null.
		/// </summary>
		protected internal TToolButton FindButtonFromAccel(ushort Accel)
		{
			int I;
			int Last;
			TToolButton Result;
			Last = FButtons.Count - 1;
			for (I = 0; I <= Last; I++)
			{
				if (FButtons[I] as TControl is TToolButton)
				{
					Result = FButtons[I] as TToolButton;
					if (Result.Visible && Result.Enabled && Elrevia.Vcl.Units.Forms.IsAccel(Accel, Result.Caption))
						return Result;
				}
			}
			Result = null;
			return Result;
		}

		/// <summary>
		/// Enters menu mode. It registers this toolbar for the global menu hooks, captures the
		/// mouse and installs key hooks. With a button, that item becomes current and a click is
		/// posted; without one, item 0 becomes current and losing capture will cancel the loop.
		/// </summary>
		protected internal virtual void InitMenu(TToolButton Button)
		{
			Perform(1097u, 1, 0);
			Elrevia.Vcl.Units.ComCtrls.MenuToolBar2 = this;
			MouseCapture = true;
			Elrevia.Vcl.Units.ComCtrls.InitToolMenuKeyHooks();
			if (Button != null)
			{
				Perform(1096u, Button.Index, 0);
				ClickButton(Button);
			}
			else
				Perform(1096u, 0, 0);
			if (Button == null)
				FCaptureChangeCancels = true;
		}

		/// <summary>
		/// Reports which stages have handlers. Control pre-paint also counts button handlers, so
		/// the control stage runs and can request per-item notifications. Other control stages need
		/// an advanced handler.
		/// </summary>
		protected internal virtual bool IsCustomDrawn(TCustomDrawTarget Target, TCustomDrawStage Stage)
		{
			bool Result;
			if (Stage == TCustomDrawStage.cdPrePaint)
			{
				if (Target == TCustomDrawTarget.dtItem)
					Result = FOnCustomDrawButton != null || FOnAdvancedCustomDrawButton != null;
				else if (Target == TCustomDrawTarget.dtControl)
					Result = FOnCustomDraw != null || FOnAdvancedCustomDraw != null || FOnCustomDrawButton != null || FOnAdvancedCustomDrawButton != null;
				else
					Result = false;
			}
			else if (Target == TCustomDrawTarget.dtItem)
				Result = FOnCustomDrawButton != null || FOnAdvancedCustomDrawButton != null;
			else if (Target == TCustomDrawTarget.dtControl)
				Result = FOnAdvancedCustomDraw != null || FOnAdvancedCustomDrawButton != null;
			else
				Result = false;
			return Result;
		}

		/// <summary>
		/// Rebuilds items before the inherited Loaded, makes this toolbar every child's
		/// HostDockSite, then resizes and repositions everything afterwards.
		/// </summary>
		protected internal override void Loaded()
		{
			int I;
			int Last;
			RecreateButtons();
			Last = ControlCount - 1;
			for (I = 0; I <= Last; I++)
				get_Controls(I).HostDockSite = this;
			base.Loaded();
			ResizeButtons();
			RepositionButtons(0);
		}

		/// <summary>
		/// Freed image lists and the menu are cleared through their property setters, so change
		/// links, native lists and menu buttons are updated as well.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, FImages))
					Images = null;
				if (object.Equals(AComponent, FHotImages))
					HotImages = null;
				if (object.Equals(AComponent, FDisabledImages))
					DisabledImages = null;
				if (object.Equals(AComponent, FMenu))
					Menu = null;
			}
		}

		/// <summary>
		/// Copies native item Index's rectangle onto its control, found through dwData. A
		/// placeholder whose Visible no longer matches the native hidden bit (8) is rebuilt first.
		/// A non-button still shorter than the item after taking its bounds is centered vertically.
		/// Example: item height 22, control 16 gives offset 3.
		/// </summary>
		protected internal void RepositionButton(int Index)
		{
			TControl Control;
			int I;
			object Param;
			TRect R = default(TRect);
			_TBBUTTON B = default(_TBBUTTON);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				Param = B;
				I = Perform(1047u, Index, ref Param);
				B = (_TBBUTTON)Param;
				if (I != 0)
				{
					Control = FButtonHashTable[B.dwData] as TControl;
					if (!(Control is TToolButton) && Control.Visible != ((B.fsState & 8) == 0))
						RefreshButton(Index);
					Param = R;
					I = Perform(1053u, Index, ref Param);
					R = (TRect)Param;
					if (I != 0)
					{
						// TToolButton updates are bracketed so that setting its bounds does not
						// start further layout for that button.
						if (Control is TToolButton)
							(Control as TToolButton).BeginUpdate();
						try
						{
							if (!(Control is TToolButton))
							{
								if (Control is TWinControl)
									HandleNeeded();
								Control.BoundsRect = R;
								if (Control.Height < R.Bottom - R.Top)
								{
									I = ((R.Bottom - R.Top) - Control.Height) / 2;
									Control.SetBounds(R.Left, R.Top + I, R.Right - R.Left, Control.Height);
								}
							}
							else
								Control.BoundsRect = R;
						}
						finally
						{
							if (Control is TToolButton)
								(Control as TToolButton).EndUpdate();
						}
					}
				}
			}
		}

		/// <summary>
		/// Repositions items from the last native index down to Index. Skipped while loading or
		/// inside a batch; its own batch makes nested AlignControls calls return at once.
		/// </summary>
		protected internal void RepositionButtons(int Index)
		{
			int ACount;
			int I;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && FUpdateCount <= 0)
			{
				BeginUpdate();
				try
				{
					ACount = InternalButtonCount() - 1;
					for (I = ACount; I >= Index; I--)
						RepositionButton(I);
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// Run-time mouse routing for buttons; at design time everything goes straight to the
		/// inherited WndProc.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message)
		{
			HitTestFrame HitTest = default(HitTestFrame);
			tagMSG M = default(tagMSG);
			TWMMouse CurMsg;
			TToolButton B;
			TToolButton Hold;
			object Msg;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				switch (Message.Msg)
				{
				// Message 512 over a button skips default handling only for automatic-drag
				// buttons; the inherited handler still runs for every case.
				case 512:
					CurMsg = new TWMMouse(Message);
					if (ControlHitTest(ref HitTest, this, ref CurMsg))
					{
						if (HitTest.Control.DragMode != TDragMode.dmAutomatic)
						{
							Msg = Message;
							DefaultHandler(ref Msg);
							Message = Msg as TMessage;
						}
					}
					else
					{
						Msg = Message;
						DefaultHandler(ref Msg);
						Message = Msg as TMessage;
					}
					break;
				// Message 514 over a button: after default handling, a grouped check button that
				// allows all-up and is down is released, and states are synced. A drop-down or
				// capture case returns early.
				case 514:
					CurMsg = new TWMMouse(Message);
					if (ControlHitTest(ref HitTest, this, ref CurMsg))
					{
						Msg = Message;
						DefaultHandler(ref Msg);
						Message = Msg as TMessage;
						if (object.Equals(HitTest.CapControl, HitTest.Control) || HitTest.Control is TToolButton)
						{
							Hold = HitTest.Control as TToolButton;
							if (Hold.Down && Hold.Grouped && Hold.AllowAllUp && Hold.Style == TToolButtonStyle.tbsCheck)
								Hold.Down = false;
							UpdateButtonStates();
						}
						else if (HitTest.CapControl is TToolButton || (HitTest.Control as TToolButton).Style == TToolButtonStyle.tbsDropDown)
							return;
					}
					break;
				// Messages 513 and 515: a drop-down button gets inherited handling only when the
				// click is left of its 14-pixel arrow on newer controls. Example: Left 100, Width
				// 36 passes for XPos below 122. Default handling follows unless the button is
				// dragging.
				case 513:
				case 515:
					CurMsg = new TWMMouse(Message);
					if (ControlHitTest(ref HitTest, this, ref CurMsg))
					{
						B = HitTest.Control as TToolButton;
						if (FInMenuLoop && MouseCapture)
							B.MouseCapture = true;
						if (B.Style != TToolButtonStyle.tbsDropDown ||
							(Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215 &&
								CurMsg.XPos < B.Left + B.Width - 14))
						{
							base.WndProc(ref Message);
						}
						if (!HitTest.Control.Dragging())
						{
							Msg = Message;
							DefaultHandler(ref Msg);
							Message = Msg as TMessage;
						}
						// Drop-down buttons and buttons without any menu stop here; others go to
						// CheckMenuBtn.
						if (((HitTest.Control as TToolButton).Style == TToolButtonStyle.tbsDropDown) || ((HitTest.Control as TToolButton).DropdownMenu == null && (HitTest.Control as TToolButton).MenuItem == null))
							return;
						try
						{
							CheckMenuBtn(this, HitTest.Control as TToolButton);
						}
						finally
						{
							// Afterwards one pending 513 is removed; if the removed message id is
							// 18 it is posted again through PostQuitMessage, otherwise this
							// message is dispatched as 514 so the button sees a release.
							M.message = 0u;
							if ((int)Elrevia.Vcl.Units.Windows.PeekMessage(out M, Handle, 513u, 513u, 1u) != 0 && M.message == 18u)
								Elrevia.Vcl.Units.Windows.PostQuitMessage(M.wParam);
							else
							{
								Message.Msg = 514;
								Msg = Message;
								Dispatch(ref Msg);
								Message = Msg as TMessage;
							}
						}
						return;
					}
					break;
				}
			}
			base.WndProc(ref Message);
		}

		/// <summary>
		/// Computes wrapping and, under AutoSize, a new size. W and H are the non-client widths,
		/// MaxPt starts as the client size, and Pt is the proposed client size. Layout is vertical
		/// for left or right align; unaligned, it is vertical when the width changes less than the
		/// height. Example: client 150x26 proposed as 150x60 is vertical. Returns true on every
		/// path.
		/// </summary>
		protected internal bool WrapButtons(ref int NewWidth, ref int NewHeight)
		{
			WrapFrame Frame;
			int Index;
			int Last;
			bool Vertical;
			int W, H;
			TPoint MaxPt, Pt;
			TRect R = default(TRect);
			bool Result = true;
			if (HandleAllocated())
			{
				Index = InternalButtonCount() - 1;
				// At design time with no native items nothing is computed.
				if (Index >= 0 || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
				{
					Frame.WrapStates = null;
					MaxPt.X = ClientWidth;
					MaxPt.Y = ClientHeight;
					W = Width - MaxPt.X;
					H = Height - MaxPt.Y;
					R.BottomRight = MaxPt;
					// After this call MaxPt holds the content size of the current wrap states,
					// which is compared below.
					CalcSize(ref Frame, this, ref MaxPt.X, ref MaxPt.Y);
					Pt = Elrevia.Vcl.Units.Types.Point(NewWidth - W, NewHeight - H);
					if (Align != TAlign.alNone)
						Vertical = Align == TAlign.alLeft || Align == TAlign.alRight;
					else
						Vertical = System.Math.Abs(Pt.X - R.Right) < System.Math.Abs(Pt.Y - R.Bottom);
					if (Wrapable)
					{
						Frame.WrapStates = new TBits();
						try
						{
							Frame.WrapStates.Size = FButtons.Count;
							if (Vertical)
								WrapSizeVert(this, ref Frame, ref Pt.X, ref Pt.Y);
							else
								WrapSizeHorz(this, ref Frame, ref Pt.X, ref Pt.Y);
							CalcSize(ref Frame, this, ref Pt.X, ref Pt.Y);
							// New wrap states are written to buttons only when the computed size
							// differs; the condition groups as ((Vertical or unaligned) and width
							// changed) or height changed. Otherwise only button states are synced.
							if ((Vertical || Align == TAlign.alNone) && Pt.X != MaxPt.X || Pt.Y != MaxPt.Y)
							{
								Last = Frame.WrapStates.Size - 1;
								for (Index = 0; Index <= Last; Index++)
									if (FButtons[Index] as TControl is TToolButton)
										(FButtons[Index] as TToolButton).Wrap = Frame.WrapStates[Index];
								RepositionButtons(0);
							}
							else
								UpdateButtonStates();
						}
						finally
						{
							Frame.WrapStates.Free();
						}
					}
					else
						CalcSize(ref Frame, this, ref Pt.X, ref Pt.Y);
					// Client alignment keeps its size. Vertical layouts set the width, horizontal
					// ones the height, and unaligned toolbars set both, each with the non-client
					// extra added back.
					if (AutoSize && Align != TAlign.alClient)
					{
						if (Vertical || Align == TAlign.alNone)
							NewWidth = Pt.X + W;
						if (!Vertical || Align == TAlign.alNone)
							NewHeight = Pt.Y + H;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// The gradient is filled over the client area, so a size change needs a repaint.
		/// </summary>
		protected internal override void Resize()
		{
			base.Resize();
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0 && HandleAllocated())
				Repaint();
		}

		/// <summary>
		/// Same repaint rule as Resize when AutoSize changes.
		/// </summary>
		protected internal override void SetAutoSize(bool Value)
		{
			base.SetAutoSize(Value);
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0 && HandleAllocated())
				Repaint();
		}

		/// <summary>
		/// Sets defaults: 23x22 buttons, wrapping and new style on, Transparent following the theme
		/// state, and a 1x1 face bitmap. It creates the lists, hash table, canvas and three change
		/// links wired to their callbacks. ControlStyle includes csAcceptsControls, which SetMenu
		/// later drops.
		/// </summary>
		public TToolBar(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csMenuEvents;
			Width = 150;
			Height = 29;
			Align = TAlign.alTop;
			EdgeBorders = 0;
			FButtonWidth = 23;
			FButtonHeight = 22;
			FCustomizable = false;
			FCustomizing = false;
			FNewStyle = true;
			FWrapable = true;
			FButtons = new TList();
			FButtonHashTable = new System.Collections.Hashtable();
			FCanvas = new TControlCanvas();
			(FCanvas as TControlCanvas).Control = this;
			FImageChangeLink = new TChangeLink();
			FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			FDisabledImageChangeLink = new TChangeLink();
			FDisabledImageChangeLink.set_OnChange(new TNotifyEvent(DisabledImageListChange));
			FHotImageChangeLink = new TChangeLink();
			FHotImageChangeLink.set_OnChange(new TNotifyEvent(HotImageListChange));
			FNullBitmap = new TBitmap();
			FNullBitmap.Width = 1;
			FNullBitmap.Height = 1;
			FNullBitmap.Canvas.Brush.Color = (TColor)(-16777201);
			FNullBitmap.Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, 1, 1));
			FloatingDockSiteClass = TToolDockForm.TToolDockFormClass.Instance;
			FTransparent = Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled;
			FBitmap = new TBitmap();
			GradientStartColor = (TColor)(-16777211);
			GradientEndColor = Elrevia.Vcl.Units.GraphUtil.GetShadowColor((TColor)(-16777201), -25);
			HotTrackColor = (TColor)15717318;
			Flat = true;
			GradientDrawingOptions = TTBGradientDrawingOptions.gdoHotTrack | TTBGradientDrawingOptions.gdoGradient;
			GradientDirection = TGradientDirection.gdVertical;
			DrawingStyle = TTBDrawingStyle.dsNormal;
			FLastQueryDeleteIndex = -1;
		}

		/// <summary>
		/// Frees the owned objects and clears every button's back link before the inherited
		/// Dispose; Disposed_ makes a second call do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FBitmap.Free();
				FNullBitmap.Free();
				FHotImageChangeLink.Free();
				FDisabledImageChangeLink.Free();
				FImageChangeLink.Free();
				int I;
				int Last = FButtons.Count - 1;
				for (I = 0; I <= Last; I++)
					if (FButtons[I] as TControl is TToolButton)
						(FButtons[I] as TToolButton).FToolBar = null;
				FButtons.Free();
				FCanvas.Free();
				Elrevia.Delphi.TObjectHelper.Free(FButtonHashTable);
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Empty override: children are not mirrored.
		/// </summary>
		public override void FlipChildren(bool AllLevels)
		{
		}

		public TToolBarEnumerator GetEnumerator()
		{
			TToolBarEnumerator Result;
			Result = new TToolBarEnumerator(this);
			return Result;
		}

		/// <summary>
		/// With a Menu, no children are reported, since its buttons are rebuilt from the menu.
		/// Otherwise buttons come first in list order, then other children owned by Root that are
		/// not in FButtons.
		/// </summary>
		protected internal override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			int I;
			int Last;
			TControl Control;
			if (Menu == null)
			{
				Last = FButtons.Count - 1;
				for (I = 0; I <= Last; I++)
					Proc(FButtons[I] as System.ComponentModel.Component);
				Last = ControlCount - 1;
				for (I = 0; I <= Last; I++)
				{
					Control = get_Controls(I);
					if (object.Equals(TComponentHelper.get_Owner(Control), Root) && FButtons.IndexOf(Control) == -1)
						Proc(Control);
				}
			}
		}

		/// <summary>
		/// If the loop is already running, only posts a click for Button and returns true (false
		/// for null). Otherwise it pumps application messages until a handler clears FInMenuLoop or
		/// the application terminates, always ending with CancelMenu, then returns FMenuResult.
		/// </summary>
		public virtual bool TrackMenu(TToolButton Button)
		{
			bool Result;
			if (FInMenuLoop)
			{
				if (Button != null)
				{
					ClickButton(Button);
					Result = true;
				}
				else
					Result = false;
			}
			else
			{
				InitMenu(Button);
				try
				{
					FInMenuLoop = true;
					do
					{
						Elrevia.Vcl.Units.Forms.Application.HandleMessage();
						if (Elrevia.Vcl.Units.Forms.Application.Terminated)
							FInMenuLoop = false;
					}
					while (FInMenuLoop);
				}
				finally
				{
					CancelMenu();
				}
				Result = FMenuResult;
			}
			return Result;
		}

		/// <summary>
		/// Counts list entries, non-button children included.
		/// </summary>
		[Browsable(false)]
		public int ButtonCount
		{
			get
			{
				int Result;
				Result = GetButtonCount();
				return Result;
			}
		}

		/// <summary>
		/// Null for slots that hold a non-button child.
		/// </summary>
		[IndexerName("Buttons")]
		[Browsable(false)]
		public TToolButton this [int Index]
		{
			get
			{
				TToolButton Result;
				Result = GetButton(Index);
				return Result;
			}
		}

		/// <summary>
		/// Has a DC only while CNNotify is handling a draw stage.
		/// </summary>
		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas Result;
				Result = FCanvas;
				return Result;
			}
		}

		/// <summary>
		/// Key name used by SaveButtons for saving and restoring the layout.
		/// </summary>
		[Browsable(false)]
		public string CustomizeKeyName
		{
			get
			{
				string Result;
				Result = FCustomizeKeyName;
				return Result;
			}
			set
			{
				FCustomizeKeyName = value;
			}
		}

		[Browsable(false)]
		public string CustomizeValueName
		{
			get
			{
				string Result;
				Result = FCustomizeValueName;
				return Result;
			}
			set
			{
				FCustomizeValueName = value;
			}
		}

		/// <summary>
		/// Row count reported by the native window, so it needs a handle.
		/// </summary>
		[Browsable(false)]
		public int RowCount
		{
			get
			{
				int Result;
				Result = GetRowCount();
				return Result;
			}
		}

		/// <summary>
		/// Re-declared to give a DefaultValue; reads and writes go straight to the inherited
		/// property.
		/// </summary>
		[DefaultValue((short)1)]
		[Browsable(true)]
		public new TAlign Align
		{
			get
			{
				TAlign Result;
				Result = base.Align;
				return Result;
			}
			set
			{
				base.Align = value;
			}
		}

		public new TAnchors Anchors
		{
			get
			{
				TAnchors Result;
				Result = base.Anchors;
				return Result;
			}
			set
			{
				base.Anchors = value;
			}
		}

		/// <summary>
		/// Forwards to the inherited stored check.
		/// </summary>
		public bool stored_Anchors()
		{
			bool Result;
			Result = base.stored_Anchors();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool AutoSize
		{
			get
			{
				bool Result;
				Result = base.AutoSize;
				return Result;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public new TBorderWidth BorderWidth
		{
			get
			{
				TBorderWidth Result;
				Result = base.BorderWidth;
				return Result;
			}
			set
			{
				base.BorderWidth = value;
			}
		}

		/// <summary>
		/// Setter rebuilds items, and the window too when themes are enabled.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(22)]
		public int ButtonHeight
		{
			get
			{
				int Result;
				Result = FButtonHeight;
				return Result;
			}
			set
			{
				SetButtonHeight(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(23)]
		public int ButtonWidth
		{
			get
			{
				int Result;
				Result = FButtonWidth;
				return Result;
			}
			set
			{
				SetButtonWidth(value);
			}
		}

		/// <summary>
		/// WMSetText stores this text in FCaption, which WMGetText and WMGetTextLength serve.
		/// </summary>
		public new string Caption
		{
			[return: TCaption]
			get
			{
				string Result;
				Result = base.Caption;
				return Result;
			}
			[param: In, TCaption]
			set
			{
				base.Caption = value;
			}
		}

		public bool stored_Caption()
		{
			bool Result;
			Result = base.stored_Caption();
			return Result;
		}

		public new TColor Color
		{
			get
			{
				TColor Result;
				Result = base.Color;
				return Result;
			}
			set
			{
				base.Color = value;
			}
		}

		public bool stored_Color()
		{
			bool Result;
			Result = base.stored_Color();
			return Result;
		}

		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints Result;
				Result = base.Constraints;
				return Result;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}

		public new bool Ctl3D
		{
			get
			{
				bool Result;
				Result = base.Ctl3D;
				return Result;
			}
			set
			{
				base.Ctl3D = value;
			}
		}

		public bool stored_Ctl3D()
		{
			bool Result;
			Result = base.stored_Ctl3D();
			return Result;
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool Customizable
		{
			get
			{
				bool Result;
				Result = FCustomizable;
				return Result;
			}
			[param: In]
			set
			{
				SetCustomizable(value);
			}
		}

		[Browsable(true)]
		public TCustomImageList DisabledImages
		{
			get
			{
				TCustomImageList Result;
				Result = FDisabledImages;
				return Result;
			}
			set
			{
				SetDisabledImages(value);
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool DockSite
		{
			get
			{
				bool Result;
				Result = base.DockSite;
				return Result;
			}
			set
			{
				base.DockSite = value;
			}
		}

		[DefaultValue((short)(-12))]
		[Browsable(true)]
		public new TCursor DragCursor
		{
			get
			{
				TCursor Result;
				Result = base.DragCursor;
				return Result;
			}
			set
			{
				base.DragCursor = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TDragKind DragKind
		{
			get
			{
				TDragKind Result;
				Result = base.DragKind;
				return Result;
			}
			set
			{
				base.DragKind = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TDragMode DragMode
		{
			get
			{
				TDragMode Result;
				Result = base.DragMode;
				return Result;
			}
			set
			{
				base.DragMode = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public TTBDrawingStyle DrawingStyle
		{
			get
			{
				TTBDrawingStyle Result;
				Result = FDrawingStyle;
				return Result;
			}
			set
			{
				SetDrawingStyle(value);
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TEdgeBorders EdgeBorders
		{
			get
			{
				TEdgeBorders Result;
				Result = base.EdgeBorders;
				return Result;
			}
			set
			{
				base.EdgeBorders = value;
			}
		}

		[DefaultValue((short)1)]
		[Browsable(true)]
		public new TEdgeStyle EdgeInner
		{
			get
			{
				TEdgeStyle Result;
				Result = base.EdgeInner;
				return Result;
			}
			set
			{
				base.EdgeInner = value;
			}
		}

		[DefaultValue((short)2)]
		[Browsable(true)]
		public new TEdgeStyle EdgeOuter
		{
			get
			{
				TEdgeStyle Result;
				Result = base.EdgeOuter;
				return Result;
			}
			set
			{
				base.EdgeOuter = value;
			}
		}

		public new bool Enabled
		{
			get
			{
				bool Result;
				Result = base.Enabled;
				return Result;
			}
			set
			{
				base.Enabled = value;
			}
		}

		public bool stored_Enabled()
		{
			bool Result;
			Result = base.stored_Enabled();
			return Result;
		}

		/// <summary>
		/// Setter recreates the window, since Flat feeds the creation style.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool Flat
		{
			get
			{
				bool Result;
				Result = FFlat;
				return Result;
			}
			set
			{
				SetFlat(value);
			}
		}

		public new TFont Font
		{
			get
			{
				TFont Result;
				Result = base.Font;
				return Result;
			}
			set
			{
				base.Font = value;
			}
		}

		public bool stored_Font()
		{
			bool Result;
			Result = base.stored_Font();
			return Result;
		}

		/// <summary>
		/// Stored only when it differs from the computed default; see IsGradientEndColorStored.
		/// </summary>
		public TColor GradientEndColor
		{
			get
			{
				TColor Result;
				Result = FGradientEndColor;
				return Result;
			}
			set
			{
				SetGradientEndColor(value);
			}
		}

		public bool stored_GradientEndColor()
		{
			bool Result;
			Result = IsGradientEndColorStored();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue(-16777211)]
		public TColor GradientStartColor
		{
			get
			{
				TColor Result;
				Result = FGradientStartColor;
				return Result;
			}
			set
			{
				SetGradientStartColor(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(32)]
		public new int Height
		{
			get
			{
				int Result;
				Result = base.Height;
				return Result;
			}
			set
			{
				base.Height = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool HideClippedButtons
		{
			get
			{
				bool Result;
				Result = FHideClippedButtons;
				return Result;
			}
			[param: In]
			set
			{
				SetHideClippedButtons(value);
			}
		}

		[Browsable(true)]
		public TCustomImageList HotImages
		{
			get
			{
				TCustomImageList Result;
				Result = FHotImages;
				return Result;
			}
			set
			{
				SetHotImages(value);
			}
		}

		/// <summary>
		/// Setting it only stores the color; the new value shows at the next hot-track paint.
		/// </summary>
		[DefaultValue(15717318)]
		[Browsable(true)]
		public TColor HotTrackColor
		{
			get
			{
				TColor Result;
				Result = FHotTrackColor;
				return Result;
			}
			set
			{
				FHotTrackColor = value;
			}
		}

		[Browsable(true)]
		public TCustomImageList Images
		{
			get
			{
				TCustomImageList Result;
				Result = FImages;
				return Result;
			}
			set
			{
				SetImages(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public int Indent
		{
			get
			{
				int Result;
				Result = FIndent;
				return Result;
			}
			set
			{
				SetIndent(value);
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool List
		{
			get
			{
				bool Result;
				Result = FList;
				return Result;
			}
			set
			{
				SetList(value);
			}
		}

		/// <summary>
		/// Setter rebuilds the button set from the menu's top-level items.
		/// </summary>
		[Browsable(true)]
		public TMainMenu Menu
		{
			get
			{
				TMainMenu Result;
				Result = FMenu;
				return Result;
			}
			[param: In]
			set
			{
				SetMenu(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)1)]
		public TGradientDirection GradientDirection
		{
			get
			{
				TGradientDirection Result;
				Result = FGradientDirection;
				return Result;
			}
			set
			{
				SetGradientDirection(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)3)]
		public TTBGradientDrawingOptions GradientDrawingOptions
		{
			get
			{
				TTBGradientDrawingOptions Result;
				Result = FGradientDrawingOptions;
				return Result;
			}
			set
			{
				SetGradientDrawingOptions(value);
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentColor
		{
			get
			{
				bool Result;
				Result = base.ParentColor;
				return Result;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool ParentFont
		{
			get
			{
				bool Result;
				Result = base.ParentFont;
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentShowHint
		{
			get
			{
				bool Result;
				Result = base.ParentShowHint;
				return Result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}

		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu Result;
				Result = base.PopupMenu;
				return Result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		/// <summary>
		/// Setter recreates the window unless loading and refits the toolbar.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool ShowCaptions
		{
			get
			{
				bool Result;
				Result = FShowCaptions;
				return Result;
			}
			set
			{
				SetShowCaptions(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool AllowTextButtons
		{
			get
			{
				bool Result;
				Result = FAllowTextButtons;
				return Result;
			}
			set
			{
				SetAllowTextButtons(value);
			}
		}

		public new bool ShowHint
		{
			get
			{
				bool Result;
				Result = base.ShowHint;
				return Result;
			}
			set
			{
				base.ShowHint = value;
			}
		}

		public bool stored_ShowHint()
		{
			bool Result;
			Result = base.stored_ShowHint();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new TTabOrder TabOrder
		{
			get
			{
				TTabOrder Result;
				Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool TabStop
		{
			get
			{
				bool Result;
				Result = base.TabStop;
				return Result;
			}
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Stored once any value has been assigned, tracked by FTransparentSet.
		/// </summary>
		public bool Transparent
		{
			get
			{
				bool Result;
				Result = FTransparent;
				return Result;
			}
			set
			{
				SetTransparent(value);
			}
		}

		public bool stored_Transparent()
		{
			bool Result;
			Result = FTransparentSet;
			return Result;
		}

		public new bool Visible
		{
			get
			{
				bool Result;
				Result = base.Visible;
				return Result;
			}
			set
			{
				base.Visible = value;
			}
		}

		public bool stored_Visible()
		{
			bool Result;
			Result = base.stored_Visible();
			return Result;
		}

		/// <summary>
		/// Setter refits the toolbar only under AutoSize.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool Wrapable
		{
			get
			{
				bool Result;
				Result = FWrapable;
				return Result;
			}
			set
			{
				SetWrapable(value);
			}
		}

		/// <summary>
		/// Accessors for the toolbar's own events are synchronized on the instance; each event
		/// holds one handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
		{
			TTBAdvancedCustomDrawEvent Result;
			Result = FOnAdvancedCustomDraw;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAdvancedCustomDraw(TTBAdvancedCustomDrawEvent Value)
		{
			FOnAdvancedCustomDraw = Value;
		}

		/// <summary>
		/// add assigns the handler, replacing any earlier one; remove clears it only when the same
		/// delegate is given.
		/// </summary>
		public event TTBAdvancedCustomDrawEvent OnAdvancedCustomDraw
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAdvancedCustomDraw(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAdvancedCustomDraw() == (object)value)
					set_OnAdvancedCustomDraw(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBAdvancedCustomDrawBtnEvent get_OnAdvancedCustomDrawButton()
		{
			TTBAdvancedCustomDrawBtnEvent Result;
			Result = FOnAdvancedCustomDrawButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAdvancedCustomDrawButton(TTBAdvancedCustomDrawBtnEvent Value)
		{
			FOnAdvancedCustomDrawButton = Value;
		}

		public event TTBAdvancedCustomDrawBtnEvent OnAdvancedCustomDrawButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAdvancedCustomDrawButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAdvancedCustomDrawButton() == (object)value)
					set_OnAdvancedCustomDrawButton(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result;
			Result = base.get_OnClick();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool Result;
			Result = base.stored_OnClick();
			return Result;
		}

		/// <summary>
		/// Inherited events are forwarded to the base class's add and remove.
		/// </summary>
		public new event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent Result;
			Result = base.get_OnContextPopup();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public new event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomDrawEvent get_OnCustomDraw()
		{
			TTBCustomDrawEvent Result;
			Result = FOnCustomDraw;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomDraw(TTBCustomDrawEvent Value)
		{
			FOnCustomDraw = Value;
		}

		public event TTBCustomDrawEvent OnCustomDraw
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomDraw(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomDraw() == (object)value)
					set_OnCustomDraw(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomDrawBtnEvent get_OnCustomDrawButton()
		{
			TTBCustomDrawBtnEvent Result;
			Result = FOnCustomDrawButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomDrawButton(TTBCustomDrawBtnEvent Value)
		{
			FOnCustomDrawButton = Value;
		}

		public event TTBCustomDrawBtnEvent OnCustomDrawButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomDrawButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomDrawButton() == (object)value)
					set_OnCustomDrawButton(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBButtonEvent get_OnCustomizeAdded()
		{
			TTBButtonEvent Result;
			Result = FOnCustomizeAdded;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeAdded(TTBButtonEvent Value)
		{
			FOnCustomizeAdded = Value;
		}

		public event TTBButtonEvent OnCustomizeAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomizeAdded(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomizeAdded() == (object)value)
					set_OnCustomizeAdded(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomizeQueryEvent get_OnCustomizeCanInsert()
		{
			TTBCustomizeQueryEvent Result;
			Result = FOnCustomizeCanInsert;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeCanInsert(TTBCustomizeQueryEvent Value)
		{
			FOnCustomizeCanInsert = Value;
		}

		public event TTBCustomizeQueryEvent OnCustomizeCanInsert
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomizeCanInsert(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomizeCanInsert() == (object)value)
					set_OnCustomizeCanInsert(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomizeQueryEvent get_OnCustomizeCanDelete()
		{
			TTBCustomizeQueryEvent Result;
			Result = FOnCustomizeCanDelete;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeCanDelete(TTBCustomizeQueryEvent Value)
		{
			FOnCustomizeCanDelete = Value;
		}

		public event TTBCustomizeQueryEvent OnCustomizeCanDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomizeCanDelete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomizeCanDelete() == (object)value)
					set_OnCustomizeCanDelete(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCustomized()
		{
			TNotifyEvent Result;
			Result = FOnCustomized;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomized(TNotifyEvent Value)
		{
			FOnCustomized = Value;
		}

		public event TNotifyEvent OnCustomized
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomized(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomized() == (object)value)
					set_OnCustomized(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBButtonEvent get_OnCustomizeDelete()
		{
			TTBButtonEvent Result;
			Result = FOnCustomizeDelete;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeDelete(TTBButtonEvent Value)
		{
			FOnCustomizeDelete = Value;
		}

		public event TTBButtonEvent OnCustomizeDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomizeDelete(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomizeDelete() == (object)value)
					set_OnCustomizeDelete(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCustomizing()
		{
			TNotifyEvent Result;
			Result = FOnCustomizing;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizing(TNotifyEvent Value)
		{
			FOnCustomizing = Value;
		}

		public event TNotifyEvent OnCustomizing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomizing(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomizing() == (object)value)
					set_OnCustomizing(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBNewButtonEvent get_OnCustomizeNewButton()
		{
			TTBNewButtonEvent Result;
			Result = FOnCustomizeNewButton;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeNewButton(TTBNewButtonEvent Value)
		{
			FOnCustomizeNewButton = Value;
		}

		public event TTBNewButtonEvent OnCustomizeNewButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomizeNewButton(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomizeNewButton() == (object)value)
					set_OnCustomizeNewButton(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCustomizeReset()
		{
			TNotifyEvent Result;
			Result = FOnCustomizeReset;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeReset(TNotifyEvent Value)
		{
			FOnCustomizeReset = Value;
		}

		public event TNotifyEvent OnCustomizeReset
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomizeReset(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomizeReset() == (object)value)
					set_OnCustomizeReset(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent Result;
			Result = base.get_OnDblClick();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public new event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockDropEvent get_OnDockDrop()
		{
			TDockDropEvent Result;
			Result = base.get_OnDockDrop();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockDrop(TDockDropEvent Value)
		{
			base.set_OnDockDrop(Value);
		}

		public new event TDockDropEvent OnDockDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockDrop -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockOverEvent get_OnDockOver()
		{
			TDockOverEvent Result;
			Result = base.get_OnDockOver();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockOver(TDockOverEvent Value)
		{
			base.set_OnDockOver(Value);
		}

		public new event TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockOver -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent Result;
			Result = base.get_OnDragDrop();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent Result;
			Result = base.get_OnDragOver();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent Result;
			Result = base.get_OnEndDock();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent Result;
			Result = base.get_OnEndDrag();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnEnter()
		{
			TNotifyEvent Result;
			Result = base.get_OnEnter();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}

		public new event TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEnter += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEnter -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnExit()
		{
			TNotifyEvent Result;
			Result = base.get_OnExit();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}

		public new event TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnExit += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExit -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetSiteInfoEvent get_OnGetSiteInfo()
		{
			TGetSiteInfoEvent Result;
			Result = base.get_OnGetSiteInfo();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			base.set_OnGetSiteInfo(Value);
		}

		public new event TGetSiteInfoEvent OnGetSiteInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetSiteInfo += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetSiteInfo -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent Result;
			Result = base.get_OnMouseActivate();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		public new event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			TMouseEvent Result;
			Result = base.get_OnMouseDown();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent Result;
			Result = base.get_OnMouseEnter();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}

		public new event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent Result;
			Result = base.get_OnMouseLeave();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}

		public new event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent Result;
			Result = base.get_OnMouseMove();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{
			TMouseEvent Result;
			Result = base.get_OnMouseUp();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnResize()
		{
			TNotifyEvent Result;
			Result = base.get_OnResize();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnResize(TNotifyEvent Value)
		{
			base.set_OnResize(Value);
		}

		public new event TNotifyEvent OnResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnResize -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent Result;
			Result = base.get_OnStartDock();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent Result;
			Result = base.get_OnStartDrag();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TUnDockEvent get_OnUnDock()
		{
			TUnDockEvent Result;
			Result = base.get_OnUnDock();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUnDock(TUnDockEvent Value)
		{
			base.set_OnUnDock(Value);
		}

		public new event TUnDockEvent OnUnDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUnDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUnDock -= value;
			}
		}

		/// <summary>
		/// Makes sure the ComCtrls class constructor runs before toolbar code touches its statics.
		/// </summary>
		static TToolBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}

		/// <summary>
		/// True at the first TToolButton that counts as visible (hidden ones count at design time)
		/// and is neither separator nor divider.
		/// </summary>
		private static bool HasVisibleButtons([In] TToolBar Self)
		{
			int I;
			int Last;
			TControl Control;
			TToolButtonStyle Style;
			Last = Self.FButtons.Count - 1;
			for (I = 0; I <= Last; I++)
			{
				Control = Self.FButtons[I] as TControl;
				if (Control is TToolButton)
				{
					if ((TComponentHelper.get_ComponentState(Self) & TComponentState.csDesigning) != 0 || Control.Visible)
					{
						Style = (Control as TToolButton).Style;
						if (Style != TToolButtonStyle.tbsSeparator && Style != TToolButtonStyle.tbsDivider)
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Draws every image of ImageList side by side into one new bitmap and returns its handle,
		/// which the caller then owns. Example: five 16-pixel images give an 80x16 strip, with
		/// image 3 at x = 48.
		/// </summary>
		[return: HBITMAP]
		private static uint CreateImageBitmap([In] TToolBar Self, TCustomImageList ImageList)
		{
			int I;
			int Last;
			TBitmap Bitmap = new TBitmap();
			TCanvas BitmapCanvas;
			TRect R;
			uint Result;
			try
			{
				Bitmap.Width = ImageList.Width * ImageList.Count;
				Bitmap.Height = ImageList.Height;
				R = Elrevia.Vcl.Units.Types.Rect(0, 0, Self.Width, Self.Height);
				BitmapCanvas = Bitmap.Canvas;
				BitmapCanvas.Brush.Color = (TColor)(-16777201);
				BitmapCanvas.FillRect(R);
				Last = ImageList.Count - 1;
				for (I = 0; I <= Last; I++)
					Elrevia.Vcl.Units.CommCtrl.ImageList_Draw(ImageList.Handle, I, Bitmap.Canvas.Handle, I * ImageList.Width, 0, 1u);
				Result = Bitmap.ReleaseHandle();
			}
			finally
			{
				Bitmap.Free();
			}
			return Result;
		}

		/// <summary>
		/// Measures content width CX and height CY for FButtons with the given wrap states. Hidden
		/// controls are skipped except at design time, and the last item never wraps. Example:
		/// indent 0, two 23-pixel buttons, ButtonHeight 22, no wrap gives CX 46 and CY 22, or 24
		/// when not flat.
		/// </summary>
		private static void CalcSize([In] ref WrapFrame Frame, [In] TToolBar Self, ref int CX, ref int CY)
		{
			TRect R = default(TRect);
			TControl Control;
			TToolButtonStyle Style;
			object Param;
			int I, Last, ControlWidth, SepSize, NewSize;
			bool Wrap;
			int X = Self.Indent;
			int Y = 0;
			CX = 0;
			CY = 0;
			Last = Self.FButtons.Count - 1;
			for (I = 0; I <= Last; I++)
			{
				Control = Self.FButtons[I] as TControl;
				ControlWidth = Control.Width;
				if ((TComponentHelper.get_ComponentState(Self) & TComponentState.csDesigning) != 0 || Control.Visible)
				{
					if (Control is TToolButton && I < Self.FButtons.Count - 1)
					{
						if (Frame.WrapStates != null)
							Wrap = Frame.WrapStates[I];
						else
							Wrap = (Control as TToolButton).Wrap;
					}
					else
						Wrap = false;
					if (Control is TToolButton && ((Control as TToolButton).Style == TToolButtonStyle.tbsSeparator || (Control as TToolButton).Style == TToolButtonStyle.tbsDivider))
					{
						SepSize = ControlWidth;
						// On older controls, or non-flat toolbars on the newest range, separators
						// count as two thirds of their width. Example: 6 becomes 4.
						if (Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215 || !Self.Flat && Elrevia.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262216)
							SepSize = (SepSize << 1) / 3;
						// A wrapping separator adds its size as extra vertical space rather than
						// width.
						if (Wrap && I < Self.FButtons.Count - 1)
						{
							NewSize = Y + Self.ButtonHeight + SepSize;
							if (NewSize > CY)
								CY = NewSize;
						}
						else
						{
							NewSize = X + ControlWidth;
							if (NewSize > CX)
								CX = NewSize;
						}
						if (Wrap)
							Y += SepSize;
					}
					else
					{
						if (Control is TToolButton)
						{
							Style = (Control as TToolButton).Style;
							if (Style == TToolButtonStyle.tbsDropDown)
							{
								Param = R;
								// Drop-down width comes from the native item rectangle, or width
								// plus 13 if that query fails.
								int Found = Self.Perform(1075u, I, ref Param);
								R = (TRect)Param;
								if (Found != 0)
									ControlWidth = R.Right - R.Left;
								else
									ControlWidth += 13;
							}
						}
						NewSize = X + ControlWidth;
						if (NewSize > CX)
							CX = NewSize;
						NewSize = Y + Self.ButtonHeight;
						if (NewSize > CY)
							CY = NewSize;
					}
					if (Wrap)
					{
						X = Self.Indent;
						Y += Self.ButtonHeight;
					}
					else
						X += ControlWidth;
				}
			}
			if (CY > 0 && !Self.Flat)
				CY = CY + 2;
		}

		/// <summary>
		/// Sets wrap bits greedily for width CX and returns the row count. When an item other than
		/// a separator would pass CX, the nearest earlier visible separator not yet wrapping
		/// becomes the break; failing that, the previous visible button. If that one already wraps,
		/// the item stays on its row. Example: CX 50 with three 23-pixel buttons wraps after the
		/// second and returns 2.
		/// </summary>
		private static int WrapHorz([In] ref WrapFrame Frame, [In] TToolBar Self, int CX)
		{
			int J;
			TControl Control;
			int I;
			TToolButton Button;
			bool Found;
			int Result = 1;
			int X = Self.Indent;
			for (I = 0; I < Self.FButtons.Count; I++)
			{
				Control = Self.FButtons[I] as TControl;
				if (Control is TToolButton)
					Frame.WrapStates[I] = false;
				if ((TComponentHelper.get_ComponentState(Self) & TComponentState.csDesigning) != 0 || Control.Visible)
				{
					if (X + Control.Width > CX && !(Control is TToolButton && ((Control as TToolButton).Style == TToolButtonStyle.tbsSeparator || (Control as TToolButton).Style == TToolButtonStyle.tbsDivider)))
					{
						Found = false;
						for (J = I; J >= 0; J--)
						{
							if (Self.FButtons[J] as TControl is TToolButton)
							{
								Button = Self.FButtons[J] as TToolButton;
								if (((TComponentHelper.get_ComponentState(Button) & TComponentState.csDesigning) != 0 || Button.Visible) && (Button.Style == TToolButtonStyle.tbsSeparator || Button.Style == TToolButtonStyle.tbsDivider))
								{
									if (!Frame.WrapStates[J])
									{
										Found = true;
										// Continuing from J makes the loop resume at J+1 with X
										// back at the indent.
										I = J;
										X = Self.Indent;
										Frame.WrapStates[J] = true;
										Result++;
									}
									break;
								}
							}
						}
						if (Found)
							continue;
						for (J = I - 1; J >= 0; J--)
						{
							if (Self.FButtons[J] as TControl is TToolButton)
							{
								Button = Self.FButtons[J] as TToolButton;
								if ((TComponentHelper.get_ComponentState(Button) & TComponentState.csDesigning) != 0 || Button.Visible)
								{
									if (!Frame.WrapStates[J])
									{
										Found = true;
										I = J;
										X = Self.Indent;
										Frame.WrapStates[J] = true;
										Result++;
									}
									break;
								}
							}
						}
						if (Found)
							continue;
					}
					X += Control.Width;
				}
			}
			return Result;
		}

		/// <summary>
		/// Binary-searches widths between the CX 0 layout (most rows) and the int.MaxValue layout
		/// (no wraps) for one whose height fits CY. Too tall moves the low bound up; shorter moves
		/// the high bound down. The search stops on an exact height match or when a step repeats.
		/// </summary>
		private static int WrapSizeVert([In] TToolBar Self, [In] ref WrapFrame Frame, ref int CX, ref int CY)
		{
			TPoint Size;
			int Result;
			TPoint MinSize = default(TPoint), MaxSize = default(TPoint);
			TPoint PrevSize = Elrevia.Vcl.Units.Types.Point(-1, -1);
			Size = Elrevia.Vcl.Units.Types.Point(0, 0);
			Result = 0;
			WrapHorz(ref Frame, Self, 0);
			CalcSize(ref Frame, Self, ref MinSize.X, ref MinSize.Y);
			WrapHorz(ref Frame, Self, int.MaxValue);
			CalcSize(ref Frame, Self, ref MaxSize.X, ref MaxSize.Y);
			while (MinSize.X < MaxSize.X)
			{
				PrevSize = Size;
				Size.X = (MinSize.X + MaxSize.X) / 2;
				Result = WrapHorz(ref Frame, Self, Size.X);
				CalcSize(ref Frame, Self, ref Size.X, ref Size.Y);
				if (CY < Size.Y)
				{
					if (MinSize.X == Size.X && MinSize.Y == Size.Y)
					{
						Result = WrapHorz(ref Frame, Self, MaxSize.X);
						break;
					}
					MinSize = Size;
				}
				else
				{
					if (CY <= Size.Y)
						break;
					MaxSize = Size;
					if (PrevSize.X == Size.X && PrevSize.Y == Size.Y)
						break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Finds the row count that width CX gives, then binary-searches the smallest width that
		/// keeps the same row count, so rows come out balanced. It finishes by wrapping again at
		/// the measured content width.
		/// </summary>
		private static int WrapSizeHorz([In] TToolBar Self, [In] ref WrapFrame Frame, ref int CX, ref int CY)
		{
			int High, Mid, Low, Rows;
			int Result = 0;
			Low = 0;
			High = CX;
			int TargetRows = WrapHorz(ref Frame, Self, High);
			Rows = WrapHorz(ref Frame, Self, 0);
			if (TargetRows != Rows && Low < High)
			{
				do
				{
					Mid = (Low + High) / 2;
					Rows = WrapHorz(ref Frame, Self, Mid);
					if (Rows == TargetRows)
						High = Mid;
					else
					{
						if (Low == Mid)
						{
							WrapHorz(ref Frame, Self, High);
							break;
						}
						Low = Mid;
					}
				}
				while (Low < High);
			}
			TPoint Size = default(TPoint);
			CalcSize(ref Frame, Self, ref Size.X, ref Size.Y);
			WrapHorz(ref Frame, Self, Size.X);
			return Result;
		}

		/// <summary>
		/// True when the active control is the parent form or lies inside it; false with no form or
		/// no active control.
		/// </summary>
		private static bool FormHasFocus([In] TToolBar Self)
		{
			TCustomForm Form = Elrevia.Vcl.Units.Forms.GetParentForm(Self, false);
			bool Result;
			if (Form != null && Elrevia.Vcl.Units.Forms.Screen.ActiveControl != null)
				Result = object.Equals(Form, Elrevia.Vcl.Units.Forms.Screen.ActiveControl) || Form.ContainsControl(Elrevia.Vcl.Units.Forms.Screen.ActiveControl);
			else
				Result = false;
			return Result;
		}

		/// <summary>
		/// Finds the child under the message position. The capture holder counts only when the
		/// toolbar has capture and the holder's Parent is this toolbar. Returns true only for a
		/// TToolButton that is not being dragged.
		/// </summary>
		private static bool ControlHitTest([In] ref HitTestFrame Frame, [In] TToolBar Self, ref TWMMouse Message)
		{
			TSmallPoint Pos;
			TPoint P;
			bool Result;
			if (Elrevia.Vcl.Units.Windows.GetCapture() == Self.Handle)
			{
				Frame.CapControl = Elrevia.Vcl.Units.Controls.GetCaptureControl();
				if (Frame.CapControl != null && !object.Equals(Frame.CapControl.Parent, Self))
					Frame.CapControl = null;
			}
			else
				Frame.CapControl = null;
			Pos = Message.Pos;
			P.X = Pos.X;
			P.Y = Pos.Y;
			Frame.Control = Self.ControlAtPos(P, false, false, false);
			Result = Frame.Control != null && Frame.Control is TToolButton && !Frame.Control.Dragging();
			return Result;
		}

		/// <summary>
		/// True once any TToolButton is bound to a MenuItem, which is what WMSysCommand requires
		/// for keyboard menu entry.
		/// </summary>
		private static bool IsMenuBar([In] TToolBar Self)
		{
			int I;
			int Last;
			bool Result = false;
			Last = Self.FButtons.Count - 1;
			for (I = 0; I <= Last; I++)
			{
				if (Self.FButtons[I] as TControl is TToolButton && (Self.FButtons[I] as TToolButton).MenuItem != null)
				{
					Result = true;
					break;
				}
			}
			return Result;
		}
	}
}
