/*
 * Models one node of a menu tree and keeps a native Windows menu in step with it. Each item keeps
 * its state in the F fields and its children in FItems. Setters update a field and call
 * MenuChanged, which raises FOnChange; Insert points each new child's FOnChange at the parent's
 * SubItemChanged, so changes climb toward the root and can trigger RebuildHandle. GetHandle
 * creates the native menu on first use and PopulateMenu fills it. Merging links two items through
 * FMerged and FMergedWith, ActionChange pushes action properties into the item, and the measure
 * and draw methods handle owner drawing.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
#pragma warning disable 1591
    /// <summary>
    /// <para>The main menu and all submenus are constructed out of menu items (TMenuItem). Each menu item in a menu has a caption, a nonzero size rectangle on the screen, and a TNotifyEvent associated with it.</para>
    /// <para>When the user moves the mouse pointer over a menu item, that menu item highlights. When the user clicks a menu item, the OnClick event occurs.</para>
    /// </summary>
    [TUnitName("Elrevia.Vcl.Menus")]
    [System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
    public partial class TMenuItem : System.ComponentModel.Component, IMenuItem, System.IDisposable, IComponentHost, IPersistentObject
    {
        #region Variable_Declarations

        /// <summary>
        /// Caption text. The single string "-" marks a separator: IsLine, AppendTo, MeasureItem,
        /// DoDrawText and both draw routines test for exactly that value.
        /// </summary>
        internal string FCaption;
        /// <summary>
        /// Wrapper around the native menu handle. It stays null until GetHandle first runs, and a
        /// Value of 0 means no native menu exists yet. Several paths check both conditions before
        /// calling RebuildHandle, because reading Handle would otherwise create and populate a menu
        /// as a side effect.
        /// </summary>
        internal TMenuHandle FHandle;
        /// <summary>
        /// Written only through SetChecked. SetChecked also updates the check mark in the parent's
        /// native menu and unchecks radio siblings.
        /// </summary>
        internal bool FChecked;
        /// <summary>
        /// Set to true by the constructor. SetEnabled either updates the native entry in place or
        /// asks for a full rebuild.
        /// </summary>
        internal bool FEnabled;
        /// <summary>
        /// SetDefault clears this flag on every sibling before setting it, so setting it through
        /// the property leaves at most one default among siblings.
        /// </summary>
        internal bool FDefault;
        /// <summary>
        /// The value maParent, which the constructor assigns, defers to the parent's setting
        /// through GetAutoHotkeys. The other values map directly to a boolean through a lookup
        /// table.
        /// </summary>
        internal TMenuItemAutoFlag FAutoHotkeys;
        /// <summary>
        /// Resolved like FAutoHotkeys, but through GetAutoLineReduction. It decides whether
        /// InternalRethinkLines runs when it is not forced.
        /// </summary>
        internal TMenuItemAutoFlag FAutoLineReduction;
        /// <summary>
        /// When a checked item has this flag set, it unchecks siblings that have the flag set and
        /// the same GroupIndex (see TurnSiblingsOff).
        /// </summary>
        internal bool FRadioItem;
        /// <summary>
        /// InternalRethinkLines writes this field directly, without MenuChanged, so it can hide and
        /// show separators in bulk before the native menu is filled. AppendTo skips hidden items
        /// entirely.
        /// </summary>
        internal bool FVisible;
        /// <summary>
        /// SetGroupIndex, Insert and VerifyGroupIndex keep group indexes non-decreasing along a
        /// parent's item list. An index lower than any earlier sibling's raises an error, and later
        /// siblings below the new value are raised to it.
        /// </summary>
        internal byte FGroupIndex;
        /// <summary>
        /// Image list index. The constructor sets it to -1, which the draw code treats as no image
        /// because it accepts only indexes from 0 up to the list's Count minus 1.
        /// </summary>
        internal int FImageIndex;
        /// <summary>
        /// Link to the assigned action. SetAction creates it through GetActionLinkClass, and it is
        /// freed when the action is cleared or the item is disposed. The Is*Stored predicates query
        /// it.
        /// </summary>
        internal TMenuActionLink FActionLink;
        /// <summary>
        /// Used as an index into the break flag tables in AppendTo, so every TMenuBreak value needs
        /// an entry there.
        /// </summary>
        internal TMenuBreak FBreak;
        /// <summary>
        /// GetBitmap and SetBitmap create it lazily. An existing but Empty bitmap is treated
        /// everywhere like no bitmap.
        /// </summary>
        internal TBitmap FBitmap;
        /// <summary>
        /// Command identifier taken from UniqueCommand in the constructor. It is used as the native
        /// item id and for CheckMenuItem and EnableMenuItem, and Dispose releases it in
        /// CommandPool.
        /// </summary>
        internal ushort FCommand;
        internal THelpContext FHelpContext;
        internal string FHint;
        /// <summary>
        /// Child item list. It stays null until the first Insert, so GetCount reports 0 and GetItem
        /// raises an error rather than dereferencing null.
        /// </summary>
        internal TList FItems;
        internal TShortCut FShortCut;
        /// <summary>
        /// Parent item. Insert sets it and Delete clears it. Insert refuses an item whose FParent
        /// is already set, so an item has at most one parent.
        /// </summary>
        internal TMenuItem FParent;
        /// <summary>
        /// Item whose children are merged into this item's native menu. MergeWith sets it and
        /// registers a free notification, and Notification clears it when that item is removed.
        /// </summary>
        internal TMenuItem FMerged;
        /// <summary>
        /// Back link set on the merged item. A non-null value makes RebuildHandle forward the
        /// rebuild to this host instead of touching its own handle.
        /// </summary>
        internal TMenuItem FMergedWith;
        /// <summary>
        /// Menu component at the root of the tree. GetParentMenu walks to the topmost item and
        /// returns this field, so only the root's value matters there.
        /// </summary>
        internal TMenu FMenu;
        /// <summary>
        /// Set when a rebuild is requested while the component is still being read from a stream.
        /// Loaded then performs the deferred RebuildHandle once.
        /// </summary>
        internal bool FStreamedRebuild;
        /// <summary>
        /// Registered with FSubMenuImages so that changes in the image list call ImageListChange.
        /// It is created in the constructor and freed in Dispose.
        /// </summary>
        internal TChangeLink FImageChangeLink;
        internal TCustomImageList FSubMenuImages;
        /// <summary>
        /// Change callback. A parent's Insert sets it to that parent's SubItemChanged and Delete
        /// clears it, so for a child item MenuChanged reports to its parent.
        /// </summary>
        internal TMenuChangeEvent FOnChange;
        internal TNotifyEvent FOnClick;
        internal TMenuDrawItemEvent FOnDrawItem;
        internal TAdvancedMenuDrawItemEvent FOnAdvancedDrawItem;
        internal TMenuMeasureItemEvent FOnMeasureItem;
        internal bool FAutoCheck;
        /// <summary>
        /// Set at the end of Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        #endregion

        #region Methods

        /// <summary>
        /// Appends this item as one entry at the end of the native menu Menu. Hidden items add
        /// nothing. The item's flags come from small lookup tables indexed by 0 or 1 for each
        /// boolean property. If the item has children, reading GetHandle may create and populate
        /// the child menu first, recursively.
        /// </summary>
        internal void AppendTo([HMENU()] uint Menu, bool ARightToLeft)
        {
            TMenu ParentMenu;
            int DrawStyle;
            bool HasBitmap;
            tagMENUITEMINFO MII = new tagMENUITEMINFO();
            if (FVisible)
            {
                // The shortcut text is appended after a tab only for leaf items that are not
                // top-level entries of a main menu bar. Items directly under the root item owned
                // by a TMainMenu keep a bare caption.
                string AnItemCaption = FCaption;
                // A submenu handle is attached only when the item has children. Reading it can
                // build the whole subtree's native menus.
                if (GetCount() > 0)
                    MII.hSubMenu = (uint)(GetHandle());
                else if ((ushort)FShortCut != 0)
                {
                    if ((Parent == null) || (Parent.Parent != null) || !(TComponentHelper.get_Owner(Parent) is TMainMenu))
                        AnItemCaption = AnItemCaption + "\t" + Elrevia.Vcl.Units.Menus.ShortCutToText(FShortCut);
                }
                // The low byte of GetVersion is the major OS version. Major version 4 and later
                // use the InsertMenuItem structure path; older systems use the InsertMenu branch
                // further down.
                if ((Elrevia.Vcl.Units.Windows.GetVersion() & 0xFF) >= 4)
                {
                    // cbSize tells the API which structure layout is passed. fMask names the MII
                    // fields this method fills below.
                    MII.cbSize = (uint)44;
                    MII.fMask = 1 | 2 | 4 | 8 | 16 | 32;
                    ParentMenu = GetParentMenu();
                    bool expressionResult;
                    // HasBitmap is true when the item has a non-empty bitmap, or when it has a
                    // parent menu that either owner-draws or has an image list. For example, with
                    // no parent menu and no bitmap it is false; with an OwnerDraw parent menu it
                    // is true even without a bitmap.
                    if (((ParentMenu == null) || !ParentMenu.OwnerDraw && GetImageList() == null) && ((FBitmap == null) || FBitmap.Empty))
                        expressionResult = false;
                    else
                        expressionResult = true;
                    HasBitmap = expressionResult;
                    // Each fType component comes from a table indexed by one property: radio,
                    // break kind, whether the caption is "-", right-to-left, and HasBitmap. Items
                    // with glyphs are therefore marked through the owner-draw table, which sends
                    // them through the measure and draw code.
                    MII.fType = ((uint)MenuFlagTables.IRadios[((FRadioItem) ? 1 : 0)]) | ((uint)MenuFlagTables.IBreaks[(int)FBreak]) | ((uint)MenuFlagTables.ISeparators[(((Elrevia.Delphi.Units.System.DynStringCmp(FCaption, "-") == 0)) ? 1 : 0)]) | ((uint)MenuFlagTables.IRTL[((ARightToLeft) ? 1 : 0)]) | ((uint)MenuFlagTables.IOwnerDraw[((HasBitmap) ? 1 : 0)]);
                    // The check, enable and default state bits are picked from their tables the
                    // same way, using 0 for false and 1 for true.
                    MII.fState = ((uint)MenuFlagTables.IChecks[((FChecked) ? 1 : 0)]) | ((uint)MenuFlagTables.IEnables[((FEnabled) ? 1 : 0)]) | ((uint)MenuFlagTables.IDefaults[((FDefault) ? 1 : 0)]);
                    // The native id is the item's Command, the same id that SetChecked and
                    // SetEnabled later use to find the entry.
                    MII.wID = Command;
                    // hSubMenu and the check bitmaps are cleared first. The submenu handle is then
                    // attached only when children exist, so leaf items never carry a submenu.
                    MII.hSubMenu = 0;
                    MII.hbmpChecked = 0;
                    MII.hbmpUnchecked = 0;
                    if (GetCount() > 0)
                        MII.hSubMenu = (uint)(GetHandle());
                    // dwTypeData must point at unmanaged text, so the caption is copied to the
                    // global heap. The finally block releases it right after InsertMenuItem
                    // returns, whether or not the insert succeeded.
                    IntPtr pAnItemCaption = Marshal.StringToHGlobalAuto(AnItemCaption);
                    try
                    {
                        MII.dwTypeData = pAnItemCaption;
                        // uint.MaxValue as the position, together with a true by-position flag,
                        // appends the entry after all existing ones.
                        Elrevia.Vcl.Units.Windows.InsertMenuItem(Menu, uint.MaxValue, (LongBool)(-1), ref MII);
                    }
                    finally { Marshal.FreeHGlobal(pAnItemCaption); }
                }
                else
                {
                    // Older path. The flags are ORed from the Menus tables plus 0x400. Items with
                    // children are inserted with the 0x10 flag and their submenu handle in place
                    // of the command id. In that branch AnItemCaption equals FCaption anyway,
                    // because shortcut text is added only for leaves.
                    DrawStyle = ((int)(uint)(Elrevia.Vcl.Units.Menus.Breaks[(int)FBreak]) | ((int)(uint)(Elrevia.Vcl.Units.Menus.Checks[((FChecked) ? 1 : 0)])) | ((int)(uint)(Elrevia.Vcl.Units.Menus.Enables[((FEnabled) ? 1 : 0)])) | ((int)(uint)(Elrevia.Vcl.Units.Menus.Separators[(((Elrevia.Delphi.Units.System.DynStringCmp(FCaption, "-") == 0)) ? 1 : 0)]))) | 0x400;

                    if (GetCount() > 0)
                        Elrevia.Vcl.Units.Windows.InsertMenu(Menu, uint.MaxValue, (uint)(((int)(uint)(0x10)) | DrawStyle), (uint)(GetHandle()), FCaption);
                    else
                        Elrevia.Vcl.Units.Windows.InsertMenu(Menu, uint.MaxValue, (uint)(DrawStyle), Command, AnItemCaption);
                }
            }
        }

        /// <summary>
        /// Registered by SetAction as the action link's OnChange. It reacts only when Sender is the
        /// current action and passes CheckDefaults false, so every action property overwrites the
        /// item's value.
        /// </summary>
        internal void DoActionChange(object Sender)
        {
            if (object.Equals(Sender, Action))
                ActionChange(Sender, false);
        }

        /// <summary>
        /// Reader for the ShortCutText stream property that DefineProperties registers. The text is
        /// converted by TextToShortCut and applied through set_ShortCut, so MenuChanged fires like
        /// a normal assignment.
        /// </summary>
        internal void ReadShortCutText(TReader Reader)
        {
            set_ShortCut(Elrevia.Vcl.Units.Menus.TextToShortCut(Reader.ReadString()));
        }

        /// <summary>
        /// Makes Menu's children part of this item's native menu. A Menu that is already being
        /// destroyed is ignored. Setting the same item again is a no-op. Otherwise the old merged
        /// item's back link is cleared, the new one is linked both ways, and a free notification is
        /// registered so that Notification calls MergeWith(null) when it goes away. RebuildHandle
        /// then redraws the combined menu.
        /// </summary>
        internal void MergeWith(TMenuItem Menu)
        {
            if ((Menu == null) || ((TComponentHelper.get_ComponentState(Menu) & TComponentState.csDestroying) == 0))
            {
                if (!object.Equals(FMerged, Menu))
                {
                    if (FMerged != null)
                        FMerged.FMergedWith = null;
                    FMerged = Menu;
                    if (FMerged != null)
                    {
                        FMerged.FMergedWith = this;
                        FMerged.FreeNotification(this);
                    }
                    RebuildHandle();
                }
            }
        }

        /// <summary>
        /// Rebuilds the native menu. If the component is being destroyed, nothing happens. If it is
        /// being read from a stream, the work is deferred through FStreamedRebuild. If this item is
        /// merged into another, the host rebuilds instead. Otherwise the native entries are
        /// stripped and the menu is repopulated.
        /// </summary>
        internal void RebuildHandle()
        {
            int i;
            bool UpdateFlag;
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
                    FStreamedRebuild = true;
                else if (FMergedWith != null)
                    FMergedWith.RebuildHandle();
                else
                {
                    // Reading Handle here can itself create and populate the native menu when none
                    // exists yet. An empty native menu sets UpdateFlag so population still
                    // happens.
                    i = Elrevia.Vcl.Units.Windows.GetMenuItemCount(Handle);
                    UpdateFlag = i == 0;
                    // Entries are walked from the last position to the first, so removing by
                    // position never shifts an entry that has not been visited. Entries whose
                    // state has bit 4 set are kept; all others are removed. For example, three
                    // entries with no such bit are removed at positions 2, 1 and 0.
                    if (i > 0)
                        do
                        {
                            if (((uint)(Elrevia.Vcl.Units.Windows.GetMenuState(Handle, (uint)(i - 1), 0x400)) & 4) == 0)
                            {
                                Elrevia.Vcl.Units.Windows.RemoveMenu(Handle, (uint)(i - 1), 0x400);
                                UpdateFlag = true;
                            }
                            i -= 1;
                        } while (i > 0);
                    // Work is done only if the menu was empty or something was removed. A
                    // parentless item owned by a TMainMenu whose native menu ends up with no
                    // entries has that menu destroyed and Value reset to 0, so GetHandle will
                    // create a fresh one later.
                    if (UpdateFlag)
                    {
                        if ((FParent == null) && (FMenu is TMainMenu) && (Elrevia.Vcl.Units.Windows.GetMenuItemCount(Handle) == 0))
                        {
                            Elrevia.Vcl.Units.Windows.DestroyMenu(FHandle.Value);
                            FHandle.Value = 0;
                        }
                        else
                            PopulateMenu();
                        // MenuChanged(false) notifies listeners without asking for another
                        // rebuild, which would otherwise loop back into this method through
                        // SubItemChanged.
                        MenuChanged(false);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the native menu. For a main menu, hotkeys and separator lines are rethought first,
        /// not forced, so the auto flags and design state decide. Both steps rewrite captions and
        /// visibility that the populator then reads.
        /// </summary>
        internal void PopulateMenu()
        {
            if ((FMenu != null) && (FMenu is TMainMenu))
            {
                InternalRethinkHotkeys(false);
                InternalRethinkLines(false);
            }
            // The populator context carries the target handle and the right-to-left setting for
            // the whole fill. IterateMenus receives its AddIn callback, the merged item and this
            // item.
            var ctx = new MenuPopulator();
            ctx.FHandle = Handle;
            ctx.MenuRightToLeft = ((FMenu != null) && FMenu.IsRightToLeft());
            Elrevia.Vcl.Units.Menus.IterateMenus(new TIterator(ctx.AddIn), FMerged, this);
        }

        /// <summary>
        /// Installed by Insert as each child's FOnChange. A rebuild happens only when requested and
        /// when a native menu exists or this item is merged. The change is then passed to the
        /// parent with Rebuild false, so ancestors do not rebuild again. At the root it goes to an
        /// owning TMainMenu's ItemChanged instead.
        /// </summary>
        internal void SubItemChanged(object Sender, TMenuItem Source, bool Rebuild)
        {
            if (Rebuild)
            {
                if ((FHandle != null && FHandle.Value != 0) || (FMergedWith != null))
                    RebuildHandle();
            }
            if (Parent != null)
                Parent.SubItemChanged(this, Source, false);
            else if (TComponentHelper.get_Owner(this) is TMainMenu)
                (TComponentHelper.get_Owner(this) as TMainMenu).ItemChanged();
        }

        /// <summary>
        /// Unchecks every sibling that is a radio item with the same GroupIndex. It goes through
        /// SetChecked so native check marks follow. Those calls pass false and therefore do not
        /// call back into this method.
        /// </summary>
        internal void TurnSiblingsOff()
        {
            int i;
            TMenuItem Sibling;
            if (FParent != null)
            {
                int First = 0;
                int Last = FParent.Count - 1;
                i = First;
                // Last is raised by one so that the do-while visits First through the original
                // Last inclusive, and the loop is skipped when the parent has no items. The same
                // loop shape is used throughout the class.
                if (Last >= i)
                {
                    Last += 1;
                    do
                    {
                        Sibling = FParent[i];
                        if (!object.Equals(Sibling, this) && Sibling.FRadioItem && Sibling.GroupIndex == GroupIndex)
                            Sibling.SetChecked(false);
                        i += 1;
                    } while (i != Last);
                }
            }
        }

        /// <summary>
        /// Keeps group indexes non-decreasing before Value is placed at Position. Items before
        /// Position must not exceed Value, or the SGroupIndexTooLow error is raised. Items at or
        /// after Position that are lower are raised to Value by a direct field write, without
        /// TurnSiblingsOff. For example, siblings [0, 2, 5] with Position 1 and Value 3 become [0,
        /// 3, 5]; siblings [1, 4] with Position 1 and Value 0 raise the error.
        /// </summary>
        internal void VerifyGroupIndex(int Position, byte Value)
        {
            int i;
            int First = 0;
            int Last = GetCount() - 1;
            i = First;
            if (Last >= i)
            {
                Last += 1;
                do
                {
                    if (i < Position)
                    {
                        if (this[i].GroupIndex > Value)
                            Elrevia.Vcl.Units.Menus.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SGroupIndexTooLow"));
                    }
                    else if (this[i].GroupIndex < Value)
                        this[i].FGroupIndex = Value;
                    i += 1;
                } while (i != Last);
            }
        }

        /// <summary>
        /// Returns null when no action link exists, so Action reads as unassigned.
        /// </summary>
        internal TBasicAction GetAction()
        {
            return (FActionLink != null) ? FActionLink.Action : null;
        }

        /// <summary>
        /// Creates an empty bitmap on first access, so the getter never returns null. Transparent
        /// is set to true on every call.
        /// </summary>
        internal TBitmap GetBitmap()
        {
            if (FBitmap == null)
                FBitmap = new TBitmap();
            FBitmap.Transparent = true;
            return FBitmap;
        }

        internal TMenuItem GetParent()
        {
            TMenuItem result = FParent;
            return result;
        }

        /// <summary>
        /// Clearing the action frees the link. Assigning one creates the link if needed, points it
        /// at Value, wires its change event to DoActionChange and applies the action's properties.
        /// CheckDefaults is true while Value is still loading, so streamed item values are not
        /// overwritten. FreeNotification lets Notification clear the Action when Value is freed.
        /// </summary>
        internal void SetAction(TBasicAction Value)
        {
            if (Value == null)
            {
                if (FActionLink != null)
                    FActionLink.Free();
                FActionLink = null;
            }
            else
            {
                if (FActionLink == null)
                    FActionLink = GetActionLinkClass().CreateInstance(this) as TMenuActionLink;
                FActionLink.Action = Value;
                FActionLink.set_OnChange(new TNotifyEvent(this.DoActionChange));
                ActionChange(Value, (TComponentHelper.get_ComponentState(Value) & TComponentState.csLoading) != 0);
                Value.FreeNotification(this);
            }
        }

        /// <summary>
        /// The item keeps its own TBitmap instance and Assigns Value into it rather than storing
        /// Value. MenuChanged(true) then rebuilds so the glyph change is reflected.
        /// </summary>
        internal void SetBitmap(TBitmap Value)
        {
            if (FBitmap == null)
                FBitmap = new TBitmap();
            FBitmap.Assign(Value);
            MenuChanged(true);
        }

        /// <summary>
        /// Moves the change link from the old image list to the new one, so only the current list
        /// calls ImageListChange. It registers a free notification so that Notification clears the
        /// property when the list is freed, then refreshes all items with UpdateItems.
        /// </summary>
        internal void SetSubMenuImages(TCustomImageList Value)
        {
            if (FSubMenuImages != null)
                FSubMenuImages.UnRegisterChanges(FImageChangeLink);
            FSubMenuImages = Value;
            if (FSubMenuImages != null)
            {
                FSubMenuImages.RegisterChanges(FImageChangeLink);
                FSubMenuImages.FreeNotification(this);
            }
            UpdateItems();
        }

        /// <summary>
        /// Called through FImageChangeLink. Changes from any list other than the current
        /// SubMenuImages are ignored.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            if (object.Equals(Sender, SubMenuImages))
                UpdateItems();
        }

        /// <summary>
        /// Calls InitiateAction on each direct child. That updates each child's own action link;
        /// this method does not descend into grandchildren.
        /// </summary>
        internal void InitiateActions()
        {
            int i;
            int First = 0;
            int Last = Count - 1;
            i = First;
            if (Last >= i)
            {
                Last += 1;
                do
                {
                    this[i].InitiateAction();
                    i += 1;
                } while (i != Last);
            }
        }

        /// <summary>
        /// Streaming predicates: a property is written only when no action link supplies it.
        /// ActionLink returns FActionLink, so both halves of each test refer to the same link.
        /// </summary>
        internal bool IsCaptionStored()
        {
            return ((ActionLink == null || !FActionLink.IsCaptionLinked())) ? true : false;
        }

        internal bool IsCheckedStored()
        {
            return ((ActionLink == null || !FActionLink.IsCheckedLinked())) ? true : false;
        }

        internal bool IsEnabledStored()
        {
            return ((ActionLink == null || !FActionLink.IsEnabledLinked())) ? true : false;
        }

        internal bool IsHelpContextStored()
        {
            return ((ActionLink == null || !FActionLink.IsHelpContextLinked())) ? true : false;
        }

        internal bool IsHintStored()
        {
            return ((ActionLink == null || !FActionLink.IsHintLinked())) ? true : false;
        }

        internal bool IsImageIndexStored()
        {
            return ((ActionLink == null || !FActionLink.IsImageIndexLinked())) ? true : false;
        }

        /// <summary>
        /// OnClick is considered supplied by the action when the link reports its OnExecute as
        /// linked.
        /// </summary>
        internal bool IsOnClickStored()
        {
            return ((ActionLink == null || !FActionLink.IsOnExecuteLinked())) ? true : false;
        }

        internal bool IsShortCutStored()
        {
            return ((ActionLink == null || !FActionLink.IsShortCutLinked())) ? true : false;
        }

        internal bool IsVisibleStored()
        {
            return ((ActionLink == null || !FActionLink.IsVisibleLinked())) ? true : false;
        }

        /// <summary>
        /// Assigns '&amp;' hotkeys to the visible, non-separator, non-empty children's captions.
        /// Existing hotkeys are kept when still free. The remaining items are searched over several
        /// passes, and the pass that assigns the most is kept. Captions are written straight into
        /// FCaption without MenuChanged; RethinkHotkeys fires the change. The method runs when
        /// forced, or when not designing and the auto flag is on.
        /// </summary>
        internal bool InternalRethinkHotkeys(bool ForceRethink)
        {
            HelpSearchState R = new HelpSearchState();
            int I, J;
            string S;
            string StrippedHotkey;
            bool Result = false;
            if (ForceRethink || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && GetAutoHotkeys()))
            {
                // LAvailable is the pool of letters still free. UseHotkey removes a letter when it
                // is claimed, so each letter goes to at most one item.
                R.LAvailable = Elrevia.Vcl.Units.Menus.ValidMenuHotkeys;
                R.LBestCount = 0;
                R.LDid = new TStringList();
                R.LDoing = new TStringList();
                TStringList ToDoItemsWOCaptions = new TStringList();
                R.LBest = new TStringList();
                I = 0;
                int LastItem = Count - 1;
                if (LastItem >= I)
                {
                    LastItem += 1;
                    do
                    {
                        if (this[I].get_Visible() && Elrevia.Delphi.Units.System.DynStringCmp(this[I].FCaption, "-") != 0 && Elrevia.Delphi.Units.System.DynStringCmp(this[I].FCaption, "") != 0)
                        {
                            // Existing hotkeys are uppercased so that they match the pool
                            // regardless of case. A caption with no hotkey goes to the to-do list.
                            // A valid hotkey that is already taken is stripped from the caption
                            // and the item is queued too. A hotkey character outside
                            // ValidMenuHotkeys is left as it is.
                            string Hotkey = Elrevia.Vcl.Units.Menus.GetHotkey(this[I].FCaption);
                            StrippedHotkey = (Elrevia.Delphi.Units.System.DynStringCmp(Hotkey, null) != 0) ? Hotkey.ToUpper() : "";
                            if (Elrevia.Delphi.Units.System.DynStringCmp(StrippedHotkey, "") == 0)
                                ToDoItemsWOCaptions.InsertObject(0, this[I].FCaption, this[I]);
                            else if (Elrevia.Delphi.Units.System.Pos(StrippedHotkey, Elrevia.Vcl.Units.Menus.ValidMenuHotkeys) != 0 && !UseHotkey(ref R, StrippedHotkey))
                            {
                                this[I].FCaption = Elrevia.Vcl.Units.Menus.StripHotkey(this[I].FCaption);
                                ToDoItemsWOCaptions.InsertObject(0, this[I].FCaption, this[I]);
                            }
                        }
                        I += 1;
                    } while (I != LastItem);
                }
                // S saves the pool left after the kept hotkeys. Each pass restarts from that pool.
                // At most one pass runs per queued item.
                S = R.LAvailable;
                int Passes = ToDoItemsWOCaptions.Count;
                if (Passes > 0)
                {
                    do
                    {
                        R.LAvailable = S;
                        R.LDoing.Assign(ToDoItemsWOCaptions);
                        R.LDid.Clear();
                        I = R.LDoing.Count - 1;
                        if (I >= 0)
                            do
                            {
                                // Scans the caption's letters from the left (J is 1-based). The
                                // first letter still in the pool gets '&' inserted before it, and
                                // the item moves from LDoing to LDid. An item with no free letter
                                // stays in LDoing.
                                string CurrentCaption = R.LDoing.get_Strings(I) as string;
                                J = 1;
                                while (J <= (CurrentCaption?.Length ?? 0))
                                {
                                    string Letter = Elrevia.Delphi.Units.System.DynStringSetCopy(CurrentCaption, J, 1);
                                    StrippedHotkey = (Elrevia.Delphi.Units.System.DynStringCmp(Letter, null) != 0) ? Letter.ToUpper() : "";
                                    if (UseHotkey(ref R, StrippedHotkey))
                                    {
                                        if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast)
                                            InsertHotkey(ref CurrentCaption, StrippedHotkey, J);
                                        else
                                            Elrevia.Delphi.Units.System.StrInsertHelper("&", ref CurrentCaption, J);
                                        R.LDid.AddObject(CurrentCaption, R.LDoing.get_Objects(I));
                                        R.LDoing.Delete(I);
                                        break;
                                    }
                                    J += 1;
                                }
                                I -= 1;
                            } while (I != -1);
                        // A pass that assigned more items than any earlier pass is saved as the
                        // best result. When every item got a hotkey, the search stops.
                        if (R.LDid.Count > R.LBestCount)
                            SaveBest(ref R);
                        if (R.LDoing.Count <= 0)
                            break;
                        // Items that failed are moved to the end of the to-do list, which the next
                        // pass processes first. For example, with captions "Ab" then "A", pass 1
                        // gives "&Ab" and "A" fails. Pass 2 handles "A" first and gets "&A" and
                        // "A&b", so 2 beats 1 and is saved.
                        I = 0;
                        int LastLeft = R.LDoing.Count - 1;
                        if (LastLeft >= I)
                        {
                            LastLeft += 1;
                            do
                            {
                                int Position = ToDoItemsWOCaptions.IndexOfObject(R.LDoing.get_Objects(I));
                                ToDoItemsWOCaptions.Move(Position, ToDoItemsWOCaptions.Count - 1);
                                I += 1;
                            } while (I != LastLeft);
                        }
                        Passes -= 1;
                    } while (Passes != 0);
                }
                // If no pass assigned anything, the current state is still saved, so LBest lists
                // the queued items with their captions. Result is then true whenever at least one
                // item went through the search.
                if (R.LBestCount == 0)
                    SaveBest(ref R);
                Result = R.LBest.Count > 0;
                I = 0;
                int LastBest = R.LBest.Count - 1;
                if (LastBest >= I)
                {
                    LastBest += 1;
                    do
                    {
                        // Each item in the best result gets its caption from that result. Items
                        // that never got a hotkey receive the caption SaveBest recorded for them.
                        S = R.LBest.get_Strings(I) as string;
                        bool NeedsHotkey = Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast ? Elrevia.Delphi.Units.System.Pos("&", S) == 0 : false;
                        if (NeedsHotkey && Elrevia.Delphi.Units.System.DynStringCmp(R.LBestAvailable, "") != 0 && Elrevia.Delphi.Units.System.Pos("&", S) == 0)
                        {
                            InsertHotkey(ref S, Elrevia.Delphi.Units.System.DynStringSetCopy(R.LBestAvailable, R.LBestAvailable?.Length ?? 0, 1), 0);
                            Elrevia.Delphi.Units.System.DynStringSetRemoveHelper(ref R.LBestAvailable, R.LBestAvailable?.Length ?? 0, 1);
                        }
                        (R.LBest.get_Objects(I) as TMenuItem).FCaption = S;
                        I += 1;
                    } while (I != LastBest);
                }
            }
            return Result;
        }

        /// <summary>
        /// Rebuilds on change because PopulateMenu reruns the hotkey rethink for main menus.
        /// </summary>
        internal void SetAutoHotkeys([In] TMenuItemAutoFlag Value)
        {
            if (Value != FAutoHotkeys)
            {
                FAutoHotkeys = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// Hides redundant separators in three passes. The method runs when forced, or when not
        /// designing and line reduction is on. Visibility is written directly to FVisible without
        /// MenuChanged. The result reports whether any visibility changed.
        /// </summary>
        internal bool InternalRethinkLines(bool ForceRethink)
        {
            int I;
            TMenuItem LastVisibleLine;
            int LastItem;
            bool Result = false;
            if (ForceRethink || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && GetAutoLineReduction()))
            {
                // Pass 1 hides visible separators before the first visible real item and records
                // that item's index. If every item is a separator, all of them end up hidden and
                // LastVisibleItem stays 0.
                int LastVisibleItem = 0;
                LastVisibleLine = null;
                LastItem = Count - 1;
                I = 0;
                if (LastItem >= I)
                {
                    LastItem += 1;
                    do
                    {
                        if (this[I].FVisible)
                        {
                            if (this[I].IsLine())
                            {
                                this[I].FVisible = false;
                                Result = true;
                            }
                            else
                            {
                                LastVisibleItem = I;
                                break;
                            }
                        }
                        I += 1;
                    } while (I != LastItem);
                }
                // Pass 2 tracks the last separator since the last visible item. Of several
                // separators in a row, only the last can stay visible, and a separator hidden
                // earlier is shown again once a visible item follows it. Hidden real items are
                // ignored.
                LastItem = Count - 1;
                I = LastVisibleItem;
                if (LastItem >= I)
                {
                    LastItem += 1;
                    do
                    {
                        if (this[I].IsLine())
                        {
                            if (LastVisibleLine != null && LastVisibleLine.FVisible)
                            {
                                LastVisibleLine.FVisible = false;
                                Result = true;
                            }
                            LastVisibleLine = this[I];
                        }
                        else if (this[I].FVisible)
                        {
                            if (LastVisibleLine != null && !LastVisibleLine.FVisible)
                            {
                                LastVisibleLine.FVisible = true;
                                Result = true;
                            }
                            LastVisibleLine = null;
                            LastVisibleItem = I;
                        }
                        I += 1;
                    } while (I != LastItem);
                }
                // Pass 3 hides visible separators after the last visible item, scanning backwards
                // until it meets a visible real item. For example, visible [A, -, -, B, -] becomes
                // A, one separator, B: pass 2 hides the first '-' and pass 3 hides the trailing
                // one.
                int Stop = LastVisibleItem;
                I = Count - 1;
                if (Stop <= I)
                {
                    Stop -= 1;
                    do
                    {
                        if (this[I].FVisible)
                        {
                            if (!this[I].IsLine())
                                break;
                            this[I].FVisible = false;
                            Result = true;
                        }
                        I -= 1;
                    } while (I != Stop);
                }
            }
            return Result;
        }

        /// <summary>
        /// Rebuilds on change because PopulateMenu reruns line reduction for main menus.
        /// </summary>
        internal void SetAutoLineReduction([In] TMenuItemAutoFlag Value)
        {
            if (Value != FAutoLineReduction)
            {
                FAutoLineReduction = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// Copies a TCustomAction's properties into the item. With CheckDefaults false every
        /// property is overwritten. With it true, as during loading, a property is copied only
        /// while the item still holds the default: empty caption or hint, unchecked, HelpContext 0,
        /// ImageIndex -1, no shortcut, no OnClick, and Enabled and Visible still true. Other action
        /// types are ignored.
        /// </summary>
        protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
        {
            if (Sender is TCustomAction)
            {
                TCustomAction NewAction = Sender as TCustomAction;
                if (!CheckDefaults || !AutoCheck)
                    AutoCheck = NewAction.AutoCheck;
                if (!CheckDefaults || Elrevia.Delphi.Units.System.DynStringCmp(get_Caption(), "") == 0)
                    set_Caption(NewAction.Caption);
                if (!CheckDefaults || !get_Checked())
                    set_Checked(NewAction.Checked);
                if (!CheckDefaults || get_Enabled())
                    set_Enabled(NewAction.Enabled);
                if (!CheckDefaults || (int)get_HelpContext() == 0)
                    set_HelpContext(NewAction.HelpContext);
                if (!CheckDefaults || Elrevia.Delphi.Units.System.DynStringCmp(get_Hint(), "") == 0)
                    set_Hint(NewAction.Hint);
                // GroupIndex is taken from the action only for radio items. With CheckDefaults
                // true it is also taken only while the item's index is still 0.
                if (RadioItem)
                {
                    if (!CheckDefaults || GroupIndex == 0)
                        GroupIndex = (byte)NewAction.GroupIndex;
                }
                if (!CheckDefaults || get_ImageIndex() == -1)
                    set_ImageIndex(NewAction.ImageIndex);
                if (!CheckDefaults || (ushort)get_ShortCut() == 0)
                    set_ShortCut(NewAction.ShortCut);
                if (!CheckDefaults || get_Visible())
                    set_Visible(NewAction.Visible);
                if (!CheckDefaults || get_OnClick() == null)
                    set_OnClick(NewAction.get_OnExecute());
            }
        }

        /// <summary>
        /// Entry point for drawing one owner-drawn item. It fills an OwnerDrawState with the inputs
        /// and with OS version flags from the Win32 version numbers. Win98Plus means major above 4,
        /// or 4 with minor above 0. Win2K needs major above 4 on platform 2. Flat menus are queried
        /// only on XP or later with themes available.
        /// </summary>
        protected internal virtual void AdvancedDrawItem(TCanvas ACanvas, TRect ARect, TOwnerDrawState State, bool TopLevel)
        {
            OwnerDrawState Info = new OwnerDrawState();
            Info.TopLevel = TopLevel;
            Info.State = State;
            Info.ARect = ARect;
            Info.ACanvas = ACanvas;
            Info.ParentMenu = GetParentMenu();
            Info.ImageList = GetImageList();
            Info.Selected = (Info.State & TOwnerDrawState.odSelected) != 0;
            Info.Win98Plus = (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion > 4) || (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion == 4 && Elrevia.Vcl.Units.SysUtils.Win32MinorVersion > 0);
            Info.Win2K = (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion > 4) && (Elrevia.Vcl.Units.SysUtils.Win32Platform == 2);
            Info.WinXP = Elrevia.Vcl.Units.SysUtils.CheckWin32Version(5, 1);
            if (Info.WinXP && Elrevia.Vcl.Units.Themes.ThemeServices().ThemesAvailable)
                Info.WinXPFlatMenus = (int)Elrevia.Vcl.Units.UxTheme.GetThemeSysBool(0, 1001) != 0;
            else
                Info.WinXPFlatMenus = false;
            // User handlers take over only when the parent menu owner-draws or has an image list
            // and at least one draw handler is assigned. DrawItem raises OnDrawItem and
            // OnAdvancedDrawItem runs after it. Otherwise the built-in left-to-right or
            // right-to-left routine paints the item.
            if ((Info.ParentMenu != null) && (Info.ParentMenu.OwnerDraw || (Info.ImageList != null)) && (FOnAdvancedDrawItem != null || FOnDrawItem != null))
            {
                DrawItem(Info.ACanvas, Info.ARect, Info.Selected);
                if (FOnAdvancedDrawItem != null)
                    FOnAdvancedDrawItem(this, Info.ACanvas, Info.ARect, Info.State);
            }
            else if ((Info.ParentMenu != null) && !Info.ParentMenu.IsRightToLeft())
                DrawLeftToRight(this, ref Info);
            else
                DrawRightToLeft(this, ref Info);
        }

        /// <summary>
        /// Copying into a TCustomAction sets its Enabled, HelpContext, Hint, ImageIndex, Caption,
        /// Visible and OnExecute from this item. Any other destination falls back to the default
        /// persistent behaviour.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            if (Dest is TCustomAction)
            {
                TCustomAction Target = Dest as TCustomAction;
                Target.Enabled = get_Enabled();
                Target.HelpContext = get_HelpContext();
                Target.Hint = get_Hint();
                Target.ImageIndex = get_ImageIndex();
                Target.Caption = get_Caption();
                Target.Visible = get_Visible();
                Target.set_OnExecute(get_OnClick());
            }
            else
                TPersistentHelper.AssignTo(this, Dest);
        }
        void IPersistentObject.AssignTo(System.MarshalByRefObject Dest) { this.AssignTo(Dest); }

        /// <summary>
        /// Adds ShortCutText as a read-only stream property (its writer is null), so streams that
        /// store the shortcut as text can still be loaded.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
            Filer.DefineProperty("ShortCutText", new TReaderProc(this.ReadShortCutText), null, false);
        }
        void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }

        /// <summary>
        /// Draws or measures caption text with DrawText, which can change Rect; callers read it
        /// back. Right-to-left parent menus add two alignment flags. Separators draw a single edge
        /// 4 pixels below the top, and nothing at all when the 0x400 flag is set.
        /// </summary>
        protected internal void DoDrawText(TCanvas ACanvas, [In] string ACaption, ref TRect Rect, bool Selected, int Flags)
        {
            TMenu ParentMenu = GetParentMenu();
            if (ParentMenu != null && ParentMenu.IsRightToLeft())
            {
                Flags = Flags | 0x2;
                Flags |= 0x20000;
            }
            string Text = ACaption;
            // When the 0x400 flag is passed, as MeasureItem and the first text call of each draw
            // routine do, an empty caption or a lone '&' gets a trailing space before the text is
            // drawn.
            if ((Flags & 0x400) != 0)
            {
                if (Elrevia.Delphi.Units.System.DynStringCmp(Text, "") == 0 || (Text[0] == '&' && (Text.Length == 1 || Text[1] == '\0')))
                    Text += " ";
            }
            if (Elrevia.Delphi.Units.System.DynStringCmp(Text, "-") == 0)
            {
                if ((Flags & 0x400) == 0)
                {
                    TRect LineRect = Rect;
                    LineRect.Top = LineRect.Top + 4;
                    Elrevia.Vcl.Units.Windows.DrawEdge(ACanvas.Handle, ref LineRect, 0x6, 0x2);
                }
            }
            else
            {
                // The clear brush draws text over whatever background the caller already filled.
                // Default items are drawn in bold.
                ACanvas.Brush.Style = TBrushStyle.bsClear;
                if (Default)
                    ACanvas.Font.Style = ACanvas.Font.Style | TFontStyles.fsBold;
                // Disabled items that are not selected first get the text drawn one pixel down and
                // right in one system color, then Rect is moved back. The main text then uses a
                // second color, or the shadow color when the item is selected and the two compared
                // system colors resolve to the same RGB.
                if (!get_Enabled())
                {
                    if (!Selected)
                    {
                        Elrevia.Vcl.Units.Types.OffsetRect(ref Rect, 1, 1);
                        ACanvas.Font.Color = (TColor)(-16777196);
                        Elrevia.Vcl.Units.Windows.DrawText(ACanvas.Handle, Text, Text?.Length ?? 0, ref Rect, (uint)Flags);
                        Elrevia.Vcl.Units.Types.OffsetRect(ref Rect, -1, -1);
                    }
                    if (Selected && Elrevia.Vcl.Units.Graphics.ColorToRGB((TColor)(-16777203)) == Elrevia.Vcl.Units.Graphics.ColorToRGB((TColor)(-16777200)))
                        ACanvas.Font.Color = (TColor)(-16777196);
                    else
                        ACanvas.Font.Color = (TColor)(-16777200);
                }
                Elrevia.Vcl.Units.Windows.DrawText(ACanvas.Handle, Text, Text?.Length ?? 0, ref Rect, (uint)Flags);
            }
        }

        /// <summary>
        /// Default drawing simply raises OnDrawItem. Descendants can override it.
        /// </summary>
        protected internal virtual void DrawItem(TCanvas ACanvas, TRect ARect, bool Selected)
        {
            if (FOnDrawItem != null)
                FOnDrawItem(this, ACanvas, ARect, Selected);
        }

        /// <summary>
        /// SetAction creates the action link from this class reference. A descendant can return a
        /// different link class here.
        /// </summary>
        [return: TAliasType(typeof(TMenuActionLink.MenuActionLinkClass))]
        protected internal virtual TMenuActionLink.MenuActionLinkClass GetActionLinkClass()
        {
            TMenuActionLink.MenuActionLinkClass Result = TMenuActionLink.MenuActionLinkClass.ClassDescriptor;
            return Result;
        }

        /// <summary>
        /// Creates the native menu on first use: a popup menu when the owner is a TPopupMenu, a
        /// plain menu otherwise. If creation fails, the SOutOfResources error is raised. The new
        /// menu is populated immediately, so any read of Handle can build the item's whole subtree.
        /// </summary>
        [return: HMENU()]
        protected internal uint GetHandle()
        {
            if (FHandle == null)
                FHandle = new TMenuHandle();
            if (FHandle.Value == 0)
            {
                if (TComponentHelper.get_Owner(this) is TPopupMenu)
                    FHandle.Value = Elrevia.Vcl.Units.Windows.CreatePopupMenu();
                else
                    FHandle.Value = Elrevia.Vcl.Units.Windows.CreateMenu();
                if (FHandle.Value == 0)
                    Elrevia.Vcl.Units.Menus.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SOutOfResources"));
                PopulateMenu();
            }
            uint Result = FHandle.Value;
            return Result;
        }

        /// <summary>
        /// Treats a missing child list as empty.
        /// </summary>
        protected internal int GetCount()
        {
            return (FItems == null) ? 0 : FItems.Count;
        }

        /// <summary>
        /// A missing list raises SMenuIndexError. Out-of-range indexes are left to the list itself.
        /// </summary>
        protected internal TMenuItem GetItem(int Index)
        {
            if (FItems == null)
                Elrevia.Vcl.Units.Menus.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMenuIndexError"));
            TMenuItem Result = FItems[Index] as TMenuItem;
            return Result;
        }

        /// <summary>
        /// Returns -1 for an item with no parent; otherwise its position in the parent's list.
        /// </summary>
        protected internal int GetMenuIndex()
        {
            int Result = -1;
            if (FParent != null)
                Result = FParent.IndexOf(this);
            return Result;
        }

        /// <summary>
        /// maParent is resolved recursively through the ancestors' settings. An item whose flag is
        /// maParent but has no parent is mapped directly through cItemAutoFlagToBoolean.
        /// </summary>
        protected internal bool GetAutoHotkeys()
        {
            TMenuItemAutoFlag Flag = FAutoHotkeys;
            if (Flag == TMenuItemAutoFlag.maParent && Parent != null)
                Flag = Elrevia.Vcl.Units.Menus.cBooleanToItemAutoFlag[Parent.GetAutoHotkeys() ? 1 : 0];
            bool Result = Elrevia.Vcl.Units.Menus.cItemAutoFlagToBoolean[(int)Flag];
            return Result;
        }

        /// <summary>
        /// Same resolution as GetAutoHotkeys, for the line reduction flag.
        /// </summary>
        protected internal bool GetAutoLineReduction()
        {
            TMenuItemAutoFlag Flag = FAutoLineReduction;
            if (Flag == TMenuItemAutoFlag.maParent && Parent != null)
                Flag = Elrevia.Vcl.Units.Menus.cBooleanToItemAutoFlag[Parent.GetAutoLineReduction() ? 1 : 0];
            bool Result = Elrevia.Vcl.Units.Menus.cItemAutoFlagToBoolean[(int)Flag];
            return Result;
        }

        /// <summary>
        /// Puts a separator next to AItem, which must be a direct child (otherwise SMenuNotFound).
        /// An existing separator on that side is made visible and reused instead of adding another.
        /// Inserting before AItem returns the separator's index: for AItem at 2 with no line above,
        /// a new line goes to 2 and AItem moves to 3.
        /// </summary>
        protected internal int InsertNewLine(bool ABefore, TMenuItem AItem)
        {
            if (!object.Equals(AItem.Parent, this))
                Elrevia.Vcl.Units.Menus.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMenuNotFound"));
            int Result;
            if (ABefore)
            {
                if (AItem.MenuIndex > 0 && this[AItem.MenuIndex - 1].IsLine())
                {
                    Result = AItem.MenuIndex - 1;
                    this[AItem.MenuIndex - 1].set_Visible(true);
                }
                else
                {
                    Result = AItem.MenuIndex;
                    Insert(AItem.MenuIndex, Elrevia.Vcl.Units.Menus.NewLine());
                }
            }
            else if (AItem.MenuIndex < Count - 1 && this[AItem.MenuIndex + 1].IsLine())
            {
                Result = AItem.MenuIndex + 2;
                this[AItem.MenuIndex + 1].set_Visible(true);
            }
            else
            {
                Result = AItem.MenuIndex + 2;
                Insert(AItem.MenuIndex + 1, Elrevia.Vcl.Units.Menus.NewLine());
            }
            return Result;
        }

        /// <summary>
        /// Computes the owner-draw size. Items whose parent component is a TMainMenu start from the
        /// system menu bar metrics. The glyph width depends on the kind: a separator gets height 5
        /// and width -2, an image list its own width, a bitmap 16, and an item with no glyph -7.
        /// </summary>
        protected internal virtual void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height)
        {
            bool IsMenuBar;
            if (GetParentComponent() is TMainMenu)
            {
                IsMenuBar = true;
                GetMenuBarSize(ref Height, ref Width);
            }
            else
                IsMenuBar = false;
            TMenu ParentMenu = GetParentMenu();
            bool HasGlyph;
            TPopupAlignment Alignment;
            TCustomImageList ImageList = GetImageList();
            if (Elrevia.Delphi.Units.System.DynStringCmp(get_Caption(), "-") == 0)
            {
                Height = 5;
                Width = -2;
                HasGlyph = false;
            }
            else if ((ImageList != null) && (get_ImageIndex() > -1 || !IsMenuBar))
            {
                Width = ImageList.Width;
                if (!IsMenuBar)
                    Height = ImageList.Height;
                HasGlyph = true;
            }
            else if ((FBitmap != null) && !FBitmap.Empty)
            {
                Width = 16;
                if (!IsMenuBar)
                    Height = 16;
                HasGlyph = true;
            }
            else
            {
                Width = -7;
                HasGlyph = false;
            }
            // Popup items add 15 to the width when they have a glyph, and 3 to the height. Bar
            // items keep the system height.
            if (HasGlyph && !IsMenuBar)
                Width = Width + 15;
            if (!IsMenuBar)
                Height = Height + 3;
            string Text;
            TRect TextRect = Elrevia.Vcl.Units.Types.EmptyRect;
            if (ParentMenu != null)
                Alignment = TPopupAlignment.paLeft;
            else if (ParentMenu is TPopupMenu)
                Alignment = (ParentMenu as TPopupMenu).Alignment;
            else
                Alignment = TPopupAlignment.paLeft;
            // The shortcut text is appended to the caption only to widen the measured text. The
            // text is measured, not drawn, by calling DoDrawText on an empty rectangle with the
            // 0x400 flag.
            if ((ushort)get_ShortCut() != 0)
                Text = get_Caption() + Elrevia.Vcl.Units.Menus.ShortCutToText(get_ShortCut());
            else
                Text = get_Caption();
            int DrawFlags = TextAlignTables.Alignments[(int)Alignment] | 0x40 | 0x20 | 0x100 | 0x400;
            DoDrawText(ACanvas, Text, ref TextRect, false, DrawFlags);
            // Adds the measured text width plus 7. For example, a popup item with a 16-wide image
            // list and 40-pixel text gives 16 + 15 + 40 + 7 = 78 wide and 16 + 3 = 19 high.
            // Without a glyph, -7 and 7 cancel to the text width. OnMeasureItem can still change
            // both values.
            Width = Width + (TextRect.Right - TextRect.Left + 7);
            if (FOnMeasureItem != null)
                FOnMeasureItem(this, ACanvas, ref Width, ref Height);
        }
        void IMenuItem.MeasureItem(TCanvas ACanvas, ref int Width, ref int Height) { this.MeasureItem(ACanvas, ref Width, ref Height); }

        /// <summary>
        /// Raises FOnChange. Source is null for a root item directly owned by a TMenu and this item
        /// otherwise, so a parent's SubItemChanged passes it on unchanged.
        /// </summary>
        protected internal virtual void MenuChanged(bool Rebuild)
        {
            TMenuItem Source;
            if (Parent == null && TComponentHelper.get_Owner(this) is TMenu)
                Source = null;
            else
                Source = this;
            if (FOnChange != null)
                FOnChange(this, Source, Rebuild);
        }

        /// <summary>
        /// After streaming, applies the action with CheckDefaults true so streamed item values win.
        /// Then runs any rebuild that was deferred while reading.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
            if (Action != null)
                ActionChange(Action, true);
            if (FStreamedRebuild)
                RebuildHandle();
        }
        void IComponentHost.Loaded() { this.Loaded(); }

        /// <summary>
        /// When a referenced component is removed, the matching reference is dropped through its
        /// setter: Action, SubMenuImages or the merged item. That also unregisters links and
        /// rebuilds as those setters do.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, Action))
                    Action = null;
                else if (object.Equals(AComponent, FSubMenuImages))
                    SubMenuImages = null;
                else if (object.Equals(AComponent, FMerged))
                    MergeWith(null);
            }
        }
        void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation) { this.Notification(AComponent, Operation); }

        /// <summary>
        /// Typical setter: only a real change stores the value and calls MenuChanged(true), so
        /// assigning the same value does not rebuild the native menu.
        /// </summary>
        protected internal void SetBreak(TMenuBreak Value)
        {
            if (FBreak != Value)
            {
                FBreak = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// Captions are compared with DynStringCmp, so a rebuild happens only when the text
        /// actually differs.
        /// </summary>
        protected internal void SetCaption([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.DynStringCmp(FCaption, Value) != 0)
            {
                FCaption = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// Updates the native check mark directly by command id in the parent's menu, skipped while
        /// reading. Reading FParent.Handle can create that menu. There is no MenuChanged here.
        /// Checking a radio item also unchecks its group siblings.
        /// </summary>
        protected internal void SetChecked(bool Value)
        {
            if (FChecked != Value)
            {
                FChecked = Value;
                if (FParent != null && (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
                    Elrevia.Vcl.Units.Windows.CheckMenuItem(FParent.Handle, FCommand, 0 | Elrevia.Vcl.Units.Menus.Checks[Value ? 1 : 0]);
                if (Value && FRadioItem)
                    TurnSiblingsOff();
            }
        }

        /// <summary>
        /// Streaming order is applied through MenuIndex, which clamps the order and moves the
        /// child.
        /// </summary>
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            ((TMenuItem)Child).MenuIndex = Order;
        }
        void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order) { this.SetChildOrder(Child, Order); }

        /// <summary>
        /// Turning Default on clears the flag on every sibling, including this item, before setting
        /// it here. Turning it off only clears this item.
        /// </summary>
        protected internal void SetDefault(bool Value)
        {
            if (FDefault != Value)
            {
                if (Value && FParent != null)
                {
                    int I = 0;
                    int Last = FParent.Count - 1;
                    if (Last >= I)
                    {
                        Last += 1;
                        do
                        {
                            if (FParent[I].Default)
                                FParent[I].FDefault = false;
                            I += 1;
                        } while (I != Last);
                    }
                }
                FDefault = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// On platform 2, an item with children, or any child of a merged item, gets a full
        /// rebuild. Otherwise the native entry is enabled or disabled in place by command id,
        /// skipped while reading, and MenuChanged(false) only notifies.
        /// </summary>
        protected internal void SetEnabled(bool Value)
        {
            if (FEnabled != Value)
            {
                FEnabled = Value;
                if ((Elrevia.Vcl.Units.SysUtils.Win32Platform == 2 && Count != 0) || (Parent != null && Parent.FMergedWith != null))
                    MenuChanged(true);
                else
                {
                    if (FParent != null && (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
                        Elrevia.Vcl.Units.Windows.EnableMenuItem(FParent.Handle, FCommand, 0 | Elrevia.Vcl.Units.Menus.Enables[Value ? 1 : 0]);
                    MenuChanged(false);
                }
            }
        }

        /// <summary>
        /// VerifyGroupIndex runs against the item's current position before the field changes, so
        /// an invalid value raises an error and leaves the item untouched. A checked radio item
        /// then unchecks its new group's siblings.
        /// </summary>
        protected internal void SetGroupIndex(byte Value)
        {
            if (FGroupIndex != Value)
            {
                if (Parent != null)
                    Parent.VerifyGroupIndex(Parent.IndexOf(this), Value);
                FGroupIndex = Value;
                if (FChecked && FRadioItem)
                    TurnSiblingsOff();
            }
        }

        /// <summary>
        /// The default -1 means no image. Any change rebuilds so the glyph is redrawn.
        /// </summary>
        protected internal void SetImageIndex([TImageIndex()] int Value)
        {
            if (Value != FImageIndex)
            {
                FImageIndex = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// Clamps Value to the sibling range; for example, with 4 siblings, 10 becomes 3 and -2
        /// becomes 0. Moving is done as Remove then Insert on the parent, so both rebuild and
        /// notify. Insert may raise the item's GroupIndex to that of its new predecessor.
        /// </summary>
        protected internal void SetMenuIndex(int Value)
        {
            if (FParent != null)
            {
                int ItemCount = FParent.Count;
                if (Value < 0)
                    Value = 0;
                if (Value >= ItemCount)
                    Value = ItemCount - 1;
                if (Value != MenuIndex)
                {
                    TMenuItem ParentItem = FParent;
                    ParentItem.Remove(this);
                    ParentItem.Insert(Value, this);
                }
            }
        }

        /// <summary>
        /// Turning on radio behaviour for an already checked item immediately unchecks its group
        /// siblings.
        /// </summary>
        protected internal void SetRadioItem(bool Value)
        {
            if (FRadioItem != Value)
            {
                FRadioItem = Value;
                if (FChecked && FRadioItem)
                    TurnSiblingsOff();
                MenuChanged(true);
            }
        }

        /// <summary>
        /// TShortCut values are compared directly. Only a change rebuilds, which refreshes the
        /// shortcut text shown after the tab.
        /// </summary>
        protected internal void SetShortCut(TShortCut Value)
        {
            if (FShortCut != Value)
            {
                FShortCut = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// AppendTo skips hidden items, so toggling visibility needs a rebuild.
        /// </summary>
        protected internal void SetVisible(bool Value)
        {
            if (Value != FVisible)
            {
                FVisible = Value;
                MenuChanged(true);
            }
        }

        /// <summary>
        /// Runs the Menus UpdateItem callback over this item and the merged item. SetSubMenuImages
        /// and ImageListChange use it.
        /// </summary>
        protected internal void UpdateItems()
        {
            Elrevia.Vcl.Units.Menus.IterateMenus(new TIterator(Elrevia.Vcl.Units.Menus.UpdateItem), FMerged, this);
        }

        protected internal TMenuActionLink ActionLink
        {
            // Exposes the same link that FActionLink holds. The setter replaces the reference
            // without freeing the previous link.
            get { TMenuActionLink Result = FActionLink; return Result; }
            set { FActionLink = value; }
        }

        /// <summary>
        /// Paints a left-to-right item: the background, the glyph at the left, an optional edge,
        /// then the caption and shortcut text. Info carries the rectangles between the steps, so
        /// the order of the steps matters.
        /// </summary>
        private static void DrawLeftToRight([In] TMenuItem Self, ref OwnerDrawState Info)
        {
            // With XP flat menus or themes, selected or hot-lit items get a highlight brush and
            // text color from system colors. The highlight brush depends on whether themes are
            // enabled. Unselected top-level bar items get a bar background color.
            if ((Info.WinXP && Info.WinXPFlatMenus) || (Info.WinXP && Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled))
            {
                if (((Info.State & TOwnerDrawState.odSelected) != 0) || ((Info.State & TOwnerDrawState.odHotLight) != 0))
                {
                    if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                        Info.ACanvas.Brush.Color = (TColor)(-16777187);
                    else
                        Info.ACanvas.Brush.Color = (TColor)(-16777203);
                    Info.ACanvas.Font.Color = (TColor)(-16777202);
                }
                else if (Info.TopLevel)
                    Info.ACanvas.Brush.Color = (TColor)(-16777186);
            }
            // The full rectangle is filled for unselected items, and on XP also for selected ones.
            // Selected items on older systems are filled later from the glyph's right edge.
            if (!Info.Selected || Info.WinXP)
                Info.ACanvas.FillRect(Info.ARect);
            if (Info.ParentMenu != null)
                Info.Alignment = TPopupAlignment.paLeft;
            else if (Info.ParentMenu is TPopupMenu)
                Info.Alignment = (Info.ParentMenu as TPopupMenu).Alignment;
            else
                Info.Alignment = TPopupAlignment.paLeft;
            Info.GlyphRect.Left = Info.ARect.Left + 1;
            Info.GlyphRect.Top = Info.ARect.Top + 1;
            // Separators fill the rectangle and get a degenerate glyph box. The later inflation
            // then makes its right edge -2, so the text rectangle starts near the left edge.
            if (Elrevia.Delphi.Units.System.DynStringCmp(Self.get_Caption(), "-") == 0)
            {
                Info.ACanvas.FillRect(Info.ARect);
                Info.GlyphRect.Left = 0;
                Info.GlyphRect.Right = -4;
                Info.DrawGlyph = false;
            }
            else
            {
                // The image list path is used when the index is valid for the list, or when the
                // item is checked without a bitmap. In that second case a check glyph is drawn in
                // the image slot.
                Info.DrawImage = ((Info.ImageList != null) && (((Self.get_ImageIndex() > -1) && (Self.get_ImageIndex() < Info.ImageList.Count)) || (Self.get_Checked() && ((Self.FBitmap == null) || Self.FBitmap.Empty)))) ? true : false;
                if (Info.DrawImage || ((Self.FBitmap != null) && !Self.FBitmap.Empty))
                {
                    Info.DrawGlyph = true;
                    if (Info.DrawImage)
                    {
                        // The glyph box is image-list sized or 16 by 16 for bitmaps, with its
                        // top-left corner at one pixel in from the item rectangle.
                        Info.GlyphRect.Right = Info.GlyphRect.Left + Info.ImageList.Width;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top + Info.ImageList.Height;
                    }
                    else
                    {
                        Info.GlyphRect.Right = Info.GlyphRect.Left + 16;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top + 16;
                    }
                    // Checked items on pre-XP systems get a box one pixel larger, filled with a
                    // pattern brush when not selected or a solid color when selected. The brush
                    // color is restored, and the origin moves in one pixel so the glyph sits
                    // inside that frame.
                    if (Self.get_Checked() && !Info.WinXP)
                    {
                        Info.GlyphRect.Right += 1;
                        Info.GlyphRect.Bottom += 1;
                        Info.OldBrushColor = Info.ACanvas.Brush.Color;
                        if (((Info.State & TOwnerDrawState.odSelected) == 0))
                        {
                            Info.OldBrushColor = Info.ACanvas.Brush.Color;
                            Info.ACanvas.Brush.Bitmap = Elrevia.Vcl.Units.Graphics.AllocPatternBitmap((TColor)(-16777201), (TColor)(-16777196));
                            Info.ACanvas.FillRect(Info.GlyphRect);
                        }
                        else
                        {
                            Info.ACanvas.Brush.Color = (TColor)(-16777201);
                            Info.ACanvas.FillRect(Info.GlyphRect);
                        }
                        Info.ACanvas.Brush.Color = Info.OldBrushColor;
                        Info.GlyphRect.Left += 1;
                        Info.GlyphRect.Top += 1;
                    }
                    if (Info.DrawImage)
                    {
                        // A valid index draws that image, dimmed when disabled. Otherwise a system
                        // check bitmap is loaded and centered with one extra pixel of offset; for
                        // example, a 16-wide box and a 12-wide bitmap give (16 - 12) / 2 + 1 = 3.
                        // The temporary bitmap is freed in finally.
                        if ((Self.get_ImageIndex() > -1) && (Self.get_ImageIndex() < Info.ImageList.Count))
                            Info.ImageList.Draw(Info.ACanvas, Info.GlyphRect.Left, Info.GlyphRect.Top, Self.get_ImageIndex(), Self.get_Enabled());
                        else
                        {
                            Info.Glyph = new TBitmap();
                            try
                            {
                                Info.Glyph.Transparent = true;
                                Info.Glyph.Handle = Elrevia.Vcl.Units.Windows.LoadBitmap(0, 32760);
                                Info.OldBrushColor = Info.ACanvas.Font.Color;
                                Info.ACanvas.Font.Color = (TColor)(-16777198);
                                Info.ACanvas.Draw(Info.GlyphRect.Left + (Info.GlyphRect.Right - Info.GlyphRect.Left - Info.Glyph.Width) / 2 + 1, Info.GlyphRect.Top + (Info.GlyphRect.Bottom - Info.GlyphRect.Top - Info.Glyph.Height) / 2 + 1, Info.Glyph);
                                Info.ACanvas.Font.Color = Info.OldBrushColor;
                            }
                            finally { Info.Glyph.Free(); }
                        }
                    }
                    else
                    {
                        // Bitmaps narrower or shorter than the box are centered with the same
                        // one-pixel offset; a 10-wide bitmap in a 16-wide box moves right by 4.
                        // StretchDraw then fills whatever box remains, so larger bitmaps are
                        // scaled to it. The saved box is restored afterwards.
                        Info.SaveRect = Info.GlyphRect;
                        if (Self.FBitmap.Width < (Info.GlyphRect.Right - Info.GlyphRect.Left))
                        {
                            Info.GlyphRect.Left += (Info.GlyphRect.Right - Info.GlyphRect.Left - Self.FBitmap.Width) / 2 + 1;
                            Info.GlyphRect.Right = Info.GlyphRect.Left + Self.FBitmap.Width;
                        }
                        if (Self.FBitmap.Height < (Info.GlyphRect.Bottom - Info.GlyphRect.Top))
                        {
                            Info.GlyphRect.Top += (Info.GlyphRect.Bottom - Info.GlyphRect.Top - Self.FBitmap.Height) / 2 + 1;
                            Info.GlyphRect.Bottom = Info.GlyphRect.Top + Self.FBitmap.Height;
                        }
                        Info.ACanvas.StretchDraw(Info.GlyphRect, Self.FBitmap);
                        Info.GlyphRect = Info.SaveRect;
                    }
                    // Undoes the checked item's one-pixel growth on the right and bottom before
                    // the common inflation below.
                    if (Self.get_Checked())
                    {
                        Info.GlyphRect.Right -= 1;
                        Info.GlyphRect.Bottom -= 1;
                    }
                }
                else
                {
                    // Popup items without a glyph still reserve image-list-sized space, so their
                    // text lines up with siblings that have images. Bar items and menus without an
                    // image list get a zero-size box.
                    if ((Info.ImageList != null) && !Info.TopLevel)
                    {
                        Info.GlyphRect.Right = Info.GlyphRect.Left + Info.ImageList.Width;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top + Info.ImageList.Height;
                    }
                    else
                    {
                        Info.GlyphRect.Right = Info.GlyphRect.Left;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top;
                    }
                    Info.DrawGlyph = false;
                }
            }
            // Grows the glyph box by 1 on the left and top and by 2 on the right and bottom. This
            // frame receives the edge and decides where the text begins.
            Info.GlyphRect.Left -= 1;
            Info.GlyphRect.Top -= 1;
            Info.GlyphRect.Right += 2;
            Info.GlyphRect.Bottom += 2;
            // Outside XP, an edge is drawn around the glyph of checked items, and of selected
            // items that show a glyph. The edge style is picked by the checked state.
            if (Self.get_Checked() || (Info.Selected && Info.DrawGlyph))
            {
                if (!Info.WinXP)
                    Elrevia.Vcl.Units.Windows.DrawEdge(Info.ACanvas.Handle, ref Info.GlyphRect, (uint)(DrawEdgeTables.EdgeStyle[(Self.get_Checked() ? 1 : 0)]), (uint)(0x2 | 0x4 | 0x8 | 0x1));
            }
            // Selected items fill their highlight from just right of the glyph, so the glyph's
            // edge stays visible. Popup items, and all items on older systems, use the highlight
            // color.
            if (Info.Selected)
            {
                if (Info.DrawGlyph)
                    Info.ARect.Left = Info.GlyphRect.Right + 1;
                if (!Info.Win98Plus || !Info.TopLevel)
                    Info.ACanvas.Brush.Color = (TColor)(-16777203);
                Info.ACanvas.FillRect(Info.ARect);
            }
            // On 98-or-later menu bars without XP flat menus, top-level items get a sunken edge
            // when selected and a raised edge when hot-lit. Unselected items are moved up one
            // pixel.
            if (Info.TopLevel && Info.Win98Plus)
            {
                if (!Info.WinXP || !Info.WinXPFlatMenus)
                {
                    if (Info.Selected)
                        Elrevia.Vcl.Units.Windows.DrawEdge(Info.ACanvas.Handle, ref Info.ARect, (uint)(0x2), (uint)(0x2 | 0x4 | 0x8 | 0x1));
                    else if ((Info.State & TOwnerDrawState.odHotLight) != 0)
                        Elrevia.Vcl.Units.Windows.DrawEdge(Info.ACanvas.Handle, ref Info.ARect, (uint)(0x4), (uint)(0x2 | 0x4 | 0x8 | 0x1));
                    if (!Info.Selected)
                        Elrevia.Vcl.Units.Types.OffsetRect(ref Info.ARect, 0, -1);
                }
            }
            // The text starts one pixel past the glyph frame, 2 more pixels in from the left and 1
            // from the right.
            if (!Info.Selected || !Info.DrawGlyph)
                Info.ARect.Left = Info.GlyphRect.Right + 1;
            Info.ARect.Left += 2;
            Info.ARect.Right -= 1;
            // Text flags combine two fixed bits with the alignment from DrawEdgeTables. On Win2K
            // and later, an odNoAccel state adds one more flag.
            Info.DrawStyle = 0x00000020 | 0x00000040 | DrawEdgeTables.Alignments[(int)Info.Alignment];
            if (Info.Win2K && (Info.State & TOwnerDrawState.odNoAccel) != 0)
                Info.DrawStyle = Info.DrawStyle | 0x00100000;

            // The first DoDrawText call, with the 0x400 flag, updates ARect to the text size. The
            // offset then centers it vertically in the saved rectangle; for example, heights 20
            // and 14 shift it down by 3. The second call draws the text.
            Info.SaveRect = Info.ARect;
            if ((Info.State & TOwnerDrawState.odDefault) != 0)
                Info.ACanvas.Font.Style = TFontStyles.fsBold;
            Self.DoDrawText(Info.ACanvas, Self.get_Caption(), ref Info.ARect, Info.Selected, Info.DrawStyle | 0x400 | 0x100);
            Elrevia.Vcl.Units.Types.OffsetRect(ref Info.ARect, 0, (Info.SaveRect.Bottom - Info.SaveRect.Top - (Info.ARect.Bottom - Info.ARect.Top)) / 2);
            if (Info.TopLevel && Info.Selected && Info.Win98Plus && !Info.WinXP)
                Elrevia.Vcl.Units.Types.OffsetRect(ref Info.ARect, 1, 0);
            Self.DoDrawText(Info.ACanvas, Self.get_Caption(), ref Info.ARect, Info.Selected, Info.DrawStyle);
            // Popup items draw the shortcut text from where the caption rectangle ends to 10
            // pixels before the item's right edge.
            if ((ushort)Self.get_ShortCut() != 0 && !Info.TopLevel)
            {
                Info.ARect.Left = Info.ARect.Right;
                Info.ARect.Right = Info.SaveRect.Right - 10;
                Self.DoDrawText(Info.ACanvas, Elrevia.Vcl.Units.Menus.ShortCutToText(Self.get_ShortCut()), ref Info.ARect, Info.Selected, 2);
            }
        }

        /// <summary>
        /// Mirror of DrawLeftToRight. The glyph is anchored to the right edge, the highlight and
        /// text stay left of it, and the shortcut is drawn from x 10. The steps and their order
        /// otherwise match.
        /// </summary>
        private static void DrawRightToLeft([In] TMenuItem Self, ref OwnerDrawState Info)
        {
            if ((Info.WinXP && Info.WinXPFlatMenus) || (Info.WinXP && Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled))
            {
                if (((Info.State & TOwnerDrawState.odSelected) != 0) || ((Info.State & TOwnerDrawState.odHotLight) != 0))
                {
                    if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                        Info.ACanvas.Brush.Color = (TColor)(-16777187);
                    else
                        Info.ACanvas.Brush.Color = (TColor)(-16777203);
                    Info.ACanvas.Font.Color = (TColor)(-16777202);
                }
                else if (Info.TopLevel)
                    Info.ACanvas.Brush.Color = (TColor)(-16777186);
            }
            // Unlike the left-to-right version, selected items on XP are not filled here when they
            // are checked.
            if (!Info.Selected || (Info.WinXP && !Self.get_Checked()))
                Info.ACanvas.FillRect(Info.ARect);
            if (Info.ParentMenu != null)
                Info.Alignment = TPopupAlignment.paLeft;
            else if (Info.ParentMenu is TPopupMenu)
                Info.Alignment = (Info.ParentMenu as TPopupMenu).Alignment;
            else
                Info.Alignment = TPopupAlignment.paLeft;
            // The glyph box is built leftwards from one pixel inside the right edge. Separators
            // get a box whose left edge is just past that point.
            Info.GlyphRect.Right = Info.ARect.Right - 1;
            Info.GlyphRect.Top = Info.ARect.Top + 1;
            if (Elrevia.Delphi.Units.System.DynStringCmp(Self.get_Caption(), "-") == 0)
            {
                Info.ACanvas.FillRect(Info.ARect);
                Info.GlyphRect.Left = Info.GlyphRect.Right + 2;
                Info.GlyphRect.Right = 0;
                Info.DrawGlyph = false;
            }
            else
            {
                Info.DrawImage = ((Info.ImageList != null) && (((Self.get_ImageIndex() > -1) && (Self.get_ImageIndex() < Info.ImageList.Count)) || (Self.get_Checked() && ((Self.FBitmap == null) || Self.FBitmap.Empty)))) ? true : false;
                if (Info.DrawImage || ((Self.FBitmap != null) && !Self.FBitmap.Empty))
                {
                    Info.DrawGlyph = true;
                    if (Info.DrawImage)
                    {
                        Info.GlyphRect.Left = Info.GlyphRect.Right - Info.ImageList.Width;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top + Info.ImageList.Height;
                    }
                    else
                    {
                        Info.GlyphRect.Left = Info.GlyphRect.Right - 16;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top + 16;
                    }


                    // Checked items grow the box by one pixel on the left and bottom, with no
                    // operating system test here, and then move the glyph area one pixel in from
                    // the right and top.
                    if (Self.get_Checked())
                    {
                        Info.GlyphRect.Left -= 1;
                        Info.GlyphRect.Bottom += 1;
                        Info.OldBrushColor = Info.ACanvas.Brush.Color;
                        if (((Info.State & TOwnerDrawState.odSelected) == 0))
                        {
                            Info.OldBrushColor = Info.ACanvas.Brush.Color;
                            Info.ACanvas.Brush.Bitmap = Elrevia.Vcl.Units.Graphics.AllocPatternBitmap((TColor)(-16777201), (TColor)(-16777196));
                            Info.ACanvas.FillRect(Info.GlyphRect);
                        }
                        else
                        {
                            Info.ACanvas.Brush.Color = (TColor)(-16777201);
                            Info.ACanvas.FillRect(Info.GlyphRect);
                        }
                        Info.ACanvas.Brush.Color = Info.OldBrushColor;
                        Info.GlyphRect.Right -= 1;
                        Info.GlyphRect.Top += 1;
                    }
                    if (Info.DrawImage)
                    {
                        if ((Self.get_ImageIndex() > -1) && (Self.get_ImageIndex() < Info.ImageList.Count))
                            Info.ImageList.Draw(Info.ACanvas, Info.GlyphRect.Left, Info.GlyphRect.Top, Self.get_ImageIndex(), Self.get_Enabled());
                        else
                        {
                            Info.Glyph = new TBitmap();
                            try
                            {
                                Info.Glyph.Transparent = true;
                                Info.Glyph.Handle = Elrevia.Vcl.Units.Windows.LoadBitmap(0, 32760);
                                Info.OldBrushColor = Info.ACanvas.Font.Color;
                                Info.ACanvas.Font.Color = (TColor)(-16777198);
                                Info.ACanvas.Draw(Info.GlyphRect.Left + (Info.GlyphRect.Right - Info.GlyphRect.Left - Info.Glyph.Width) / 2 + 1, Info.GlyphRect.Top + (Info.GlyphRect.Bottom - Info.GlyphRect.Top - Info.Glyph.Height) / 2 + 1, Info.Glyph);
                                Info.ACanvas.Font.Color = Info.OldBrushColor;
                            }
                            finally { Info.Glyph.Free(); }
                        }
                    }
                    else
                    {
                        // Centering mirrors the left-to-right case from the right edge. For a
                        // 16-wide box and a 10-wide bitmap, Right moves in by 3 and back out by 1,
                        // and Left is Right minus 10.
                        Info.SaveRect = Info.GlyphRect;
                        if (Self.FBitmap.Width < (Info.GlyphRect.Right - Info.GlyphRect.Left))
                        {
                            Info.GlyphRect.Right = Info.GlyphRect.Right - (Info.GlyphRect.Right - Info.GlyphRect.Left - Self.FBitmap.Width) / 2 + 1;
                            Info.GlyphRect.Left = Info.GlyphRect.Right - Self.FBitmap.Width;
                        }
                        if (Self.FBitmap.Height < (Info.GlyphRect.Bottom - Info.GlyphRect.Top))
                        {
                            Info.GlyphRect.Top += (Info.GlyphRect.Bottom - Info.GlyphRect.Top - Self.FBitmap.Height) / 2 + 1;
                            Info.GlyphRect.Bottom = Info.GlyphRect.Top + Self.FBitmap.Height;
                        }
                        Info.ACanvas.StretchDraw(Info.GlyphRect, Self.FBitmap);
                        Info.GlyphRect = Info.SaveRect;
                    }
                    if (Self.get_Checked())
                    {
                        Info.GlyphRect.Right -= 1;
                        Info.GlyphRect.Bottom -= 1;
                    }
                }
                else
                {
                    if ((Info.ImageList != null) && !Info.TopLevel)
                    {
                        Info.GlyphRect.Left = Info.GlyphRect.Right - Info.ImageList.Width;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top + Info.ImageList.Height;
                    }
                    else
                    {
                        Info.GlyphRect.Left = Info.GlyphRect.Right;
                        Info.GlyphRect.Bottom = Info.GlyphRect.Top;
                    }
                    Info.DrawGlyph = false;
                }
            }

            Info.GlyphRect.Left -= 1;
            Info.GlyphRect.Top -= 1;
            Info.GlyphRect.Right += 2;
            Info.GlyphRect.Bottom += 2;
            // The glyph edge is drawn for checked items on every system, and for selected items
            // with a glyph outside XP.
            if (Self.get_Checked() || (Info.Selected && Info.DrawGlyph && !Info.WinXP))
                Elrevia.Vcl.Units.Windows.DrawEdge(Info.ACanvas.Handle, ref Info.GlyphRect, (uint)(DrawEdgeTables.EdgeStyle[(Self.get_Checked() ? 1 : 0)]), (uint)(0x2 | 0x4 | 0x8 | 0x1));
            if (Info.Selected)
            {
                if (Info.DrawGlyph)
                    Info.ARect.Right = Info.GlyphRect.Left - 1;
                if (!Info.Win98Plus || !Info.TopLevel)
                    Info.ACanvas.Brush.Color = (TColor)(-16777203);
                Info.ACanvas.FillRect(Info.ARect);
            }
            if (Info.TopLevel && Info.Win98Plus)
            {
                if (!Info.WinXP || !Info.WinXPFlatMenus)
                {
                    if (Info.Selected)
                        Elrevia.Vcl.Units.Windows.DrawEdge(Info.ACanvas.Handle, ref Info.ARect, (uint)(0x2), (uint)(0x2 | 0x4 | 0x8 | 0x1));
                    else if ((Info.State & TOwnerDrawState.odHotLight) != 0)
                        Elrevia.Vcl.Units.Windows.DrawEdge(Info.ACanvas.Handle, ref Info.ARect, (uint)(0x4), (uint)(0x2 | 0x4 | 0x8 | 0x1));
                    if (!Info.Selected)
                        Elrevia.Vcl.Units.Types.OffsetRect(ref Info.ARect, 0, -1);
                }
            }
            if (!Info.Selected || !Info.DrawGlyph)
                Info.ARect.Right = Info.GlyphRect.Left - 1;
            Info.ARect.Left += 2;
            Info.ARect.Right -= 1;
            Info.DrawStyle = 0x00000020 | 0x00000040 | DrawEdgeTables.Alignments[(int)Info.Alignment];
            if (Info.Win2K && ((Info.State & TOwnerDrawState.odNoAccel) != 0))
                Info.DrawStyle = Info.DrawStyle | 0x00100000;

            Info.SaveRect = Info.ARect;
            if ((Info.State & TOwnerDrawState.odDefault) != 0)
                Info.ACanvas.Font.Style = TFontStyles.fsBold;
            // After the first call updates ARect's size, its left and right are restored from the
            // saved rectangle, so only the vertical centering uses the measured height.
            Self.DoDrawText(Info.ACanvas, Self.get_Caption(), ref Info.ARect, Info.Selected, Info.DrawStyle | 0x400 | 0x100);
            Info.ARect.Left = Info.SaveRect.Left;
            Info.ARect.Right = Info.SaveRect.Right;
            Elrevia.Vcl.Units.Types.OffsetRect(ref Info.ARect, 0, (Info.SaveRect.Bottom - Info.SaveRect.Top - (Info.ARect.Bottom - Info.ARect.Top)) / 2);
            if (Info.TopLevel && Info.Selected && Info.Win98Plus)
                Elrevia.Vcl.Units.Types.OffsetRect(ref Info.ARect, 1, 0);
            Self.DoDrawText(Info.ACanvas, Self.get_Caption(), ref Info.ARect, Info.Selected, Info.DrawStyle);
            if ((ushort)Self.get_ShortCut() != 0 && !Info.TopLevel)
            {
                // The shortcut is drawn in a rectangle starting at x 10, as wide as the canvas
                // measures the text.
                string S = Elrevia.Vcl.Units.Menus.ShortCutToText(Self.get_ShortCut());
                Info.ARect.Left = 10;
                Info.ARect.Right = Info.ARect.Left + Info.ACanvas.TextWidth(S);
                Self.DoDrawText(Info.ACanvas, S, ref Info.ARect, Info.Selected, 2);
            }
        }

        /// <summary>
        /// Reads the system menu bar size. If the metrics call fails, Height and Width keep the
        /// values the caller passed in.
        /// </summary>
        private static void GetMenuBarSize(ref int Height, ref int Width)
        {
            tagNONCLIENTMETRICS NCMetrics = new tagNONCLIENTMETRICS();
            if (Elrevia.Vcl.Units.Forms.GetNonClientMetrics(ref NCMetrics))
            {
                Width = NCMetrics.iMenuWidth;
                Height = NCMetrics.iMenuHeight;
            }
        }

        /// <summary>
        /// Claims one hotkey letter. Pos is 1-based and returns 0 when the letter is not found. A
        /// found letter is removed from the pool, so a later item cannot take it in the same pass.
        /// For example, pool "ABC" and "B" returns true and leaves "AC".
        /// </summary>
        private static bool UseHotkey(ref HelpSearchState Search, string AHotkey)
        {
            int J = Elrevia.Delphi.Units.System.Pos(AHotkey, Search.LAvailable);
            bool Result = J != 0;
            if (Result)
                Elrevia.Delphi.Units.System.DynStringSetRemoveHelper(ref Search.LAvailable, J, 1);
            return Result;
        }

        /// <summary>
        /// Records the current pass as the best: captions that got a hotkey, then every
        /// still-unassigned item with its current FCaption, plus the remaining letter pool. LBest
        /// therefore covers every item the pass handled.
        /// </summary>
        private static void SaveBest(ref HelpSearchState Search)
        {
            int I;
            Search.LBest.Assign(Search.LDid);
            Search.LBestCount = Search.LDid.Count;
            int First = 0;
            int Last = Search.LDoing.Count - 1;
            I = First;
            if (Last >= I)
            {
                Last += 1;
                do
                {
                    Search.LBest.AddObject((Search.LDoing.get_Objects(I) as TMenuItem).FCaption, Search.LDoing.get_Objects(I));
                    I += 1;
                } while (I != Last);
            }
            Search.LBestAvailable = Search.LAvailable;
        }

        /// <summary>
        /// Inserts '&amp;' at the 1-based column. A column of 0 leaves the caption as it is.
        /// </summary>
        private static void InsertHotkey(ref string ACaption, string AHotKey, int AColumn)
        {
            if (AColumn != 0)
                Elrevia.Delphi.Units.System.StrInsertHelper("&", ref ACaption, AColumn);
        }

        /// <summary>
        /// Forces the Menus unit's static constructor to run first, because this class reads that
        /// unit's tables, command pool and shortcut list.
        /// </summary>
        static TMenuItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
        }

        #region Instance_methods

        /// <summary>Creates an instance of TMenuItem.</summary>
        /// <remarks>Creates an instance of TMenuItem with the specified owner component.</remarks>
        public TMenuItem(System.ComponentModel.Component AOwner)
        {
            // Items start visible and enabled, follow their parent's auto flags and show no image.
            // The constructor reserves a unique command id and connects the image change link to
            // ImageListChange, so a later SubMenuImages assignment only needs to register it.
            TComponentHelper.Create(this, AOwner);
            FVisible = true;
            FEnabled = true;
            FAutoHotkeys = TMenuItemAutoFlag.maParent;
            FAutoLineReduction = TMenuItemAutoFlag.maParent;
            FCommand = Elrevia.Vcl.Units.Menus.UniqueCommand();
            FImageIndex = -1;
            FHint = @"";
            FImageChangeLink = new TChangeLink();
            FImageChangeLink.set_OnChange(new TNotifyEvent(this.ImageListChange));
        }
        /// <summary>Frees the memory used by the TMenuItem object.</summary>
        public virtual void Dispose()
        {
            // Tear-down order: drop the item's shortcut registration, detach from the parent
            // (which rebuilds the parent), free the children, undo any merge, then free the owned
            // helpers and release the command id.
            if (!Disposed_)
            {
                Elrevia.Vcl.Units.Menus.ShortCutItems.ClearItem(this);
                if (FParent != null)
                {
                    FParent.Remove(this);
                    FParent = null;
                }
                // Freeing always takes index 0, because each child's Dispose calls FParent.Remove
                // on this item and shrinks Count. That shrinking is what ends the loop.
                while (Count > 0)
                    this[0].Free();
                if (FHandle != null && FHandle.Value != 0)
                    MergeWith(null);
                // FreeAndNil needs an object variable by reference, so each field is passed
                // through a local and then read back, ending up null.
                object _guard = FHandle;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref _guard);
                FHandle = _guard as TMenuHandle;
                object _guard1 = FItems;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref _guard1);
                FItems = _guard1 as TList;
                object _guard2 = FActionLink;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref _guard2);
                FActionLink = _guard2 as TMenuActionLink;
                object _guard3 = FImageChangeLink;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref _guard3);
                FImageChangeLink = _guard3 as TChangeLink;
                // Marks the command id as free again in CommandPool so UniqueCommand can hand it
                // out later.
                if (FCommand != 0)
                    (Elrevia.Vcl.Units.Menus.CommandPool)[FCommand] = false;
                if (FBitmap != null)
                    FBitmap.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        /// <summary>Updates the action link of the menu item.</summary>
        public virtual void InitiateAction()
        {
            // Refreshes the item from its action through the link. Without a link nothing happens.
            if (FActionLink != null)
                FActionLink.Update();
        }
        /// <summary>Inserts Item into the menu component’s Items list at the specified Index.</summary>
        public void Insert(int Index, TMenuItem Item)
        {
            // An item that already has a parent raises SMenuReinserted, so it must be removed from
            // its old parent first. The child list is created on first insert.
            if (Item.FParent != null)
                Elrevia.Vcl.Units.Menus.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMenuReinserted"));
            if (FItems == null)
                FItems = new TList();
            // A new item's GroupIndex is raised to at least its predecessor's. VerifyGroupIndex
            // then raises later siblings as needed, keeping the order non-decreasing. The item has
            // no parent yet, so the GroupIndex setter does not verify against the old list.
            if ((Index - 1 >= 0) && Index - 1 < FItems.Count && (Item.GroupIndex) < (FItems[(Index - 1)] as TMenuItem).GroupIndex)
                Item.GroupIndex = (FItems[(Index - 1)] as TMenuItem).GroupIndex;
            VerifyGroupIndex(Index, Item.GroupIndex);
            FItems.Insert(Index, Item);
            Item.FParent = this;
            // Hooks the child into change propagation, then rebuilds the native menu if one
            // exists. MenuChanged requests a rebuild only when Count becomes 1, the first child.
            Item.FOnChange = new TMenuChangeEvent(this.SubItemChanged);
            if (FHandle != null && FHandle.Value != 0)
                RebuildHandle();
            MenuChanged(Count == 1);
        }
        /// <summary>Removes the TMenuItem descendant at Index from the menu component’s Items list.</summary>
        public void Delete(int Index)
        {
            // Indexes outside 0 to Count minus 1, or a missing list, raise SMenuIndexError. The
            // removed item is detached but not freed.
            if (Index < 0 || FItems == null || Index >= GetCount())
                Elrevia.Vcl.Units.Menus.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMenuIndexError"));
            TMenuItem MenuItem = FItems[Index] as TMenuItem;
            FItems.Delete(Index);
            MenuItem.FParent = null;
            MenuItem.FOnChange = null;
            if (FHandle != null && FHandle.Value != 0)
                RebuildHandle();
            // A rebuild is requested only when the last child is removed and Count drops to 0.
            MenuChanged(Count == 0);
        }
        /// <summary>Removes all the menu component’s items from the Items list.</summary>
        public void Clear()
        {
            // Frees children from the last to the first. Each one removes itself from the list
            // while it is disposed.
            int I = Count - 1;
            if (I >= 0)
                do
                {
                    this[I].Free();
                    I--;
                } while (I != -1);
        }

        /// <summary>Executes the OnClick handler or the linked action of the menu item.</summary>
        public virtual void Click()
        {
            // Disabled items ignore clicks. AutoCheck toggles Checked unless the action link
            // handles auto-checking.
            if (get_Enabled())
            {
                if ((ActionLink == null && AutoCheck) || (ActionLink != null && !ActionLink.IsAutoCheckLinked() && AutoCheck))
                    this.set_Checked(!this.get_Checked());
                // A handler that differs from the action's OnExecute is called directly. Otherwise
                // the action executes at run time through the link. At design time, or without a
                // link, OnClick runs if assigned.
                if (FOnClick != null && Action != null && !((FOnClick as object).Equals(Action.get_OnExecute() as object)))
                    FOnClick(this);
                else if (((TComponentHelper.get_ComponentState(this)) & TComponentState.csDesigning) == 0 && ActionLink != null)
                    FActionLink.Execute(this);
                else if (FOnClick != null)
                    FOnClick(this);
            }
        }

        /// <summary>Finds the menu item whose caption matches the given string.</summary>
        public TMenuItem Find(string ACaption)
        {
            // Searches only direct children and returns the first match or null. Hotkey markers
            // are stripped from both sides and the comparison ignores case, so "&Open" matches
            // "open".
            int I;
            bool R;
            TMenuItem Result = null;
            ACaption = Elrevia.Vcl.Units.Menus.StripHotkey(ACaption);
            int First = 0;
            int Last = Count - 1;
            I = First;
            if (Last >= I)
            {
                Last += 1;
                do
                {
                    string S = Elrevia.Vcl.Units.Menus.StripHotkey(this[I].get_Caption());
                    R = String.Compare(ACaption, S, true) == 0;
                    if (R)
                    {
                        Result = this[I];
                        break;
                    }
                    I++;
                } while (I != Last);
            }
            return Result;
        }

        /// <summary>Returns the index of Item within this item's Items list, or -1.</summary>
        public int IndexOf(TMenuItem Item)
        {
            // Returns -1 when the item has no children or Item is not one of them.
            int Result = -1;
            if (FItems != null)
                Result = FItems.IndexOf(Item);
            return Result;
        }

        /// <summary>IsLine determines whether an item in a menu’s Items array represents a line separator or a menu item.</summary>
        public bool IsLine()
        {
            // True only for the exact caption "-".
            return Elrevia.Delphi.Units.System.DynStringCmp(FCaption, "-") == 0;
        }

        /// <summary>Gets a list of the owned menu items.</summary>
        public virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            // Passes each direct child to Proc in list order.
            int I;
            int First = 0;
            int Last = Count - 1;
            I = First;
            if (Last >= I)
            {
                Last += 1;
                do
                {
                    Proc(this[I]);
                    I += 1;
                } while (I != Last);
            }
        }

        /// <summary>GetEnumerator exposes an enumerator, which supports a simple iteration over a menu item’s items array.</summary>
        public TMenuItemEnumerator GetEnumerator()
        {
            var Result = new TMenuItemEnumerator(this);
            return Result;
        }

        /// <summary>GetImageList determines which image list is used for displaying bitmaps in a menu item.</summary>
        public TCustomImageList GetImageList()
        {
            // The search starts at the parent, not this item. The nearest ancestor with
            // SubMenuImages wins; if none has them, the Images of the root's menu are used. Either
            // can be null.
            TMenuItem Item;
            TCustomImageList Result = null;
            Item = Parent;
            while ((Item != null) && (Item.SubMenuImages == null))
                Item = Item.Parent;
            if (Item != null)
                Result = Item.SubMenuImages;
            else
            {
                var AMenu = GetParentMenu();
                if (AMenu != null)
                    Result = AMenu.Images;
            }
            return Result;
        }

        /// <summary>Returns the menu of the parent item if it has one, otherwise the parent item.</summary>
        public virtual System.ComponentModel.Component GetParentComponent()
        {
            // Reports the parent item's menu when it has one, so a top-level item reports the
            // TMenu; deeper items report their parent item. A parentless item returns null.
            System.ComponentModel.Component Result;
            if (FParent != null && FParent.FMenu != null)
                Result = FParent.FMenu;
            else
                Result = FParent;
            return Result;
        }

        /// <summary>GetParentMenu returns the menu component that contains the menu item.</summary>
        public TMenu GetParentMenu()
        {
            // Walks FParent links to the topmost item and returns its FMenu, which is null for a
            // tree not attached to a menu.
            TMenuItem Item = this;
            while (Item.FParent != null)
                Item = Item.FParent;
            var Result = Item.FMenu;
            return Result;
        }

        /// <summary>HasParent determines whether the menu item has a parent component.</summary>
        /// <returns>Always returns True.</returns>
        public virtual bool HasParent()
        {
            bool Result = true;
            return Result;
        }

        /// <summary>Inserts a separator line as the first item of the menu.</summary>
        public int NewTopLine()
        {
            // An empty item just gets a separator and returns 0. Otherwise the separator goes
            // before the first item, reusing an existing one there.
            int Result = 0;
            if (Count == 0)
                Add(Elrevia.Vcl.Units.Menus.NewLine());
            else
                Result = InsertNewLine(true, this[0]);
            return Result;
        }

        /// <summary>Creates a separator line at the bottom of the menu.</summary>
        public int NewBottomLine()
        {
            // For an empty item, the result is 0. Otherwise InsertNewLine after the last item
            // returns the last index plus 2; with 3 items the new line lands at 3 and 4 is
            // returned.
            int Result = 0;
            if (Count == 0)
                Add(Elrevia.Vcl.Units.Menus.NewLine());
            else
                Result = InsertNewLine(false, this[Count - 1]);
            return Result;
        }

        /// <summary>Creates a separator line above the specified item.</summary>
        public int InsertNewLineBefore(TMenuItem AItem)
        {
            int Result = InsertNewLine(true, AItem);
            return Result;
        }

        /// <summary>Creates a separator line after the specified item.</summary>
        public int InsertNewLineAfter(TMenuItem AItem)
        {
            int Result = InsertNewLine(false, AItem);
            return Result;
        }

        /// <summary>Adds a single menu item to a menu or submenu.</summary>
		/// <remarks>Call Add to append the Item to the end of a list of menu items.</remarks>
        public void Add(TMenuItem Item)
        {
            // Appends by inserting at the current count, so all of Insert's checks and
            // notifications apply.
            Insert(GetCount(), Item);
        }

        /// <summary>Adds an array of menu items to a menu.</summary>
        public void Add([In]params TMenuItem[] AItems)
        {
            int I;
            int First = 0;
            // A null array adds nothing. Otherwise the items are added in array order, each with
            // its own Insert checks and notifications.
            int Last = (AItems != null ? AItems.Length : 0) - 1;
            I = First;
            if (Last >= I)
            {
                Last += 1;
                do
                {
                    Add(AItems[I]);
                    I += 1;
                } while (I != Last);
            }
        }

        /// <summary>Removes the specified menu item from the Items list.</summary>
		/// <remarks>Remove removes the specified menu item object from the Items list, but does not free the item.</remarks>
        public void Remove(TMenuItem Item)
        {
            // A non-child raises SMenuNotFound. Otherwise the item is detached through Delete
            // without being freed.
            int N = IndexOf(Item);
            if (N == -1)
                Elrevia.Vcl.Units.Menus.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMenuNotFound"));
            Delete(N);
        }

        /// <summary>RethinkHotkeys scans all menu items and assigns their hotkeys.</summary>
        /// <returns>Returns True if any items were assigned new menu hotkeys.</returns>
        public bool RethinkHotkeys()
        {
            // Forced rethink: runs even at design time or with auto hotkeys off. A rebuild follows
            // only if any captions were reassigned.
            bool Result = InternalRethinkHotkeys(true);
            if (Result)
                MenuChanged(true);
            return Result;
        }

        /// <summary>RethinkLines scans all menu items and hides redundant separator items.</summary>
        /// <returns>Returns True if any items were changed.</returns>
        public bool RethinkLines()
        {
            // Forced line reduction. It rebuilds only when any visibility actually changed.
            bool Result = InternalRethinkLines(true);
            if (Result)
                MenuChanged(true);
            return Result;
        }

        /// <summary>SetParentComponent moves the menu item into the given menu or menu item.</summary>
        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            // Detaches from the current parent first, because Insert refuses already-parented
            // items. A TMenu receives the item in its Items list; a TMenuItem adds it directly.
            // Null leaves the item detached.
            if (FParent != null)
                FParent.Remove(this);
            if (Value != null)
            {
                if (Value is TMenu)
                    (Value as TMenu).Items.Add(this);
                else if (Value is TMenuItem)
                    (Value as TMenuItem).Add(this);
            }
        }

        #endregion

        #region Properties

        /// <summary>The command identifier of the menu item.</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public ushort Command { get { ushort Result = FCommand; return Result; } }
        /// <summary>The handle of the native menu that holds the sub items.</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [HMENU()]
        public uint Handle { [return: HMENU()]get { uint Result = GetHandle(); return Result; } }
        /// <summary>Number of menu items that have been added to the Items list.</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Count { get { int Result = GetCount(); return Result; } }
        /// <summary>Gives access to the sub items of the menu item by index.</summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TMenuItem this[int Index] { get { TMenuItem Result = GetItem(Index); return Result; } }
        /// <summary>Determines the position of this menu item within the context of a parent menu or item.</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int MenuIndex { get { int Result = GetMenuIndex(); return Result; } set { SetMenuIndex(value); } }
        /// <summary>The menu item that owns this menu item.</summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TMenuItem Parent { get { TMenuItem Result = GetParent(); return Result; } }
        /// <summary>The action associated with a TMenuItem.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TBasicAction Action { get { TBasicAction Result = GetAction(); return Result; } set { SetAction(value); } }
        /// <summary>Indicates whether a menu item automatically changes the Checked property when the user clicks the menu item.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public bool AutoCheck { get { bool Result = FAutoCheck; return Result; } set { FAutoCheck = value; } }
        /// <summary>Specifies whether hotkeys for menu items are assigned automatically.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)2)]
        public TMenuItemAutoFlag AutoHotkeys { get { TMenuItemAutoFlag Result = FAutoHotkeys; return Result; } [param: In] set { SetAutoHotkeys(value); } }
        /// <summary>Specifies whether redundant separator lines are hidden automatically.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)2)]
        public TMenuItemAutoFlag AutoLineReduction { get { TMenuItemAutoFlag Result = FAutoLineReduction; return Result; } [param: In] set { SetAutoLineReduction(value); } }
        /// <summary>Specifies the bitmap that appears next to a menu item.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TBitmap Bitmap { get { TBitmap Result = GetBitmap(); return Result; } set { SetBitmap(value); } }
        /// <summary>Determines whether a menu item is displayed in a column of its own.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public TMenuBreak Break { get { TMenuBreak Result = FBreak; return Result; } set { SetBreak(value); } }
        /// <summary>The text displayed as the caption.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string get_Caption() { string Result = FCaption; return Result; }
        /// <summary>The text displayed as the caption.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Caption([In] string Value) { SetCaption(Value); }

        /// <summary>
        /// Streaming predicate for Caption: written only when no action link supplies it.
        /// </summary>
        public bool stored_Caption() { bool Result = IsCaptionStored(); return Result; }
        /// <summary>Indicates whether a menu item appears with a check mark.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Checked() { bool Result = FChecked; return Result; }
        /// <summary>Indicates whether a menu item appears with a check mark.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Checked(bool Value) { SetChecked(Value); }

        /// <summary>
        /// Streaming predicate for Checked, driven by the action link as for Caption.
        /// </summary>
        public bool stored_Checked() { bool Result = IsCheckedStored(); return Result; }
        /// <summary>SubMenuImages specifies a list of glyphs to use for nested menu items.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TCustomImageList SubMenuImages { get { TCustomImageList Result = FSubMenuImages; return Result; } set { SetSubMenuImages(value); } }
        /// <summary>Determines whether the menu item is the default item of its menu.</summary>
        /// <remarks>Setting Default for one menu item resets Default to False for its siblings.</remarks>
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool Default { get { bool Result = FDefault; return Result; } set { SetDefault(value); } }
        /// <summary>If Enabled is True (the default), the menu item can be selected.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Enabled() { bool Result = FEnabled; return Result; }
        /// <summary>If Enabled is True (the default), the menu item can be selected.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Enabled(bool Value) { SetEnabled(Value); }

        /// <summary>
        /// Streaming predicate for Enabled.
        /// </summary>
        public bool stored_Enabled() { bool Result = IsEnabledStored(); return Result; }
        /// <summary>Specifies the radio button group to which a menu item belongs.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public byte GroupIndex { get { byte Result = FGroupIndex; return Result; } set { SetGroupIndex(value); } }
        /// <summary>Identifies a TMenuItem in a help system.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public THelpContext get_HelpContext() { THelpContext Result = FHelpContext; return Result; }
        /// <summary>Identifies a TMenuItem in a help system.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_HelpContext(THelpContext Value) { FHelpContext = Value; }

        /// <summary>
        /// Streaming predicate for HelpContext. The HelpContext setter writes the field without
        /// MenuChanged.
        /// </summary>
        public bool stored_HelpContext() { bool Result = IsHelpContextStored(); return Result; }
        /// <summary>The message that appears in a help hint about this menu item.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string get_Hint() { string Result = FHint; return Result; }
        /// <summary>The message that appears in a help hint about this menu item.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Hint(string Value) { FHint = Value; }

        /// <summary>
        /// Streaming predicate for Hint. The Hint setter also writes the field directly.
        /// </summary>
        public bool stored_Hint() { bool Result = IsHintStored(); return Result; }
        /// <summary>Specifies the index of an image to display next to the menu item.</summary>
        /// <remarks>The default value (-1) means no image should be displayed.</remarks>
        [System.Runtime.CompilerServices.SpecialName]
        [return: TImageIndex()]
        public int get_ImageIndex() { int Result = FImageIndex; return Result; }
        /// <summary>Specifies the index of an image to display next to the menu item.</summary>
        /// <remarks>The default value (-1) means no image should be displayed.</remarks>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_ImageIndex([TImageIndex()] int Value) { SetImageIndex(Value); }

        /// <summary>
        /// Streaming predicate for ImageIndex.
        /// </summary>
        public bool stored_ImageIndex() { bool Result = IsImageIndexStored(); return Result; }
        /// <summary>Indicates whether a menu item appears as a radio button.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public bool RadioItem { get { bool Result = FRadioItem; return Result; } set { SetRadioItem(value); } }
        /// <summary>ShortCut is the keyboard equivalent for a menu item.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TShortCut get_ShortCut() { TShortCut Result = FShortCut; return Result; }
        /// <summary>ShortCut is the keyboard equivalent for a menu item.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_ShortCut(TShortCut Value) { SetShortCut(Value); }

        /// <summary>
        /// Streaming predicate for ShortCut.
        /// </summary>
        public bool stored_ShortCut() { bool Result = IsShortCutStored(); return Result; }
        /// <summary>Indicates whether the menu item is visible at run time.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Visible() { bool Result = FVisible; return Result; }
        /// <summary>Indicates whether the menu item is visible at run time.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Visible(bool Value) { SetVisible(Value); }

        /// <summary>
        /// Streaming predicate for Visible.
        /// </summary>
        public bool stored_Visible() { bool Result = IsVisibleStored(); return Result; }

        /// <summary>Defines the event handler procedure for the component’s OnClick event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick() { TNotifyEvent Result = FOnClick; return Result; }
        /// <summary>Defines the event handler procedure for the component’s OnClick event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value) { FOnClick = Value; }

        /// <summary>
        /// Streaming predicate for OnClick, tied to the link's OnExecute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool stored_OnClick() { bool Result = IsOnClickStored(); return Result; }
        /// <summary>Occurs when the user selects the menu item.</summary>
        public event TNotifyEvent OnClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Adding a handler replaces the current one rather than combining delegates, so
                // the event holds at most one handler.
                set_OnClick(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the handler only when the same delegate reference is passed. Any
                // other value leaves it in place.
                if (object.ReferenceEquals(get_OnClick(), value))
                    set_OnClick(null);
            }
        }

        /// <summary>Defines the event handler procedure for the component’s OnDrawItem event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMenuDrawItemEvent get_OnDrawItem() { TMenuDrawItemEvent Result = FOnDrawItem; return Result; }
        /// <summary>Defines the event handler procedure for the component’s OnDrawItem event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDrawItem(TMenuDrawItemEvent Value) { FOnDrawItem = Value; }

        /// <summary>Occurs when an owner-drawn menu item is drawn.</summary>
        public event TMenuDrawItemEvent OnDrawItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Single-handler event like OnClick: adding replaces the current handler.
                set_OnDrawItem(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Cleared only when the exact stored delegate is passed.
                if (object.ReferenceEquals(get_OnDrawItem(), value))
                    set_OnDrawItem(null);
            }
        }

        /// <summary>Defines the event handler procedure for the component’s OnAdvancedDrawItem event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TAdvancedMenuDrawItemEvent get_OnAdvancedDrawItem() { TAdvancedMenuDrawItemEvent Result = FOnAdvancedDrawItem; return Result; }
        /// <summary>Defines the event handler procedure for the component’s OnAdvancedDrawItem event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAdvancedDrawItem(TAdvancedMenuDrawItemEvent Value) { FOnAdvancedDrawItem = Value; }

        /// <summary>Occurs when an owner-drawn menu item is drawn, with its full draw state.</summary>
        public event TAdvancedMenuDrawItemEvent OnAdvancedDrawItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Replaces any existing advanced draw handler.
                set_OnAdvancedDrawItem(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Cleared only for the same delegate reference.
                if (object.ReferenceEquals(get_OnAdvancedDrawItem(), value))
                    set_OnAdvancedDrawItem(null);
            }
        }

        /// <summary>Defines the event handler procedure for the component’s OnMeasureItem event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMenuMeasureItemEvent get_OnMeasureItem() { TMenuMeasureItemEvent Result = FOnMeasureItem; return Result; }
        /// <summary>Defines the event handler procedure for the component’s OnMeasureItem event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMeasureItem(TMenuMeasureItemEvent Value) { FOnMeasureItem = Value; }

        /// <summary>Occurs when the size of an owner-drawn menu item is measured.</summary>
        public event TMenuMeasureItemEvent OnMeasureItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Replaces any existing measure handler.
                set_OnMeasureItem(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Cleared only for the same delegate reference.
                if (object.ReferenceEquals(get_OnMeasureItem(), value))
                    set_OnMeasureItem(null);
            }
        }

        /// <summary>Returns the name of the component instance.</summary>
        [return: TComponentName()]
        protected internal string GetName() { return TComponentHelper.GetName(this); }
        /// <summary>Returns the name of the component instance.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        [return: TComponentName()]
        public string get_Name() { string Result = GetName(); return Result; }
        /// <summary>Sets the name of the component instance.</summary>
        protected internal virtual void SetName([In][TComponentName()] string NewName) { TComponentHelper.SetName(this, NewName); }
        /// <summary>
        /// Explicit interface implementations like this one route calls on the interface to the
        /// overridable class member, so overrides take effect through the interface as well.
        /// </summary>
        void IComponentHost.SetName(string NewName) { this.SetName(NewName); }
        /// <summary>Sets the name of the component instance.</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([In][TComponentName()] string NewName) { SetName(NewName); }

        /// <summary>
        /// Whether Name is streamed is decided by TComponentHelper.
        /// </summary>
        public bool stored_Name() { return TComponentHelper.stored_Name(this); }
        /// <summary>Returns a value the application can use for any purpose.</summary>
        [return: Variant()]
        protected internal object GetTag() { return TComponentHelper.GetTag(this); }
        /// <summary>Holds a value the application can use for any purpose.</summary>
        [Variant()]
        [System.ComponentModel.BrowsableAttribute(true)]
        public object Tag { [return: Variant()]get { object Result = GetTag(); return Result; } [param: Variant()]set { SetTag(value); } }
        /// <summary>Sets a value the application can use for any purpose.</summary>
        protected internal void SetTag([Variant()] object Value) { TComponentHelper.SetTag(this, Value); }
        /// <summary>Changes the name of the receiving component.</summary>
        protected internal void ChangeName([In][TComponentName()] string NewName) { TComponentHelper.ChangeName(this, NewName); }
        /// <summary>
        /// The component members from here on forward to TComponentHelper, TPersistentHelper or
        /// TObjectHelper, passing this item as the instance.
        /// </summary>
        protected internal virtual System.ComponentModel.Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        System.ComponentModel.Component IComponentHost.GetChildOwner() { return this.GetChildOwner(); }
        protected internal virtual System.ComponentModel.Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
        System.ComponentModel.Component IComponentHost.GetChildParent() { return this.GetChildParent(); }
        /// <summary>Returns the owner of the component.</summary>
        protected internal virtual System.MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
        System.MarshalByRefObject IPersistentObject.GetOwner() { return this.GetOwner(); }
        /// <summary>Gets the site of the component.</summary>
        protected internal TComponentSite GetSiteObject() { return TComponentHelper.GetSiteObject(this); }
        protected internal void HandleDisposed(object Sender, global::System.EventArgs Args) { TComponentHelper.HandleDisposed(this, Sender, Args); }
        protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void IComponentHost.PaletteCreated() { this.PaletteCreated(); }
        /// <summary>Reads the state of the component.</summary>
        protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void IComponentHost.ReadState(TReader Reader) { this.ReadState(Reader); }
        protected internal void SetAncestor(bool Value) { TComponentHelper.SetAncestor(this, Value); }
        /// <summary>Specifies whether the component should be considered in design mode.</summary>
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) { TComponentHelper.SetDesigning(this, Value, SetChildren); }
        protected internal void SetInline(bool Value) { TComponentHelper.SetInline(this, Value); }
        protected internal void SetDesignInstance(bool Value) { TComponentHelper.SetDesignInstance(this, Value); }
        protected internal virtual void Updating() { TComponentHelper.Updating(this); }
        void IComponentHost.Updating() { this.Updating(); }
        protected internal virtual void Updated() { TComponentHelper.Updated(this); }
        void IComponentHost.Updated() { this.Updated(); }
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent) { this.ValidateContainer(AComponent); }
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent) { this.ValidateInsert(AComponent); }
        /// <summary>Writes the state of the component.</summary>
        protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void IComponentHost.WriteState(TWriter Writer) { this.WriteState(Writer); }
        /// <summary>Frees all components owned by this component.</summary>
        public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }
        /// <summary>Indicates that this component and its owned components are being destroyed.</summary>
        public void Destroying() { TComponentHelper.Destroying(this); }
        /// <summary>Executes the supplied action.</summary>
        public virtual bool ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
        /// <summary>Returns a reference to the named component.</summary>
        public System.ComponentModel.Component FindComponent([In] string AName) { return TComponentHelper.FindComponent(this, AName); }
        /// <summary>Registers a component to receive notifications when this component is freed.</summary>
        public void FreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
        /// <summary>Removes a previous registration for receiving a notification when the specified component is freed.</summary>
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
        /// <summary>Returns the name path of the component.</summary>
        public virtual string GetNamePath() { return TComponentHelper.GetNamePath(this); }
        /// <summary>Adds the specified component to the receiving component’s list of owned components.</summary>
        public void InsertComponent(System.ComponentModel.Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
        /// <summary>Removes the component from the receiving component’s list of owned components.</summary>
        public void RemoveComponent(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
        /// <summary>Promotes the component to a subcomponent of another component or removes that relationship.</summary>
        public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }
        /// <summary>Updates the given action.</summary>
        public virtual bool UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
        /// <summary>Returns whether this object implements the given interface reference.</summary>
        public bool IsImplementorOf([In][Elrevia.Delphi.IInterface] object I) { return TComponentHelper.IsImplementorOf(this, I); }
        /// <summary>
        /// Delegates interface reference bookkeeping for the given operation to TComponentHelper.
        /// </summary>
        public bool ReferenceInterface([In][Elrevia.Delphi.IInterface] object I, TOperation Operation) { return TComponentHelper.ReferenceInterface(this, I, Operation); }
        /// <summary>Changes the instance name of a component.</summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) { TComponentHelper.ChangeComponentName(Instance, NewName); }
        /// <summary>
        /// Static helper that forwards to TComponentHelper for any component instance, not just
        /// this one.
        /// </summary>
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) { TComponentHelper.SetComponentParent(Instance, Parent); }
        /// <summary>Copies the properties of Source into this object.</summary>
        public virtual void Assign(System.MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
        /// <summary>
        /// The root designer lookup is delegated to TPersistentHelper.
        /// </summary>
        public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
        /// <summary>Frees the memory and resources associated with the object.</summary>
        public void Free() { TObjectHelper.Free(this); }
        /// <summary>Returns the class reference of this object.</summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
        /// <summary>Retrieves the name of a specified class.</summary>
        /// <returns>A string representing the name of the class.</returns>
        [TMethod(4u)]
        public static string ClassName(MenuItemMetaclass Self) { return TObjectHelper.ClassName(Self); }
        /// <summary>Determines whether an object’s class name corresponds to a specified string value.</summary>
        [TMethod(4u)]
        public static bool ClassNameIs(MenuItemMetaclass Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
        /// <summary>Returns the immediate ancestor of a specified class.</summary>
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MenuItemMetaclass Self) { return TObjectHelper.ClassParent(Self); }
        /// <summary>Determines the type information associated with a specified class.</summary>
        [TMethod(4u)]
        public static Type ClassInfo(MenuItemMetaclass Self) { return TObjectHelper.ClassInfo(Self); }
        /// <summary>Determines whether a class is or inherits from another class.</summary>
        /// <returns>Returns True if the class is or inherits from the specified class, and False otherwise.</returns>
        [TMethod(4u)]
        public static bool InheritsFrom(MenuItemMetaclass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
        /// <summary>Returns the method of the class with the given name.</summary>
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MenuItemMetaclass Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
        /// <summary>Returns the name of the given method of the class.</summary>
        [TMethod(4u)]
        public static string MethodName(MenuItemMetaclass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
        /// <summary>Returns the field with the given name.</summary>
        public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
        /// <summary>Dispatches a message to the method that handles it.</summary>
        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
        #endregion

        #endregion
        #region Nested_Types

        /// <summary>
        /// Class reference for TMenuItem. It lets code create items and query class information
        /// through a descriptor object instead of the constructor.
        /// </summary>
        [global::System.CLSCompliantAttribute(false)]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class MenuItemMetaclass : ClassReference
        {
            /// <summary>
            /// The descriptor instance, created once by the static constructor below.
            /// </summary>
            public static MenuItemMetaclass ClassDescriptor;
            /// <summary>
            /// Creates the descriptor and forces TMenuItem's static constructor to run, so the
            /// Menus unit is initialized before any item is created through this class reference.
            /// </summary>
            static MenuItemMetaclass()
            {
                ClassDescriptor = new MenuItemMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TMenuItem).TypeHandle);
            }
            /// <summary>
            /// Records the TMenuItem type handle as the class this reference describes.
            /// </summary>
            public MenuItemMetaclass()
            {
                FInstanceTypeHandle = typeof(TMenuItem).TypeHandle;
            }
            /// <summary>
            /// Creates a new TMenuItem with the given owner. The result is returned as object, so
            /// callers cast it.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object result = new TMenuItem(AOwner);
                return result;
            }
            /// <summary>
            /// Registry updates are delegated to TComponentHelper with this class reference.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) { TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID); }
        }
        #endregion
#pragma warning restore 1591
    }
}
