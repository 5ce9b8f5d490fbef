/*
 * Implements the shared behaviour of a Windows combo box control: it keeps item, selection and
 * size state, turns combo box notifications into Change, Select, DropDown and CloseUp events, and
 * services the edit and list child windows. Messages for those child windows arrive through
 * EditWndProc and ListWndProc, whose wrappers are built in the constructor and kept in
 * FChildInstances. Both feed ComboWndProc, which handles focus, key and mouse cases and otherwise
 * calls the child's original procedure. The combo's own window goes through WndProc and the
 * MessageMethod handlers. While the component is loading, the item index lives only in FItemIndex,
 * and Loaded pushes it to the window.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.StdCtrls")]
	public abstract class TCustomCombo : TCustomListControl
	{
		/// <summary>
		/// Class reference for TCustomCombo, linked to TCustomListControl's reference as its
		/// parent; Create builds an instance reflectively, passing the owner to the constructor.
		/// </summary>
		[System.CLSCompliantAttribute(false),System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TCustomComboClass : TCustomListControl.TCustomListControlClass
		{
			public static new TCustomCombo.TCustomComboClass Instance;
			public TCustomComboClass()
			{
				FInstanceTypeHandle = typeof(TCustomCombo).TypeHandle;
				FClassParent = TCustomListControl.TCustomListControlClass.Instance;
			}
			static TCustomComboClass() 
			{
				TCustomCombo.TCustomComboClass.Instance = new TCustomCombo.TCustomComboClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomCombo).TypeHandle);
			}
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = Activator.CreateInstance(typeof(TCustomCombo), AOwner);
				return result;
			}
		}
		internal TCanvas FCanvas;
		internal int FMaxLength;
		/// <summary>
		/// Upper bound on the number of rows shown when the list drops down; AdjustDropDown reads
		/// it, and the default is 8.
		/// </summary>
		internal int FDropDownCount;
		/// <summary>
		/// Item index cached while the component is loading; -1 means none, and Loaded sends any
		/// other value to the window.
		/// </summary>
		internal int FItemIndex;
		internal TNotifyEvent FOnChange;
		internal TNotifyEvent FOnSelect;
		internal TNotifyEvent FOnDropDown;
		internal TNotifyEvent FOnCloseUp;
		internal int FItemHeight;
		internal TStrings FItems;
		/// <summary>
		/// Child window handles. CreateWnd clears the edit and list handles and DestroyWindowHandle
		/// clears all three, so 0 means no handle is known.
		/// </summary>
		protected internal uint FEditHandle;
		protected internal uint FListHandle;
		protected internal uint FDropHandle;
		/// <summary>
		/// Holds the edit and list window-procedure wrappers; it is null after Dispose, which makes
		/// GetEditInstance and GetListInstance return null.
		/// </summary>
		protected internal TComboChildren FChildInstances;
		protected internal IntPtr FDefEditProc;
		protected internal IntPtr FDefListProc;
		/// <summary>
		/// True only while AdjustDropDown resizes the drop-down window, so that WndProc passes
		/// WM_SIZE straight to DefaultHandler.
		/// </summary>
		protected internal bool FDroppingDown;
		/// <summary>
		/// Set by the focus notifications in CNCommand; CBN_DROPDOWN clears it first, so afterwards
		/// it shows whether focus moved while the list was opening.
		/// </summary>
		protected internal bool FFocusChanged;
		protected internal bool FIsFocused;
		/// <summary>
		/// Starts at -1, and Clear resets it to -1.
		/// </summary>
		protected internal int FSaveIndex;
		[return: TAliasType(typeof(TCustomComboBoxStrings.TCustomComboBoxStringsClass))]
		protected internal abstract TCustomComboBoxStrings.TCustomComboBoxStringsClass GetItemsClass();
		protected internal abstract int GetItemHt();
		protected internal abstract int GetItemCount();
		/// <summary>
		/// Returns the edit wrapper, or null once FChildInstances has been released.
		/// </summary>
		internal TFNWndProc GetEditInstance()
		{
			TFNWndProc result;
			if (FChildInstances != null)
			{
				result = FChildInstances.FEditInstance;
			}
			else
			{
				result = null;
			}
			return result;
		}
		internal TFNWndProc GetListInstance()
		{
			TFNWndProc result;
			if (FChildInstances != null)
			{
				result = FChildInstances.FListInstance;
			}
			else
			{
				result = null;
			}
			return result;
		}
		/// <summary>
		/// After default creation, a non-empty WindowText is sent again to the new window. The
		/// message is boxed into an object for DefaultHandler and cast back afterwards; the other
		/// default-forwarding handlers use the same pattern.
		/// </summary>
		[MessageMethod(1)]
		public virtual void WMCreate(ref TWMCreate Message)
		{
			object TempMessage = Message;
			this.DefaultHandler(ref TempMessage);
			Message = TempMessage as TWMCreate;
			if (System.String.CompareOrdinal(this.WindowText, "") != 0)
			{
				Windows.SetWindowText(this.Handle, this.WindowText);
			}
		}
		/// <summary>
		/// A cancel coming from another control sends the combo message code 335, the same code
		/// CNCommand labels CB_SHOWDROPDOWN, with wParam 0 to close the list; a cancel sent by the
		/// combo itself is ignored.
		/// </summary>
		[MessageMethod(45316)]
		public virtual void CMCancelMode(ref TCMCancelMode Message)
		{
			if (!object.Equals(Message.Sender, this))
			{
				this.Perform(335, 0, 0);
			}
		}
		/// <summary>
		/// With new-style controls, the window is rebuilt before the base handler runs.
		/// </summary>
		[MessageMethod(45072)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			if (Units.Controls.NewStyleControls)
			{
				this.RecreateWnd();
			}
			base.CMCtl3DChanged(ref Message);
		}
		/// <summary>
		/// Maps the notification code in the reflected command to the control's events; codes not
		/// listed are ignored.
		/// </summary>
		[MessageMethod(48401)]
		public virtual void CNCommand(ref TWMCommand Message)
		{
			switch (Message.NotifyCode)
			{
			case 2: // CBN_DBLCLK
				this.DblClick();
				break;
			case 5: // CBN_EDITCHANGE
				this.Change();
				break;
			case 7: // CBN_DROPDOWN
				// Cleared before DropDown and AdjustDropDown run; a CBN_SETFOCUS or CBN_KILLFOCUS
				// arriving during them sets it again. In that case cancel mode is posted, and if
				// the combo is no longer focused, a CB_SHOWDROPDOWN with wParam 0 is posted to
				// close the list. Posting defers both until this notification returns.
				this.FFocusChanged = false;
				this.DropDown();
				this.AdjustDropDown();
				if (this.FFocusChanged)
				{
					Windows.PostMessage(this.Handle, 31, 0, 0); // WM_CANCELMODE
					if (!this.FIsFocused)
					{
						Windows.PostMessage(this.Handle, 335, 0, 0); // CB_SHOWDROPDOWN
					}
				}
				break;
			case 1: // CBN_SELCHANGE
				// Copies the selected item's string into Text before Click and Select fire, so
				// handlers see the new text; a selection of -1 fires nothing.
				if (this.ItemIndex != -1)
				{
					this.Text = this.Items.get_Strings(this.ItemIndex);
					this.Click();
					this.Select();
				}
				break;
			case 8: // CBN_CLOSEUP
				this.CloseUp();
				break;
			case 3: // CBN_SETFOCUS
				this.FIsFocused = true;
				this.FFocusChanged = true;
				this.SetIme();
				break;
			case 4: // CBN_KILLFOCUS
				this.FIsFocused = false;
				this.FFocusChanged = true;
				this.ResetIme();
				break;
			}
		}
		[MessageMethod(43)]
		public virtual void WMDrawItem(ref TWMDrawItem Message)
		{
			object TempMessage = Message;
			this.DefaultHandler(ref TempMessage);
			Message = TempMessage as TWMDrawItem;
		}
		[MessageMethod(44)]
		public virtual void WMMeasureItem(ref TWMMeasureItem Message)
		{
			object TempMessage = Message;
			this.DefaultHandler(ref TempMessage);
			Message = TempMessage as TWMMeasureItem;
		}
		[MessageMethod(45)]
		public virtual void WMDeleteItem(ref TWMDeleteItem Message)
		{
			object TempMessage = Message;
			this.DefaultHandler(ref TempMessage);
			Message = TempMessage as TWMDeleteItem;
		}
		[MessageMethod(135)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			object TempMessage = Message;
			this.DefaultHandler(ref TempMessage);
			Message = TempMessage as TWMNoParams;
			// While the list is open, DLGC_WANTALLKEYS is added to the default result so that keys
			// such as Enter and Esc reach the combo instead of driving dialog navigation.
			if (this.DroppedDown)
			{
				Message.Result = Message.Result | 4; // DLGC_WANTALLKEYS
			}
		}
		/// <summary>
		/// Sizes the drop-down to show between 1 and DropDownCount rows. Example: 20 items,
		/// DropDownCount 8, ItemHeight 16 and Height 25 give 8 rows and a height of 16*8+25+2 =
		/// 155. With no items one row is kept, which gives 43.
		/// </summary>
		protected internal virtual void AdjustDropDown()
		{
			int i = this.ItemCount;
			if (i > this.DropDownCount)
			{
				i = this.DropDownCount;
			}
			if (i < 1)
			{
				i = 1;
			}
			// FDroppingDown is true only for the resize, and the finally resets it even if
			// SetWindowPos throws; the second SetWindowPos then shows the window without resizing
			// it.
			this.FDroppingDown = true;
			try
			{
				// SWP_NOMOVE | SWP_NOZORDER | SWP_NOREDRAW | SWP_NOACTIVATE | SWP_NOOWNERZORDER
				Windows.SetWindowPos(this.FDropHandle, 0, 0, 0, this.Width, this.ItemHeight * i + this.Height + 2, 158);
			}
			finally
			{
				this.FDroppingDown = false;
			}
			// SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_SHOWWINDOW
			Windows.SetWindowPos(this.FDropHandle, 0, 0, 0, 0, 0, 87);
		}
		/// <summary>
		/// Message handler shared by the edit and list child windows; ComboWnd and ComboProc are
		/// that child's handle and its original procedure. A case that returns early keeps the
		/// message from the original procedure, and any other message is passed on with
		/// CallWindowProc, with its result stored. An exception is reported through
		/// Application.HandleException, with ExceptObject set only for that call.
		/// </summary>
		protected internal virtual void ComboWndProc(ref TMessage Message, [HWND]uint ComboWnd, IntPtr ComboProc)
		{
			try
			{
				TCustomForm Form;
				TWMKey Key;
				switch (Message.Msg)
				{
				case 7: // WM_SETFOCUS
					Form = Forms.GetParentForm(this, true);
					// Focus is refused when the parent form will not accept this control as its
					// focused control.
					if (Form != null && !Form.SetFocusedControl(this))
					{
						return;
					}
					break;
				case 8: // WM_KILLFOCUS
					// Loss of focus is swallowed while the control is in the csFocusing state.
					if ((this.ControlState & TControlState.csFocusing) != 0)
					{
						return;
					}
					break;
				case 132: // WM_NCHITTEST
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
					{
						// At design time the child is transparent to hit-testing, so the hit test
						// falls through to the window underneath.
						Message.Result = -1; // HTTRANSPARENT
						return;
					}
					break;
				case 135: // WM_GETDLGCODE
					if (this.DroppedDown)
					{
						Message.Result = 4; // DLGC_WANTALLKEYS
						return;
					}
					break;
				case 256: // WM_KEYDOWN
				case 260: // WM_SYSKEYDOWN
					Key = new TWMKey(Message);
					// Key-down events from the list window are not raised through DoKeyDown; a key
					// that the edit's DoKeyDown handles stops here.
					if (ComboWnd != this.FListHandle && this.DoKeyDown(ref Key))
					{
						return;
					}
					break;
				case 258: // WM_CHAR
					Key = new TWMKey(Message);
					if (this.DoKeyPress(ref Key))
					{
						return;
					}
					// Enter (13) or Esc (27) while the list is open closes the list, and the
					// character is consumed.
					if ((Key.CharCode == 13 || Key.CharCode == 27) && this.DroppedDown)
					{
						this.DroppedDown = false;
						return;
					}
					break;
				case 257: // WM_KEYUP
				case 261: // WM_SYSKEYUP
					Key = new TWMKey(Message);
					if (this.DoKeyUp(ref Key))
					{
						return;
					}
					break;
				case 512: // WM_MOUSEMOVE
					Forms.Application.HintMouseMessage(this, ref Message);
					break;
				case 517: // WM_RBUTTONUP
					// When a popup menu exists, the click point is mapped from the child's
					// coordinates to the combo's client coordinates, and the message goes to the
					// combo's WndProc instead of the child's procedure.
					if (StdCtrls.HasPopup(this))
					{
						TWMMouse MouseMsg = new TWMMouse(Message);
						TPoint Pos;
						Pos.X = MouseMsg.Pos.X;
						Pos.Y = MouseMsg.Pos.Y;
						Windows.MapWindowPoints(ComboWnd, this.Handle, ref Pos, 1);
						MouseMsg.Pos = Types.SmallPoint((short)Pos.X, (short)Pos.Y);
						this.WndProc(ref Message);
						return;
					}
					break;
				case 48384: // CN_KEYDOWN
				case 48386: // CN_CHAR
				case 48388: // CN_SYSKEYDOWN
				case 48390: // CN_SYSCHAR
					// Reflected key messages go to the combo's WndProc and never reach the child's
					// procedure.
					this.WndProc(ref Message);
					return;
				}
				Message.Result = Windows.CallWindowProc(ComboProc, ComboWnd, (uint)Message.Msg, Message.WParam, Message.LParam);
				// After default processing, a double click raises DblClick only if the control
				// style allows double clicks.
				if (Message.Msg == 515) // WM_LBUTTONDBLCLK
				{
					if ((this.ControlStyle & TControlStyle.csDoubleClicks) != 0)
					{
						this.DblClick();
					}
				}
			}
			catch (Exception E)
			{
				// Thrown objects that do not derive from Exception arrive wrapped, so the inner
				// object is unwrapped before it is published as ExceptObject.
				object R = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				Elrevia.Delphi.Units.System.ExceptObject = R;
				Forms.Application.HandleException(this);
				Elrevia.Delphi.Units.System.ExceptObject = null;
			}
		}
		protected internal override void CreateWnd()
		{
			// Each new window gets the current FMaxLength limit, because SetMaxLength sends the
			// limit only while a handle exists.
			base.CreateWnd();
			StdCtrls.SendMessage(this.Handle, 321, this.FMaxLength, 0); // CB_LIMITTEXT
			this.FEditHandle = 0;
			this.FListHandle = 0;
		}
		/// <summary>
		/// Window procedure for the edit child. WM_SYSCOMMAND goes to the combo's WndProc, and key
		/// messages are first offered to the parent form's WantChildKey. Everything else goes
		/// through ComboWndProc, and a few messages get extra handling afterwards.
		/// </summary>
		protected internal virtual void EditWndProc(ref TMessage Message)
		{
			if (Message.Msg == 274) // WM_SYSCOMMAND
			{
				this.WndProc(ref Message);
				return;
			}
			if (Message.Msg >= 256 && Message.Msg <= 264) // WM_KEYFIRST..WM_KEYLAST
			{
				TCustomForm Form = Forms.GetParentForm(this, true);
				if (Form != null && Form.WantChildKey(this, ref Message))
				{
					return;
				}
			}
			this.ComboWndProc(ref Message, this.FEditHandle, this.FDefEditProc);
			switch (Message.Msg)
			{
				case 513: // WM_LBUTTONDOWN
				case 515: // WM_LBUTTONDBLCLK
					// With automatic dragging, a button-up is sent to the edit at the current
					// cursor position, converted to client coordinates, before dragging begins.
					if (this.DragMode == TDragMode.dmAutomatic)
					{
						TPoint Pos;
						Windows.GetCursorPos(out Pos);
						StdCtrls.SendMessage(this.FEditHandle, 514, 0, WinUtils.PointToLParam(this.ScreenToClient(Pos))); // WM_LBUTTONUP
						this.BeginDrag(false, -1);
					}
					break;
				case 512: // WM_MOUSEMOVE
					// Mouse moves are sent again to the combo itself.
					Perform((uint)Message.Msg, Message.WParam, Message.LParam);
					break;
				case 48: // WM_SETFONT
					if (Units.Controls.NewStyleControls)
					{
						StdCtrls.SendMessage(this.FEditHandle, 211, 3, 0); // EM_SETMARGINS, left and right
					}
					break;
			}
		}
		/// <summary>
		/// At runtime, a left-button press with automatic dragging, when no drag is in progress,
		/// never reaches base.WndProc. If IsControlMouseMsg claims it, nothing more happens;
		/// otherwise csLButtonDown is set and the message is dispatched directly.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message)
		{
			TWMMouse MouseMsg;
			TWMKey Key;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				if (Message.Msg == 513 || Message.Msg == 515) // WM_LBUTTONDOWN, WM_LBUTTONDBLCLK
				{
					if (!this.Dragging() && this.DragMode == TDragMode.dmAutomatic)
					{
						MouseMsg = new TWMMouse(Message);
						if (!this.IsControlMouseMsg(ref MouseMsg))
						{
							this.ControlState = this.ControlState | TControlState.csLButtonDown;
							object DispatchMessage = Message;
							Dispatch(ref DispatchMessage);
							Message = DispatchMessage as TMessage;
						}
						return;
					}
				}
			}
			switch (Message.Msg)
			{
			case 5: // WM_SIZE
				// During AdjustDropDown the size change skips base processing.
				if (this.FDroppingDown)
				{
					object TempMessage = Message;
					this.DefaultHandler(ref TempMessage);
					Message = TempMessage as TMessage;
					return;
				}
				break;
			case 258: // WM_CHAR
				Key = new TWMKey(Message);
				if (this.DoKeyPress(ref Key))
				{
					return;
				}
				if ((Key.CharCode == 13 || Key.CharCode == 27) && this.DroppedDown)
				{
					this.DroppedDown = false;
					return;
				}
				break;
			// For these colour messages WParam is the device context: text and background colours
			// come from Font and Brush, and the brush handle is returned as the result.
			case 306: // WM_CTLCOLORMSGBOX
			case 307: // WM_CTLCOLOREDIT
			case 308: // WM_CTLCOLORLISTBOX
			case 309: // WM_CTLCOLORBTN
			case 310: // WM_CTLCOLORDLG
			case 311: // WM_CTLCOLORSCROLLBAR
			case 312: // WM_CTLCOLORSTATIC
				Windows.SetTextColor((uint)Message.WParam, (uint)Graphics.ColorToRGB(this.Font.Color));
				Windows.SetBkColor((uint)Message.WParam, (uint)Graphics.ColorToRGB(this.Brush.Color));
				Message.Result = (int)this.Brush.Handle;
				return;
			}
			base.WndProc(ref Message);
		}
		protected internal virtual void SetItemHeight(int Value)
		{
			// Values of 0 or less are ignored; any other value recreates the window, even if it is
			// unchanged.
			if (Value > 0)
			{
				this.FItemHeight = Value;
				this.RecreateWnd();
			}
		}
		protected internal override int GetItemIndex()
		{
			int result;
			// While loading, the cached FItemIndex is returned instead of querying the window.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
			{
				result = this.FItemIndex;
			}
			else
			{
				result = StdCtrls.SendMessage(this.Handle, 327, 0, 0); // CB_GETCURSEL
			}
			return result;
		}
		protected internal bool GetDroppedDown()
		{
			// Any nonzero drop state gives -1, which is unequal to 0 and so yields true; a state
			// of 0 yields false.
			bool result = -((StdCtrls.SendMessage(this.Handle, 343, 0, 0) != 0)?1:0) != 0; // CB_GETDROPPEDSTATE
			return result;
		}
		protected internal void SendGetEditSel(ref int SelStart, ref int SelEnd)
		{
			// Two 4-byte unmanaged buffers receive the start and end positions from CB_GETEDITSEL,
			// and the nested finally blocks free each buffer even if the send or a read fails.
			IntPtr StartPos = Marshal.AllocHGlobal(4);
			try
			{
				IntPtr EndPos = Marshal.AllocHGlobal(4);
				try
				{
					StdCtrls.SendMessage(this.Handle, 320, (int)StartPos, (int)EndPos); // CB_GETEDITSEL
					SelStart = Marshal.ReadInt32(StartPos);
					SelEnd = Marshal.ReadInt32(EndPos);
				}
				finally
				{
					Marshal.FreeHGlobal(EndPos);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(StartPos);
			}
		}
		protected internal int GetSelLength()
		{
			int result;
			int I = 0;
			int X = 0;
			this.SendGetEditSel(ref I, ref X);
			// The length is end minus start; for example, a selection from 2 to 5 gives 3.
			result = X - I;
			return result;
		}
		protected internal int GetSelStart()
		{
			int result = 0;
			int X = 0;
			this.SendGetEditSel(ref result, ref X);
			return result;
		}
		protected internal void ListWndProc(ref TMessage Message)
		{
			this.ComboWndProc(ref Message, this.FListHandle, this.FDefListProc);
		}
		protected internal override void Loaded()
		{
			base.Loaded();
			// After loading, a cached index other than -1 is applied through SetItemIndex.
			if (this.FItemIndex != -1)
			{
				this.SetItemIndex(this.FItemIndex);
			}
		}
		protected internal virtual void Change()
		{
			// Changed runs before the OnChange handler.
			this.Changed();
			if (this.FOnChange != null)
			{
				this.FOnChange(this);
			}
		}
		protected internal virtual void Select()
		{
			// Without an OnSelect handler, a selection is reported as a change instead.
			if (this.FOnSelect != null)
			{
				this.FOnSelect(this);
			}
			else
			{
				this.Change();
			}
		}
		protected internal virtual void DropDown()
		{
			if (this.FOnDropDown != null)
			{
				this.FOnDropDown(this);
			}
		}
		protected internal virtual void CloseUp()
		{
			if (this.FOnCloseUp != null)
			{
				this.FOnCloseUp(this);
			}
		}
		protected internal override void DestroyWindowHandle()
		{
			base.DestroyWindowHandle();
			// Handles are cleared after the base destroys the window, so Focused no longer matches
			// the old child handles.
			this.FEditHandle = 0;
			this.FListHandle = 0;
			this.FDropHandle = 0;
		}
		protected internal void SetDroppedDown(bool Value)
		{
			// Sends 1 to open the list and 0 to close it, then invalidates the whole client area
			// so the combo repaints.
			StdCtrls.SendMessage(this.Handle, 335, Value?1:0, 0); // CB_SHOWDROPDOWN
			TRect R = this.ClientRect;
			Windows.InvalidateRect(this.Handle, ref R, Elrevia.Delphi.LongBool.MaxValue);
		}
		protected internal void SetSelLength(int Value)
		{
			TSelection Selection = new TSelection();
			// Keeps the current start and sets the end to start plus Value, then packs start into
			// the low 16 bits and end into the high 16 bits. Example: start 3 and Value 4 give end
			// 7 and lParam 3 | (7 << 16) = 458755.
			this.SendGetEditSel(ref Selection.StartPos, ref Selection.EndPos);
			Selection.EndPos = Selection.StartPos + Value;
			ushort X = (ushort)Selection.StartPos;
			ushort Y = (ushort)Selection.EndPos;
			int pos = X | (Y << 16);
			StdCtrls.SendMessage(this.Handle, 322, 0, pos); // CB_SETEDITSEL
		}
		protected internal void SetSelStart(int Value)
		{
			TSelection Selection = new TSelection();
			// Collapses the selection to a caret at Value; for example, 5 packs to 5 | (5 << 16) =
			// 327685. Both positions are truncated to 16 bits.
			Selection.StartPos = Value;
			Selection.EndPos = Value;
			ushort X = (ushort)Selection.StartPos;
			ushort Y = (ushort)Selection.EndPos;
			int pos = X | (Y << 16);
			StdCtrls.SendMessage(this.Handle, 322, 0, pos); // CB_SETEDITSEL
		}
		protected internal void SetMaxLength(int Value)
		{
			// Negative values become 0. The limit is stored only if it changed and sent only if a
			// handle exists; otherwise CreateWnd applies it later.
			if (Value < 0)
			{
				Value = 0;
			}
			if (this.FMaxLength != Value)
			{
				this.FMaxLength = Value;
				if (this.HandleAllocated())
				{
					StdCtrls.SendMessage(this.Handle, 321, Value, 0); // CB_LIMITTEXT
				}
			}
		}
		protected internal virtual void SetDropDownCount([In]int Value)
		{
			this.FDropDownCount = Value;
		}
		protected internal override void SetItemIndex([In]int Value)
		{
			// While loading, the value is only cached for Loaded; afterwards CB_SETCURSEL is sent
			// only when the index differs from the current selection.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
			{
				this.FItemIndex = Value;
			}
			else
			{
				if (this.GetItemIndex() != Value)
				{
					StdCtrls.SendMessage(this.Handle, 334, Value, 0); // CB_SETCURSEL
				}
			}
		}
		protected internal virtual void SetItems([In]TStrings Value)
		{
			// An existing list keeps its identity and copies Value's contents through Assign; only
			// when no list exists is Value adopted by reference.
			if (this.FItems != null)
			{
				this.FItems.Assign(Value);
			}
			else
			{
				this.FItems = Value;
			}
		}
		protected internal int DropDownCount
		{
			get
			{
				int result = this.FDropDownCount;
				return result;
			}
			[param: In]
			set
			{
				this.SetDropDownCount(value);
			}
		}
		[HWND]
		protected internal uint EditHandle
		{
			[return: HWND]
			get
			{
				uint result = this.FEditHandle;
				return result;
			}
		}
		protected internal TFNWndProc FEditInstance
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TFNWndProc result = this.GetEditInstance();
				return result;
			}
		}
		protected internal int ItemCount
		{
			get
			{
				int result = this.GetItemCount();
				return result;
			}
		}
		protected internal int ItemHeight
		{
			get
			{
				int result = this.GetItemHt();
				return result;
			}
			set
			{
				this.SetItemHeight(value);
			}
		}
		[HWND]
		protected internal uint ListHandle
		{
			[return: HWND]
			get
			{
				uint result = this.FListHandle;
				return result;
			}
		}
		protected internal TFNWndProc FListInstance
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TFNWndProc result = this.GetListInstance();
				return result;
			}
		}
		protected internal int MaxLength
		{
			get
			{
				int result = this.FMaxLength;
				return result;
			}
			set
			{
				this.SetMaxLength(value);
			}
		}
		protected internal bool ParentColor
		{
			get
			{
				bool result = base.ParentColor;
				return result;
			}
			set
			{
				base.ParentColor = value;
			}
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChange()
		{
			TNotifyEvent result = this.FOnChange;
			return result;
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TNotifyEvent Value)
		{
			this.FOnChange = Value;
		}
		/// <summary>
		/// Each event holds a single handler: add replaces any earlier one, and remove clears it
		/// only if the given handler is the current one.
		/// </summary>
		[Browsable(false)]
		protected internal event TNotifyEvent OnChange
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnChange(value);
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnChange() == value)
				{
					this.set_OnChange(null);
				}
			}
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnDropDown()
		{
			TNotifyEvent result = this.FOnDropDown;
			return result;
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDropDown(TNotifyEvent Value)
		{
			this.FOnDropDown = Value;
		}
		[Browsable(false)]
		protected internal event TNotifyEvent OnDropDown
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnDropDown(value);
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnDropDown() == value)
				{
					this.set_OnDropDown(null);
				}
			}
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnSelect()
		{
			TNotifyEvent result = this.FOnSelect;
			return result;
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSelect(TNotifyEvent Value)
		{
			this.FOnSelect = Value;
		}
		[Browsable(false)]
		protected internal event TNotifyEvent OnSelect
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnSelect(value);
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnSelect() == value)
				{
					this.set_OnSelect(null);
				}
			}
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnCloseUp()
		{
			TNotifyEvent result = this.FOnCloseUp;
			return result;
		}
        [MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCloseUp(TNotifyEvent Value)
		{
			this.FOnCloseUp = Value;
		}
		[Browsable(false)]
		protected internal event TNotifyEvent OnCloseUp
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnCloseUp(value);
			}
            [MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnCloseUp() == value)
				{
					this.set_OnCloseUp(null);
				}
			}
		}
		public TCustomCombo(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The two style sets differ only by csFramed, which is used when new-style controls
			// are off.
			if (Units.Controls.NewStyleControls)
			{
				this.ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector | TControlStyle.csPannable;
			}
			else
			{
				this.ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector | TControlStyle.csPannable;
			}
			// Defaults are 145 by 25 pixels, item height 16, eight drop-down rows and no selected
			// item; the canvas is bound to this control.
			this.Width = 145;
			this.Height = 25;
			this.TabStop = true;
			this.ParentColor = false;
			this.FCanvas = new TControlCanvas();
			(this.FCanvas as TControlCanvas).Control = this;
			this.FItemHeight = 16;
			// The edit and list wrappers are built here from EditWndProc and ListWndProc and stay
			// alive until Dispose.
			this.FChildInstances = new TComboChildren();
            this.FChildInstances.FEditInstance = WinUtils.MakeObjectInstance(new TWndMethod(this.EditWndProc));
            this.FChildInstances.FListInstance = WinUtils.MakeObjectInstance(new TWndMethod(this.ListWndProc));
			this.FDropDownCount = 8;
			this.FItemIndex = -1;
			this.FSaveIndex = -1;
		}
		public override void Dispose()
		{
			// Runs once, guarded by Disposed_. The window is destroyed before the list and edit
			// wrappers are freed and cleared; then the canvas is freed and base disposal runs.
			if (!this.Disposed_)
			{
				if (this.HandleAllocated())
				{
					this.DestroyWindowHandle();
				}
				if (this.FChildInstances != null)
				{
					if (this.FListInstance != null)
					{
						WinUtils.FreeObjectInstance(this.FListInstance);
					}
					this.FChildInstances.FListInstance = null;
					if (this.FEditInstance != null)
					{
						WinUtils.FreeObjectInstance(this.FEditInstance);
					}
					this.FChildInstances.FEditInstance = null;
					GC.SuppressFinalize(this.FChildInstances);
					this.FChildInstances = null;
				}
				// FreeAndNil needs a ref object, so the canvas goes through a temporary and the
				// cleared value is copied back.
				object TempFCanvas = this.FCanvas;
                SysUtils.FreeAndNil(ref TempFCanvas);
				this.FCanvas = TempFCanvas as TCanvas;
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		public override void AddItem(string Item, object AObject)
		{
			this.Items.AddObject(Item, AObject);
		}
		public override void Clear()
		{
			// Empties the text and the items and forgets the saved index.
			this.SetTextBuf("");
			this.FItems.Clear();
			this.FSaveIndex = -1;
		}
		public override void ClearSelection()
		{
			// Goes through SetItemIndex, so CB_SETCURSEL with -1 is sent only if something is
			// selected, and during loading only the cache changes.
			this.ItemIndex = -1;
		}
		public override void CopySelection(TCustomListControl Destination)
		{
			// Only a selected item is copied, together with its associated object.
			if (this.ItemIndex != -1)
			{
				Destination.AddItem(this.Items.get_Strings(this.ItemIndex), this.Items.get_Objects(this.ItemIndex));
			}
		}
		public override void DeleteSelected()
		{
			if (this.ItemIndex != -1)
			{
				this.Items.Delete(this.ItemIndex);
			}
		}
		public override bool Focused()
		{
			uint FocusWnd;
			bool result = false;
			// True when the focused window is the combo or either child; always false without a
			// handle.
			if (this.HandleAllocated())
			{
				FocusWnd = Windows.GetFocus();
				int isFocused = (((FocusWnd == this.FEditHandle || FocusWnd == this.FListHandle) || FocusWnd == this.Handle))?1:0;
				result = isFocused != 0;
			}
			return result;
		}
		public override int GetCount()
		{
			int result = this.GetItemCount();
			return result;
		}
		public override void SelectAll()
		{
			// CB_SETEDITSEL from position 0 to the end of the text
			StdCtrls.SendMessage(this.Handle, 322, 0, -65536);
		}
		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas result = this.FCanvas;
				return result;
			}
		}
		[Browsable(false)]
		public bool DroppedDown
		{
			get
			{
				bool result = this.GetDroppedDown();
				return result;
			}
			set
			{
				this.SetDroppedDown(value);
			}
		}
		[Browsable(false)]
		public TStrings Items
		{
			get
			{
				TStrings result = this.FItems;
				return result;
			}
			[param: In]
			set
			{
				this.SetItems(value);
			}
		}
		[Browsable(false)]
		public int SelLength
		{
			get
			{
				int result = this.GetSelLength();
				return result;
			}
			set
			{
				this.SetSelLength(value);
			}
		}
		[Browsable(false)]
		public int SelStart
		{
			get
			{
				int result = this.GetSelStart();
				return result;
			}
			set
			{
				this.SetSelStart(value);
			}
		}
		[Browsable(false)]
		public bool TabStop
		{
			get
			{
				bool result = base.TabStop;
				return result;
			}
			set
			{
				base.TabStop = value;
			}
		}
		/// <summary>
		/// Forces the StdCtrls unit's static initialization before this type is used.
		/// </summary>
		static TCustomCombo() 
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
		}
	}
}
