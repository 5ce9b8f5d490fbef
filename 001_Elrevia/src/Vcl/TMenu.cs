/*
 * Wraps a native menu handle in a component that owns a root TMenuItem tree and maps native menu
 * events back to those items. Commands, popup openings, shortcut keys and menu-character messages
 * all resolve to items through FindItem, which walks both the merged menu and FItems.
 * Bidirectional layout follows the parent control until BiDiMode is set directly, and it is pushed
 * to the native menu only under a Middle East locale once WindowHandle is nonzero. BuildMenuImage
 * and UpdateImage keep a byte snapshot of the native menu's text and state flags, so a caller can
 * tell whether the menu changed. Most of the remaining members forward component, persistence and
 * class-reference services to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
namespace Elrevia.Vcl
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	
	using BiDiModeType = Elrevia.Vcl.TBiDiMode;
	
	using MenuAutoFlagType = Elrevia.Vcl.TMenuAutoFlag;
	
	using FindItemKindType = Elrevia.Vcl.TFindItemKind;
	
	[RootDesignerSerializer("", "", false),Elrevia.Delphi.TUnitName(@"Elrevia.Vcl.Menus")]
	public class TMenu : System.ComponentModel.Component, System.IDisposable, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// Own reading direction. SetBiDiMode clears FParentBiDiMode whenever this changes, so any
		/// code that copies a parent's mode must set that flag back to true afterwards.
		/// </summary>
		internal TBiDiMode FBiDiMode;
		
		/// <summary>
		/// Root item created in the constructor. Its FOnChange and FMenu point back here, and
		/// Handle, FindItem, UpdateItems and the auto flags all go through it.
		/// </summary>
		internal TMenuItem FItems;
		
		/// <summary>
		/// Window the menu is attached to. Zero means none, which makes UpdateImage store an empty
		/// snapshot and turns off the native BiDi updates.
		/// </summary>
		internal uint FWindowHandle;
		
		/// <summary>
		/// Last snapshot built by BuildMenuImage. UpdateImage compares each new snapshot against
		/// it.
		/// </summary>
		internal byte[] FMenuImage;
		
		/// <summary>
		/// Together with FImages, this decides IsOwnerDraw, and IsOwnerDraw changes how
		/// DoGetMenuString reads item text.
		/// </summary>
		internal bool FOwnerDraw;
		
		/// <summary>
		/// True means BiDiMode is copied from the parent control and not persisted (see
		/// IsBiDiModeStored). The constructor starts it at true.
		/// </summary>
		internal bool FParentBiDiMode;
		
		/// <summary>
		/// Link registered with FImages so that changes to the image list reach ImageListChange.
		/// </summary>
		internal TChangeLink FImageChangeLink;
		
		/// <summary>
		/// Optional image list. A non-null value alone makes IsOwnerDraw return true.
		/// </summary>
		internal TCustomImageList FImages;
		
		/// <summary>
		/// Single handler behind the OnChange event. Adding a second handler replaces the first.
		/// </summary>
		internal TMenuChangeEvent FOnChange;
		
		/// <summary>
		/// Set by Dispose so that a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		/// <summary>
		/// Outcome of one MenuShortCut pass. IsShortCut runs the search again only while the
		/// outcome is crShortCutMoved.
		/// </summary>
		internal enum ShortCutResult : byte
		{
			/// <summary>
			/// The item or one of its ancestors was disabled, so nothing further was clicked.
			/// </summary>
			crDisabled = 0,
			crClicked = 1,
			/// <summary>
			/// A Click changed which item holds the shortcut, so the search must find the item
			/// again.
			/// </summary>
			crShortCutMoved = 2,
			/// <summary>
			/// After a move, no item holds the shortcut any longer.
			/// </summary>
			crShortCutFreed = 3,
		}
		/// <summary>
		/// Runs the Menus unit's class constructor first, so the static tables and the
		/// ShortCutItems stack used below exist before any TMenu member runs.
		/// </summary>
		static TMenu()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
		}
		
		/// <summary>
		/// Class reference for TMenu. Instance is created once in its static constructor, and
		/// NewInstance builds a TMenu for a given owner.
		/// </summary>
		[System.CLSCompliantAttribute(false),ComVisible(false)]
		public class MenuClassRef : ClassReference
		{
			public static TMenu.MenuClassRef Instance;
			
			public MenuClassRef() : base()
			{
				FInstanceTypeHandle = typeof(TMenu).TypeHandle;
			}
			
			public virtual object NewInstance(System.ComponentModel.Component AOwner)
			{
				object Result = default(object);
				Result = new TMenu(AOwner);
				return Result;
			}
			
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			/// <summary>
			/// Creates the shared Instance and then makes sure TMenu's own static setup has run.
			/// </summary>
			static MenuClassRef()
			{
				Instance = new TMenu.MenuClassRef();
				RuntimeHelpers.RunClassConstructor(typeof(TMenu).TypeHandle);
			}
		}
		/// <summary>
		/// Changing the mode counts as an explicit choice: it stops inheritance from the parent and
		/// reapplies direction to the native menu. Setting the same value does nothing, so
		/// inheritance is kept.
		/// </summary>
		internal void SetBiDiMode(TBiDiMode Value)
		{
			if (FBiDiMode != Value)
			{
				FBiDiMode = Value;
				FParentBiDiMode = false;
				DoBiDiModeChanged();
			}
		}
		
		/// <summary>
		/// Switching owner drawing rebuilds every item, because the items must be drawn
		/// differently.
		/// </summary>
		internal void SetOwnerDraw(bool Value)
		{
			if (Value != FOwnerDraw)
			{
				FOwnerDraw = Value;
				UpdateItems();
			}
		}
		
		/// <summary>
		/// The old list is unregistered before the swap so that it stops calling ImageListChange.
		/// FreeNotification makes Notification clear Images when the list is destroyed. Items are
		/// rebuilt even when the same list is assigned again.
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
			UpdateItems();
		}
		
		/// <summary>
		/// Turning inheritance on copies the parent's mode at once. Turning it off keeps the
		/// current mode.
		/// </summary>
		internal void SetParentBiDiMode(bool Value)
		{
			if (Value != FParentBiDiMode)
			{
				FParentBiDiMode = Value;
				ParentBiDiModeChanged();
			}
		}
		
		/// <summary>
		/// The snapshot is rebuilt for the new window first. After that, under a Middle East locale
		/// with a real window, the mode is either copied from the parent or the own mode is forced
		/// onto the native menu again.
		/// </summary>
		internal void SetWindowHandle([HWND] uint Value)
		{
			FWindowHandle = Value;
			UpdateImage();
			if (SysUtils.SysLocale.MiddleEast && Value != 0)
			{
				if (FParentBiDiMode)
					ParentBiDiModeChanged();
				else
					AdjustBiDiBehavior();
			}
		}
		
		/// <summary>
		/// Only changes from the currently assigned list trigger a rebuild of the items.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			if (object.Equals(Sender, Images))
				UpdateItems();
		}
		
		/// <summary>
		/// BiDiMode is persisted only when it is set directly and not inherited.
		/// </summary>
		internal bool IsBiDiModeStored()
		{
			bool Result = default(bool);
			Result = ! FParentBiDiMode;
			return Result;
		}
		
		/// <summary>
		/// Returns true only when the native menu's text or state differs from the stored snapshot,
		/// and then stores the new snapshot. A zero WindowHandle yields an empty snapshot, so
		/// detaching a menu that had content reports a change.
		/// </summary>
		internal bool UpdateImage()
		{
			bool Result = false;
			byte[] TempImage;
			TempImage = new byte[0];
			if (FWindowHandle != 0)
				TempImage = BuildMenuImage(Handle);
			if (! Elrevia.Vcl.Units.Menus.ImageEqual(FMenuImage, TempImage))
			{
				Result = true;
				FMenuImage = TempImage;
			}
			return Result;
		}
		
		/// <summary>
		/// The flag lives on the root item as an item-level value, and the Menus lookup table
		/// converts it to the menu-level enum by its ordinal.
		/// </summary>
		internal TMenuAutoFlag GetAutoHotkeys()
		{
			TMenuAutoFlag Result = default(TMenuAutoFlag);
			Result = Elrevia.Vcl.Units.Menus.cItemAutoFlagToMenu[((byte)Items.FAutoHotkeys)];
			return Result;
		}
		
		/// <summary>
		/// Reverse conversion of GetAutoHotkeys through the paired lookup table, written straight
		/// onto the root item.
		/// </summary>
		internal void SetAutoHotkeys([In] TMenuAutoFlag Value)
		{
			Items.FAutoHotkeys = Elrevia.Vcl.Units.Menus.cMenuAutoFlagToItem[((byte)Value)];
		}
		
		internal TMenuAutoFlag GetAutoLineReduction()
		{
			TMenuAutoFlag Result = default(TMenuAutoFlag);
			Result = Elrevia.Vcl.Units.Menus.cItemAutoFlagToMenu[((byte)Items.FAutoLineReduction)];
			return Result;
		}
		
		internal void SetAutoLineReduction([In] TMenuAutoFlag Value)
		{
			Items.FAutoLineReduction = Elrevia.Vcl.Units.Menus.cMenuAutoFlagToItem[((byte)Value)];
		}
		
		/// <summary>
		/// Encodes each top-level entry of the given native menu as its text bytes, then one marker
		/// byte for each of three tested state bits that is set, then a terminator byte. The result
		/// fingerprints the menu and is not meant to be parsed.
		/// </summary>
		internal byte[] BuildMenuImage([HMENU] uint Menu)
		{
			byte[] Result;
			int Position = 0, Allocated = 0, Count = 0, I = 0, Length = 0;
			ushort State = 0;
			string Text = "";
			byte[] Buffer, Temp, S;
			// Starts at 512 bytes. Before each entry, the check reserves the text length plus 4
			// bytes, which covers up to three markers and the terminator. Example: at Position 500
			// with 10 text bytes, 500 + 10 + 4 = 514 > 512, so the buffer doubles to 1024.
			Allocated = 512;
			Buffer = new byte[Allocated];
			Position = 0;
			Count = Windows.GetMenuItemCount(Menu);
			for (I = 0;I<=Count - 1;I++)
			{
				Text = DoGetMenuString(Menu, (uint)(I), 1024);
				S = Elrevia.Delphi.Units.System.BytesOf(Text);
				Length = S != null ? S.Length : 0;
				if (Position + Length + 4 > Allocated)
				{
					Allocated = Allocated + Allocated;
					Temp = new byte[Allocated];
					System.Array.Copy(Buffer, Temp, Buffer.Length);
					Buffer = Temp;
				}
				// Text goes in first. The state is read by position, using the same flag that
				// DoGetMenuString received.
				System.Array.Copy(S, 0, Buffer, Position, Length);
				Position = Position + Length;
				State = (ushort)Windows.GetMenuState(Menu, (uint)(I), 1024);
				if ((State & 2) != 0)
				{
					Buffer[Position] = 36;
					Position++;
				}
				if ((State & 64) != 0)
				{
					Buffer[Position] = 64;
					Position++;
				}
				if ((State & 1) != 0)
				{
					Buffer[Position] = 35;
					Position++;
				}
				Buffer[Position] = 59;
				Position++;
			}
			// Trims the result to the bytes actually written, so snapshots with the same content
			// compare equal whatever the buffer size.
			Result = new byte[Position];
			System.Array.Copy(Buffer, Result, Position);
			return Result;
		}
		
		/// <summary>
		/// Flips BiDiMode to the opposite direction and back, so DoBiDiModeChanged runs twice and
		/// rewrites the native menu even when the stored mode did not change. The finally block
		/// restores the mode and also FParentBiDiMode, which the flip would otherwise leave
		/// cleared. A mode other than left-to-right is flipped to left-to-right first.
		/// </summary>
		protected internal void AdjustBiDiBehavior()
		{
			if (SysUtils.SysLocale.MiddleEast)
			{
				TBiDiMode SaveBiDiMode = default(TBiDiMode);
				bool SaveParentBiDiMode = false;
				SaveBiDiMode = FBiDiMode;
				SaveParentBiDiMode = FParentBiDiMode;
				try
				{
					if (BiDiMode == BiDiModeType.bdLeftToRight)
						BiDiMode = BiDiModeType.bdRightToLeft;
					else
						BiDiMode = BiDiModeType.bdLeftToRight;
				}
				finally
				{
					BiDiMode = SaveBiDiMode;
					FParentBiDiMode = SaveParentBiDiMode;
				}
			}
		}
		
		/// <summary>
		/// Raises OnChange directly. MenuChanged is the route that skips loading and destroying
		/// states.
		/// </summary>
		protected internal virtual void DoChange(TMenuItem Source, bool Rebuild)
		{
			if (FOnChange != null)
				FOnChange(this, Source, Rebuild);
		}
		
		/// <summary>
		/// Only the first entry of the native menu is read and written. If its right-to-left type
		/// bits already match IsRightToLeft, the method returns early. Otherwise those bits are
		/// rewritten and the window's menu bar is redrawn. The 80-byte text buffer is released in
		/// finally on every path, the early return included.
		/// </summary>
		protected internal void DoBiDiModeChanged()
		{
			uint Menu = 0;
			tagMENUITEMINFO Info = default(tagMENUITEMINFO);
			if (SysUtils.SysLocale.MiddleEast && WindowHandle != 0)
			{
				Menu = GetHandle();
				Info.cbSize = 44u;
				Info.fMask = 16u;
				Info.cch = 80u;
				Info.dwTypeData = Marshal.AllocHGlobal(80);
				try
				{
					if ((int)Windows.GetMenuItemInfo(Menu, 0u, (LongBool)(-1), ref Info) != 0)
					{
						// The masked bits are compared as a single yes/no value against the wanted
						// direction, so the native menu is touched only when the two disagree.
						if ((((Info.fType & 24576u) != 0)) == IsRightToLeft())
						{
							Elrevia.Delphi.Units.System.ExceptObject = null;
							return;
						}
						// Clears the direction bits and sets them again only for right-to-left,
						// keeping every other type bit.
						Info.fType = Info.fType & (~24576u) | (IsRightToLeft() ? 24576u : (uint)(0));
						Info.fMask = 16u;
						if ((int)Windows.SetMenuItemInfo(Menu, 0u, (LongBool)(-1), ref Info) != 0)
							Windows.DrawMenuBar(WindowHandle);
					}
				}
				finally
				{
					Marshal.FreeHGlobal(Info.dwTypeData);
				}
			}
		}
		
		/// <summary>
		/// An owner-drawn native menu holds no usable text, so the caption is taken from the
		/// matching TMenuItem. A submenu entry is matched by its submenu handle and any other entry
		/// by its command ID. When no item matches, the result is an empty string.
		/// </summary>
		protected internal string DoGetMenuString([HMENU] uint Menu, uint ItemID, uint Flag)
		{
			string Result = "";
			StringBuilder Buf = default(StringBuilder);
			TMenuItem Item = default(TMenuItem);
			ushort State = 0;
			if (IsOwnerDraw())
			{
				Item = null;
				State = (ushort)Windows.GetMenuState(Menu, ItemID, Flag);
				if ((State & 16) != 0)
				{
					Menu = Windows.GetSubMenu(Menu, (int)(ItemID));
					Item = FindItem((int)(Menu), FindItemKindType.fkHandle);
				}
				else
				{
					// A returned ID equal to uint.MaxValue is treated as having no command ID, and
					// the text stays empty.
					ItemID = Windows.GetMenuItemID(Menu, (int)(ItemID));
					if (ItemID != uint.MaxValue)
					{
						Item = FindItem((int)(ItemID), FindItemKindType.fkCommand);
					}
				}
				if (Item != null)
					Result = Item.get_Caption();
				else
					Result = "";
			}
			else
			{
				// Menus that are not owner-drawn are read natively into a buffer of 1024
				// characters.
				Buf = new StringBuilder(1024);
				Windows.GetMenuString(Menu, ItemID, Buf, Buf.Capacity, Flag);
				Result = Buf.ToString();
			}
			return Result;
		}
		
		[return: HMENU]
		protected internal virtual uint GetHandle()
		{
			uint Result = 0;

            // Handle is 0 when there is no root item. Otherwise the root item supplies it.
            if (FItems == null)
                Result = 0;
            else
                Result = FItems.GetHandle();

			return Result;
		}
		
		/// <summary>
		/// An assigned image list alone is enough to treat the menu as owner-drawn.
		/// </summary>
		protected internal bool IsOwnerDraw()
		{
			bool Result = false;
            if (OwnerDraw || (Images != null))
                Result = true;
            else
                Result = false;
			return Result;
		}
		
		/// <summary>
		/// MenuChanged stays silent while loading, so one change notification with no source item
		/// is raised once loading ends.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			DoChange(null, false);
		}
		
		void IComponentHost.Loaded()
		{
			this.Loaded();
		}
		
		/// <summary>
		/// Suppresses OnChange during streaming and destruction. Loaded makes up for the skipped
		/// loading notifications.
		/// </summary>
		protected internal virtual void MenuChanged(object Sender, TMenuItem Source, bool Rebuild)
		{
			if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csDestroying)) == 0)
				DoChange(Source, Rebuild);
		}
		
		/// <summary>
		/// When the assigned image list is removed, Images is cleared through SetImages, which
		/// unregisters the change link and rebuilds the items.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (object.Equals(AComponent, Images) && Operation == TOperation.opRemove)
				Images = null;
		}
		
		void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			FItems.SetChildOrder(Child, Order);
		}
		
		void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		/// <summary>
		/// Applies the Menus UpdateItem routine to every item in the merged menu and in the own
		/// tree.
		/// </summary>
		protected internal void UpdateItems()
		{
			Elrevia.Vcl.Units.Menus.IterateMenus(new TIterator(Elrevia.Vcl.Units.Menus.UpdateItem), FItems.FMerged, FItems);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		
		protected internal TMenuChangeEvent get_OnChange()
		{
			TMenuChangeEvent Result = default(TMenuChangeEvent);
			Result = FOnChange;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		
		protected internal void set_OnChange(TMenuChangeEvent Value)
		{
			FOnChange = Value;
		}
		
		/// <summary>
		/// Behaves as a single handler: add overwrites any existing handler, and remove clears it
		/// only if the same delegate is given.
		/// </summary>
		[Browsable(false)]
		protected internal event TMenuChangeEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnChange() == value)
				{
					set_OnChange(null);
				}
			}
		}
		
		/// <summary>
		/// Wires the root item and the image change link before anything can call back.
		/// FParentBiDiMode starts at true so that the final ParentBiDiModeChanged can adopt the
		/// mode of the control found for WindowHandle. Both auto flags start as automatic.
		/// </summary>
		public TMenu(System.ComponentModel.Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			FItems = new TMenuItem(this);
			FItems.FOnChange = MenuChanged;
			FItems.FMenu = this;
			FImageChangeLink = new TChangeLink();
			FImageChangeLink.set_OnChange(ImageListChange);
			FParentBiDiMode = true;
			FItems.FAutoHotkeys = TMenuItemAutoFlag.maAutomatic;
			FItems.FAutoLineReduction = TMenuItemAutoFlag.maAutomatic;
			ParentBiDiModeChanged();
		}
		
		/// <summary>
		/// New items are created with this menu as their owner. Subclasses can override this to
		/// supply their own item type.
		/// </summary>
		public virtual TMenuItem CreateMenuItem()
		{
			TMenuItem Result = default(TMenuItem);
			Result = new TMenuItem(this);
			return Result;
		}
		
		/// <summary>
		/// Frees the items and the change link before the base disposal. Later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (! Disposed_)
			{
				FItems.Free();
				FImageChangeLink.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Returns false when no item carries the command ID. Otherwise it clicks the item and
		/// returns true.
		/// </summary>
		public bool DispatchCommand(ushort ACommand)
		{
			TMenuItem Item = default(TMenuItem);
			bool Result = false;
			Item = FindItem((int)ACommand, FindItemKindType.fkCommand);
			if (Item != null)
			{
				Item.Click();
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Called for a submenu handle that is about to open. The item is clicked, its hotkeys and
		/// separator lines are rethought, and the native submenu is rebuilt only if either pass
		/// changed something. When no item matches, a popup menu that is not in design mode still
		/// initiates actions on its root items, yet the method returns false.
		/// </summary>
		public bool DispatchPopup([HMENU] uint AHandle)
		{
			TMenuItem Item = default(TMenuItem);
			bool Rethink = false;
			bool Result = false;
			Item = FindItem((int)AHandle, FindItemKindType.fkHandle);
			if (Item != null)
			{
				if ((TComponentHelper.get_ComponentState(Item) & TComponentState.csDesigning) == 0)
					Item.InitiateActions();
				Item.Click();
				Rethink = Item.InternalRethinkHotkeys(false);
				// InternalRethinkLines is placed first so that || cannot skip it. Both passes
				// always run.
				Rethink = Item.InternalRethinkLines(false) || Rethink;
				if (Rethink)
					Item.RebuildHandle();
				// When the opened item is the main MDI form's window menu, message 564 is sent to
				// the MDI client, and a nonzero reply redraws the main form's menu bar.
				if (Forms.Application.MainForm != null)
				{
					TForm AForm = Forms.Application.MainForm;
					if (AForm.FormStyle == TFormStyle.fsMDIForm && object.Equals(AForm.WindowMenu, Item))
					{
						if (Elrevia.Vcl.Units.Menus.SendMessage(AForm.ClientHandle, 564, 0, 0) != 0)
							Windows.DrawMenuBar(AForm.Handle);
					}
				}
				Result = true;
			}
			else
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && this is TPopupMenu)
					Items.InitiateActions();
			return Result;
		}
		
		/// <summary>
		/// Walks the merged menu and the own tree with a finder set to the value and its kind,
		/// which is a handle, a command ID or a shortcut. It returns the finder's FoundItem, which
		/// stays null when nothing matched.
		/// </summary>
		public TMenuItem FindItem(int Value, TFindItemKind Kind)
		{
			TMenuItem Result = default(TMenuItem);
			MenuItemFinder Match = default(MenuItemFinder);
			Match = new MenuItemFinder();
			Match.Value = Value;
			Match.Kind = Kind;
			Elrevia.Vcl.Units.Menus.IterateMenus(new TIterator(Match.Find), FItems.FMerged, FItems);
			Result = Match.FoundItem;
			return Result;
		}
		
		public virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			FItems.GetChildren(Proc, Root);
		}
		
		/// <summary>
		/// Looks up by handle unless ByCommand is set. A popup menu's own handle returns the
		/// popup's HelpContext. Otherwise the search climbs parents until a nonzero context
		/// appears. Example: an item with 0 under a parent with 120 returns 120, and a chain that
		/// is 0 all the way up returns 0.
		/// </summary>
		public THelpContext GetHelpContext(int Value, bool ByCommand)
		{
			THelpContext Result = (THelpContext)0;
			TMenuItem Item = default(TMenuItem);
			FindItemKindType Kind = default(FindItemKindType);
			Kind = TFindItemKind.fkHandle;
			if (ByCommand)
				Kind = TFindItemKind.fkCommand;
			if (Kind == TFindItemKind.fkHandle && this is TPopupMenu && (int)((TPopupMenu)this).Handle == Value)
				Result = ((TPopupMenu)this).HelpContext;
			else
			{
				Item = FindItem(Value, Kind);
				while (Item != null && Item.FHelpContext == (THelpContext)0)
					Item = Item.FParent;
				if (Item != null)
					Result = Item.FHelpContext;
			}
			return Result;
		}
		
		[Browsable(false)]
		public TCustomImageList Images
		{
			get
			{
				TCustomImageList Result = default(TCustomImageList);
				Result = FImages;
				return Result;
			}
			set
			{
				SetImages(value);
			}
		}
		
		/// <summary>
		/// Right-to-left applies only under a Middle East locale and for any mode other than
		/// left-to-right.
		/// </summary>
		public bool IsRightToLeft()
		{
			bool Result = default(bool);
			Result = SysUtils.SysLocale.MiddleEast && BiDiMode != BiDiModeType.bdLeftToRight;
			return Result;
		}
		
		/// <summary>
		/// Converts the key message to a shortcut and runs MenuShortCut on the matching item. A
		/// root holder and the found-item holder are pushed onto the shared ShortCutItems stack for
		/// the duration and popped in finally. The search repeats while a Click moved the shortcut
		/// and the root holder still has a value. The result is false only when no item holds the
		/// shortcut and the root holder is still set.
		/// </summary>
		public virtual bool IsShortCut(ref TWMKey Message)
		{
			ShortCutState State = default(ShortCutState);
			ItemHolder ListItem = default(ItemHolder);
			ShortCutResult Result = default(ShortCutResult);
			State.ShortCut = Elrevia.Vcl.Units.Menus.ShortCutFromMessage(Message);
			ListItem = new ItemHolder(FItems);
			State.ShortCutItem = new ItemHolder(null);
			Elrevia.Vcl.Units.Menus.ShortCutItems.Push(ListItem);
			try
			{
				// Each pass starts as disabled, so a pass that finds no item ends the loop.
				do
				{
					Result = ShortCutResult.crDisabled;
					State.ShortCutItem.Value = FindItem((ushort)(State.ShortCut), FindItemKindType.fkShortCut);
					if (State.ShortCutItem.Value != null)
					{
						Elrevia.Vcl.Units.Menus.ShortCutItems.Push(State.ShortCutItem);
						try
						{
							Result = MenuShortCut(this, ref State, ref State.ShortCutItem.Value, 0);
						}
						finally
						{
							Elrevia.Vcl.Units.Menus.ShortCutItems.Pop();
						}
					}
				} while(ListItem.Value != null && Result == ShortCutResult.crShortCutMoved);
			}
			finally
			{
				Elrevia.Vcl.Units.Menus.ShortCutItems.Pop();
			}
			return ! (State.ShortCutItem.Value == null && ListItem.Value != null);
		}
		
		/// <summary>
		/// Copies the mode of the control found for WindowHandle, but only while inheriting. The
		/// BiDiMode setter clears FParentBiDiMode, so it is set back to true. Nothing happens when
		/// no control is found.
		/// </summary>
		public void ParentBiDiModeChanged()
		{
			if (FParentBiDiMode)
			{
				TWinControl Control = Elrevia.Vcl.Units.Controls.FindControl(WindowHandle);
				if (Control != null)
				{
					BiDiMode = Control.BiDiMode;
					FParentBiDiMode = true;
				}
			}
		}
		
		/// <summary>
		/// Same as the overload above, but the caller supplies the control, which must be a
		/// TControl because of the cast.
		/// </summary>
		public void ParentBiDiModeChanged(object AControl)
		{
			if (FParentBiDiMode)
			{
				BiDiMode = ((TControl)AControl).BiDiMode;
				FParentBiDiMode = true;
			}
		}
		
		/// <summary>
		/// Finds the item whose accelerator matches the typed character. A first pass uses IsKey on
		/// every entry, and a second pass using the first letter of each caption runs only when the
		/// first pass found nothing. The result holds code 2 in the high word with the item index
		/// when one match exists, and code 3 with the index to select when several exist. A
		/// matching disabled entry yields 65536.
		/// </summary>
		public void ProcessMenuChar(TWMMenuChar Message)
		{
			int I = 0, ItemCount = 0;
			int FirstMenuItem = -1, SelectedItem = -1, NextSelectItem = -1;
			ushort State = 0;
			Message.Result = 0;
			ItemCount = Windows.GetMenuItemCount(Message.Menu);
			for (I = 0;I<=ItemCount - 1;I++)
			{
				State = (ushort)Windows.GetMenuState(Message.Menu, (uint)(I), 1024);
				if (IsKey(this, Message.Menu, State, I, Message.User))
				{
					// A disabled match only marks FirstMenuItem as -2 when no enabled match was
					// seen before. An enabled match found later still overrides it.
					if ((State & 2) != 0)
					{
						if (FirstMenuItem < 0)
							FirstMenuItem = -2;
					}
					else
					{
						if (FirstMenuItem < 0)
						{
							FirstMenuItem = I;
							Message.Result = 2;
						}
						else
							Message.Result = 3;
						// Remembers the highlighted match, and the next match after it becomes the
						// one to select, which cycles through duplicates.
						if ((State & 128) != 0)
							SelectedItem = I;
						else if (SelectedItem >= 0)
							NextSelectItem = I;
					}
				}
			}
			// Only -2 reaches here below -1, meaning the first pass found disabled matches and no
			// enabled one.
			if (FirstMenuItem < -1)
			{
				Message.Result = 65536;
				return;
			}
			if (FirstMenuItem < 0)
			{
				for (I = 0;I<=ItemCount - 1;I++)
				{
					State = (ushort)Windows.GetMenuState(Message.Menu, (uint)(I), 1024);
					if (IsKeyDown(this, Message.Menu, State, I, Message.User))
					{
						// In the second pass, any disabled match stops the search at once.
						if ((State & 2) != 0)
						{
							Message.Result = 65536;
							return;
						}
						if (FirstMenuItem < 0)
						{
							FirstMenuItem = I;
							Message.Result = 2;
						}
						else
							Message.Result = 3;
						if ((State & 128) != 0)
							SelectedItem = I;
						else if (SelectedItem >= 0)
							NextSelectItem = I;
					}
				}
			}
			// Example: matches at positions 1 and 4 with position 1 highlighted give
			// NextSelectItem 4 and a result of 3 << 16 | 4 = 196612. With no highlighted match,
			// selection wraps to the first match.
			if (Message.Result == 2)
				Message.Result = Message.Result << 16 | FirstMenuItem;
			else if (Message.Result == 3)
			{
				if (NextSelectItem < 0)
					NextSelectItem = FirstMenuItem;
				Message.Result = Message.Result << 16 | NextSelectItem;
			}
		}
		
		/// <summary>
		/// The setter goes through SetBiDiMode, so assigning a value also stops inheritance from
		/// the parent.
		/// </summary>
		public BiDiModeType BiDiMode
		{
			get
			{
				BiDiModeType Result = default(BiDiModeType);
				Result = FBiDiMode;
				return Result;
			}
			set
			{
				SetBiDiMode(value);
			}
		}
		
		/// <summary>
		/// Persistence check for BiDiMode, following IsBiDiModeStored.
		/// </summary>
		public bool stored_BiDiMode()
		{
			bool Result = default(bool);
			Result = IsBiDiModeStored();
			return Result;
		}
		/// <summary>
		/// Native menu handle taken from the root item, or 0 when there is none.
		/// </summary>
		[Browsable(false),HMENU]
		public uint Handle
		{
			[return: HMENU]
			get
			{
				uint Result = 0;
				Result = GetHandle();
				return Result;
			}
		}
		
		/// <summary>
		/// Stored on the root item, so TMenu keeps no field of its own for this.
		/// </summary>
		[Browsable(false)]
		public MenuAutoFlagType AutoHotkeys
		{
			get
			{
				MenuAutoFlagType Result = default(MenuAutoFlagType);
				Result = GetAutoHotkeys();
				return Result;
			}
			[param: In]
			set
			{
				SetAutoHotkeys(value);
			}
		}
		
		[Browsable(false)]
		public MenuAutoFlagType AutoLineReduction
		{
			get
			{
				MenuAutoFlagType Result = default(MenuAutoFlagType);
				Result = GetAutoLineReduction();
				return Result;
			}
			[param: In]
			set
			{
				SetAutoLineReduction(value);
			}
		}
		
		/// <summary>
		/// Assigning a new value rebuilds all items through SetOwnerDraw.
		/// </summary>
		[Browsable(false)]
		public bool OwnerDraw
		{
			get
			{
				bool Result = default(bool);
				Result = FOwnerDraw;
				return Result;
			}
			set
			{
				SetOwnerDraw(value);
			}
		}
		
		[Browsable(false)]
		public bool ParentBiDiMode
		{
			get
			{
				bool Result = default(bool);
				Result = FParentBiDiMode;
				return Result;
			}
			set
			{
				SetParentBiDiMode(value);
			}
		}
		
		/// <summary>
		/// Setting this rebuilds the snapshot and may reapply the BiDi mode, see SetWindowHandle.
		/// </summary>
		[Browsable(false),HWND]
		public uint WindowHandle
		{
			[return: HWND]
			get
			{
				uint Result = 0;
				Result = FWindowHandle;
				return Result;
			}
			[param: HWND]
			set
			{
				SetWindowHandle(value);
			}
		}
		
		/// <summary>
		/// Read-only root of the item tree. It exists from construction until Dispose.
		/// </summary>
		[Browsable(true)]
		public TMenuItem Items
		{
			get
			{
				TMenuItem Result = default(TMenuItem);
				Result = FItems;
				return Result;
			}
		}
		/// <summary>
		/// The name and tag members below keep no state of their own. TComponentHelper stores and
		/// validates them for this instance.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		
		[SpecialName]
		[return: TComponentName]
		public string get_Name()
		{
			string Result = null;
			Result = GetName();
			return Result;
		}
		
		protected internal virtual void SetName([In, TComponentName]string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
		
		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		
		[SpecialName]
		public void set_Name([In, TComponentName]string NewName)
		{
			SetName(NewName);
		}
		
		/// <summary>
		/// Persistence check for Name, decided by TComponentHelper.
		/// </summary>
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		/// <summary>
		/// Tag is an untyped value kept by TComponentHelper for this instance.
		/// </summary>
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		[Variant]
		[Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object Result = default(object);
				Result = GetTag();
				return Result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant]object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([In, TComponentName]string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// The explicit interface members in this section forward to the protected virtual methods,
		/// so overrides in subclasses also take effect through IComponentHost and
		/// IPersistentObject.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		
		System.ComponentModel.Component IComponentHost.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		
		System.ComponentModel.Component IComponentHost.GetChildParent()
		{
			return this.GetChildParent();
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}
		
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		/// <summary>
		/// The component-lifetime, design-time and streaming hooks from here on forward to
		/// TComponentHelper with this instance as the subject.
		/// </summary>
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		
		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		
		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// SetChildren defaults to true when the caller leaves it out.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		
		void IComponentHost.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		
		void IComponentHost.Updated()
		{
			this.Updated();
		}
		
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		
		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		/// <summary>
		/// The public ownership, lookup and action members from here on also forward to
		/// TComponentHelper.
		/// </summary>
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public System.ComponentModel.Component FindComponent([In]string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In, Elrevia.Delphi.IInterface]object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In, Elrevia.Delphi.IInterface]object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In]string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// Assignment and the root-designer lookup go through TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Object-level members such as Free, class identity and Dispatch go through TObjectHelper.
		/// The static ones take the class reference as Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return:TAliasType(typeof(ClassReference))]
		
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4u)]
		
		public static string ClassName(TMenu.MenuClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4u)]
		
		public static bool ClassNameIs(TMenu.MenuClassRef Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4u)]
		[return:TAliasType(typeof(ClassReference))]
		
		public static ClassReference ClassParent(TMenu.MenuClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4u)]
		
		public static Type ClassInfo(TMenu.MenuClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4u)]
		
		public static bool InheritsFrom(TMenu.MenuClassRef Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4u)]
		
		public static MemberInfo MethodAddress(TMenu.MenuClassRef Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4u)]
		
		public static string MethodName(TMenu.MenuClassRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// Looks up a field by name through TObjectHelper.
		/// </summary>
		public object FieldAddress([In]string AName)
		{
			object Result = default(object);
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		/// <summary>
		/// Message is passed by reference, so TObjectHelper's Dispatch can replace it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Walks N parents up from Item. Example: N = 2 returns the grandparent, and the result is
		/// null if the chain is shorter. N = 0 returns Item itself.
		/// </summary>
		private static TMenuItem MenuNextItem(TMenuItem Item, int N)
		{
			TMenuItem Result = default(TMenuItem);
			for (Result = Item;(N > 0) && (Result != null);Result = Result.Parent, N--);
			return Result;
		}

        /// <summary>
        /// Recurses to the top ancestor first, so ancestors are clicked before the item, outermost
        /// first. Level is the distance from the item that holds the shortcut. A disabled ancestor
        /// or a freed shortcut stops every level below it.
        /// </summary>
        private static ShortCutResult MenuShortCut([In] TMenu Self, [In] ref ShortCutState State, ref TMenuItem Item, int Level)
        {
            // An item with no parent starts as clicked and is handled by the default branch.
            ShortCutResult Result = ShortCutResult.crClicked;
            TMenuItem Parent = Item.Parent;
            if (Parent != null)
                Result = MenuShortCut(Self, ref State, ref Parent, Level + 1);
            switch (Result)
            {
                case ShortCutResult.crDisabled:
                    break;
                case ShortCutResult.crShortCutFreed:
                    break;
                default:
                    // An earlier Click moved the shortcut. The holder item is found again if
                    // needed, and the node at the same depth above it is checked to still sit
                    // under the same Parent. If it does not, Result stays moved and the pass ends.
                    if (Result == ShortCutResult.crShortCutMoved)
                    {
                        if (State.ShortCutItem.Value == null || State.ShortCutItem.Value.get_ShortCut() != State.ShortCut)
                        {
                            State.ShortCutItem.Value = Self.FindItem((ushort)(State.ShortCut), FindItemKindType.fkShortCut);
                            if (State.ShortCutItem.Value == null)
                            {
                                Result = ShortCutResult.crShortCutFreed;
                                break;
                            }
                        }
                        // Item is passed by reference, so this also replaces the caller's current
                        // node at this depth.
                        Item = MenuNextItem(State.ShortCutItem.Value, Level);
                        if (Item == null || !object.Equals(Item.Parent, Parent))
                            break;
                        // At the shortcut's own item, the move has been absorbed, and the item is
                        // clicked normally.
                        if (Level == 0)
                            Result = ShortCutResult.crClicked;
                    }
                    // The item is clicked only if enabled. Otherwise the result becomes disabled.
                    if (Item.get_Enabled())
                    {
                        try
                        {
                            if ((TComponentHelper.get_ComponentState(Self) & TComponentState.csDesigning) == 0)
                                Item.InitiateActions();
                            Item.Click();
                            // If this Click left the holder empty, or left it pointing at another
                            // item whose shortcut differs, the shortcut is reported as moved so
                            // that the levels below, or IsShortCut, search again.
                            if (State.ShortCutItem.Value == null || (!object.Equals(Item, State.ShortCutItem.Value) && State.ShortCutItem.Value.get_ShortCut() != State.ShortCut))
                                Result = ShortCutResult.crShortCutMoved;
                        }
                        catch (System.Exception E)
                        {
                            // An exception thrown by Click is passed to
                            // Application.HandleException instead of propagating, and the result
                            // stays as it was before the Click.
                            object ExceptObject = (E is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                            Elrevia.Delphi.Units.System.ExceptObject = ExceptObject;
                            Forms.Application.HandleException(Self);
                            Elrevia.Delphi.Units.System.ExceptObject = null;
                        }
                    }
                    else
                        Result = ShortCutResult.crDisabled;
                    break;
            }

            return Result;
        }
		
		/// <summary>
		/// First-pass test for ProcessMenuChar. The TMenuItem is found the same way as in
		/// DoGetMenuString, and Forms.IsAccel checks the character against the caption's
		/// accelerator. When no item matches, the result is false.
		/// </summary>
		private static bool IsKey([In]TMenu Self, [HMENU]uint Menu, ushort State, int I, char C)
		{
			bool Result = default(bool);
			TMenuItem Item = default(TMenuItem);
			Item = null;
			if ((State & 16) != 0)
			{
				Menu = Windows.GetSubMenu(Menu, I);
				Item = Self.FindItem((int)(Menu), FindItemKindType.fkHandle);
			}
			else
			{
				uint ItemID = Windows.GetMenuItemID(Menu, I);
				if (ItemID != uint.MaxValue)
				{
					Item = Self.FindItem((int)(ItemID), FindItemKindType.fkCommand);
				}
			}
			if (Item != null)
				Result = Forms.IsAccel(C, Item.get_Caption());
			else
				Result = false;
			return Result;
		}
		
		/// <summary>
		/// Second-pass test for ProcessMenuChar. It matches when the caption's first character
		/// equals C, ignoring case, and the caption has no hotkey of its own. An entry that is not
		/// a submenu is reached by finding this menu's own item by handle and taking its child at
		/// position I. An empty caption never matches.
		/// </summary>
		private static bool IsKeyDown([In]TMenu Self, [HMENU]uint Menu, ushort State, int I, char C)
		{
			bool Result = default(bool);
			TMenuItem Item = default(TMenuItem);
			if ((State & 16) != 0)
			{
				Menu = Windows.GetSubMenu(Menu, I);
				Item = Self.FindItem((int)(Menu), FindItemKindType.fkHandle);
			}
			else
			{
				Item = Self.FindItem((int)(Menu), FindItemKindType.fkHandle);
				if (Item != null && I < Item.Count)
					Item = Item[I];
			}
			if (Item != null && Elrevia.Delphi.Units.System.DynStringCmp(Item.get_Caption(), "") != 0)
				Result = (Elrevia.Vcl.Units.SysUtils.WideCompareText(Elrevia.Delphi.Units.System.UCharToStr(Item.get_Caption()[0]), Elrevia.Delphi.Units.System.UCharToStr(C)) == 0) && (Elrevia.Delphi.Units.System.DynStringCmp(Elrevia.Vcl.Units.Menus.GetHotkey(Item.get_Caption()), "") == 0);
			else
				Result = false;
			return Result;
		}
	}
}
