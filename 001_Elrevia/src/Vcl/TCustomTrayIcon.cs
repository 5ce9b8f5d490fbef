/*
 * Wraps a Windows notification-area icon as a component. Every setting lives in one
 * _NOTIFYICONDATA record, FData, and Refresh(int) sends that record to the shell through
 * Shell_NotifyIcon with an add, modify or delete code. Outside design mode the constructor creates
 * a hidden window. Its WindowProc turns shell mouse callbacks into the On* events, removes the
 * icon when the session ends, and adds the icon again when the RM_TaskbarCreated message arrives.
 * The icon reaches the tray only when Visible is set; before that, Refresh() only stores the icon
 * handle. A timer steps IconIndex through an image list to animate the icon, ShowBalloonHint shows
 * the balloon text already stored by its setters, and the remaining members forward to helper
 * classes for component and persistence behaviour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtCtrls")]
[System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
public class TCustomTrayIcon : System.ComponentModel.Component, System.IDisposable, IComponentHost, IPersistentObject
{
	/// <summary>
	/// Callback id placed in FData.uCallbackMessage. The shell posts it to the hidden window with
	/// the mouse message in LParam, and WindowProc matches on this same constant.
	/// </summary>
	private const int TRAY_NOTIFY_MESSAGE = 0x0401; // WM_USER + 1

	internal bool FAnimate;
	/// <summary>
	/// The one record passed by reference on every Shell_NotifyIcon call. Setters write into it, so
	/// any field or uFlags bit left set is sent again with each later add or modify.
	/// </summary>
	internal _NOTIFYICONDATA FData;
	/// <summary>
	/// Set by a left button down and cleared only when the matching left button up raises OnClick.
	/// </summary>
	internal bool FIsClicked;
	/// <summary>
	/// The icon actually shown, because Refresh() copies its handle into FData.hIcon. FIcon holds
	/// the static icon; animation frames are loaded into this field only.
	/// </summary>
	internal TIcon FCurrentIcon;
	internal TIcon FIcon;
	internal TImageList FIconList;
	internal TPopupMenu FPopupMenu;
	/// <summary>
	/// Drives animation by calling DoOnAnimate. It is created without an owner and freed in
	/// Dispose.
	/// </summary>
	internal TTimer FTimer;
	internal string FHint;
	internal int	FIconIndex;
	internal bool FVisible;
	internal TMouseMoveEvent	FOnMouseMove;
	internal TNotifyEvent FOnClick;
	internal TNotifyEvent FOnDblClick;
	internal TMouseEvent FOnMouseDown;
	internal TMouseEvent FOnMouseUp;
	internal TNotifyEvent	FOnAnimate;
	internal string FBalloonHint;
	internal string FBalloonTitle;
	internal TBalloonFlags FBalloonFlags;
	/// <summary>
	/// Message id checked in the default branch of WindowProc. When that message arrives and
	/// Visible is true, the icon is added again.
	/// </summary>
	internal static UInt32 RM_TaskbarCreated;
	/// <summary>
	/// Guards Dispose so the shell delete, the frees and the window release run only once.
	/// </summary>
	protected internal bool Disposed_;

	/// <summary>
	/// The comparison is case-sensitive: "Tip" to "tip" counts as a change, while setting the same
	/// text again does nothing. The NIF_TIP bit follows the text: non-empty text sets it, and null
	/// or empty clears it. Refresh() then sends the change only if the icon is visible.
	/// </summary>
	protected internal void SetHint(string Value)
	{
		if (string.Compare(FHint, Value, false) != 0)
		{
			FHint = Value;
			FData.szTip = Hint;
			if ((Hint != null ? Hint.Length : 0) > 0)
				FData.uFlags |= 4; // NIF_TIP
			else
				FData.uFlags &= ~4u; // NIF_TIP
			Refresh();
		}
	}

	/// <summary>
	/// The interval is kept in the timer itself rather than in a field. The constructor sets it to
	/// 1000.
	/// </summary>
	protected internal UInt32 GetAnimateInterval()
	{
		UInt32 Result;
		Result = FTimer.Interval;
		return Result;
	}

	protected internal void SetAnimateInterval(UInt32 Value)
	{
		FTimer.Interval = Value;
	}

	/// <summary>
	/// Turning animation on starts the timer only when an image list with at least one image is
	/// assigned and the icon is visible; if the icon is hidden, SetVisible starts the timer when it
	/// is shown. Turning animation off copies a non-empty current frame into FIcon, so the last
	/// frame shown becomes the static icon. At design time only the flag changes.
	/// </summary>
	protected internal void SetAnimate(bool Value)
	{
		if (FAnimate != Value)
		{
			FAnimate = Value;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				if (FIconList != null && FIconList.Count > 0 && Visible)
				{
					FTimer.Enabled = Value;
				}
				if (!FAnimate && !FCurrentIcon.Empty)
					FIcon.Assign(FCurrentIcon);
			}
		}
	}

	/// <summary>
	/// Stores the text in szInfo and sends a modify at once, even when hidden or at design time.
	/// The balloon itself is shown only after ShowBalloonHint sets NIF_INFO. Uses the same
	/// case-sensitive change test as SetHint.
	/// </summary>
	protected internal void SetBalloonHint(string Value)
	{
		if (string.Compare(FBalloonHint, Value, false) != 0)
		{
			FBalloonHint = Value;
			FData.szInfo = FBalloonHint;
			Refresh(1); // NIM_MODIFY
		}
	}

	/// <summary>
	/// The timeout is kept only in FData.uTimeout. Because of the casts between signed and
	/// unsigned, a negative value round-trips: -1 is stored as 4294967295 and read back as -1.
	/// </summary>
	protected internal Int32 GetBalloonTimeout()
	{
		Int32 Result;
		Result = (Int32)FData.uTimeout;
		return Result;
	}

	protected internal void SetBalloonTimeout(Int32 Value)
	{
		FData.uTimeout = (UInt32)Value;
	}

	/// <summary>
	/// Follows the same pattern as SetBalloonHint, but for the title in szInfoTitle.
	/// </summary>
	protected internal void SetBalloonTitle(string Value)
	{
		if (string.Compare(FBalloonTitle, Value, false) != 0)
		{
			FBalloonTitle = Value;
			FData.szInfoTitle = FBalloonTitle;
			Refresh(1); // NIM_MODIFY
		}
	}

	/// <summary>
	/// FVisible is updated first, so the Refresh() calls made from here see the new state. When not
	/// animating, or when animating with no frame loaded yet, SetDefaultIcon fills FCurrentIcon so
	/// the add carries an icon handle. Showing sends NIM_ADD and hiding sends NIM_DELETE; either
	/// call throws EOutOfResources if the shell reports failure. When animation is on, the timer
	/// follows visibility.
	/// </summary>
	protected internal virtual void SetVisible(bool Value)
	{
		if (FVisible != Value)
		{
			FVisible = Value;
			if (!FAnimate || (FAnimate && FCurrentIcon.Empty))
				SetDefaultIcon();
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				if (FVisible) // True
					{
					if (!Refresh(0)) // NIM_ADD
						throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:STrayIconCreateError"));
					}
					 else // False
					{
					// While the component is loading, hiding skips the delete call, so no removal
					// error can be raised then.
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
						if (!Refresh(2)) // NIM_DELETE
							throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:STrayIconRemoveError"));
					}
				if (FAnimate)
					FTimer.Enabled = Value;
			}
		}
	}

	/// <summary>
	/// Loads the image at the new index from the list into FCurrentIcon, leaves FIcon untouched,
	/// and refreshes. The index is not range-checked here. With no image list, the index is only
	/// stored and the unchanged icon is refreshed.
	/// </summary>
	protected internal virtual void SetIconIndex(Int32 Value)
	{
		if (FIconIndex != Value)
		{
			FIconIndex = Value;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				if (FIconList != null)
					FIconList.GetIcon(FIconIndex, FCurrentIcon);
				Refresh();
			}
		}
	}

	/// <summary>
	/// Copies the value into both FIcon and FCurrentIcon so the new image shows at once. While
	/// animating, the next timer tick replaces the shown frame.
	/// </summary>
	protected internal void SetIcon(TIcon Value)
	{
		FIcon.Assign(Value);
		FCurrentIcon.Assign(Value);
		Refresh();
	}

	/// <summary>
	/// Clearing the list falls back to FIcon, or to the application icon. Assigning a list loads no
	/// frame until IconIndex changes or the timer fires.
	/// </summary>
	protected internal void SetIconList(TImageList Value)
	{
		FIconList = Value;
		if (FIconList == null)
			SetDefaultIcon();
	}

	/// <summary>
	/// Runs on the hidden window created in the constructor; the three outer cases cover session
	/// end, tray callbacks and taskbar re-creation.
	/// </summary>
	protected internal virtual void WindowProc(ref TMessage Message)
	{
		switch (Message.Msg)
		{
			case 0x0011: // WM_QUERYENDSESSION
				// A result of 1 allows the session end to proceed.
				Message.Result = 1;
				break;
			case 0x0016: // WM_ENDSESSION
				TWMEndSession EndSessionMessage;
				EndSessionMessage = new Elrevia.Vcl.TWMEndSession(Message);
				// A nonzero EndSession means the session is really ending, so the icon is removed
				// from the tray.
				if ((int)EndSessionMessage.EndSession != 0)
					Refresh(2); // NIM_DELETE
				break;
			case TRAY_NOTIFY_MESSAGE: // CM_TRAYICON
				TShiftState Shift;
				TPoint CursorPos;
				switch (Message.LParam)
					{
					case 0x0200: // WM_MOUSEMOVE
						if (FOnMouseMove != null)
							{
							// Shift holds only modifier keys here. Screen coordinates come from
							// GetCursorPos, because LParam carries the mouse message rather than a
							// position.
							Shift = GetCurrentShift();
							Elrevia.Vcl.Units.Windows.GetCursorPos(out CursorPos);
							FOnMouseMove(this, Shift, CursorPos.X, CursorPos.Y);
							}
						break;
					case 0x0201: // WM_LBUTTONDOWN
						if (FOnMouseDown != null)
							{
							Shift = GetCurrentShift() | TShiftState.ssLeft;
							Elrevia.Vcl.Units.Windows.GetCursorPos(out CursorPos);
							FOnMouseDown(this, TMouseButton.mbLeft, Shift, CursorPos.X, CursorPos.Y);
							}
						// The flag is set whether or not a mouse-down handler is assigned.
						FIsClicked = true;
						break;
					case 0x0202: // WM_LBUTTONUP
						// Shift and cursor position are read once, before either event, so OnClick
						// and OnMouseUp see the same state.
						Shift = GetCurrentShift() | TShiftState.ssLeft;
						Elrevia.Vcl.Units.Windows.GetCursorPos(out CursorPos);
						// OnClick fires before OnMouseUp, and only when a left button down was
						// seen first.
						if (FIsClicked && FOnClick != null)
							{
							FOnClick(this);
							FIsClicked = false;
							}
						if (FOnMouseUp != null)
							FOnMouseUp(this, TMouseButton.mbLeft, Shift, CursorPos.X, CursorPos.Y);
						break;
					case 0x0204: // WM_RBUTTONDOWN
						if (FOnMouseDown != null)
							{
							Shift = GetCurrentShift() | TShiftState.ssRight;
							Elrevia.Vcl.Units.Windows.GetCursorPos(out CursorPos);
							FOnMouseDown(this, TMouseButton.mbRight, Shift, CursorPos.X, CursorPos.Y);
							}
						break;
					case 0x0205: // WM_RBUTTONUP
						Shift = GetCurrentShift() | TShiftState.ssRight;
						Elrevia.Vcl.Units.Windows.GetCursorPos(out CursorPos);
						if (FOnMouseUp != null)
							FOnMouseUp(this, TMouseButton.mbRight, Shift, CursorPos.X, CursorPos.Y);
						// The application window is brought to the foreground and pending messages
						// are processed before the menu opens. PopupComponent is set to this
						// component's owner, and the menu opens at the cursor position read above.
						if (FPopupMenu != null)
							{
							Elrevia.Vcl.Units.Windows.SetForegroundWindow(Elrevia.Vcl.Units.Forms.Application.Handle);
							Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
							FPopupMenu.AutoPopup = false;
							FPopupMenu.PopupComponent = TComponentHelper.get_Owner(this);
							FPopupMenu.Popup(CursorPos.X, CursorPos.Y);
							}
						break;
					// All three double-click messages raise the same OnDblClick, which does not
					// say which button was used.
					case 0x0203: // WM_LBUTTONDBLCLK
					case 0x0206: // WM_RBUTTONDBLCLK
					case 0x0209: // WM_MBUTTONDBLCLK
						if (FOnDblClick != null)
							FOnDblClick(this);
						break;
					case 0x0207: // WM_MBUTTONDOWN
						if (FOnMouseDown != null)
							{
							Shift = GetCurrentShift() | TShiftState.ssMiddle;
							Elrevia.Vcl.Units.Windows.GetCursorPos(out CursorPos);
							FOnMouseDown(this, TMouseButton.mbMiddle, Shift, CursorPos.X, CursorPos.Y);
							}
						break;
					case 0x0208: // WM_MBUTTONUP
						if (FOnMouseUp != null)
							{
							Shift = GetCurrentShift() | TShiftState.ssMiddle;
							Elrevia.Vcl.Units.Windows.GetCursorPos(out CursorPos);
							FOnMouseUp(this, TMouseButton.mbMiddle, Shift, CursorPos.X, CursorPos.Y);
							}
						break;
					// When the balloon closes or times out, NIF_INFO is cleared so later modify
					// calls from Refresh no longer send balloon data.
					case 0x0403: // NIN_BALLOONHIDE
					case 0x0404: // NIN_BALLOONTIMEOUT
						FData.uFlags &= ~16u; // NIF_INFO
						break;
					}
				break;
			default:
				// RM_TaskbarCreated is a static field, not a constant, so it cannot be a case
				// label and is tested here instead.
				if (Message.Msg == RM_TaskbarCreated)
					{
					if (Visible)
						Refresh(0); // NIM_ADD
					}
				break;
		}
	}

	/// <summary>
	/// Timer callback. It raises OnAnimate first, then advances IconIndex and wraps at the end of
	/// the list: with 3 images the index goes 0, 1, 2, 0. Setting IconIndex loads and sends the
	/// frame. The final Refresh() still sends the icon when the index does not change, for example
	/// when there is no list and the index is already 0.
	/// </summary>
	protected internal virtual void DoOnAnimate(Object Sender)
	{
		if (FOnAnimate != null)
			FOnAnimate(this);
		if (FIconList != null && FIconIndex < (FIconList.Count - 1))
			IconIndex = FIconIndex + 1;
		else
			IconIndex = 0;
		Refresh();
	}

	/// <summary>
	/// Gives subclasses read access to FData, with no setter.
	/// </summary>
	protected internal _NOTIFYICONDATA Data { get { return FData;} }

	/// <summary>
	/// Message is the Shell_NotifyIcon code; this class uses 0, 1 and 2, as the comments at the
	/// call sites show. Returns true when the shell call returns nonzero. Unlike Refresh(), it
	/// checks neither design state nor visibility.
	/// </summary>
	protected internal bool Refresh(Int32 Message)
	{
		bool Result;
		Result = (int)Elrevia.Vcl.Units.ShellAPI.Shell_NotifyIcon((UInt32)Message, ref FData) != 0;
		return Result;
	}
	
	/// <summary>
	/// Sets the defaults: animation off, timer disabled, a 1000 interval and a 3000 balloon
	/// timeout. Outside design mode it then fills FData for the hidden window. The icon stays out
	/// of the tray until Visible is set, and the closing Refresh() only records the icon handle.
	/// </summary>
	public TCustomTrayIcon(System.ComponentModel.Component Owner)
	{
		TComponentHelper.Create(this, Owner);
		FAnimate = false;
		FBalloonFlags = TBalloonFlags.bfNone;
		BalloonTimeout = 3000;
		FIcon = new TIcon();
		FCurrentIcon = new TIcon();
		FTimer = new TTimer(null);
		FIconIndex = 0;
		FVisible = false;
		FIsClicked = false;
		FTimer.Enabled = false;
		// Timer ticks go to DoOnAnimate. The timer stays disabled until SetAnimate or SetVisible
		// enables it.
		FTimer.set_OnTimer(DoOnAnimate);
		FTimer.Interval = 1000;
		if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
		{
			// Shell_NotifyIcon reads cbSize to learn the size of the record it was given, so it is
			// measured with the marshalled size of FData.
			FData.cbSize = (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(FData);
			// AllocateHWnd creates the hidden window that routes messages to WindowProc. Its
			// handle is the window the shell sends callbacks to.
			FData.Wnd = Elrevia.Vcl.Units.WinUtils.AllocateHWnd(WindowProc);
			// The window handle also serves as the icon id. Each instance owns its own window, so
			// the window and id pair identifies this icon.
			FData.uID = FData.Wnd;
			FData.uTimeout = 3000;
			FData.hIcon = FCurrentIcon.Handle;
			// The starting flag set; NIF_TIP is added below only when the application title is
			// non-empty.
			FData.uFlags = 3;
			FData.uCallbackMessage = TRAY_NOTIFY_MESSAGE;
			FData.szTip = Elrevia.Vcl.Units.Forms.Application.Title;
			if ((Elrevia.Vcl.Units.Forms.Application.Title != null ? Elrevia.Vcl.Units.Forms.Application.Title.Length : 0) > 0)
				FData.uFlags |= 4; // NIF_TIP
			Refresh();
		}
	}

	/// <summary>
	/// Removes the tray icon first, while the hidden window still exists, then frees the icons and
	/// timer, releases the window and runs base disposal. The flag is set last. The shell delete is
	/// skipped at design time, as in the constructor.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				Refresh(2); // NIM_DELETE
			}
			FCurrentIcon.Free();
			FIcon.Free();
			FTimer.Free();
			Elrevia.Vcl.Units.WinUtils.DeallocateHWnd(FData.Wnd);
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Copies the FCurrentIcon handle into FData, then sends a modify only while visible. A hidden
	/// icon just keeps the new handle for the next add. Does nothing at design time.
	/// </summary>
	public void Refresh()
	{
		if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
		{
			FData.hIcon = FCurrentIcon.Handle;
			if (Visible)
				Refresh(1); // NIM_MODIFY
		}
	}

	/// <summary>
	/// Fills FCurrentIcon from FIcon when FIcon is non-empty, and otherwise from Application.Icon,
	/// then refreshes.
	/// </summary>
	public void SetDefaultIcon()
	{
		if (!FIcon.Empty)
			FCurrentIcon.Assign(FIcon);
		else
			FCurrentIcon.Assign(Elrevia.Vcl.Units.Forms.Application.Icon);
		Refresh();
	}

	/// <summary>
	/// Uses the text, title and timeout already stored in FData, and sends BalloonFlags narrowed to
	/// a byte. NIF_INFO stays set until WindowProc receives a balloon-hide or timeout message, and
	/// until then every modify sends the balloon data again.
	/// </summary>
	public virtual void ShowBalloonHint()
	{
		FData.uFlags |= 16; // NIF_INFO
		FData.dwInfoFlags = (byte)FBalloonFlags;
		Refresh(1); // NIM_MODIFY
	}

	/// <summary>
	/// Most properties below write through the Set methods above, so FData and the shell are
	/// updated together.
	/// </summary>
	[Browsable(false)]
	public bool Animate {get { return FAnimate;} set { SetAnimate(value);} }
	[Browsable(false)]
	public UInt32 AnimateInterval {get { return GetAnimateInterval();} set { SetAnimateInterval(value);} }
	[Browsable(false)]
	public string Hint {get { return FHint;} set { SetHint(value);} }
	[Browsable(false)]
	public string BalloonHint {get { return FBalloonHint;} set { SetBalloonHint(value);} }
	[Browsable(false)]
	public string BalloonTitle {get { return FBalloonTitle;} set { SetBalloonTitle(value);} }
	[Browsable(false)]
	public Int32 BalloonTimeout {get { return GetBalloonTimeout();} set { SetBalloonTimeout(value);} }
	/// <summary>
	/// Only stored here; the value takes effect at the next ShowBalloonHint.
	/// </summary>
	[Browsable(false)]
	public TBalloonFlags BalloonFlags {get { return FBalloonFlags;} set { FBalloonFlags = value;} }
	[Browsable(false)]
	public TIcon Icon {get { return FIcon;} set { SetIcon(value);} }
	[Browsable(false)]
	public TImageList Icons {get { return FIconList;} set { SetIconList(value);} }
	[Browsable(false)]
	public Int32 IconIndex {get { return FIconIndex;} set { SetIconIndex(value);} }
	/// <summary>
	/// Only stored here; WindowProc opens this menu on a right button up.
	/// </summary>
	[Browsable(false)]
	public TPopupMenu PopupMenu {get { return FPopupMenu;} set { FPopupMenu = value;} }
	[Browsable(false)]
	public bool Visible {get { return FVisible;} set { SetVisible(value);} }
	/// <summary>
	/// Each event holds a single handler. Adding one replaces any existing handler, and removing
	/// clears the slot only if the same delegate is held. The accessors are Synchronized, and every
	/// event below follows this pattern.
	/// </summary>
	[Browsable(false)]
	public event TNotifyEvent OnClick {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {set_OnClick(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {if (get_OnClick() == value) set_OnClick(null);}}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnClick() { TNotifyEvent Result; Result = FOnClick; return Result;}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnClick(TNotifyEvent Value) { FOnClick = Value;}
	[Browsable(false)]
	public event TNotifyEvent OnDblClick {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {set_OnDblClick(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {if (get_OnDblClick() == value) set_OnDblClick(null);}}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnDblClick() { TNotifyEvent Result; Result = FOnDblClick; return Result;}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDblClick(TNotifyEvent Value) { FOnDblClick = Value;}
	[Browsable(false)]
	public event TMouseMoveEvent OnMouseMove {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {set_OnMouseMove(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {if (get_OnMouseMove() == value) set_OnMouseMove(null);}}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TMouseMoveEvent get_OnMouseMove() { TMouseMoveEvent Result; Result = FOnMouseMove; return Result;}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnMouseMove(TMouseMoveEvent Value) { FOnMouseMove = Value;}
	[Browsable(false)]
	public event TMouseEvent OnMouseUp {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {set_OnMouseUp(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {if (get_OnMouseUp() == value) set_OnMouseUp(null);}}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TMouseEvent get_OnMouseUp() { TMouseEvent Result; Result = FOnMouseUp; return Result;}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnMouseUp(TMouseEvent Value) { FOnMouseUp = Value;}
	[Browsable(false)]
	public event TMouseEvent OnMouseDown {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {set_OnMouseDown(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {if (get_OnMouseDown() == value) set_OnMouseDown(null);}}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TMouseEvent get_OnMouseDown() { TMouseEvent Result; Result = FOnMouseDown; return Result;}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnMouseDown(TMouseEvent Value) { FOnMouseDown = Value;}
	[Browsable(false)]
	public event TNotifyEvent OnAnimate {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add {set_OnAnimate(value);} [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove {if (get_OnAnimate() == value) set_OnAnimate(null);}}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnAnimate() { TNotifyEvent Result; Result = FOnAnimate; return Result;}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnAnimate(TNotifyEvent Value) { FOnAnimate = Value;}

	/// <summary>
	/// The name, tag, streaming, ownership and designer members below forward to TComponentHelper
	/// with this instance.
	/// </summary>
	[return: TComponentName]
	protected internal string GetName() { return TComponentHelper.GetName(this);}
	[System.Runtime.CompilerServices.SpecialName]
	[return: TComponentName]
	public string get_Name() { string Result; Result = GetName(); return Result;}
	protected internal virtual void SetName([TComponentName] string NewName) { TComponentHelper.SetName(this, NewName);}
	/// <summary>
	/// Each explicit interface member calls the protected virtual version, so calls made through
	/// IComponentHost or IPersistentObject reach subclass overrides.
	/// </summary>
	void IComponentHost.SetName(string NewName) { this.SetName(NewName);}
	[System.Runtime.CompilerServices.SpecialName]
	public void set_Name([TComponentName] string NewName) { SetName(NewName);}
	public bool stored_Name() { return TComponentHelper.stored_Name(this);}

	[return: Variant]
	protected internal object GetTag() { return TComponentHelper.GetTag(this);}
	/// <summary>
	/// Browsable(true), unlike the tray properties above.
	/// </summary>
	[Variant]
	[Browsable(true)]
	public object Tag {[return: Variant] get { return GetTag();} [param: Variant] set { SetTag(value);} }
	protected internal void SetTag([Variant] object Value) { TComponentHelper.SetTag(this, Value);}

	protected internal void ChangeName([TComponentName] string NewName) { TComponentHelper.ChangeName(this, NewName);}
	protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer);}
	void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer);}
	protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { TComponentHelper.GetChildren(this, Proc, Root);}
	void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { this.GetChildren(Proc, Root);}
	protected internal virtual System.ComponentModel.Component GetChildOwner() { return TComponentHelper.GetChildOwner(this);}
	System.ComponentModel.Component IComponentHost.GetChildOwner() { return this.GetChildOwner();}
	protected internal virtual System.ComponentModel.Component GetChildParent() { return TComponentHelper.GetChildParent(this);}
	System.ComponentModel.Component IComponentHost.GetChildParent() { return this.GetChildParent();}
	protected internal virtual System.MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this);}
	System.MarshalByRefObject IPersistentObject.GetOwner() { return this.GetOwner();}
	protected internal TComponentSite GetSiteObject() { return TComponentHelper.GetSiteObject(this);}
	protected internal void HandleDisposed(object Sender, System.EventArgs Args) { TComponentHelper.HandleDisposed(this, Sender, Args);}
	protected internal virtual void Loaded() { TComponentHelper.Loaded(this);}
	void IComponentHost.Loaded() { this.Loaded();}
	protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation);}
	void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation) { this.Notification(AComponent, Operation);}
	protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this);}
	void IComponentHost.PaletteCreated() { this.PaletteCreated();}
	protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader);}
	void IComponentHost.ReadState(TReader Reader) { this.ReadState(Reader);}
	protected internal void SetAncestor(bool Value) { TComponentHelper.SetAncestor(this, Value);}
	protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren) { TComponentHelper.SetDesigning(this, Value, SetChildren);}
	protected internal void SetInline(bool Value) { TComponentHelper.SetInline(this, Value);}
	protected internal void SetDesignInstance(bool Value) { TComponentHelper.SetDesignInstance(this, Value);}
	protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order);}
	void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order) { this.SetChildOrder(Child, Order);}
	protected internal virtual void Updating() { TComponentHelper.Updating(this);}
	void IComponentHost.Updating() { this.Updating();}
	protected internal virtual void Updated() { TComponentHelper.Updated(this);}
	void IComponentHost.Updated() { this.Updated();}
	protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);}
	void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName);}
	protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent);}
	void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent) { this.ValidateContainer(AComponent);}
	protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent);}
	void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent) { this.ValidateInsert(AComponent);}
	protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer);}
	void IComponentHost.WriteState(TWriter Writer) { this.WriteState(Writer);}

	/// <summary>
	/// Public component operations, each forwarded to TComponentHelper with this instance.
	/// </summary>
	public void DestroyComponents() { TComponentHelper.DestroyComponents(this);}
	public void Destroying() { TComponentHelper.Destroying(this);}
	public virtual bool ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action);}
	public System.ComponentModel.Component FindComponent(string AName) { return TComponentHelper.FindComponent(this, AName);}
	public void FreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.FreeNotification(this, AComponent);}
	public void RemoveFreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent);}
	public TComponentEnumerator GetEnumerator() { return TComponentHelper.GetEnumerator(this);}
	public virtual System.ComponentModel.Component GetParentComponent() { return TComponentHelper.GetParentComponent(this);}
	public virtual string GetNamePath() { return TComponentHelper.GetNamePath(this);}
	public virtual bool HasParent() { return TComponentHelper.HasParent(this);}
	public void InsertComponent(System.ComponentModel.Component AComponent) { TComponentHelper.InsertComponent(this, AComponent);}
	public void RemoveComponent(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent);}
	public virtual void SetParentComponent(System.ComponentModel.Component Value) { TComponentHelper.SetParentComponent(this, Value);}
	public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent);}
	public virtual bool UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action);}
	public bool IsImplementorOf([Elrevia.Delphi.IInterface] object I) { return TComponentHelper.IsImplementorOf(this, I);}
	public bool ReferenceInterface([Elrevia.Delphi.IInterface] object I, TOperation Operation) { return TComponentHelper.ReferenceInterface(this, I, Operation);}
	public static void ChangeComponentName(System.ComponentModel.Component Instance, string NewName) { TComponentHelper.ChangeComponentName(Instance, NewName);}
	public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) { TComponentHelper.SetComponentParent(Instance, Parent);}

	/// <summary>
	/// Persistence members forward to TPersistentHelper; the IPersistentObject form of AssignTo
	/// goes through the virtual so overrides apply.
	/// </summary>
	protected internal virtual void AssignTo(System.MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest);}
	void IPersistentObject.AssignTo(System.MarshalByRefObject Dest) { this.AssignTo(Dest);}
	public virtual void Assign(System.MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source);}
	public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this);}

	/// <summary>
	/// Object helpers forward to TObjectHelper. The static class-level versions take a
	/// TrayIconMetaclass as Self instead of an instance.
	/// </summary>
	public void Free() { Elrevia.Delphi.TObjectHelper.Free(this);}
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
	public Elrevia.Delphi.ClassReference ClassType() { return Elrevia.Delphi.TObjectHelper.ClassType(this);}
	[Elrevia.Delphi.TMethodAttribute(4u)]
	public static string ClassName(TCustomTrayIcon.TrayIconMetaclass Self) { return Elrevia.Delphi.TObjectHelper.ClassName(Self);}
	[Elrevia.Delphi.TMethodAttribute(4u)]
	public static bool ClassNameIs(TCustomTrayIcon.TrayIconMetaclass Self, string Name) { return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);}
	[Elrevia.Delphi.TMethodAttribute(4u)]
	[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
	public static Elrevia.Delphi.ClassReference ClassParent(TCustomTrayIcon.TrayIconMetaclass Self) { return Elrevia.Delphi.TObjectHelper.ClassParent(Self);}
	[Elrevia.Delphi.TMethodAttribute(4u)]
	public static System.Type ClassInfo(TCustomTrayIcon.TrayIconMetaclass Self) { return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);}
	[Elrevia.Delphi.TMethodAttribute(4u)]
	public static bool InheritsFrom(TCustomTrayIcon.TrayIconMetaclass Self, Elrevia.Delphi.ClassReference AClass) { return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);}
	[Elrevia.Delphi.TMethodAttribute(4u)]
	public static System.Reflection.MemberInfo MethodAddress(TCustomTrayIcon.TrayIconMetaclass Self, string AName) { return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);}
	[Elrevia.Delphi.TMethodAttribute(4u)]
	public static string MethodName(TCustomTrayIcon.TrayIconMetaclass Self, System.Reflection.MemberInfo ACode) { return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);}
	public object FieldAddress(string AName) { return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);}
	public void Dispatch(ref object Message) { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);}

	/// <summary>
	/// Forces the ExtCtrls type initializer to run before any member of this class is used.
	/// </summary>
	static TCustomTrayIcon()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
	}

	/// <summary>
	/// GetKeyState returns a negative value, meaning the high bit is set, while a key is held down.
	/// This builds the modifier set, and callers add the mouse button bit.
	/// </summary>
	private static TShiftState GetCurrentShift()
	{
		TShiftState Result = 0;
		if (Elrevia.Vcl.Units.Windows.GetKeyState(16) < 0) // VK_SHIFT
			Result |= TShiftState.ssShift;
		if (Elrevia.Vcl.Units.Windows.GetKeyState(17) < 0) // VK_CONTROL
			Result |= TShiftState.ssCtrl;
		if (Elrevia.Vcl.Units.Windows.GetKeyState(18) < 0) // VK_MENU
			Result |= TShiftState.ssAlt;
		return Result;
	}

	/// <summary>
	/// Class reference for TCustomTrayIcon. Its static constructor creates SharedInstance and runs
	/// TCustomTrayIcon's static constructor, and each instance records the type handle of
	/// TCustomTrayIcon.
	/// </summary>
	[System.CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TrayIconMetaclass : Elrevia.Delphi.ClassReference
	{
		public static TCustomTrayIcon.TrayIconMetaclass SharedInstance;

		public TrayIconMetaclass()
		{
			FInstanceTypeHandle = typeof(TCustomTrayIcon).TypeHandle;
		}

		static TrayIconMetaclass()
		{
			SharedInstance = new TCustomTrayIcon.TrayIconMetaclass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomTrayIcon).TypeHandle);
		}

		/// <summary>
		/// Virtual constructor reached through the class reference. It returns a new
		/// TCustomTrayIcon with the given owner, and a derived metaclass can override it to build
		/// another type.
		/// </summary>
		public virtual object CreateTrayIcon(System.ComponentModel.Component Owner)
		{
			return new TCustomTrayIcon(Owner);
		}

		/// <summary>
		/// Forwards to TComponentHelper, passing the metaclass itself as the target.
		/// </summary>
		protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
		{
			TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
		}
	}
}
}
