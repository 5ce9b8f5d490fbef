/*
 * Wraps the native tree-view control as a component. Node objects live in FTreeNodes. Native
 * notifications arrive in CNNotify and become overridable hooks such as CanExpand, Change, Edit
 * and CustomDrawItem, which fire the single-handler events kept in the FOn fields. Clicks,
 * keyboard-driven changes and the public Select overloads end in FinishSelection or Select, which
 * change FSelections mostly through NodeSelect and NodeDeselect and then run ValidateSelection.
 * When the window is recreated, DestroyWnd writes nodes, expanded state, top item, indent and
 * selection into FMemStream, FSaveIndexes and the FSave fields, and the next CreateWnd reads them
 * back and frees them, so the two must stay paired. Label editing installs EditWndProc as the edit
 * window's procedure, and sorting hands a pinned TSortRec to the native callback
 * CustomTreeViewSort.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



namespace Elrevia.Vcl
{

	/// <summary>
	/// Base tree-view control. Configuration properties and events are protected internal, while
	/// node access, sorting, selection and file methods are public. Each property setter stores its
	/// field first and then updates the live window, and CreateParams reads the same fields
	/// whenever a new window is built, so a value set before the handle exists still takes effect.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TCustomTreeView : Elrevia.Vcl.TWinControl
	{
		/// <summary>
		/// Mirrored into the single-expand window style by SetAutoExpand and read by CreateParams
		/// when a window is created.
		/// </summary>
		internal bool FAutoExpand;
		
		/// <summary>
		/// Used as an index into the BorderStyles table in CreateParams; because the border comes
		/// only from creation parameters, changing it recreates the window.
		/// </summary>
		internal Elrevia.Vcl.TBorderStyle FBorderStyle;
		
		/// <summary>
		/// Canvas lent to custom-draw handlers. Its Handle points at the notification's device
		/// context only while a handler runs and is reset to 0 in finally blocks afterwards.
		/// CNNotify skips all custom drawing when this is null, which it is after Dispose.
		/// </summary>
		internal Elrevia.Vcl.TCanvas FCanvas;
		
		/// <summary>
		/// Set by CanvasChanged when a handler alters the canvas font or brush during item
		/// pre-paint; CNNotify then passes the new colors and font back to the control.
		/// </summary>
		internal bool FCanvasChanged;
		
		/// <summary>
		/// Previous window procedure of the label edit window, saved when editing starts;
		/// EditWndProc forwards every message it does not consume to it.
		/// </summary>
		internal IntPtr FDefEditProc;
		
		/// <summary>
		/// Set by the begin-drag notification. WMLButtonDown clears it before calling the base
		/// handler and reads it afterwards to decide between starting a drag and faking a button
		/// release.
		/// </summary>
		internal bool FDragged;
		
		/// <summary>
		/// 32 by 32 image list that receives the drag image made by the control in DoStartDrag;
		/// GetDragImages returns it only while it holds at least one image.
		/// </summary>
		internal Elrevia.Vcl.TDragImageList FDragImage;
		
		/// <summary>
		/// Node reported by the begin-drag notification, consumed and cleared by DoStartDrag;
		/// WMLButtonDown clears it on entry and in its finally block so a stale node never reaches
		/// a later drag.
		/// </summary>
		internal Elrevia.Vcl.TTreeNode FDragNode;
		
		internal uint FEditHandle;
		
		/// <summary>
		/// Holds the callable handle produced by MakeObjectInstance for EditWndProc; that handle is
		/// what gets installed as the edit window procedure, and Dispose releases it with
		/// FreeObjectInstance.
		/// </summary>
		internal Elrevia.Vcl.TTVEditInstance FEditInstance;
		
		internal bool FHideSelection;
		
		internal bool FHotTrack;
		
		internal Elrevia.Vcl.TChangeLink FImageChangeLink;
		
		internal Elrevia.Vcl.TCustomImageList FImages;
		
		/// <summary>
		/// Drop-highlighted node remembered when a drag leaves the control. GetDropTarget falls
		/// back to it while the control reports no highlight, and DoDragOver uses it to
		/// re-highlight the same node on re-entry. Cleared on drop, drag start and drag end.
		/// </summary>
		internal Elrevia.Vcl.TTreeNode FLastDropTarget;
		
		/// <summary>
		/// Node data and expanded state written by DestroyWnd during a window recreate; CreateWnd
		/// reads it back and frees it, leaving it null between recreates.
		/// </summary>
		internal Elrevia.Vcl.TMemoryStream FMemStream;
		
		/// <summary>
		/// Node under the cursor while a right-click-select context menu is being processed;
		/// GetSelected returns it instead of the control's own selection while it is non-null.
		/// </summary>
		internal Elrevia.Vcl.TTreeNode FRClickNode;
		
		internal bool FRightClickSelect;
		
		/// <summary>
		/// While true, CNNotify ignores the expanding and expanded notifications, so CanExpand,
		/// CanCollapse, Expand and Collapse are not called from them.
		/// </summary>
		internal bool FManualNotify;
		
		internal bool FReadOnly;
		
		internal bool FRowSelect;
		
		/// <summary>
		/// Absolute index of the single selected node, kept from DestroyWnd to CreateWnd; 0 when
		/// nothing was saved.
		/// </summary>
		internal int FSaveIndex;
		
		/// <summary>
		/// Indent saved by DestroyWnd and reapplied by CreateWnd. The constructor sets -1, meaning
		/// no window has been destroyed yet and the control's default indent stays.
		/// </summary>
		internal int FSaveIndent;
		
		internal Elrevia.Vcl.TStringList FSaveItems;
		
		/// <summary>
		/// Absolute index of the first visible node, carried across a recreate and reset to 0 once
		/// applied.
		/// </summary>
		internal int FSaveTopIndex;
		
		internal bool FShowButtons;
		
		internal bool FShowLines;
		
		internal bool FShowRoot;
		
		internal Elrevia.Vcl.TSortType FSortType;
		
		/// <summary>
		/// True from DestroyWnd until the next CreateWnd. While true, the item-deleted notification
		/// frees the node with LNode.Delete instead of going through Items.Delete.
		/// </summary>
		internal bool FStateChanging;
		
		internal Elrevia.Vcl.TCustomImageList FStateImages;
		
		internal Elrevia.Vcl.TChangeLink FStateChangeLink;
		
		internal bool FToolTips;
		
		internal Elrevia.Vcl.TTreeNodes FTreeNodes;
		
		internal string FWideText;
		
		internal bool FMultiSelect;
		
		internal Elrevia.Vcl.TMultiSelectStyle FMultiSelectStyle;
		
		/// <summary>
		/// Ordered selection list. Index 0 is the primary node that the Selections indexer and
		/// ValidateSelection treat as the main one; every entry should have its selected bit set,
		/// which ValidateSelection restores.
		/// </summary>
		internal Elrevia.Vcl.TList FSelections;
		
		/// <summary>
		/// Absolute indexes of a multi-selection, created by DestroyWnd only when more than one
		/// node is selected and freed by CreateWnd after the nodes are looked up again.
		/// </summary>
		internal Elrevia.Vcl.TList FSaveIndexes;
		
		/// <summary>
		/// Node a shift-range starts from. FinishSelection clears it for any click without Shift
		/// and otherwise derives it from the primary selection or the focused visible node.
		/// </summary>
		internal Elrevia.Vcl.TTreeNode FShiftAnchor;
		
		/// <summary>
		/// Re-entrancy guard: FinishSelection does nothing while it is already running, so
		/// selection changes made inside it cannot start a second pass.
		/// </summary>
		internal bool FSelecting;
		
		/// <summary>
		/// Set by Change so the next left-button MouseDown skips its own FinishSelection, the
		/// selection having been settled already; MouseDown clears it.
		/// </summary>
		internal bool FSelectChanged;
		
		/// <summary>
		/// Font created during an item's pre-paint when a handler changed the canvas font;
		/// post-paint selects FStockFont back and deletes this one. Both are 0 when no font is
		/// outstanding.
		/// </summary>
		internal int FOurFont;
		
		internal int FStockFont;
		
		/// <summary>
		/// When false, a window recreate does not save the nodes, so CreateWnd starts with an empty
		/// tree.
		/// </summary>
		internal bool FCreateWndRestores;
		
		internal Elrevia.Vcl.TTVAdvancedCustomDrawEvent FOnAdvancedCustomDraw;
		
		internal Elrevia.Vcl.TTVAdvancedCustomDrawItemEvent FOnAdvancedCustomDrawItem;
		
		internal Elrevia.Vcl.TTVChangedEvent FOnCancelEdit;
		
		internal Elrevia.Vcl.TTVChangedEvent FOnChange;
		
		internal Elrevia.Vcl.TTVChangingEvent FOnChanging;
		
		internal Elrevia.Vcl.TTVExpandedEvent FOnCollapsed;
		
		internal Elrevia.Vcl.TTVCollapsingEvent FOnCollapsing;
		
		internal Elrevia.Vcl.TTVCompareEvent FOnCompare;
		
		internal Elrevia.Vcl.TTVCustomDrawEvent FOnCustomDraw;
		
		internal Elrevia.Vcl.TTVCustomDrawItemEvent FOnCustomDrawItem;
		
		internal Elrevia.Vcl.TTVExpandedEvent FOnDeletion;
		
		internal Elrevia.Vcl.TTVExpandedEvent FOnAddition;
		
		internal Elrevia.Vcl.TTVEditingEvent FOnEditing;
		
		internal Elrevia.Vcl.TTVEditedEvent FOnEdited;
		
		internal Elrevia.Vcl.TTVExpandedEvent FOnExpanded;
		
		internal Elrevia.Vcl.TTVExpandingEvent FOnExpanding;
		
		internal Elrevia.Vcl.TTVExpandedEvent FOnGetImageIndex;
		
		internal Elrevia.Vcl.TTVExpandedEvent FOnGetSelectedIndex;
		
		internal Elrevia.Vcl.TTVCreateNodeClassEvent FOnCreateNodeClass;
		
		/// <summary>
		/// With Interval above 0, selection-changed notifications are deferred: the timer restarts
		/// for each one and only the last node reaches Change through OnChangeTimer. With Interval
		/// 0 Change runs at once. For example, ChangeDelay 200 and three arrow presses within 200
		/// ms give one Change, for the third node.
		/// </summary>
		protected internal Elrevia.Vcl.TTimer FChangeTimer;
		/// <summary>
		/// Installed as OnChange of the canvas font and brush only while an item pre-paint handler
		/// runs, so any change the handler makes is recorded.
		/// </summary>
		internal void CanvasChanged(object Sender)
		{
			FCanvasChanged = true;
		}
		
		/// <summary>
		/// Pushes the new control color to the native window as its background; ColorToRGB turns
		/// the stored color value into an RGB value the control accepts.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)45069)]
		public new virtual void CMColorChanged(ref Elrevia.Vcl.TMessage Message)
		{
			base.CMColorChanged(ref Message);
			Elrevia.Vcl.Units.CommCtrl.TreeView_SetBkColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Color));
		}
		
		/// <summary>
		/// A single border is the only setting whose creation parameters depend on Ctl3D, so only
		/// then is the window rebuilt.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)45072)]
		public new virtual void CMCtl3DChanged(ref Elrevia.Vcl.TMessage Message)
		{
			base.CMCtl3DChanged(ref Message);
			if (FBorderStyle == Elrevia.Vcl.TBorderStyle.bsSingle)
			{
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Keeps the native text color in step with Font.Color after the inherited font handling.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)45070)]
		public new virtual void CMFontChanged(ref Elrevia.Vcl.TMessage Message)
		{
			base.CMFontChanged(ref Message);
			Elrevia.Vcl.Units.CommCtrl.TreeView_SetTextColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Font.Color));
		}
		
		/// <summary>
		/// After the inherited drag handling, a move updates the drop highlight, a leave clears the
		/// highlight but remembers the node in FLastDropTarget, and a drop forgets that node. The
		/// drag image is hidden while the highlight changes and shown again afterwards.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)45359)]
		public new virtual void CMDrag(ref Elrevia.Vcl.TCMDrag Message)
		{
			base.CMDrag(ref Message);
			Elrevia.Vcl.TDragRec LDragRec = Message.DragRec;
			switch (Message.DragMessage)
			{
				case Elrevia.Vcl.TDragMessage.dmDragMove:
				{
					Elrevia.Vcl.TPoint LPt = ScreenToClient(LDragRec.Pos);
					DoDragOver(LDragRec.Source, LPt.X, LPt.Y, Message.Result != 0);
					break;
				}
				
				case Elrevia.Vcl.TDragMessage.dmDragLeave:
				{
					LDragRec.Source.HideDragImage();
					FLastDropTarget = DropTarget;
					DropTarget = null;
					LDragRec.Source.ShowDragImage();
					break;
				}
				
				case Elrevia.Vcl.TDragMessage.dmDragDrop:
				{
					FLastDropTarget = null;
					break;
				}
				
			}
		}
		
		/// <summary>
		/// Handles notifications reflected back from the native control by switching on the header
		/// code; each pair of codes shares one handler. Where a handler sets Result to 1 it is
		/// answering a check with no, which blocks editing, expanding, collapsing or a selection
		/// change.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)48206)]
		public new virtual void CNNotify(ref Elrevia.Vcl.TWMNotifyTV Message)
		{
			bool VoidableStage = false;
			Elrevia.Vcl.tagTVITEM VItem = default(Elrevia.Vcl.tagTVITEM);
			Elrevia.Vcl.tagLOGFONT LogFont = default(Elrevia.Vcl.tagLOGFONT);
			Elrevia.Vcl.TTreeNode LNode;
			Elrevia.Vcl.TTimer LChangeTimer;
			int LLParam;
			Elrevia.Vcl.TPoint LPt;
			Elrevia.Vcl.TPoint LMPt;
			Elrevia.Vcl.TSmallPoint LSmallPt;
			Elrevia.Vcl.TRect LRect;
			bool LResult;
			byte[] LBytes;
			Elrevia.Vcl.tagNMTVCUSTOMDRAW LCustomDraw;
			Elrevia.Vcl.tagNMHDR LHdr = Message.NMHdr;
			switch (LHdr.code)
			{
				// A drag began in the control: the flag tells WMLButtonDown to start a component
				// drag, and the node is kept for DoStartDrag to build the drag image.
				case -456:
				case -407:
				{
					FDragged = true;
					Elrevia.Vcl.tagNMTREEVIEW LNMTreeView = Message.NMTreeView;
					FDragNode = GetNodeFromItem(LNMTreeView.itemNew);
					break;
				}
				
				// Label editing is about to start. It is refused while a drag is in progress or
				// when CanEdit says no; on acceptance the edit window's procedure is swapped for
				// EditWndProc, keeping the old one in FDefEditProc for forwarding.
				case -459:
				case -410:
				{
					Elrevia.Vcl.tagTVDISPINFO VDispInfo = Message.TVDispInfo;
					if (Dragging() || !CanEdit(GetNodeFromItem(VDispInfo.item)))
					{
						Message.Result = 1;
					}
					if (Message.Result != 0)
					{
						break;
					}
					FEditHandle = Elrevia.Vcl.Units.CommCtrl.TreeView_GetEditControl(Handle);
					FDefEditProc = (IntPtr)Elrevia.Vcl.Units.Windows.GetWindowLong(FEditHandle, Elrevia.Vcl.Units.Windows.GWL_WNDPROC);
					Elrevia.Vcl.Units.Windows.SetWindowLong(FEditHandle, Elrevia.Vcl.Units.Windows.GWL_WNDPROC, FEditInstance.get_Handle());
					break;
				}
				
				// Label editing ended; Edit decides between the edited and cancelled events from
				// the item's text pointer.
				case -460:
				case -411:
				{
					Elrevia.Vcl.tagTVDISPINFO VDispInfo = Message.TVDispInfo;
					Edit(VDispInfo.item);
					break;
				}
				
				// Expand or collapse is about to happen: CanExpand or CanCollapse can veto it.
				// Actions other than expand and collapse pass without a check.
				case -454:
				case -405:
				{
					if (FManualNotify)
					{
						break;
					}
					Elrevia.Vcl.tagNMTREEVIEW LNMTreeView = Message.NMTreeView;
					LNode = GetNodeFromItem(LNMTreeView.itemNew);
					if (LNMTreeView.action == Elrevia.Vcl.Units.CommCtrl.TVE_EXPAND && !CanExpand(LNode))
					{
						Message.Result = 1;
						break;
					}
					if (LNMTreeView.action == Elrevia.Vcl.Units.CommCtrl.TVE_COLLAPSE && !CanCollapse(LNode))
					{
						Message.Result = 1;
						break;
					}
					break;
				}
				
				// Expand or collapse has happened; only the matching hook runs, and other actions
				// are ignored.
				case -455:
				case -406:
				{
					if (FManualNotify)
					{
						break;
					}
					Elrevia.Vcl.tagNMTREEVIEW LNMTreeView = Message.NMTreeView;
					LNode = GetNodeFromItem(LNMTreeView.itemNew);
					if (LNMTreeView.action == Elrevia.Vcl.Units.CommCtrl.TVE_EXPAND)
					{
						Expand(LNode);
					}
					else
					{
						if (LNMTreeView.action == Elrevia.Vcl.Units.CommCtrl.TVE_COLLAPSE)
						{
							Collapse(LNode);
						}
					}
					break;
				}
				
				// Selection is about to move; a false CanChange keeps the current selection.
				case -450:
				case -401:
				{
					Elrevia.Vcl.tagNMTREEVIEW LNMTreeView = Message.NMTreeView;
					if (!CanChange(GetNodeFromItem(LNMTreeView.itemNew)))
					{
						Message.Result = 1;
					}
					break;
				}
				
				// Selection moved. With a change delay the timer is disabled and enabled again,
				// which restarts its interval, and the new node is stored for OnChangeTimer;
				// otherwise Change runs now.
				case -451:
				case -402:
				{
					Elrevia.Vcl.tagNMTREEVIEW LNMTreeView = Message.NMTreeView;
					if (FChangeTimer.Interval > 0)
					{
						LChangeTimer = FChangeTimer;
						LChangeTimer.Enabled = false;
						((Elrevia.Vcl.TChangeTimer)LChangeTimer).Node = GetNodeFromItem(LNMTreeView.itemNew);
						LChangeTimer.Enabled = true;
					}
					else
					{
						Change(GetNodeFromItem(LNMTreeView.itemNew));
					}
					break;
				}
				
				// An item is being deleted. Its handle leaves the hash table and is zeroed first,
				// so later lookups by that handle find nothing, and the change timer is stopped,
				// because the node it holds may be this one.
				case -458:
				case -409:
				{
					Elrevia.Vcl.tagNMTREEVIEW LNMTreeView = Message.NMTreeView;
					LNode = GetNodeFromItem(LNMTreeView.itemOld);
					if (LNode == null)
					{
						break;
					}
					FTreeNodes.FNodeHashTable.Remove(LNode.FItemId);
					LNode.FItemId = new IntPtr(0);
					FChangeTimer.Enabled = false;
					if (FStateChanging)
					{
						LNode.Delete();
					}
					else
					{
						Items.Delete(LNode);
					}
					break;
				}
				
				// The control hands back item text; when a node exists and the mask includes text,
				// the node's Text takes the string.
				case -453:
				case -404:
				{
					Elrevia.Vcl.tagTVDISPINFO LDispInfo = Message.TVDispInfo;
					LNode = GetNodeFromItem(LDispInfo.item);
					if (LNode == null || (LDispInfo.item.mask & Elrevia.Vcl.Units.CommCtrl.TVIF_TEXT) == 0)
					{
						break;
					}
					LNode.Text = Marshal.PtrToStringAuto(LDispInfo.item.pszText);
					break;
				}
				
				// The control asks for display data. Text is copied into its buffer, and the image
				// indexes are read only after GetImageIndex or GetSelectedIndex have run, so
				// handlers can set them first.
				case -452:
				case -403:
				{
					Elrevia.Vcl.tagTVDISPINFO LDispInfo = Message.TVDispInfo;
					LNode = GetNodeFromItem(LDispInfo.item);
					if (LNode != null)
					{
						if ((LDispInfo.item.mask & Elrevia.Vcl.Units.CommCtrl.TVIF_TEXT) != 0)
						{
							// The text is cut to cchTextMax - 1 characters and a terminator is
							// added, so the copy fits the control's buffer. For example,
							// cchTextMax 5 and text "abcdefg" give "abcd" plus the terminator.
							LBytes = Elrevia.Delphi.Units.System.PlatformBytesOf(LNode.Text.Substring(0, Math.Min(LNode.Text.Length, Math.Max(0, LDispInfo.item.cchTextMax - 1))) + "\0");
							Marshal.Copy(LBytes, 0, LDispInfo.item.pszText, (LBytes != null) ? LBytes.Length : 0);
						}
						if ((LDispInfo.item.mask & Elrevia.Vcl.Units.CommCtrl.TVIF_IMAGE) != 0)
						{
							GetImageIndex(LNode);
							LDispInfo.item.iImage = LNode.ImageIndex;
						}
						if ((LDispInfo.item.mask & Elrevia.Vcl.Units.CommCtrl.TVIF_SELECTEDIMAGE) != 0)
						{
							GetSelectedIndex(LNode);
							LDispInfo.item.iSelectedImage = LNode.SelectedIndex;
						}
					}
					// The display-info record was changed as a local copy, so it is written back
					// for the image indexes to reach the message.
					Message.TVDispInfo = LDispInfo;
					break;
				}
				
				// Custom draw. The canvas stays locked for the whole stage, and Result starts at 0
				// so the control draws normally unless a flag is added below.
				case -12:
				{
					if (FCanvas == null)
					{
						break;
					}
					Elrevia.Vcl.tagNMCUSTOMDRAWINFO LCustomDrawInfo = Message.NMCustomDraw;
					FCanvas.Lock();
					try
					{
						Message.Result = 0;
						// Without the item bit the stage concerns the whole control and the client
						// rectangle is passed; with it, one item is drawn.
						if ((LCustomDrawInfo.dwDrawStage & Elrevia.Vcl.Units.CommCtrl.CDDS_ITEM) == 0)
						{
							LRect = ClientRect;
							switch (LCustomDrawInfo.dwDrawStage)
							{
								// Control pre-paint: if CustomDraw returns false, 4 is stored and
								// the method returns at once, skipping the item notification
								// requests below; the finally blocks still release the canvas
								// handle and the lock.
								case Elrevia.Vcl.Units.CommCtrl.CDDS_PREPAINT:
								{
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtControl, Elrevia.Vcl.TCustomDrawStage.cdPrePaint))
									{
										try
										{
											FCanvas.Handle = LCustomDrawInfo.hdc;
											FCanvas.Font = Font;
											FCanvas.Brush = Brush;
											LResult = CustomDraw(LRect, Elrevia.Vcl.TCustomDrawStage.cdPrePaint);
										}
										finally
										{
											FCanvas.Handle = 0;
										}
										if (!LResult)
										{
											Message.Result = 4;
											return;
										}
									}
									// Item stages are only notified when requested here, so every
									// later item branch depends on these flags.
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPrePaint) || IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPreErase))
									{
										Message.Result = (int)Message.Result | Elrevia.Vcl.Units.CommCtrl.CDRF_NOTIFYITEMDRAW;
									}
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPostPaint))
									{
										Message.Result = (int)Message.Result | Elrevia.Vcl.Units.CommCtrl.CDRF_NOTIFYPOSTPAINT;
									}
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPostErase))
									{
										Message.Result = (int)Message.Result | Elrevia.Vcl.Units.CommCtrl.CDRF_NOTIFYPOSTERASE;
									}
									break;
								}
								
								case Elrevia.Vcl.Units.CommCtrl.CDDS_POSTPAINT:
								{
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtControl, Elrevia.Vcl.TCustomDrawStage.cdPostPaint))
									{
										CustomDraw(LRect, Elrevia.Vcl.TCustomDrawStage.cdPostPaint);
									}
									break;
								}
								
								case Elrevia.Vcl.Units.CommCtrl.CDDS_PREERASE:
								{
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtControl, Elrevia.Vcl.TCustomDrawStage.cdPreErase))
									{
										CustomDraw(LRect, Elrevia.Vcl.TCustomDrawStage.cdPreErase);
									}
									break;
								}
								
								case Elrevia.Vcl.Units.CommCtrl.CDDS_POSTERASE:
								{
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtControl, Elrevia.Vcl.TCustomDrawStage.cdPostErase))
									{
										CustomDraw(LRect, Elrevia.Vcl.TCustomDrawStage.cdPostErase);
									}
									break;
								}
								
							}
						}
						else
						{
							// The item handle arrives in dwItemSpec. VItem.state is still 0, so
							// GetNodeFromItem takes its Items.GetNode path rather than the hash
							// table.
							VItem.hItem = (IntPtr)LCustomDrawInfo.dwItemSpec;
							LNode = GetNodeFromItem(VItem);
							// An item without a node returns with Result 0, leaving default
							// drawing; the outer finally still unlocks the canvas.
							if (LNode == null)
							{
								return;
							}
							switch (LCustomDrawInfo.dwDrawStage)
							{
								// Item pre-paint. Selected items get highlight colors before the
								// handler runs, so the handler starts from what the control would
								// paint; the OnChange hooks are attached after these assignments
								// so only the handler's own changes count.
								case (Elrevia.Vcl.Units.CommCtrl.CDDS_ITEM | Elrevia.Vcl.Units.CommCtrl.CDDS_PREPAINT):
								{
									try
									{
										FCanvas.Handle = LCustomDrawInfo.hdc;
										FCanvas.Font = Font;
										FCanvas.Brush = Brush;
										if ((LCustomDrawInfo.uItemState & Elrevia.Vcl.Units.CommCtrl.CDIS_SELECTED) != 0)
										{
											FCanvas.Font.Color = Elrevia.Vcl.Units.Graphics.clHighlightText;
											FCanvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clHighlight;
										}
										FCanvas.Font.set_OnChange(CanvasChanged);
										FCanvas.Brush.set_OnChange(CanvasChanged);
										FCanvasChanged = false;
										LResult = CustomDrawItem(LNode, ((Elrevia.Vcl.TCustomDrawState)(ushort)LCustomDrawInfo.uItemState), Elrevia.Vcl.TCustomDrawStage.cdPrePaint, ref VoidableStage);
										// PaintImages false from the advanced handler suppresses
										// the item's images.
										if (!VoidableStage)
										{
											Message.Result = (int)Message.Result | Elrevia.Vcl.Units.CommCtrl.TVCDRF_NOIMAGES;
										}
										// A false handler result means the handler drew the item
										// itself, so default drawing is skipped and the canvas
										// changes are not passed on.
										if (!LResult)
										{
											Message.Result = (int)Message.Result | Elrevia.Vcl.Units.CommCtrl.CDRF_SKIPDEFAULT;
										}
										else if (FCanvasChanged)
										{
											FCanvasChanged = false;
											FCanvas.Font.set_OnChange(null);
											FCanvas.Brush.set_OnChange(null);
											LCustomDraw = Message.NMTVCustomDraw;
											LCustomDraw.clrText = (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FCanvas.Font.Color);
											LCustomDraw.clrTextBk = (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(FCanvas.Brush.Color);
											Message.NMTVCustomDraw = LCustomDraw;
											if (Elrevia.Vcl.Units.Windows.GetObject(FCanvas.Font.Handle, Marshal.SizeOf((object)LogFont), out LogFont) != 0)
											{
												FCanvas.Handle = 0;
												FOurFont = (int)Elrevia.Vcl.Units.Windows.CreateFontIndirect(ref LogFont);
												FStockFont = (int)Elrevia.Vcl.Units.Windows.SelectObject(LCustomDrawInfo.hdc, (uint)FOurFont);
												Message.Result = (int)Message.Result | Elrevia.Vcl.Units.CommCtrl.CDRF_NEWFONT;
											}
										}
										// Post-paint notification is requested per item only when
										// an item handler wants that stage.
										if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPostPaint))
										{
											Message.Result = (int)Message.Result | Elrevia.Vcl.Units.CommCtrl.CDRF_NOTIFYPOSTPAINT;
										}
									}
									finally
									{
										FCanvas.Handle = 0;
									}
									break;
								}
								
								// Item post-paint: after any handler, a font created in pre-paint
								// is selected out and deleted, and both fields are reset so the
								// next item starts clean.
								case (Elrevia.Vcl.Units.CommCtrl.CDDS_ITEM | Elrevia.Vcl.Units.CommCtrl.CDDS_POSTPAINT):
								{
									try
									{
										FCanvas.Handle = LCustomDrawInfo.hdc;
										FCanvas.Font = Font;
										FCanvas.Brush = Brush;
										if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPostPaint))
										{
											CustomDrawItem(LNode, ((Elrevia.Vcl.TCustomDrawState)(ushort)LCustomDrawInfo.uItemState), Elrevia.Vcl.TCustomDrawStage.cdPostPaint, ref VoidableStage);
										}
									}
									finally
									{
										FCanvas.Handle = 0;
									}
									if (FOurFont != 0 && FStockFont != 0)
									{
										Elrevia.Vcl.Units.Windows.SelectObject(LCustomDrawInfo.hdc, (uint)FStockFont);
										Elrevia.Vcl.Units.Windows.DeleteObject((uint)FOurFont);
										FOurFont = 0;
										FStockFont = 0;
									}
									break;
								}
								
								// Erase stages only call CustomDrawItem when handlers exist; the
								// canvas is not attached to the DC for them.
								case (Elrevia.Vcl.Units.CommCtrl.CDDS_ITEM | Elrevia.Vcl.Units.CommCtrl.CDDS_PREERASE):
								{
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPreErase))
									{
										CustomDrawItem(LNode, ((Elrevia.Vcl.TCustomDrawState)(ushort)LCustomDrawInfo.uItemState), Elrevia.Vcl.TCustomDrawStage.cdPreErase, ref VoidableStage);
									}
									break;
								}
								
								case (Elrevia.Vcl.Units.CommCtrl.CDDS_ITEM | Elrevia.Vcl.Units.CommCtrl.CDDS_POSTERASE):
								{
									if (IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget.dtItem, Elrevia.Vcl.TCustomDrawStage.cdPostErase))
									{
										CustomDrawItem(LNode, ((Elrevia.Vcl.TCustomDrawState)(ushort)LCustomDrawInfo.uItemState), Elrevia.Vcl.TCustomDrawStage.cdPostErase, ref VoidableStage);
									}
									break;
								}
								
							}
						}
					}
					finally
					{
						FCanvas.Unlock();
					}
					break;
				}
				
				// Right click. With RightClickSelect the node under the cursor is kept in
				// FRClickNode so Selected returns it while the context menu is processed
				// synchronously by Perform, then cleared. Otherwise a context-menu message is
				// posted and handled later in WndProc. Result 1 is returned in both cases.
				case -5:
				{
					FRClickNode = null;
					Elrevia.Vcl.Units.Windows.GetCursorPos(out LPt);
					if (RightClickSelect)
					{
						LMPt = ScreenToClient(LPt);
						LSmallPt.X = (short)LMPt.X;
						LSmallPt.Y = (short)LMPt.Y;
						FRClickNode = GetNodeAt(LSmallPt.X, LSmallPt.Y);
						LSmallPt.X = (short)LPt.X;
						LSmallPt.Y = (short)LPt.Y;
						// Packs the screen position as low word X and high word Y, each taken as
						// unsigned 16 bits; X 300 and Y 200 give 300 + 200 * 65536 = 13107500.
						LLParam = (ushort)LSmallPt.X | (ushort)LSmallPt.Y << 16;
						Perform(Elrevia.Vcl.Units.Windows.WM_CONTEXTMENU, (int)Handle, LLParam);
						FRClickNode = null;
					}
					else
					{
						Elrevia.Vcl.Units.Windows.PostMessage(Handle, Elrevia.Vcl.Units.Controls.CN_BASE + Elrevia.Vcl.Units.Windows.WM_CONTEXTMENU, (int)Handle, (ushort)LPt.X | (ushort)LPt.Y << 16);
					}
					Message.Result = 1;
					break;
				}
				
			}
		}
		
		/// <summary>
		/// Native comparison callback used by CustomSort. Item handles are mapped to nodes through
		/// FNodeHashTable, with 0 giving null, and lParam is the GCHandle from CustomSort whose
		/// target TSortRec holds the compare delegate and its data.
		/// </summary>
		internal int CustomTreeViewSort(int ANode1, int ANode2, int lParam)
		{
			Elrevia.Vcl.TTreeNode LNode1;
			if (ANode1 != 0)
			{
				LNode1 = FTreeNodes.FNodeHashTable[(IntPtr)ANode1] as Elrevia.Vcl.TTreeNode;
			}
			else
			{
				LNode1 = null;
			}
			Elrevia.Vcl.TTreeNode LNode2;
			if (ANode2 != 0)
			{
				LNode2 = FTreeNodes.FNodeHashTable[(IntPtr)ANode2] as Elrevia.Vcl.TTreeNode;
			}
			else
			{
				LNode2 = null;
			}
			int LResult;
			Elrevia.Vcl.TSortRec Data;
			GCHandle LHolder = GCHandle.FromIntPtr((IntPtr)lParam);
			Data = (Elrevia.Vcl.TSortRec)LHolder.Target;
			LResult = Data.SortProc(LNode1, LNode2, Data.Data);
			return LResult;
		}
		
		/// <summary>
		/// Default comparison. A null first node sorts before anything (-1, even when both are
		/// null), a non-null one sorts after a null second node (1), otherwise OnCompare decides if
		/// assigned, else CompareText ignores case, so "apple" against "Banana" is negative.
		/// OnCompare can receive a null second node.
		/// </summary>
		internal int DefaultTreeViewSort(Elrevia.Vcl.TTreeNode ANode1, Elrevia.Vcl.TTreeNode ANode2, object lParam)
		{
			int LResult = default(int);
			if (ANode1 != null)
			{
				if (get_OnCompare() != null)
				{
					get_OnCompare()(ANode1.TreeView, ANode1, ANode2, lParam, ref LResult);
				}
				else if (ANode2 != null)
				{
					LResult = Elrevia.Vcl.Units.SysUtils.CompareText(ANode1.Text, ANode2.Text);
				}
				else
				{
					LResult = 1;
				}
			}
			else
			{
				LResult = -1;
			}
			return LResult;
		}
		
		/// <summary>
		/// Procedure for the label edit window. Key messages are first offered to the control's key
		/// handling; a true result means a handler consumed the key, so the changed message is
		/// returned and not forwarded. Reflected key messages go to the control's own WndProc, and
		/// everything else reaches FDefEditProc. Exceptions go to Application.HandleException
		/// instead of leaving the window procedure.
		/// </summary>
		internal void EditWndProc(ref Elrevia.Vcl.TMessage Message)
		{
			try
			{
				Elrevia.Vcl.TWMKey LKey;
				switch (Message.Msg)
				{
					case Elrevia.Vcl.Units.Windows.WM_KEYDOWN:
					case Elrevia.Vcl.Units.Windows.WM_SYSKEYDOWN:
					{
						LKey = new Elrevia.Vcl.TWMKey(Message);
						if (DoKeyDown(ref LKey))
						{
							Message = Elrevia.Vcl.Units.Messages.UnwrapMessage(LKey);
							return;
						}
						break;
					}
					
					case Elrevia.Vcl.Units.Windows.WM_CHAR:
					{
						LKey = new Elrevia.Vcl.TWMKey(Message);
						if (DoKeyPress(ref LKey))
						{
							Message = Elrevia.Vcl.Units.Messages.UnwrapMessage(LKey);
							return;
						}
						break;
					}
					
					case Elrevia.Vcl.Units.Windows.WM_KEYUP:
					case Elrevia.Vcl.Units.Windows.WM_SYSKEYUP:
					{
						LKey = new Elrevia.Vcl.TWMKey(Message);
						if (DoKeyUp(ref LKey))
						{
							Message = Elrevia.Vcl.Units.Messages.UnwrapMessage(LKey);
							return;
						}
						break;
					}
					
					case Elrevia.Vcl.Units.Controls.CN_KEYDOWN:
					case Elrevia.Vcl.Units.Controls.CN_CHAR:
					case Elrevia.Vcl.Units.Controls.CN_SYSKEYDOWN:
					case Elrevia.Vcl.Units.Controls.CN_SYSCHAR:
					{
						WndProc(ref Message);
						return;
					}
					
				}
				Message.Result = Elrevia.Vcl.Units.Windows.CallWindowProc(FDefEditProc, FEditHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
			}
			catch (Exception E)
			{
				Elrevia.Vcl.Units.Forms.Application.HandleException(this);
			}
		}
		
		/// <summary>
		/// Moves the drop highlight to the node under the point when it is a different node, or the
		/// same node whose highlight was cleared by a drag leave. Over empty space the current
		/// highlight stays.
		/// </summary>
		internal void DoDragOver(Elrevia.Vcl.TDragObject Source, int X, int Y, bool CanDrop)
		{
			Elrevia.Vcl.TTreeNode LNode = GetNodeAt(X, Y);
			if (LNode != null)
			{
				if (!object.Equals(LNode, DropTarget) || object.Equals(LNode, FLastDropTarget))
				{
					FLastDropTarget = null;
					Source.HideDragImage();
					LNode.DropTarget = true;
					Source.ShowDragImage();
				}
			}
		}
		
		/// <summary>
		/// Index refers to FSelections: the node's selected bit is cleared, then its entry removed.
		/// </summary>
		internal void NodeDeselect(int Index)
		{
			this[Index].SetSelectedBit(false);
			FSelections.Delete(Index);
		}
		
		/// <summary>
		/// Inserts at At, 0 by default, which makes the node the new primary. Null and deleting
		/// nodes are ignored, and no check for an existing entry is made, so callers test
		/// membership first.
		/// </summary>
		internal void NodeSelect(Elrevia.Vcl.TTreeNode Node, [System.Runtime.InteropServices.DefaultParameterValue(0)] int At)
		{
			if (Node != null && !Node.Deleting)
			{
				FSelections.Insert(At, Node);
				Node.SetSelectedBit(true);
			}
		}
		
		/// <summary>
		/// Runs only when the left-button flag is present and no call is already running. Without
		/// Shift the anchor is cleared; with MultiSelect the Shift and Ctrl keys pick range, toggle
		/// or combined selection, otherwise one node is selected, and ValidateSelection prunes the
		/// result.
		/// </summary>
		internal void FinishSelection(Elrevia.Vcl.TTreeNode Node, Elrevia.Vcl.TShiftState ShiftState)
		{
			if (!FSelecting && (ShiftState & Elrevia.Vcl.TShiftState.ssLeft) != 0)
			{
				try
				{
					FSelecting = true;
					if ((ShiftState & Elrevia.Vcl.TShiftState.ssShift) == 0)
					{
						FShiftAnchor = null;
					}
					if (MultiSelect && Node != null)
					{
						if ((ShiftState & Elrevia.Vcl.TShiftState.ssShift) != 0)
						{
							// The anchor falls back first to the primary selection, then to the
							// first focused node among the visible ones, starting from the first
							// node.
							if (FShiftAnchor == null && FSelections.Count > 0)
							{
								FShiftAnchor = this[0];
							}
							if (FShiftAnchor == null)
							{
								Elrevia.Vcl.TTreeNode LCurrent = Items.GetFirstNode();
								if (!LCurrent.IsVisible)
								{
									LCurrent = LCurrent.GetNextVisible();
								}
								if (LCurrent != null)
								{
									do
									{
										if (LCurrent.Focused)
										{
											FShiftAnchor = LCurrent;
											break;
										}
										LCurrent = LCurrent.GetNextVisible();
									}
									while (!(LCurrent == null));
								}
							}
							// A target before the anchor in absolute order makes the range walk
							// backwards; anchor index 5 and node index 2 give true. With no anchor
							// found it stays false.
							bool LBackwards = FShiftAnchor != null && Node.AbsoluteIndex < FShiftAnchor.AbsoluteIndex;
							if ((ShiftState & Elrevia.Vcl.TShiftState.ssCtrl) != 0)
							{
								ControlShiftSelectNode(Node, LBackwards);
							}
							else
							{
								ShiftSelectNode(Node, LBackwards, true);
							}
						}
						else if ((ShiftState & Elrevia.Vcl.TShiftState.ssCtrl) != 0)
						{
							ControlSelectNode(Node);
						}
						else
						{
							// A plain click on a node that is already selected moves it to the
							// front and keeps the others; a click on an unselected node selects it
							// alone.
							if (FSelections.IndexOf(Node) != -1)
							{
								if (!object.Equals(FSelections[0], Node))
								{
									FSelections.Remove(Node);
									NodeSelect(Node, 0);
								}
							}
							else
							{
								SelectNode(Node);
							}
						}
					}
					else
					{
						SelectNode(Node);
					}
					ValidateSelection();
				}
				finally
				{
					FSelecting = false;
				}
			}
		}
		
		/// <summary>
		/// With msControlSelect the node becomes the control's selected node and its membership is
		/// toggled, being removed if present and added as primary if not. Without that style it
		/// behaves as single selection.
		/// </summary>
		internal void ControlSelectNode(Elrevia.Vcl.TTreeNode Node)
		{
			if ((MultiSelectStyle & Elrevia.Vcl.TMultiSelectStyle.msControlSelect) != 0)
			{
				if (!object.Equals(Node, Selected))
				{
					if (Node == null || !Node.Deleting)
					{
						Selected = Node;
					}
				}
				int LIndex = FSelections.IndexOf(Node);
				if (LIndex != -1)
				{
					NodeDeselect(LIndex);
				}
				else
				{
					NodeSelect(Node, 0);
				}
			}
			else
			{
				SelectNode(Node);
			}
		}
		
		/// <summary>
		/// Walks from the anchor towards Node by next or previous, visible-only under
		/// msVisibleOnly, collecting the range; if the walk ends without meeting Node, the range
		/// runs to the end in that direction. With Deselect, selections outside the range are
		/// dropped, range nodes are added at the front, and Node is moved to index 0. Without
		/// msShiftSelect, or for a null or deleting node, it selects one node instead.
		/// </summary>
		internal void ShiftSelectNode(Elrevia.Vcl.TTreeNode Node, bool Backward, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool Deselect)
		{
			if (Node != null && !Node.Deleting && (MultiSelectStyle & Elrevia.Vcl.TMultiSelectStyle.msShiftSelect) != 0)
			{
				int I;
				Elrevia.Vcl.TTreeNode LCurrent;
				Elrevia.Vcl.TList LUpdatedSelections = new Elrevia.Vcl.TList();
				int LLast;
				Elrevia.Vcl.TList LPrevSelected = new Elrevia.Vcl.TList();
				try
				{
					LCurrent = FShiftAnchor;
					if (!object.Equals(LCurrent, Node) && LCurrent != null)
					{
						do
						{
							LUpdatedSelections.Add(LCurrent);
							if (Backward)
							{
								if ((MultiSelectStyle & Elrevia.Vcl.TMultiSelectStyle.msVisibleOnly) != 0)
								{
									LCurrent = LCurrent.GetPrevVisible();
								}
								else
								{
									LCurrent = LCurrent.GetPrev();
								}
							}
							else if ((MultiSelectStyle & Elrevia.Vcl.TMultiSelectStyle.msVisibleOnly) != 0)
							{
								LCurrent = LCurrent.GetNextVisible();
							}
							else
							{
								LCurrent = LCurrent.GetNext();
							}
							if (object.Equals(LCurrent, Node))
							{
								LUpdatedSelections.Add(LCurrent);
								break;
							}
						}
						while (!(LCurrent == null));
					}
					if (Deselect)
					{
						LPrevSelected.Assign(FSelections, Elrevia.Vcl.TListAssignOp.laSrcUnique, LUpdatedSelections);
						if (LPrevSelected.Count > 0)
						{
							// Walks from the end because NodeDeselect removes entries, which would
							// shift the indexes still to be visited.
							I = FSelections.Count - 1;
							if (I >= 0)
							{
								do
								{
									if (LPrevSelected.IndexOf(FSelections[I]) != -1)
									{
										NodeDeselect(I);
									}
									I--;
								}
								while (I != -1);
							}
						}
					}
					LUpdatedSelections.Assign(FSelections, Elrevia.Vcl.TListAssignOp.laSrcUnique, null);
					LLast = LUpdatedSelections.Count - 1;
					I = 0;
					if (LLast >= I)
					{
						LLast++;
						do
						{
							NodeSelect(LUpdatedSelections[I] as Elrevia.Vcl.TTreeNode, 0);
							I++;
						}
						while (I != LLast);
					}
					// Node becomes primary: moved from a later index, or added if the range did
					// not reach it; index 0 needs no change.
					I = FSelections.IndexOf(Node);
					if (I > 0)
					{
						FSelections.Delete(I);
						FSelections.Insert(0, Node);
					}
					else if (I == -1)
					{
						NodeSelect(Node, 0);
					}
				}
				finally
				{
					LPrevSelected.Free();
					LUpdatedSelections.Free();
				}
			}
			else
			{
				SelectNode(Node);
			}
		}
		
		/// <summary>
		/// With msControlSelect the range is added to the existing selection; without it, earlier
		/// selections outside the range are dropped as in a plain shift click.
		/// </summary>
		internal void ControlShiftSelectNode(Elrevia.Vcl.TTreeNode Node, bool Backward)
		{
			ShiftSelectNode(Node, Backward, !((MultiSelectStyle & Elrevia.Vcl.TMultiSelectStyle.msControlSelect) != 0));
		}
		
		/// <summary>
		/// Deselects every entry except Node, from the end so indexes stay valid, then makes Node
		/// the control's selection. Node is added only if the list ended empty, since an entry that
		/// survived the loop is already Node. A null Node empties the list and clears the control's
		/// selection.
		/// </summary>
		internal void SelectNode(Elrevia.Vcl.TTreeNode Node)
		{
			int I = FSelections.Count - 1;
			if (I >= 0)
			{
				do
				{
					if (!object.Equals(this[I], Node))
					{
						NodeDeselect(I);
					}
					I--;
				}
				while (I != -1);
			}
			if (!object.Equals(Node, Selected))
			{
				if (Node == null || !Node.Deleting)
				{
					Selected = Node;
				}
			}
			if (Node != null && !Node.Deleting && FSelections.Count == 0)
			{
				NodeSelect(Node, 0);
			}
		}
		
		internal int GetChangeDelay()
		{
			int RESULT = default(int);
			RESULT = (int)FChangeTimer.Interval;
			return RESULT;
		}
		
		/// <summary>
		/// Without a handle there is no drop target; with one, a missing control highlight falls
		/// back to FLastDropTarget.
		/// </summary>
		internal Elrevia.Vcl.TTreeNode GetDropTarget()
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			if (HandleAllocated())
			{
				RESULT = Items.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetDropHilite(Handle));
				if (RESULT == null)
				{
					RESULT = FLastDropTarget;
				}
			}
			else
			{
				RESULT = null;
			}
			return RESULT;
		}
		
		/// <summary>
		/// Reads the live control and therefore needs a window handle; DestroyWnd calls it before
		/// the handle goes away.
		/// </summary>
		internal int GetIndent()
		{
			int RESULT = default(int);
			RESULT = (int)Elrevia.Vcl.Units.CommCtrl.TreeView_GetIndent(Handle);
			return RESULT;
		}
		
		/// <summary>
		/// Null when there is no node collection. With bit 4 of the item state set the handle is
		/// looked up directly in FNodeHashTable; otherwise Items.GetNode resolves it.
		/// </summary>
		internal Elrevia.Vcl.TTreeNode GetNodeFromItem([System.Runtime.InteropServices.In] Elrevia.Vcl.tagTVITEM Item)
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			RESULT = null;
			if (Items != null)
			{
				if ((Item.state & 4) != 0)
				{
					RESULT = FTreeNodes.FNodeHashTable[Item.hItem] as Elrevia.Vcl.TTreeNode;
				}
				else
				{
					RESULT = Items.GetNode(Item.hItem);
				}
			}
			return RESULT;
		}
		
		/// <summary>
		/// Without a handle there is no selection; during a right-click-select menu the clicked
		/// node takes precedence over the control's selection.
		/// </summary>
		internal Elrevia.Vcl.TTreeNode GetSelected()
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			if (HandleAllocated())
			{
				if (FRightClickSelect && FRClickNode != null)
				{
					RESULT = FRClickNode;
				}
				else
				{
					RESULT = Items.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetSelection(Handle));
				}
			}
			else
			{
				RESULT = null;
			}
			return RESULT;
		}
		
		internal uint GetSelectionCount()
		{
			uint RESULT = default(uint);
			RESULT = (uint)FSelections.Count;
			return RESULT;
		}
		
		internal Elrevia.Vcl.TTreeNode GetSelection(int Index)
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			RESULT = FSelections[Index] as Elrevia.Vcl.TTreeNode;
			return RESULT;
		}
		
		internal Elrevia.Vcl.TTreeNode GetTopItem()
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			if (HandleAllocated())
			{
				RESULT = Items.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetFirstVisible(Handle));
			}
			else
			{
				RESULT = null;
			}
			return RESULT;
		}
		
		/// <summary>
		/// Shared handler of both change links; Sender decides whether the normal or the state
		/// image list is refreshed. A list without a handle yet passes 0, and nothing happens while
		/// this control has no handle.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			if (HandleAllocated())
			{
				int ImageList;
				if ((Sender as Elrevia.Vcl.TCustomImageList).HandleAllocated())
				{
					ImageList = (Sender as Elrevia.Vcl.TCustomImageList).Handle;
				}
				else
				{
					ImageList = 0;
				}
				if (object.Equals(Sender, Images))
				{
					SetImageList(ImageList, Elrevia.Vcl.Units.CommCtrl.TVSIL_NORMAL);
				}
				else if (object.Equals(Sender, StateImages))
				{
					SetImageList(ImageList, Elrevia.Vcl.Units.CommCtrl.TVSIL_STATE);
				}
			}
		}
		
		/// <summary>
		/// Stores the field and then calls SetComCtlStyle with the style bit and new value;
		/// CreateParams uses the same field for the next window.
		/// </summary>
		internal void SetAutoExpand(bool Value)
		{
			if (FAutoExpand != Value)
			{
				FAutoExpand = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_SINGLEEXPAND, Value);
			}
		}
		
		/// <summary>
		/// Border comes only from creation parameters, so a change rebuilds the window.
		/// </summary>
		internal void SetBorderStyle(Elrevia.Vcl.TBorderStyle Value)
		{
			if (BorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}
		
		internal void SetButtonStyle(bool Value)
		{
			if (ShowButtons != Value)
			{
				FShowButtons = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_HASBUTTONS, Value);
			}
		}
		
		/// <summary>
		/// The value is cast to unsigned, so a negative delay such as -1 becomes 4294967295.
		/// </summary>
		internal void SetChangeDelay(int Value)
		{
			FChangeTimer.Interval = (uint)Value;
		}
		
		/// <summary>
		/// Does nothing without a handle; a node is highlighted through its own DropTarget
		/// property, and null clears the control's highlight.
		/// </summary>
		internal void SetDropTarget(Elrevia.Vcl.TTreeNode Value)
		{
			if (HandleAllocated())
			{
				if (Value != null)
				{
					Value.DropTarget = true;
				}
				else
				{
					Elrevia.Vcl.Units.CommCtrl.TreeView_SelectDropTarget(Handle, new IntPtr(0));
				}
			}
		}
		
		/// <summary>
		/// The style bit is the inverse of the property: it is set when HideSelection is false, and
		/// the control is repainted.
		/// </summary>
		internal void SetHideSelection(bool Value)
		{
			if (HideSelection != Value)
			{
				FHideSelection = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_SHOWSELALWAYS, !Value);
				Invalidate();
			}
		}
		
		internal void SetHotTrack(bool Value)
		{
			if (FHotTrack != Value)
			{
				FHotTrack = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_TRACKSELECT, Value);
			}
		}
		
		internal void SetImageList(int Value, int Flags)
		{
			if (HandleAllocated())
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetImageList(Handle, Value, Flags);
			}
		}
		
		/// <summary>
		/// Compares against the live indent, so both reading and writing need a window handle.
		/// </summary>
		internal void SetIndent(int Value)
		{
			if (Value != Indent)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetIndent(Handle, Value);
			}
		}
		
		/// <summary>
		/// The old list stops notifying this control before the swap; the new one is registered,
		/// asked to notify on its destruction so Notification can clear it, and passed to the
		/// control. Null detaches the normal image list by passing 0.
		/// </summary>
		internal void SetImages(Elrevia.Vcl.TCustomImageList Value)
		{
			if (Images != null)
			{
				Images.UnRegisterChanges(FImageChangeLink);
			}
			FImages = Value;
			if (Images != null)
			{
				Images.RegisterChanges(FImageChangeLink);
				Images.FreeNotification(this);
				SetImageList(Images.Handle, Elrevia.Vcl.Units.CommCtrl.TVSIL_NORMAL);
			}
			else
			{
				SetImageList(0, Elrevia.Vcl.Units.CommCtrl.TVSIL_NORMAL);
			}
		}
		
		internal void SetLineStyle(bool Value)
		{
			if (ShowLines != Value)
			{
				FShowLines = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_HASLINES, Value);
			}
		}
		
		/// <summary>
		/// Turning multi-select off first collapses to the primary node through SelectNode while
		/// the flag is still on, then ValidateSelection drops anything left after index 0.
		/// </summary>
		internal void SetMultiSelect([System.Runtime.InteropServices.In]bool Value)
		{
			if (Value != MultiSelect)
			{
				if (!Value)
				{
					SelectNode(Selected);
				}
				FMultiSelect = Value;
				ValidateSelection();
			}
		}
		
		internal void SetMultiSelectStyle([System.Runtime.InteropServices.In]Elrevia.Vcl.TMultiSelectStyle Value)
		{
			if (Value != MultiSelectStyle)
			{
				FMultiSelectStyle = Value;
				ValidateSelection();
			}
		}
		
		/// <summary>
		/// Editable labels are the inverse of ReadOnly.
		/// </summary>
		internal void SetReadOnly(bool Value)
		{
			if (ReadOnly != Value)
			{
				FReadOnly = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_EDITLABELS, !Value);
			}
		}
		
		internal void SetRootStyle(bool Value)
		{
			if (ShowRoot != Value)
			{
				FShowRoot = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_LINESATROOT, Value);
			}
		}
		
		internal void SetRowSelect(bool Value)
		{
			if (FRowSelect != Value)
			{
				FRowSelect = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_FULLROWSELECT, Value);
			}
		}
		
		/// <summary>
		/// A null value clears the control's selection, which needs a handle; a node selects itself
		/// through its Selected property.
		/// </summary>
		internal void SetSelected(Elrevia.Vcl.TTreeNode Value)
		{
			if (Value != null)
			{
				Value.Selected = true;
			}
			else
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SelectItem(Handle, new IntPtr(0));
			}
		}
		
		/// <summary>
		/// Re-sorts recursively once the new type calls for it: stText and stBoth always sort,
		/// stData sorts only when OnCompare is assigned, stNone never does.
		/// </summary>
		internal void SetSortType(Elrevia.Vcl.TSortType Value)
		{
			if (SortType != Value)
			{
				FSortType = Value;
				if (((SortType == Elrevia.Vcl.TSortType.stData || SortType == Elrevia.Vcl.TSortType.stBoth) && get_OnCompare() != null) || (SortType == Elrevia.Vcl.TSortType.stText || SortType == Elrevia.Vcl.TSortType.stBoth))
				{
					AlphaSort(true);
				}
			}
		}
		
		internal void SetStateImages(Elrevia.Vcl.TCustomImageList Value)
		{
			if (StateImages != null)
			{
				StateImages.UnRegisterChanges(FStateChangeLink);
			}
			FStateImages = Value;
			if (StateImages != null)
			{
				StateImages.RegisterChanges(FStateChangeLink);
				StateImages.FreeNotification(this);
				SetImageList(StateImages.Handle, Elrevia.Vcl.Units.CommCtrl.TVSIL_STATE);
			}
			else
			{
				SetImageList(0, Elrevia.Vcl.Units.CommCtrl.TVSIL_STATE);
			}
		}
		
		/// <summary>
		/// The no-tooltips style bit is the inverse of ToolTips.
		/// </summary>
		internal void SetToolTips(bool Value)
		{
			if (FToolTips != Value)
			{
				FToolTips = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_NOTOOLTIPS, !Value);
			}
		}
		
		/// <summary>
		/// Copies the given nodes into the existing collection; FTreeNodes itself is never
		/// replaced.
		/// </summary>
		internal void SetTreeNodes(Elrevia.Vcl.TTreeNodes Value)
		{
			Items.Assign(Value);
		}
		
		internal void SetTopItem(Elrevia.Vcl.TTreeNode Value)
		{
			if (HandleAllocated() && Value != null)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SelectSetFirstVisible(Handle, Value.ItemId);
			}
		}
		
		/// <summary>
		/// The timer acts once: it is disabled before Change receives the node stored by the last
		/// selection-changed notification.
		/// </summary>
		internal void OnChangeTimer(object Sender)
		{
			FChangeTimer.Enabled = false;
			Change(((Elrevia.Vcl.TChangeTimer)FChangeTimer).Node);
		}
		
		/// <summary>
		/// FDragged and FDragNode are cleared so only a drag started during the inherited handling
		/// counts. With automatic dragging, no drag means a faked button release at the current
		/// cursor position; a drag focuses and selects the node under the press and starts a
		/// component drag. The finally block clears FDragNode.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)513)]
		public new virtual void WMLButtonDown(ref Elrevia.Vcl.TWMMouse Message)
		{
			Elrevia.Vcl.TPoint LPt;
			FDragged = false;
			FDragNode = null;
			try
			{
				base.WMLButtonDown(ref Message);
				if (DragMode == Elrevia.Vcl.TDragMode.dmAutomatic && DragKind == Elrevia.Vcl.TDragKind.dkDrag)
				{
					SetFocus();
					if (!FDragged)
					{
						int LPos;
						Elrevia.Vcl.Units.Windows.GetCursorPos(out LPt);
						LPt = ScreenToClient(LPt);
						// Client coordinates are packed as low word X and high word Y; X 10 and Y
						// 20 give 10 + 20 * 65536 = 1310730.
						LPos = (ushort)LPt.X | (ushort)LPt.Y << 16;
						Perform(Elrevia.Vcl.Units.Windows.WM_LBUTTONUP, 0, LPos);
					}
					else
					{
						Elrevia.Vcl.TTreeNode LNode = GetNodeAt(Message.XPos, Message.YPos);
						if (LNode != null)
						{
							LNode.Focused = true;
							LNode.Selected = true;
							BeginDrag(false, -1);
						}
					}
				}
			}
			finally
			{
				FDragNode = null;
			}
		}
		
		/// <summary>
		/// Outside design time the control takes focus first. A position equal to InvalidPoint is
		/// replaced with the screen center of the selected node's text rectangle. After the
		/// inherited handling a right-button MouseUp is raised in client coordinates unless the
		/// component is being destroyed.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)123)]
		public new virtual void WMContextMenu(ref Elrevia.Vcl.TWMContextMenu Message)
		{
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) == 0)
			{
				SetFocus();
			}
			if (Elrevia.Vcl.Units.Types.InvalidPoint(Message.Pos) && Selected != null)
			{
				Elrevia.Vcl.TPoint LScreenPt = ClientToScreen(Elrevia.Vcl.Units.Types.CenterPoint(Selected.DisplayRect(true)));
				Elrevia.Vcl.TSmallPoint LSmallPt;
				LSmallPt.X = (short)LScreenPt.X;
				LSmallPt.Y = (short)LScreenPt.Y;
				Message.Pos = LSmallPt;
			}
			base.WMContextMenu(ref Message);
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDestroying) == 0)
			{
				Elrevia.Vcl.TPoint LPoint = ScreenToClient(Elrevia.Vcl.Units.Types.Point(Message.Pos.X, Message.Pos.Y));
				MouseUp(Elrevia.Vcl.TMouseButton.mbRight, Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState(), LPoint.X, LPoint.Y);
			}
		}
		
		[Elrevia.Delphi.MessageMethod((int)307)]
		public new virtual void WMCtlColorEdit(ref Elrevia.Vcl.TMessage Message)
		{
			Message.Result = Elrevia.Vcl.Units.ComCtrls.DefWindowProc(Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
		}
		
		/// <summary>
		/// Outside loading, the message is renumbered and passed to DefaultHandler; it is boxed
		/// because DefaultHandler takes its message by object reference, and unboxed back into
		/// Message afterwards.
		/// </summary>
		[Elrevia.Delphi.MessageMethod((int)45092)]
		public new virtual void CMSysColorChange(ref Elrevia.Vcl.TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csLoading) == 0)
			{
				Message.Msg = Elrevia.Vcl.Units.Windows.WM_SYSCOLORCHANGE;
				object RefMessage = Message;
				DefaultHandler(ref RefMessage);
				Message = RefMessage as Elrevia.Vcl.TMessage;
			}
		}
		
		/// <summary>
		/// The four Can hooks start from true and let the matching handler set false.
		/// </summary>
		protected internal virtual bool CanEdit(Elrevia.Vcl.TTreeNode Node)
		{
			var result = true;
			if (FOnEditing != null)
			{
				FOnEditing(this, Node, ref result);
			}
			return result;
		}
		
		protected internal virtual bool CanChange(Elrevia.Vcl.TTreeNode Node)
		{
			var result = true;
			if (FOnChanging != null)
			{
				FOnChanging(this, Node, ref result);
			}
			return result;
		}
		
		protected internal virtual bool CanCollapse(Elrevia.Vcl.TTreeNode Node)
		{
			var result = true;
			if (FOnCollapsing != null)
			{
				FOnCollapsing(this, Node, ref result);
			}
			return result;
		}
		
		protected internal virtual bool CanExpand(Elrevia.Vcl.TTreeNode Node)
		{
			var result = true;
			if (FOnExpanding != null)
			{
				FOnExpanding(this, Node, ref result);
			}
			return result;
		}
		
		/// <summary>
		/// Marks the change for MouseDown and settles the selection around the current Selected
		/// node before OnChange fires. ssLeft is added so FinishSelection's left-button check
		/// passes whatever shift state KeyDataToShiftState(0) reports.
		/// </summary>
		protected internal virtual void Change(Elrevia.Vcl.TTreeNode Node)
		{
			FSelectChanged = true;
			FinishSelection(Selected, Elrevia.Vcl.Units.Forms.KeyDataToShiftState(0) | Elrevia.Vcl.TShiftState.ssLeft);
			if (FOnChange != null)
			{
				FOnChange(this, Node);
			}
		}
		
		protected internal virtual void Collapse(Elrevia.Vcl.TTreeNode Node)
		{
			if (FOnCollapsed != null)
			{
				FOnCollapsed(this, Node);
			}
		}
		
		/// <summary>
		/// OnCreateNodeClass may substitute the node class; the default class is used otherwise,
		/// and the new node belongs to Items.
		/// </summary>
		protected internal virtual Elrevia.Vcl.TTreeNode CreateNode()
		{
			var result = default(Elrevia.Vcl.TTreeNode);
			Elrevia.Vcl.TTreeNode.TTreeNodeClass LClass = Elrevia.Vcl.TTreeNode.TTreeNodeClass.Instance;
			if (FOnCreateNodeClass != null)
			{
				FOnCreateNodeClass(this, ref LClass);
			}
			result = LClass.Create(Items) as Elrevia.Vcl.TTreeNode;
			return result;
		}
		
		protected internal virtual Elrevia.Vcl.TTreeNodes CreateNodes()
		{
			var result = default(Elrevia.Vcl.TTreeNodes);
			result = new Elrevia.Vcl.TTreeNodes(this);
			return result;
		}
		
		/// <summary>
		/// Common tree classes are initialized before the window class is chosen. Each style table
		/// is indexed by a field, 0 for false and 1 for true, or by the enum value for border and
		/// drag mode. A single 3-D border swaps the plain border for a client edge, and the class
		/// redraw-on-resize styles are removed.
		/// </summary>
		protected internal override void CreateParams(ref Elrevia.Vcl.TCreateParams Params)
		{
			Elrevia.Vcl.Units.ComCtrls.InitCommonControl(Elrevia.Vcl.Units.CommCtrl.ICC_TREEVIEW_CLASSES);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "SysTreeView32");
			Params.Style = Params.Style | Elrevia.Vcl.TTreeViewStyleTables.LineStyles[FShowLines ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.BorderStyles[(int)FBorderStyle] | Elrevia.Vcl.TTreeViewStyleTables.RootStyles[FShowRoot ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.ButtonStyles[FShowButtons ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.EditStyles[FReadOnly ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.HideSelections[FHideSelection ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.DragStyles[(int)DragMode] | Elrevia.Vcl.TTreeViewStyleTables.RTLStyles[UseRightToLeftReading() ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.ToolTipStyles[FToolTips ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.AutoExpandStyles[FAutoExpand ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.HotTrackStyles[FHotTrack ? 1 : 0] | Elrevia.Vcl.TTreeViewStyleTables.RowSelectStyles[FRowSelect ? 1 : 0];
			if (Ctl3D && Elrevia.Vcl.Units.Controls.NewStyleControls && FBorderStyle == Elrevia.Vcl.TBorderStyle.bsSingle)
			{
				Params.Style = Params.Style & ~(uint)Elrevia.Vcl.Units.Windows.WS_BORDER;
				Params.ExStyle = Params.ExStyle | (uint)Elrevia.Vcl.Units.Windows.WS_EX_CLIENTEDGE;
			}
			ref Elrevia.Vcl.TWndClassInfo cls = ref Params.WindowClass;
			cls.style = cls.style & ~(uint)(Elrevia.Vcl.Units.Windows.CS_HREDRAW | Elrevia.Vcl.Units.Windows.CS_VREDRAW);
		}
		
		/// <summary>
		/// FStateChanging is cleared before the window exists so deletions through the new window
		/// go through Items. Colors are pushed, state saved by DestroyWnd is restored inside
		/// BeginUpdate, and the saved indent and image lists are applied to the new window.
		/// </summary>
		protected internal override void CreateWnd()
		{
			FStateChanging = false;
			base.CreateWnd();
			Elrevia.Vcl.Units.CommCtrl.TreeView_SetBkColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Color));
			Elrevia.Vcl.Units.CommCtrl.TreeView_SetTextColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Font.Color));
			if (FMemStream != null)
			{
				Items.BeginUpdate();
				try
				{
					Items.ReadNodeData(FMemStream);
					Items.ReadExpandedState(FMemStream);
					object RefObject = FMemStream;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RefObject);
					FMemStream = RefObject as Elrevia.Vcl.TMemoryStream;
					// Absolute indexes are only meaningful after ReadNodeData has rebuilt the
					// nodes, so the top item and selection are restored after it.
					SetTopItem(Items.GetNodeFromIndex(FSaveTopIndex));
					FSaveTopIndex = 0;
					if (FSaveIndexes != null)
					{
						int I;
						int LLast;
						I = 0;
						LLast = FSaveIndexes.Count - 1;
						if (LLast >= I)
						{
							LLast++;
							do
							{
								// Entries are added without setting their selected bit;
								// ValidateSelection then sets the bit on every kept entry, and the
								// first saved node becomes the control's selection.
								FSelections.Add(Items.GetNodeFromIndex((int)FSaveIndexes[I]));
								I++;
							}
							while (I != LLast);
						}
						object RefObject2 = FSaveIndexes;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RefObject2);
						FSaveIndexes = RefObject2 as Elrevia.Vcl.TList;
						ValidateSelection();
						SetSelected(this[0]);
					}
					else
					{
						SetSelected(Items.GetNodeFromIndex(FSaveIndex));
					}
					FSaveIndex = 0;
				}
				finally
				{
					Items.EndUpdate();
				}
			}
			// FSaveIndent is -1 only before the first DestroyWnd, so the control's default indent
			// is kept then.
			if (FSaveIndent != -1)
			{
				Indent = FSaveIndent;
			}
			if (Images != null && Images.HandleAllocated())
			{
				SetImageList(Images.Handle, Elrevia.Vcl.Units.CommCtrl.TVSIL_NORMAL);
			}
			if (StateImages != null && StateImages.HandleAllocated())
			{
				SetImageList(StateImages.Handle, Elrevia.Vcl.Units.CommCtrl.TVSIL_STATE);
			}
		}
		
		/// <summary>
		/// The simple handler only sees pre-paint, while the advanced one sees every stage and runs
		/// second, so it receives and can override the simple handler's result.
		/// </summary>
		protected internal virtual bool CustomDraw([System.Runtime.InteropServices.In]Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TCustomDrawStage Stage)
		{
			var result = true;
			if (Stage == Elrevia.Vcl.TCustomDrawStage.cdPrePaint && FOnCustomDraw != null)
			{
				FOnCustomDraw(this, ARect, ref result);
			}
			if (FOnAdvancedCustomDraw != null)
			{
				FOnAdvancedCustomDraw(this, ARect, Stage, ref result);
			}
			return result;
		}
		
		/// <summary>
		/// PaintImages is reset to true on every call and only the advanced handler can clear it;
		/// handler order and result passing follow CustomDraw.
		/// </summary>
		protected internal virtual bool CustomDrawItem(Elrevia.Vcl.TTreeNode Node, Elrevia.Vcl.TCustomDrawState State, Elrevia.Vcl.TCustomDrawStage Stage, ref bool PaintImages)
		{
			var result = true;
			PaintImages = true;
			if (Stage == Elrevia.Vcl.TCustomDrawStage.cdPrePaint && FOnCustomDrawItem != null)
			{
				FOnCustomDrawItem(this, Node, State, ref result);
			}
			if (FOnAdvancedCustomDrawItem != null)
			{
				FOnAdvancedCustomDrawItem(this, Node, State, Stage, ref PaintImages, ref result);
			}
			return result;
		}
		
		protected internal virtual void Delete(Elrevia.Vcl.TTreeNode Node)
		{
			if (FOnDeletion != null)
			{
				FOnDeletion(this, Node);
			}
		}
		
		protected internal virtual void Added(Elrevia.Vcl.TTreeNode Node)
		{
			if (FOnAddition != null)
			{
				FOnAddition(this, Node);
			}
		}
		
		/// <summary>
		/// FStateChanging is set first so deletions during teardown take the self-deleting path in
		/// CNNotify. Nodes are saved only during a recreate with CreateWndRestores on and at least
		/// one node. The indent is always saved before the handle is destroyed.
		/// </summary>
		protected internal override void DestroyWnd()
		{
			FStateChanging = true;
			FRClickNode = null;
			if ((ControlState & Elrevia.Vcl.TControlState.csRecreating) != 0 && FCreateWndRestores && Items.Count > 0)
			{
				FMemStream = new Elrevia.Vcl.TMemoryStream();
				Items.WriteNodeData(FMemStream);
				Items.WriteExpandedState(FMemStream);
				FMemStream.Position = 0;
				FSaveTopIndex = 0;
				FSaveIndex = 0;
				{
					int I;
					int LLast;
					Elrevia.Vcl.TTreeNode LNode;
					LNode = GetTopItem();
					if (LNode != null)
					{
						FSaveTopIndex = LNode.AbsoluteIndex;
					}
					Items.BeginUpdate();
					try
					{
						// More than one selected node is saved by absolute index in list order;
						// nodes at indexes 7, 2 and 4 give [7, 2, 4], so 7 is primary again after
						// restore. Otherwise only the single selected node's index is kept.
						if (MultiSelect && FSelections.Count > 1)
						{
							FSaveIndexes = new Elrevia.Vcl.TList();
							I = 0;
							LLast = FSelections.Count - 1;
							if (LLast >= I)
							{
								LLast++;
								do
								{
									FSaveIndexes.Add(((Elrevia.Vcl.TTreeNode)FSelections[I]).AbsoluteIndex);
									I++;
								}
								while (I != LLast);
							}
							FSelections.Clear();
						}
						else
						{
							LNode = Selected;
							if (LNode != null)
							{
								FSaveIndex = LNode.AbsoluteIndex;
							}
						}
						// Clearing inside BeginUpdate removes the node objects while their data is
						// already in FMemStream.
						Items.Clear();
					}
					finally
					{
						Items.EndUpdate();
					}
				}
			}
			FSaveIndent = Indent;
			base.DestroyWnd();
		}
		
		protected internal override void DoEndDrag(object Target, int X, int Y)
		{
			base.DoEndDrag(Target, X, Y);
			FLastDropTarget = null;
		}
		
		/// <summary>
		/// The node comes from the begin-drag notification or else from under the cursor. When the
		/// control makes a drag image, FDragImage takes it over, and GetDragImages starts returning
		/// the list because it now holds an image.
		/// </summary>
		protected internal override void DoStartDrag(ref Elrevia.Vcl.TDragObject DragObject)
		{
			base.DoStartDrag(ref DragObject);
			Elrevia.Vcl.TTreeNode LNode = FDragNode;
			FLastDropTarget = null;
			FDragNode = null;
			if (LNode == null)
			{
				Elrevia.Vcl.TPoint LPt;
				Elrevia.Vcl.Units.Windows.GetCursorPos(out LPt);
				Elrevia.Vcl.TPoint LCPt = ScreenToClient(LPt);
				LNode = GetNodeAt(LCPt.X, LCPt.Y);
			}
			if (LNode != null)
			{
				int LDragImage;
				Elrevia.Vcl.TDragImageList LDragImageList;
				LDragImage = Elrevia.Vcl.Units.CommCtrl.TreeView_CreateDragImage(Handle, LNode.ItemId);
				if (LDragImage != 0)
				{
					LDragImageList = FDragImage;
					// The list takes over the control's drag image (Handle has no setter).
					LDragImageList.FreeHandle();
					LDragImageList.FHandle = LDragImage;
					LDragImageList.SetDragImage(0, 2, 2);
				}
			}
		}
		
		/// <summary>
		/// A null text pointer means the edit was cancelled. Otherwise OnEdited may change the text
		/// by reference before it is stored, and the text is dropped when the item has no node.
		/// </summary>
		protected internal virtual void Edit([System.Runtime.InteropServices.In]Elrevia.Vcl.tagTVITEM Item)
		{
			Elrevia.Vcl.TTreeNode LNode = GetNodeFromItem(Item);
			if (Item.pszText != IntPtr.Zero)
			{
				string LText = Marshal.PtrToStringAuto(Item.pszText);
				if (FOnEdited != null)
				{
					FOnEdited(this, LNode, ref LText);
				}
				if (LNode != null)
				{
					LNode.Text = LText;
				}
			}
			else if (FOnCancelEdit != null)
			{
				FOnCancelEdit(this, LNode);
			}
		}
		
		protected internal virtual void Expand(Elrevia.Vcl.TTreeNode Node)
		{
			if (FOnExpanded != null)
			{
				FOnExpanded(this, Node);
			}
		}
		
		protected internal virtual void GetImageIndex(Elrevia.Vcl.TTreeNode Node)
		{
			if (FOnGetImageIndex != null)
			{
				FOnGetImageIndex(this, Node);
			}
		}
		
		protected internal virtual void GetSelectedIndex(Elrevia.Vcl.TTreeNode Node)
		{
			if (FOnGetSelectedIndex != null)
			{
				FOnGetSelectedIndex(this, Node);
			}
		}
		
		/// <summary>
		/// Pre-paint for the control is reported when any of the four handlers exists; later
		/// control stages only when an advanced handler exists. With only OnCustomDrawItem
		/// assigned, control pre-paint is true, control post-paint false, and every item stage
		/// true.
		/// </summary>
		protected internal virtual bool IsCustomDrawn(Elrevia.Vcl.TCustomDrawTarget Target, Elrevia.Vcl.TCustomDrawStage Stage)
		{
			bool result;
			if (Stage == Elrevia.Vcl.TCustomDrawStage.cdPrePaint)
			{
				if (Target == Elrevia.Vcl.TCustomDrawTarget.dtItem)
				{
					result = FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null;
				}
				else if (Target == Elrevia.Vcl.TCustomDrawTarget.dtControl)
				{
					result = FOnCustomDraw != null || FOnAdvancedCustomDraw != null || FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null;
				}
				else
				{
					result = false;
				}
			}
			else if (Target == Elrevia.Vcl.TCustomDrawTarget.dtItem)
			{
				result = FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null;
			}
			else if (Target == Elrevia.Vcl.TCustomDrawTarget.dtControl)
			{
				result = FOnAdvancedCustomDraw != null || FOnAdvancedCustomDrawItem != null;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// At design time the tree is fully expanded after loading, so all nodes show.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) != 0)
			{
				FullExpand();
			}
		}
		
		/// <summary>
		/// Cleared through the properties so the change links are unregistered and the control's
		/// image lists are reset to 0.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == Elrevia.Vcl.TOperation.opRemove)
			{
				if (object.Equals(AComponent, FImages))
				{
					Images = null;
				}
				if (object.Equals(AComponent, FStateImages))
				{
					StateImages = null;
				}
			}
		}
		
		/// <summary>
		/// The native drag style is updated only on a real change and before the inherited setter
		/// stores the mode.
		/// </summary>
		protected internal override void SetDragMode(Elrevia.Vcl.TDragMode Value)
		{
			if (Value != DragMode)
			{
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, Elrevia.Vcl.Units.CommCtrl.TVS_DISABLEDRAGDROP, Value == Elrevia.Vcl.TDragMode.dmManual);
			}
			base.SetDragMode(Value);
		}
		
		/// <summary>
		/// With automatic dragging outside design time, left presses and double clicks skip the
		/// inherited WndProc: mouse messages for child controls are handled there, and otherwise
		/// the button-down flag is set and the message dispatched straight to its message method.
		/// The context-menu message posted by CNNotify is turned into a synchronous WM_CONTEXTMENU.
		/// </summary>
		protected internal override void WndProc(ref Elrevia.Vcl.TMessage Message)
		{
			if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) == 0)
			{
				if (Message.Msg == Elrevia.Vcl.Units.Windows.WM_LBUTTONDOWN || Message.Msg == Elrevia.Vcl.Units.Windows.WM_LBUTTONDBLCLK)
				{
					if (!Dragging() && DragMode == Elrevia.Vcl.TDragMode.dmAutomatic && DragKind == Elrevia.Vcl.TDragKind.dkDrag)
					{
						Elrevia.Vcl.TWMMouse LMsg = new Elrevia.Vcl.TWMMouse(Message);
						if (IsControlMouseMsg(ref LMsg))
						{
							return;
						}
						ControlState = ControlState | Elrevia.Vcl.TControlState.csLButtonDown;
						Message = Elrevia.Vcl.Units.Messages.UnwrapMessage(LMsg);
						object RefMessage = Message;
						Dispatch(ref RefMessage);
						Message = RefMessage as Elrevia.Vcl.TMessage;
						return;
					}
				}
			}
			if (Message.Msg == Elrevia.Vcl.Units.Controls.CN_BASE + Elrevia.Vcl.Units.Windows.WM_CONTEXTMENU)
			{
				Message.Result = Perform(Elrevia.Vcl.Units.Windows.WM_CONTEXTMENU, Message.WParam, Message.LParam);
			}
			else
			{
				base.WndProc(ref Message);
			}
		}
		
		/// <summary>
		/// Walks from the end so deletions keep lower indexes valid. An entry is dropped if it is
		/// being deleted, if it is not primary without MultiSelect, if it is invisible under
		/// msVisibleOnly, or if its parent differs from the primary's under msSiblingOnly; kept
		/// entries get their selected bit back. The primary is read before the loop, so sibling
		/// checks use it even if it is dropped last.
		/// </summary>
		protected internal void ValidateSelection()
		{
			if (FSelections.Count > 0)
			{
				int I;
				Elrevia.Vcl.TTreeNode LMain;
				Elrevia.Vcl.TTreeNode LCurrent;
				LMain = FSelections[0] as Elrevia.Vcl.TTreeNode;
				I = FSelections.Count - 1;
				if (I >= 0)
				{
					do
					{
						LCurrent = FSelections[I] as Elrevia.Vcl.TTreeNode;
						if (LCurrent.Deleting || I != 0 && !MultiSelect || (MultiSelectStyle & Elrevia.Vcl.TMultiSelectStyle.msVisibleOnly) != 0 && !LCurrent.IsVisible || (MultiSelectStyle & Elrevia.Vcl.TMultiSelectStyle.msSiblingOnly) != 0 && !object.Equals(LCurrent.Parent, LMain.Parent))
						{
							NodeDeselect(I);
						}
						else if (!LCurrent.Selected)
						{
							LCurrent.SetSelectedBit(true);
						}
						I--;
					}
					while (I != -1);
				}
			}
		}
		
		/// <summary>
		/// Invalidates the full row rectangle of every selected node, so focus changes repaint all
		/// of them and not only the focused node.
		/// </summary>
		protected internal void InvalidateSelectionsRects()
		{
			int I;
			Elrevia.Vcl.TRect LRect;
			int LLast;
			I = 0;
			LLast = FSelections.Count - 1;
			if (LLast >= I)
			{
				LLast++;
				do
				{
					LRect = ((Elrevia.Vcl.TTreeNode)FSelections[I]).DisplayRect(false);
					Elrevia.Vcl.Units.Windows.InvalidateRect(Handle, ref LRect, Elrevia.Delphi.LongBool.MinValue);
					I++;
				}
				while (I != LLast);
			}
		}
		
		/// <summary>
		/// A left press right after Change only clears the flag. A press on an item runs
		/// FinishSelection with the real shift state, and a press elsewhere revalidates. The
		/// inherited handling always follows.
		/// </summary>
		protected internal override void MouseDown(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			if (Button == Elrevia.Vcl.TMouseButton.mbLeft)
			{
				if (FSelectChanged)
				{
					FSelectChanged = false;
				}
				else if ((GetHitTestInfoAt(X, Y) & Elrevia.Vcl.THitTests.htOnItem) != 0)
				{
					FinishSelection(Selected, Shift);
				}
				else
				{
					ValidateSelection();
				}
			}
			base.MouseDown(Button, Shift, X, Y);
		}
		
		protected internal override void DoEnter()
		{
			InvalidateSelectionsRects();
			base.DoEnter();
		}
		
		protected internal override void DoExit()
		{
			base.DoExit();
			InvalidateSelectionsRects();
		}
		
		protected internal bool AutoExpand
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FAutoExpand;
				return RESULT;
			}
			set
			{
				SetAutoExpand(value);
			}
		}
		
		protected internal Elrevia.Vcl.TBorderStyle BorderStyle
		{
			get
			{
				Elrevia.Vcl.TBorderStyle RESULT = default(Elrevia.Vcl.TBorderStyle);
				RESULT = FBorderStyle;
				return RESULT;
			}
			set
			{
				SetBorderStyle(value);
			}
		}
		
		/// <summary>
		/// Milliseconds of the change timer; 0 runs Change immediately.
		/// </summary>
		protected internal int ChangeDelay
		{
			get
			{
				int RESULT = default(int);
				RESULT = GetChangeDelay();
				return RESULT;
			}
			set
			{
				SetChangeDelay(value);
			}
		}
		
		/// <summary>
		/// Read by DestroyWnd to decide whether nodes survive a window recreate.
		/// </summary>
		protected internal bool CreateWndRestores
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FCreateWndRestores;
				return RESULT;
			}
			set
			{
				FCreateWndRestores = value;
			}
		}
		
		protected internal bool HideSelection
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FHideSelection;
				return RESULT;
			}
			set
			{
				SetHideSelection(value);
			}
		}
		
		protected internal bool HotTrack
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FHotTrack;
				return RESULT;
			}
			set
			{
				SetHotTrack(value);
			}
		}
		
		protected internal Elrevia.Vcl.TCustomImageList Images
		{
			get
			{
				Elrevia.Vcl.TCustomImageList RESULT = default(Elrevia.Vcl.TCustomImageList);
				RESULT = FImages;
				return RESULT;
			}
			set
			{
				SetImages(value);
			}
		}
		
		/// <summary>
		/// Both accessors work on the live control and need a window handle.
		/// </summary>
		protected internal int Indent
		{
			get
			{
				int RESULT = default(int);
				RESULT = GetIndent();
				return RESULT;
			}
			set
			{
				SetIndent(value);
			}
		}
		
		/// <summary>
		/// Assigning copies nodes into the existing collection rather than replacing it.
		/// </summary>
		protected internal Elrevia.Vcl.TTreeNodes Items
		{
			get
			{
				Elrevia.Vcl.TTreeNodes RESULT = default(Elrevia.Vcl.TTreeNodes);
				RESULT = FTreeNodes;
				return RESULT;
			}
			set
			{
				SetTreeNodes(value);
			}
		}
		
		protected internal bool MultiSelect
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FMultiSelect;
				return RESULT;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetMultiSelect(value);
			}
		}
		
		protected internal Elrevia.Vcl.TMultiSelectStyle MultiSelectStyle
		{
			get
			{
				Elrevia.Vcl.TMultiSelectStyle RESULT = default(Elrevia.Vcl.TMultiSelectStyle);
				RESULT = FMultiSelectStyle;
				return RESULT;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetMultiSelectStyle(value);
			}
		}
		
		protected internal bool ReadOnly
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FReadOnly;
				return RESULT;
			}
			set
			{
				SetReadOnly(value);
			}
		}
		
		/// <summary>
		/// When true, a right click resolves the node under the cursor and exposes it through
		/// Selected while the context menu is processed.
		/// </summary>
		protected internal bool RightClickSelect
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FRightClickSelect;
				return RESULT;
			}
			set
			{
				FRightClickSelect = value;
			}
		}
		
		protected internal bool RowSelect
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FRowSelect;
				return RESULT;
			}
			set
			{
				SetRowSelect(value);
			}
		}
		
		protected internal bool ShowButtons
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FShowButtons;
				return RESULT;
			}
			set
			{
				SetButtonStyle(value);
			}
		}
		
		protected internal bool ShowLines
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FShowLines;
				return RESULT;
			}
			set
			{
				SetLineStyle(value);
			}
		}
		
		protected internal bool ShowRoot
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FShowRoot;
				return RESULT;
			}
			set
			{
				SetRootStyle(value);
			}
		}
		
		protected internal Elrevia.Vcl.TSortType SortType
		{
			get
			{
				Elrevia.Vcl.TSortType RESULT = default(Elrevia.Vcl.TSortType);
				RESULT = FSortType;
				return RESULT;
			}
			set
			{
				SetSortType(value);
			}
		}
		
		protected internal Elrevia.Vcl.TCustomImageList StateImages
		{
			get
			{
				Elrevia.Vcl.TCustomImageList RESULT = default(Elrevia.Vcl.TCustomImageList);
				RESULT = FStateImages;
				return RESULT;
			}
			set
			{
				SetStateImages(value);
			}
		}
		
		protected internal bool ToolTips
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FToolTips;
				return RESULT;
			}
			set
			{
				SetToolTips(value);
			}
		}
		
		/// <summary>
		/// Each event keeps a single handler. Accessors are synchronized on the instance, adding
		/// replaces the current handler, and removing clears it only when the same delegate is
		/// passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVExpandedEvent get_OnAddition()
		{
			Elrevia.Vcl.TTVExpandedEvent Result = default(Elrevia.Vcl.TTVExpandedEvent);
			Result = FOnAddition;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAddition(Elrevia.Vcl.TTVExpandedEvent Value)
		{
			FOnAddition = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVExpandedEvent OnAddition
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAddition(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAddition() == (object)value)
				{
					set_OnAddition(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
		{
			Elrevia.Vcl.TTVAdvancedCustomDrawEvent Result = default(Elrevia.Vcl.TTVAdvancedCustomDrawEvent);
			Result = FOnAdvancedCustomDraw;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDraw(Elrevia.Vcl.TTVAdvancedCustomDrawEvent Value)
		{
			FOnAdvancedCustomDraw = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVAdvancedCustomDrawEvent OnAdvancedCustomDraw
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAdvancedCustomDraw(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAdvancedCustomDraw() == (object)value)
				{
					set_OnAdvancedCustomDraw(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem()
		{
			Elrevia.Vcl.TTVAdvancedCustomDrawItemEvent Result = default(Elrevia.Vcl.TTVAdvancedCustomDrawItemEvent);
			Result = FOnAdvancedCustomDrawItem;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDrawItem(Elrevia.Vcl.TTVAdvancedCustomDrawItemEvent Value)
		{
			FOnAdvancedCustomDrawItem = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAdvancedCustomDrawItem(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAdvancedCustomDrawItem() == (object)value)
				{
					set_OnAdvancedCustomDrawItem(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVChangedEvent get_OnCancelEdit()
		{
			Elrevia.Vcl.TTVChangedEvent Result = default(Elrevia.Vcl.TTVChangedEvent);
			Result = FOnCancelEdit;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCancelEdit(Elrevia.Vcl.TTVChangedEvent Value)
		{
			FOnCancelEdit = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVChangedEvent OnCancelEdit
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCancelEdit(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCancelEdit() == (object)value)
				{
					set_OnCancelEdit(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVChangedEvent get_OnChange()
		{
			Elrevia.Vcl.TTVChangedEvent Result = default(Elrevia.Vcl.TTVChangedEvent);
			Result = FOnChange;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(Elrevia.Vcl.TTVChangedEvent Value)
		{
			FOnChange = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVChangedEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChange() == (object)value)
				{
					set_OnChange(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVChangingEvent get_OnChanging()
		{
			Elrevia.Vcl.TTVChangingEvent Result = default(Elrevia.Vcl.TTVChangingEvent);
			Result = FOnChanging;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChanging(Elrevia.Vcl.TTVChangingEvent Value)
		{
			FOnChanging = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVChangingEvent OnChanging
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChanging(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChanging() == (object)value)
				{
					set_OnChanging(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVExpandedEvent get_OnCollapsed()
		{
			Elrevia.Vcl.TTVExpandedEvent Result = default(Elrevia.Vcl.TTVExpandedEvent);
			Result = FOnCollapsed;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCollapsed(Elrevia.Vcl.TTVExpandedEvent Value)
		{
			FOnCollapsed = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVExpandedEvent OnCollapsed
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCollapsed(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCollapsed() == (object)value)
				{
					set_OnCollapsed(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVCollapsingEvent get_OnCollapsing()
		{
			Elrevia.Vcl.TTVCollapsingEvent Result = default(Elrevia.Vcl.TTVCollapsingEvent);
			Result = FOnCollapsing;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCollapsing(Elrevia.Vcl.TTVCollapsingEvent Value)
		{
			FOnCollapsing = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVCollapsingEvent OnCollapsing
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCollapsing(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCollapsing() == (object)value)
				{
					set_OnCollapsing(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVCompareEvent get_OnCompare()
		{
			Elrevia.Vcl.TTVCompareEvent Result = default(Elrevia.Vcl.TTVCompareEvent);
			Result = FOnCompare;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCompare(Elrevia.Vcl.TTVCompareEvent Value)
		{
			FOnCompare = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVCompareEvent OnCompare
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCompare(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCompare() == (object)value)
				{
					set_OnCompare(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVCustomDrawEvent get_OnCustomDraw()
		{
			Elrevia.Vcl.TTVCustomDrawEvent Result = default(Elrevia.Vcl.TTVCustomDrawEvent);
			Result = FOnCustomDraw;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDraw(Elrevia.Vcl.TTVCustomDrawEvent Value)
		{
			FOnCustomDraw = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVCustomDrawEvent OnCustomDraw
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomDraw(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomDraw() == (object)value)
				{
					set_OnCustomDraw(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVCustomDrawItemEvent get_OnCustomDrawItem()
		{
			Elrevia.Vcl.TTVCustomDrawItemEvent Result = default(Elrevia.Vcl.TTVCustomDrawItemEvent);
			Result = FOnCustomDrawItem;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDrawItem(Elrevia.Vcl.TTVCustomDrawItemEvent Value)
		{
			FOnCustomDrawItem = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVCustomDrawItemEvent OnCustomDrawItem
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomDrawItem(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomDrawItem() == (object)value)
				{
					set_OnCustomDrawItem(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVExpandedEvent get_OnDeletion()
		{
			Elrevia.Vcl.TTVExpandedEvent Result = default(Elrevia.Vcl.TTVExpandedEvent);
			Result = FOnDeletion;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDeletion(Elrevia.Vcl.TTVExpandedEvent Value)
		{
			FOnDeletion = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVExpandedEvent OnDeletion
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDeletion(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDeletion() == (object)value)
				{
					set_OnDeletion(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVEditingEvent get_OnEditing()
		{
			Elrevia.Vcl.TTVEditingEvent Result = default(Elrevia.Vcl.TTVEditingEvent);
			Result = FOnEditing;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnEditing(Elrevia.Vcl.TTVEditingEvent Value)
		{
			FOnEditing = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVEditingEvent OnEditing
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnEditing(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnEditing() == (object)value)
				{
					set_OnEditing(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVEditedEvent get_OnEdited()
		{
			Elrevia.Vcl.TTVEditedEvent Result = default(Elrevia.Vcl.TTVEditedEvent);
			Result = FOnEdited;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnEdited(Elrevia.Vcl.TTVEditedEvent Value)
		{
			FOnEdited = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVEditedEvent OnEdited
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnEdited(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnEdited() == (object)value)
				{
					set_OnEdited(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVExpandingEvent get_OnExpanding()
		{
			Elrevia.Vcl.TTVExpandingEvent Result = default(Elrevia.Vcl.TTVExpandingEvent);
			Result = FOnExpanding;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnExpanding(Elrevia.Vcl.TTVExpandingEvent Value)
		{
			FOnExpanding = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVExpandingEvent OnExpanding
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExpanding(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnExpanding() == (object)value)
				{
					set_OnExpanding(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVExpandedEvent get_OnExpanded()
		{
			Elrevia.Vcl.TTVExpandedEvent Result = default(Elrevia.Vcl.TTVExpandedEvent);
			Result = FOnExpanded;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnExpanded(Elrevia.Vcl.TTVExpandedEvent Value)
		{
			FOnExpanded = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVExpandedEvent OnExpanded
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExpanded(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnExpanded() == (object)value)
				{
					set_OnExpanded(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVExpandedEvent get_OnGetImageIndex()
		{
			Elrevia.Vcl.TTVExpandedEvent Result = default(Elrevia.Vcl.TTVExpandedEvent);
			Result = FOnGetImageIndex;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetImageIndex(Elrevia.Vcl.TTVExpandedEvent Value)
		{
			FOnGetImageIndex = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVExpandedEvent OnGetImageIndex
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetImageIndex(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetImageIndex() == (object)value)
				{
					set_OnGetImageIndex(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVExpandedEvent get_OnGetSelectedIndex()
		{
			Elrevia.Vcl.TTVExpandedEvent Result = default(Elrevia.Vcl.TTVExpandedEvent);
			Result = FOnGetSelectedIndex;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetSelectedIndex(Elrevia.Vcl.TTVExpandedEvent Value)
		{
			FOnGetSelectedIndex = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVExpandedEvent OnGetSelectedIndex
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetSelectedIndex(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetSelectedIndex() == (object)value)
				{
					set_OnGetSelectedIndex(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.TTVCreateNodeClassEvent get_OnCreateNodeClass()
		{
			Elrevia.Vcl.TTVCreateNodeClassEvent Result = default(Elrevia.Vcl.TTVCreateNodeClassEvent);
			Result = FOnCreateNodeClass;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCreateNodeClass(Elrevia.Vcl.TTVCreateNodeClassEvent Value)
		{
			FOnCreateNodeClass = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event Elrevia.Vcl.TTVCreateNodeClassEvent OnCreateNodeClass
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCreateNodeClass(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCreateNodeClass() == (object)value)
				{
					set_OnCreateNodeClass(null);
				}
			}
		}
		
		/// <summary>
		/// Sets defaults and creates the owned helpers. The canvas is bound to this control, the
		/// change timer starts disabled with interval 0 for immediate changes, the edit procedure
		/// instance is created once, and both image change links use ImageListChange.
		/// </summary>
		public TCustomTreeView(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = ControlStyle & ~Elrevia.Vcl.TControlStyle.csCaptureMouse | Elrevia.Vcl.TControlStyle.csDisplayDragImage | Elrevia.Vcl.TControlStyle.csReflector | Elrevia.Vcl.TControlStyle.csPannable;
			Width = 121;
			Height = 97;
			TabStop = true;
			ParentColor = false;
			FCanvas = new Elrevia.Vcl.TControlCanvas();
			(FCanvas as Elrevia.Vcl.TControlCanvas).Control = this;
			FTreeNodes = CreateNodes();
			FBorderStyle = Elrevia.Vcl.TBorderStyle.bsSingle;
			FShowButtons = true;
			FShowRoot = true;
			FShowLines = true;
			FHideSelection = true;
			FDragImage = new Elrevia.Vcl.TDragImageList(32, 32, Elrevia.Vcl.TCustomImageList.TAllocBy.abFour);
			FSaveIndent = -1;
			FSelections = new Elrevia.Vcl.TList();
			FMultiSelect = false;
			FMultiSelectStyle = Elrevia.Vcl.TMultiSelectStyle.msControlSelect;
			FChangeTimer = new Elrevia.Vcl.TChangeTimer(this);
			FChangeTimer.Enabled = false;
			FChangeTimer.Interval = 0;
			FChangeTimer.set_OnTimer(OnChangeTimer);
			FCreateWndRestores = true;
			FToolTips = true;
			FEditInstance = new Elrevia.Vcl.TTVEditInstance();
			FEditInstance.set_Handle(Elrevia.Vcl.Units.WinUtils.MakeObjectInstance(EditWndProc));
			FImageChangeLink = new Elrevia.Vcl.TChangeLink();
			FImageChangeLink.set_OnChange(ImageListChange);
			FStateChangeLink = new Elrevia.Vcl.TChangeLink();
			FStateChangeLink.set_OnChange(ImageListChange);
		}
		
		/// <summary>
		/// Runs once, guarded by Disposed_. Nodes are freed and FTreeNodes set to null first, so
		/// GetNodeFromItem answers null for notifications arriving during teardown; the edit
		/// instance is released through FreeObjectInstance before being freed.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FTreeNodes.Free();
				FTreeNodes = null;
				FSaveIndexes?.Free();
				FSelections.Free();
				FChangeTimer.Free();
				FSaveItems?.Free();
				FDragImage.Free();
				FMemStream?.Free();
				if (FEditInstance != null)
				{
					if (FEditInstance.get_Handle() != null)
					{
						Elrevia.Vcl.Units.WinUtils.FreeObjectInstance(FEditInstance.get_Handle());
						FEditInstance.set_Handle(null);
					}
					GC.SuppressFinalize(FEditInstance);
					object RefObject = FEditInstance;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RefObject);
					FEditInstance = RefObject as Elrevia.Vcl.TTVEditInstance;
				}
				FImageChangeLink.Free();
				FStateChangeLink.Free();
				FCanvas.Free();
				FCanvas = null;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// CustomSort with no procedure, so DefaultTreeViewSort and OnCompare decide the order.
		/// </summary>
		public bool AlphaSort([System.Runtime.InteropServices.DefaultParameterValue(true)] bool ARecurse)
		{
			bool RESULT = default(bool);
			RESULT = CustomSort(null, null, ARecurse);
			return RESULT;
		}
		
		/// <summary>
		/// Returns false and sorts nothing without a handle. The root's children are sorted by the
		/// control through CustomTreeViewSort; with ARecurse each top-level node with children
		/// sorts its own subtree. Items.ClearCache runs afterwards because node order changed.
		/// </summary>
		public bool CustomSort(Elrevia.Vcl.TTVCompareProc SortProc, object Data, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool ARecurse)
		{
			Elrevia.Vcl.TTreeNode LNode;
			bool RESULT = false;
			if (HandleAllocated())
			{
				Elrevia.Vcl.tagTVSORTCB VSortRec;
				Elrevia.Vcl.TSortRec LSortRec;
				if (SortProc == null)
				{
					LSortRec.SortProc = DefaultTreeViewSort;
				}
				else
				{
					LSortRec.SortProc = SortProc;
				}
				VSortRec.lpfnCompare = CustomTreeViewSort;
				LSortRec.Data = Data;
				VSortRec.hParent = (IntPtr)Elrevia.Vcl.Units.CommCtrl.TVI_ROOT;
				// TSortRec is boxed into a GCHandle whose integer value travels as lParam; the
				// finally block frees the handle even if sorting throws.
				VSortRec.lParam = (int)GCHandle.ToIntPtr(GCHandle.Alloc(LSortRec));
				try
				{
					RESULT = (int)Elrevia.Vcl.Units.CommCtrl.TreeView_SortChildrenCB(Handle, VSortRec, 0) != 0;
				}
				finally
				{
					GCHandle LHolder = GCHandle.FromIntPtr((IntPtr)VSortRec.lParam);
					LHolder.Free();
				}
				if (ARecurse)
				{
					LNode = FTreeNodes.GetFirstNode();
					if (LNode != null)
					{
						do
						{
							if (LNode.HasChildren)
							{
								LNode.CustomSort(SortProc, Data, true);
							}
							LNode = LNode.getNextSibling();
						}
						while (!(LNode == null));
					}
				}
				Items.ClearCache();
			}
			return RESULT;
		}
		
		/// <summary>
		/// Walks the top-level siblings and collapses each with its descendants; an empty tree does
		/// nothing.
		/// </summary>
		public void FullCollapse()
		{
			Elrevia.Vcl.TTreeNode LNode = Items.GetFirstNode();
			if (LNode != null)
			{
				do
				{
					LNode.Collapse(true);
					LNode = LNode.getNextSibling();
				}
				while (!(LNode == null));
			}
		}
		
		/// <summary>
		/// Walks the top-level siblings and expands each with all descendants.
		/// </summary>
		public void FullExpand()
		{
			Elrevia.Vcl.TTreeNode LNode = Items.GetFirstNode();
			if (LNode != null)
			{
				do
				{
					LNode.Expand(true);
					LNode = LNode.getNextSibling();
				}
				while (!(LNode == null));
			}
		}
		
		/// <summary>
		/// The control's on-item flag is the combination of the icon, label and state-icon flags.
		/// All three give htOnItem alone; otherwise any part gives htOnItem plus the matching part,
		/// so a hit on the label only yields htOnItem and htOnLabel. The remaining flags map one to
		/// one.
		/// </summary>
		public Elrevia.Vcl.THitTests GetHitTestInfoAt(int X, int Y)
		{
			Elrevia.Vcl.THitTests RESULT = default(Elrevia.Vcl.THitTests);
			RESULT = 0;
			Elrevia.Vcl.tagTVHITTESTINFO HitTest = default(Elrevia.Vcl.tagTVHITTESTINFO);
			HitTest.pt.X = X;
			HitTest.pt.Y = Y;
			Elrevia.Vcl.Units.CommCtrl.TreeView_HitTest(Handle, ref HitTest);
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ABOVE) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htAbove;
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_BELOW) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htBelow;
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_NOWHERE) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htNowhere;
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEM) == Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEM)
			{
				RESULT |= Elrevia.Vcl.THitTests.htOnItem;
			}
			else
			{
				if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEM) != 0)
				{
					RESULT |= Elrevia.Vcl.THitTests.htOnItem;
				}
				if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEMICON) != 0)
				{
					RESULT |= Elrevia.Vcl.THitTests.htOnIcon;
				}
				if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEMLABEL) != 0)
				{
					RESULT |= Elrevia.Vcl.THitTests.htOnLabel;
				}
				if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEMSTATEICON) != 0)
				{
					RESULT |= Elrevia.Vcl.THitTests.htOnStateIcon;
				}
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEMBUTTON) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htOnButton;
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEMINDENT) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htOnIndent;
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_ONITEMRIGHT) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htOnRight;
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_TOLEFT) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htToLeft;
			}
			if ((HitTest.flags & Elrevia.Vcl.Units.CommCtrl.TVHT_TORIGHT) != 0)
			{
				RESULT |= Elrevia.Vcl.THitTests.htToRight;
			}
			return RESULT;
		}
		
		/// <summary>
		/// The hit test returns the item handle, and 0 means no node at that point.
		/// </summary>
		public Elrevia.Vcl.TTreeNode GetNodeAt(int X, int Y)
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			Elrevia.Vcl.tagTVHITTESTINFO HitTest = default(Elrevia.Vcl.tagTVHITTESTINFO);
			HitTest.pt.X = X;
			HitTest.pt.Y = Y;
			if (Elrevia.Vcl.Units.CommCtrl.TreeView_HitTest(Handle, ref HitTest) != (IntPtr)0)
			{
				RESULT = Items.GetNode(HitTest.hItem);
			}
			else
			{
				RESULT = null;
			}
			return RESULT;
		}
		
		public override Elrevia.Vcl.TDragImageList GetDragImages()
		{
			Elrevia.Vcl.TDragImageList RESULT = default(Elrevia.Vcl.TDragImageList);
			if (FDragImage.Count > 0)
			{
				RESULT = FDragImage;
			}
			else
			{
				RESULT = null;
			}
			return RESULT;
		}
		
		/// <summary>
		/// True only when an edit window exists and is visible.
		/// </summary>
		public bool IsEditing()
		{
			bool RESULT = default(bool);
			uint LWnd;
			LWnd = Elrevia.Vcl.Units.CommCtrl.TreeView_GetEditControl(Handle);
			RESULT = LWnd != 0 && (int)Elrevia.Vcl.Units.Windows.IsWindowVisible(LWnd) != 0;
			return RESULT;
		}
		
		/// <summary>
		/// The file is opened read-only and always released, even when loading throws.
		/// </summary>
		public void LoadFromFile([System.Runtime.InteropServices.In]string FileName)
		{
			Elrevia.Vcl.TStream LStream = new Elrevia.Vcl.TFileStream(FileName, Elrevia.Vcl.Units.SysUtils.fmOpenRead);
			try
			{
				LoadFromStream(LStream);
			}
			finally
			{
				LStream.Free();
			}
		}
		
		/// <summary>
		/// TTreeStrings reads the stream into Items and is freed afterwards.
		/// </summary>
		public void LoadFromStream(Elrevia.Vcl.TStream Stream)
		{
			Elrevia.Vcl.TTreeStrings LStrings = new Elrevia.Vcl.TTreeStrings(Items);
			try
			{
				LStrings.LoadTreeFromStream(Stream);
			}
			finally
			{
				LStrings.Free();
			}
		}
		
		/// <summary>
		/// fmCreate creates the file or replaces an existing one.
		/// </summary>
		public void SaveToFile([System.Runtime.InteropServices.In]string FileName)
		{
			Elrevia.Vcl.TStream LStream = new Elrevia.Vcl.TFileStream(FileName, Elrevia.Vcl.Units.Classes.fmCreate);
			try
			{
				SaveToStream(LStream);
			}
			finally
			{
				LStream.Free();
			}
		}
		
		public void SaveToStream(Elrevia.Vcl.TStream Stream)
		{
			Elrevia.Vcl.TTreeStrings LStrings = new Elrevia.Vcl.TTreeStrings(Items);
			try
			{
				LStrings.SaveTreeToStream(Stream);
			}
			finally
			{
				LStrings.Free();
			}
		}
		
		[BrowsableAttribute(false)]
		public Elrevia.Vcl.TCanvas Canvas
		{
			get
			{
				Elrevia.Vcl.TCanvas RESULT = default(Elrevia.Vcl.TCanvas);
				RESULT = FCanvas;
				return RESULT;
			}
		}
		
		[BrowsableAttribute(false)]
		public Elrevia.Vcl.TTreeNode DropTarget
		{
			get
			{
				Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
				RESULT = GetDropTarget();
				return RESULT;
			}
			set
			{
				SetDropTarget(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public Elrevia.Vcl.TTreeNode Selected
		{
			get
			{
				Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
				RESULT = GetSelected();
				return RESULT;
			}
			set
			{
				SetSelected(value);
			}
		}
		
		[BrowsableAttribute(false)]
		public Elrevia.Vcl.TTreeNode TopItem
		{
			get
			{
				Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
				RESULT = GetTopItem();
				return RESULT;
			}
			set
			{
				SetTopItem(value);
			}
		}
		
		/// <summary>
		/// ssLeft is added so FinishSelection acts as for a left click whatever ShiftState holds.
		/// </summary>
		public virtual void Select(Elrevia.Vcl.TTreeNode Node, [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.TShiftState)0)] Elrevia.Vcl.TShiftState ShiftState)
		{
			FinishSelection(Node, ShiftState | Elrevia.Vcl.TShiftState.ssLeft);
		}
		
		/// <summary>
		/// Nodes being deleted are skipped; a null or empty array gives an empty list, which clears
		/// the selection.
		/// </summary>
		public virtual void Select([System.Runtime.InteropServices.In]params Elrevia.Vcl.TTreeNode[] Nodes)
		{
			int I;
			int LLast;
			Elrevia.Vcl.TList LList = new Elrevia.Vcl.TList();
			try
			{
				I = 0;
				LLast = (Nodes != null ? Nodes.Length : 0) - 1;
				if (LLast >= I)
				{
					LLast++;
					do
					{
						if (!Nodes[I].Deleting)
						{
							LList.Add(Nodes[I]);
						}
						I++;
					}
					while (I != LLast);
				}
				Select(LList);
			}
			finally
			{
				LList.Free();
			}
		}
		
		/// <summary>
		/// Deleting nodes are removed from the caller's list itself. The first remaining node
		/// becomes the control's selection, current entries matched against the list are
		/// deselected, new ones are selected, and FSelections finally becomes a copy of the list in
		/// the caller's order, so its first node is primary.
		/// </summary>
		public virtual void Select(Elrevia.Vcl.TList Nodes)
		{
			if (Nodes.Count == 0)
			{
				ClearSelection(false);
			}
			else
			{
				int I;
				Elrevia.Vcl.TList LChanged = new Elrevia.Vcl.TList();
				Elrevia.Vcl.TList LUpdated = new Elrevia.Vcl.TList();
				int LLast;
				try
				{
					I = Nodes.Count - 1;
					if (I >= 0)
					{
						do
						{
							if (((Elrevia.Vcl.TTreeNode)Nodes[I]).Deleting)
							{
								Nodes.Delete(I);
							}
							I--;
						}
						while (I != -1);
					}
					if (Nodes.Count > 0 && !object.Equals(Selected, Nodes[0] as Elrevia.Vcl.TTreeNode))
					{
						Selected = Nodes[0] as Elrevia.Vcl.TTreeNode;
					}
					LUpdated.Assign(FSelections, Elrevia.Vcl.TListAssignOp.laSrcUnique, Nodes);
					if (LUpdated.Count > 0)
					{
						I = FSelections.Count - 1;
						if (I >= 0)
						{
							do
							{
								if (LUpdated.IndexOf(FSelections[I]) != -1)
								{
									NodeDeselect(I);
								}
								I--;
							}
							while (I != -1);
						}
					}
					LChanged.Assign(Nodes, Elrevia.Vcl.TListAssignOp.laSrcUnique, FSelections);
					LLast = LChanged.Count - 1;
					I = 0;
					if (LLast >= I)
					{
						LLast++;
						do
						{
							NodeSelect(LChanged[I] as Elrevia.Vcl.TTreeNode, 0);
							I++;
						}
						while (I != LLast);
					}
					FSelections.Assign(Nodes, Elrevia.Vcl.TListAssignOp.laCopy, null);
				}
				finally
				{
					LUpdated.Free();
					LChanged.Free();
				}
			}
			ValidateSelection();
		}
		
		/// <summary>
		/// Only affects selected nodes. With msControlSelect the node is toggled off; without it
		/// ControlSelectNode falls back to SelectNode, which leaves that node as the only
		/// selection.
		/// </summary>
		public virtual void Deselect(Elrevia.Vcl.TTreeNode Node)
		{
			if (FSelections.IndexOf(Node) != -1)
			{
				ControlSelectNode(Node);
			}
		}
		
		/// <summary>
		/// Throws when MultiSelect is off. An unselected node is inserted at index 1 so the primary
		/// stays first: [A, B] plus C gives [A, C, B].
		/// </summary>
		public virtual void Subselect(Elrevia.Vcl.TTreeNode Node, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool Validate)
		{
			if (!MultiSelect)
			{
				throw new Elrevia.Vcl.ETreeViewError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMultiSelectRequired"));
			}
			if (Node != null && !Node.Deleting)
			{
				if (FSelections.IndexOf(Node) == -1)
				{
					NodeSelect(Node, 1);
				}
				if (Validate)
				{
					ValidateSelection();
				}
			}
		}
		
		[BrowsableAttribute(false)]
		public uint SelectionCount
		{
			get
			{
				uint RESULT = default(uint);
				RESULT = GetSelectionCount();
				return RESULT;
			}
		}
		
		[System.Runtime.CompilerServices.IndexerName("Selections")]
		[BrowsableAttribute(false)]
		public Elrevia.Vcl.TTreeNode this[int Index]
		{
			get
			{
				Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
				RESULT = GetSelection(Index);
				return RESULT;
			}
		}
		
		/// <summary>
		/// Removes entries from the last down to index 1, so the first entry stays in the list; the
		/// control's selection is cleared unless KeepPrimary.
		/// </summary>
		public virtual void ClearSelection([System.Runtime.InteropServices.DefaultParameterValue(false)] bool KeepPrimary)
		{
			int I = FSelections.Count - 1;
			if (I >= 1)
			{
				do
				{
					NodeDeselect(I);
					I--;
				}
				while (I != 0);
			}
			if (!KeepPrimary)
			{
				Selected = null;
			}
		}
		
		/// <summary>
		/// AList is cleared and filled in selection order; the return value is the control's
		/// selected node.
		/// </summary>
		public Elrevia.Vcl.TTreeNode GetSelections(Elrevia.Vcl.TList AList)
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			int I;
			int LLast;
			AList.Clear();
			I = 0;
			LLast = (int)(SelectionCount - 1);
			if (LLast >= I)
			{
				LLast++;
				do
				{
					AList.Add(this[I]);
					I++;
				}
				while (I != LLast);
			}
			RESULT = Selected;
			return RESULT;
		}
		
		/// <summary>
		/// From the primary node, looks for a sibling after it and then before it that neither is
		/// selected nor has a selected ancestor; if none exists, climbs to the parent and, if that
		/// is selected too, searches its siblings. With siblings A, B and C, primary B and C
		/// selected, A is returned; an unselected parent is returned itself, and a root-level dead
		/// end gives null.
		/// </summary>
		public virtual Elrevia.Vcl.TTreeNode FindNextToSelect()
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			RESULT = null;
			Elrevia.Vcl.TNodeCheck LCheck;
			LCheck.LNodes = new Elrevia.Vcl.TList();
			try
			{
				Elrevia.Vcl.TTreeNode LNode;
				LNode = GetSelections(LCheck.LNodes);
				RESULT = LNode;
				while (LNode != null && LNode.Selected == true)
				{
					Elrevia.Vcl.TTreeNode STemp_1;
					STemp_1 = DidFindFirstUnselectedNode(ref LCheck, LNode);
					if (STemp_1 != null)
					{
						RESULT = STemp_1;
						break;
					}
					else
					{
						LNode = LNode.Parent;
						RESULT = LNode;
					}
				}
			}
			finally
			{
				LCheck.LNodes.Free();
			}
			return RESULT;
		}
		
		/// <summary>
		/// Forces the ComCtrls unit's static initialization before this class is used.
		/// </summary>
		static TCustomTreeView()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		/// <summary>
		/// Climbs from ANode through its parents and stops at the first node found in the list;
		/// true when such a node exists, false for null.
		/// </summary>
		private static bool IsNodeOrAncestorSelected([System.Runtime.InteropServices.In] ref Elrevia.Vcl.TNodeCheck ACheck, Elrevia.Vcl.TTreeNode ANode)
		{
			bool RESULT = default(bool);
			if (ANode != null)
			{
				do
				{
					if (ACheck.LNodes.IndexOf(ANode) != -1)
					{
						break;
					}
					ANode = ANode.Parent;
				}
				while (!(ANode == null));
			}
			RESULT = ANode != null;
			return RESULT;
		}
		
		/// <summary>
		/// Searches following siblings first, then preceding ones, and returns the first that is
		/// neither in the list nor below a listed node, or null.
		/// </summary>
		private static Elrevia.Vcl.TTreeNode DidFindFirstUnselectedNode([System.Runtime.InteropServices.In] ref Elrevia.Vcl.TNodeCheck ACheck, Elrevia.Vcl.TTreeNode ANode)
		{
			Elrevia.Vcl.TTreeNode RESULT = default(Elrevia.Vcl.TTreeNode);
			RESULT = ANode.getNextSibling();
			if (RESULT != null)
			{
				do
				{
					if (!IsNodeOrAncestorSelected(ref ACheck, RESULT))
					{
						break;
					}
					RESULT = RESULT.getNextSibling();
				}
				while (!(RESULT == null));
			}
			if (RESULT == null)
			{
				RESULT = ANode.getPrevSibling();
				if (RESULT != null)
				{
					do
					{
						if (!IsNodeOrAncestorSelected(ref ACheck, RESULT))
						{
							break;
						}
						RESULT = RESULT.getPrevSibling();
					}
					while (!(RESULT == null));
				}
			}
			return RESULT;
		}
		
		/// <summary>
		/// Class-reference object for this control: ClassInstance is the single instance, Create
		/// builds a control for an owner, and the static constructor also runs the control class's
		/// static initialization.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TCustomTreeViewClass : Elrevia.Vcl.TWinControl.TWinControlClass
		{
			public static new Elrevia.Vcl.TCustomTreeView.TCustomTreeViewClass ClassInstance;
			
			public TCustomTreeViewClass()
			{
				FInstanceTypeHandle = typeof(TCustomTreeView).TypeHandle;
				FClassParent = Elrevia.Vcl.TWinControl.TWinControlClass.ClassInstance;
			}
			
			static TCustomTreeViewClass()
			{
				ClassInstance = new TCustomTreeView.TCustomTreeViewClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomTreeView).TypeHandle);
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = default(object);
				result = new TCustomTreeView(AOwner);
				return result;
			}
		}
	}
}
