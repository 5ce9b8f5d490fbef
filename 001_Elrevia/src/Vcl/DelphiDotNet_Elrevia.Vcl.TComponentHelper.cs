/*
 * Gives a System.ComponentModel.Component an owner/child tree, names, state and style flags,
 * free-notification links and a streamed design position, keeping all of that per-component data
 * on a TComponentSite held in the component's Site. Static methods take the component as Self and
 * reach its state through GetSiteObject, and the instance methods at the end forward to them using
 * FInstance. Ownership changes go through InsertComponent and RemoveComponent. These validate
 * names, keep the owner's child list and the owner's field for the child up to date, and broadcast
 * opInsert or opRemove through Notification. Create subscribes Disposed, so HandleDisposed tears a
 * subtree down in a fixed order: mark it destroying, notify linked components, free the children,
 * then leave the owner.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Every static member resolves Self to its TComponentSite before touching state, so calling
    /// any of them on a component that has no site yet attaches one.
    /// </summary>
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    [TUnitNameAttribute("Elrevia.Vcl.Classes")]
    [TClassHelperAttribute(typeof(System.ComponentModel.Component), typeof(IComponentHost))]
    public class TComponentHelper : TPersistentHelper, IComponentHost, IPersistentObject
    {
        /// <summary>
        /// Returns the child at Index in Self's child list, cast to Component. When the list is
        /// null, which stands for no children, TList.Error is called with the list-index message
        /// and the requested index. Otherwise range checking is left to the TList indexer.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new System.ComponentModel.Component GetComponents(System.ComponentModel.Component Self, int Index)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            if (LInstance.FComponents == null)
                TList.Error(TList.MetaClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
            System.ComponentModel.Component Result = LInstance.FComponents[Index] as System.ComponentModel.Component;
            return Result;
        }

        /// <summary>
        /// A null child list counts as zero children. Remove and DestroyComponents null the list
        /// once it empties, so an empty component never needs an allocated list.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new int GetComponentCount(System.ComponentModel.Component Self)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            int Result = (LInstance.FComponents != null) ? LInstance.FComponents.Count : 0;
            return Result;
        }

        /// <summary>
        /// Position of Self within its owner's child list. The result is -1 when Self has no owner,
        /// when the owner has no child list, or when Self is not in that list.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new int GetComponentIndex(System.ComponentModel.Component Self)
        {
            TComponentSite LInstance;
            int Result = -1;
            if (TComponentHelper.GetSelfOwner(Self) != null)
            {
                LInstance = GetSiteObject(TComponentHelper.GetSelfOwner(Self));
                if (LInstance.FComponents != null)
                    Result = LInstance.FComponents.IndexOf(Self);
            }
            return Result;
        }

        /// <summary>
        /// The state flags live in one value on the site. SetAncestor, SetDesigning, SetInline,
        /// Loaded, Updating, Updated and Destroying all read this value and rewrite it bit by bit.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new TComponentState GetComponentState(System.ComponentModel.Component Self)
        {
            TComponentState Result = GetSiteObject(Self).FComponentState;
            return Result;
        }

        /// <summary>
        /// Style flags such as csInheritable and csSubComponent. SetComponentStyle replaces them
        /// all at once, while SetSubComponent changes a single bit.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new TComponentStyle GetComponentStyle(System.ComponentModel.Component Self)
        {
            TComponentStyle Result = GetSiteObject(Self).FComponentStyle;
            return Result;
        }

        /// <summary>
        /// DesignInfo packs two 16-bit halves into one int: Left in the upper half and Top in the
        /// lower half, as ReadLeft, ReadTop, WriteLeft and WriteTop split it. For example, Left 3
        /// and Top 7 give 3 &lt;&lt; 16 | 7 = 196615.
        /// </summary>
        [TMethodAttribute(32u)]
        public static int GetDesignInfo(System.ComponentModel.Component Self)
        {
            int Result = GetSiteObject(Self).FDesignInfo;
            return Result;
        }

        /// <summary>
        /// The free-notification list may be null. FreeNotification creates it on first use, and
        /// RemoveNotification frees and nulls it once it is empty.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new TList GetFFreeNotifies(System.ComponentModel.Component Self)
        {
            TList Result = GetSiteObject(Self).FFreeNotifies;
            return Result;
        }

        /// <summary>
        /// The owner recorded by Insert. Remove sets it back to null.
        /// </summary>
        [TMethodAttribute(32u)]
        public static System.ComponentModel.Component GetSelfOwner(System.ComponentModel.Component Self)
        {
            System.ComponentModel.Component Result = GetSiteObject(Self).FOwner;
            return Result;
        }

        /// <summary>
        /// Low-level link: appends AComponent to Self's child list, creating the list on the first
        /// insert, and records Self as the owner. It does not detach AComponent from a previous
        /// owner, check names or send notifications. InsertComponent performs those steps around
        /// this call.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void Insert(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            if (LInstance.FComponents == null)
                LInstance.FComponents = new TList();
            LInstance.FComponents.Add(AComponent);
            TComponentSite LInstance_L1 = GetSiteObject(AComponent);
            LInstance_L1.FOwner = Self;
        }

        [TMethodAttribute(32u)]
        public static new void ReadLeft(System.ComponentModel.Component Self, TReader Reader)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            // Keeps the lower 16 bits (Top) and replaces the upper half with the value read. With
            // FDesignInfo 196615 (Left 3, Top 7) and 10 read: 196615 & 65535 = 7 and 10 << 16 =
            // 655360, so the result is 655367.
            LInstance.FDesignInfo = (LInstance.FDesignInfo & 65535) | (Reader.ReadInteger() << 16);
        }

        [TMethodAttribute(32u)]
        public static new void ReadTop(System.ComponentModel.Component Self, TReader Reader)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            // Keeps the upper half (Left) and stores only the low 16 bits of the value read, so a
            // Top of 70000 is stored as 70000 & 65535 = 4464.
            LInstance.FDesignInfo = (LInstance.FDesignInfo & ~65535) | (Reader.ReadInteger() & 65535);
        }

        /// <summary>
        /// Reverse of Insert: clears AComponent's owner and drops it from Self's child list. Self's
        /// child list is dereferenced without a null check, so it must exist when this is called.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void Remove(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            TComponentSite LInstance_L1 = GetSiteObject(AComponent);
            LInstance_L1.FOwner = null;
            TComponentSite LInstance = GetSiteObject(Self);
            LInstance.FComponents.Remove(AComponent);
            // Freeing and nulling an emptied list keeps the rule that a null FComponents means no
            // children. GetComponentCount, FindComponent and the loops in Notification and
            // DestroyComponents rely on that rule.
            if (LInstance.FComponents.Count == 0)
            {
                LInstance.FComponents.Free();
                LInstance.FComponents = null;
            }
        }

        /// <summary>
        /// One-way removal of AComponent from Self's free-notification list; RemoveFreeNotification
        /// calls it in both directions. Nothing happens when the list is null or does not contain
        /// AComponent.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void RemoveNotification(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            if (LInstance.FFreeNotifies != null)
            {
                LInstance.FFreeNotifies.Remove(AComponent);
                // An emptied list is freed and nulled. HandleDisposed's loop tests for that null
                // to know it is finished.
                if (LInstance.FFreeNotifies.Count == 0)
                {
                    LInstance.FFreeNotifies.Free();
                    LInstance.FFreeNotifies = null;
                }
            }
        }

        [TMethodAttribute(32u)]
        public static new void SetComponentStyle(System.ComponentModel.Component Self, TComponentStyle Value)
        {
            GetSiteObject(Self).FComponentStyle = Value;
        }

        [TMethodAttribute(32u)]
        public static new void SetComponentState(System.ComponentModel.Component Self, TComponentState Value)
        {
            GetSiteObject(Self).FComponentState = Value;
        }

        /// <summary>
        /// Moves Self to position Value within its owner's child list. The owner is taken from
        /// get_Owner and its list is used directly, so Self must have an owner that has a child
        /// list.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void SetComponentIndex(System.ComponentModel.Component Self, int Value)
        {
            TList FList;
            int I;
            int Count;
            TComponentSite LInstance = GetSiteObject(Self);
            FList = GetSiteObject(get_Owner(Self)).FComponents;
            I = FList.IndexOf(Self);
            if (I >= 0)
            {
                Count = FList.Count;
                if (Value < 0)
                    Value = 0;
                if (Value >= Count)
                    Value = Count - 1;
                if (Value != I)
                {
                    // Deleting first and then inserting means Value refers to positions after Self
                    // has been taken out. Moving from index 1 to index 3 in a 4-item list leaves
                    // Self last.
                    FList.Delete(I);
                    FList.Insert(Value, Self);
                }
            }
        }

        [TMethodAttribute(32u)]
        public static new void SetFFreeNotifies(System.ComponentModel.Component Self, TList Value)
        {
            GetSiteObject(Self).FFreeNotifies = Value;
        }

        [TMethodAttribute(32u)]
        public static void SetDesignInfo(System.ComponentModel.Component Self, int Value)
        {
            GetSiteObject(Self).FDesignInfo = Value;
        }

        /// <summary>
        /// Keeps the owner's field for this component in step with it. The field is looked up on
        /// the owner by the component's current name through TObjectHelper.FieldAddress. It is set
        /// to Self when Enable is true and to null otherwise. Nothing happens when there is no
        /// owner or no FieldInfo comes back for that name.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void SetReference(System.ComponentModel.Component Self, bool Enable)
        {
            if (get_Owner(Self) != null)
            {
                FieldInfo LField = TObjectHelper.FieldAddress(get_Owner(Self), get_Name(Self)) as FieldInfo;
                if (LField != null)
                {
                    if (Enable)
                        LField.SetValue(get_Owner(Self), Self);
                    else
                        LField.SetValue(get_Owner(Self), null);
                }
            }
        }

        [TMethodAttribute(32u)]
        public static new void WriteLeft(System.ComponentModel.Component Self, TWriter Writer)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            // The unsigned shift keeps a set sign bit from spreading into the result: an
            // FDesignInfo of -65536 (upper half all ones) writes 65535 rather than -1.
            Writer.WriteInteger((int)((uint)LInstance.FDesignInfo >> 16));
        }

        [TMethodAttribute(32u)]
        public static new void WriteTop(System.ComponentModel.Component Self, TWriter Writer)
        {
            TComponentSite LInstance = GetSiteObject(Self);
            // Only the Top half is written; the Left bits are masked off.
            Writer.WriteInteger(LInstance.FDesignInfo & 65535);
        }

        /// <summary>
        /// The property-style accessors below delegate to the Get and Set methods above, so every
        /// read and write still passes through GetSiteObject.
        /// </summary>
        public static new TComponentState get_FComponentState(System.ComponentModel.Component Self)
        {
            TComponentState Result = TComponentHelper.GetComponentState(Self);
            return Result;
        }

        public static new void set_FComponentState(System.ComponentModel.Component Self, TComponentState Value)
        {
            TComponentHelper.SetComponentState(Self, Value);
        }

        public static new TList get_FFreeNotifies(System.ComponentModel.Component Self)
        {
            TList Result = TComponentHelper.GetFFreeNotifies(Self);
            return Result;
        }

        public static new void set_FFreeNotifies(System.ComponentModel.Component Self, TList Value)
        {
            TComponentHelper.SetFFreeNotifies(Self, Value);
        }

        public static new TComponentStyle get_FComponentStyle(System.ComponentModel.Component Self)
        {
            TComponentStyle Result = TComponentHelper.GetComponentStyle(Self);
            return Result;
        }

        public static new void set_FComponentStyle(System.ComponentModel.Component Self, TComponentStyle Value)
        {
            TComponentHelper.SetComponentStyle(Self, Value);
        }

        /// <summary>
        /// Stores the new name on the site with no validation, no notification and no owner-field
        /// update. SetName wraps this call with those steps.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void ChangeName(System.ComponentModel.Component Self, [In, TComponentName]string NewName)
        {
            GetSiteObject(Self).Name = NewName;
        }

        /// <summary>
        /// Registers Left and Top as extra streamed properties backed by ReadLeft/WriteLeft and
        /// ReadTop/WriteTop on Self's helper. Each is flagged for writing only when its 16-bit half
        /// differs from the ancestor's. With no ancestor component the comparison is against 0, so
        /// a zero half is skipped. Example: 196615 (Left 3, Top 7) against an ancestor's 196612
        /// (Left 3, Top 4) writes Top only.
        /// </summary>
        [TMethodAttribute(33u)]
        public static new void DefineProperties(System.ComponentModel.Component Self, TFiler Filer)
        {
            int LDesignInfoToCompareTo = 0;
            System.ComponentModel.Component LCompareComponent = null;
            int LDesignInfo = GetSiteObject(Self).FDesignInfo;
            LCompareComponent = Filer.Ancestor as System.ComponentModel.Component;
            if (LCompareComponent != null)
                LDesignInfoToCompareTo = GetSiteObject(LCompareComponent).FDesignInfo;
            Filer.DefineProperty("Left", new TReaderProc(((TComponentHelper)Elrevia.Delphi.Units.System.TypedConversionHelper(Self, typeof(TComponentHelper))).ReadLeft), new TWriterProc(((TComponentHelper)Elrevia.Delphi.Units.System.TypedConversionHelper(Self, typeof(TComponentHelper))).WriteLeft), ((uint)LDesignInfo >> 16) != ((uint)LDesignInfoToCompareTo >> 16));
            Filer.DefineProperty("Top", new TReaderProc(((TComponentHelper)Elrevia.Delphi.Units.System.TypedConversionHelper(Self, typeof(TComponentHelper))).ReadTop), new TWriterProc(((TComponentHelper)Elrevia.Delphi.Units.System.TypedConversionHelper(Self, typeof(TComponentHelper))).WriteTop), (LDesignInfo & 65535) != (LDesignInfoToCompareTo & 65535));
        }

        [TMethodAttribute(33u)]
        public static new void GetChildren(System.ComponentModel.Component Self, TGetChildProc Proc, System.ComponentModel.Component Root)
        {
        }

        /// <summary>
        /// By default there is no separate owner for children; GetChildParent below reports Self as
        /// their parent.
        /// </summary>
        [TMethodAttribute(33u)]
        public static System.ComponentModel.Component GetChildOwner(System.ComponentModel.Component Self)
        {
            System.ComponentModel.Component Result = null;
            return Result;
        }

        /// <summary>
        /// Self is returned as the parent for its children.
        /// </summary>
        [TMethodAttribute(33u)]
        public static System.ComponentModel.Component GetChildParent(System.ComponentModel.Component Self)
        {
            System.ComponentModel.Component Result = Self;
            return Result;
        }

        [TMethodAttribute(32u)]
        [return: TComponentName]
        public static new string GetName(System.ComponentModel.Component Self)
        {
            // The name is read from the site's FName.
            string Result = GetSiteObject(Self).FName;
            return Result;
        }

        /// <summary>
        /// Returns the owner typed as MarshalByRefObject for IPersistentObject. Component already
        /// derives from MarshalByRefObject, so the owner is passed through as it is.
        /// </summary>
        [TMethodAttribute(33u)]
        public static new MarshalByRefObject GetOwner(System.ComponentModel.Component Self)
        {
            MarshalByRefObject Result = get_Owner(Self);
            return Result;
        }

        /// <summary>
        /// Single access point for per-component state. A component with no Site gets a new
        /// TComponentSite attached on first use, so reading any property of a fresh component
        /// creates its state.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new TComponentSite GetSiteObject(System.ComponentModel.Component Self)
        {
            if (Self.Site == null)
                Self.Site = new TComponentSite(Self, null);
            // Only a TComponentSite holds this state. When Site is of another type, each call
            // builds a new TComponentSite and does not assign it to Self.Site.
            TComponentSite Result = (Self.Site is TComponentSite) ? ((TComponentSite)Self.Site) : new TComponentSite(Self, null);
            return Result;
        }

        [TMethodAttribute(32u)]
        [return: Variant]
        public static new object GetTag(System.ComponentModel.Component Self)
        {
            // The tag is stored as a plain object on the site.
            object Result = GetSiteObject(Self).FTag;
            return Result;
        }

        /// <summary>
        /// Runs when the component's Disposed event fires, once Create has subscribed it. The order
        /// is: mark Self and its whole subtree csDestroying, notify every linked component, free
        /// the owned children, then detach Self from its owner.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void HandleDisposed(System.ComponentModel.Component Self, object Sender, EventArgs Args)
        {
            Destroying(Self);
            if (get_FFreeNotifies(Self) != null)
            {
                // Each pass notifies the last linked component with opRemove. With the
                // Notification shown here, that component calls RemoveFreeNotification, which
                // removes the link in both directions, so the list shrinks. The null test is
                // repeated because RemoveNotification nulls the list once it empties.
                while (get_FFreeNotifies(Self) != null && get_FFreeNotifies(Self).Count > 0)
                    (Elrevia.Delphi.Units.System.TypedConversion(get_FFreeNotifies(Self)[get_FFreeNotifies(Self).Count - 1] as System.ComponentModel.Component, typeof(TComponentHelper)) as IComponentHost).Notification(Self, TOperation.opRemove);
            }
            // Children are freed only after every linked component has been told, and before Self
            // leaves its owner.
            DestroyComponents(Self);
            if (get_Owner(Self) != null)
                RemoveComponent(get_Owner(Self), Self);
        }

        [TMethodAttribute(33u)]
        public static new void Loaded(System.ComponentModel.Component Self)
        {
            // Clears csLoading once streaming has finished; other state bits are left as they are.
            set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csLoading);
        }

        /// <summary>
        /// Handles an insert or remove event about AComponent and forwards it to every owned child.
        /// On opRemove, the free-notification link between Self and AComponent is dropped first, so
        /// Self keeps no link to the departing component.
        /// </summary>
        [TMethodAttribute(33u)]
        public static new void Notification(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent, TOperation Operation)
        {
            int I = 0;
            if ((Operation == TOperation.opRemove) && (AComponent != null))
                RemoveFreeNotification(Self, AComponent);
            TComponentSite LInstance = GetSiteObject(Self);
            if (LInstance.FComponents != null)
            {
                I = LInstance.FComponents.Count - 1;
                if (I >= 0)
                {
                    do
                    {
                        (Elrevia.Delphi.Units.System.TypedConversion(LInstance.FComponents[I] as System.ComponentModel.Component, typeof(TComponentHelper)) as IComponentHost).Notification(AComponent, Operation);
                        --I;
                        if ((I >= LInstance.FComponents.Count))
                            I = LInstance.FComponents.Count - 1;
                    }
                    while (!(I < 0));
                }
            }
        }

        [TMethodAttribute(33u)]
        public static new void PaletteCreated(System.ComponentModel.Component Self)
        {
        }

        [TMethodAttribute(33u)]
        public static new void ReadState(System.ComponentModel.Component Self, TReader Reader)
        {
            // Streams Self's data in through the reader; WriteState is the outbound counterpart.
            Reader.ReadData(Self);
        }

        /// <summary>
        /// Sets or clears csAncestor on Self and then, recursively, on every owned child, so the
        /// whole subtree is marked alike.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void SetAncestor(System.ComponentModel.Component Self, bool Value)
        {
            int I = 0;
            if (Value)
                set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csAncestor);
            else
                set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csAncestor);
            int LastIndex = get_ComponentCount(Self) - 1;
            for (I = 0; I <= LastIndex; I++)
                SetAncestor(get_Components(Self, I), Value);
        }

        /// <summary>
        /// Uses the same recursion as SetAncestor, but for csDesigning. Passing SetChildren false
        /// limits the change to Self; when it is true, children are always recursed into with
        /// SetChildren true.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void SetDesigning(System.ComponentModel.Component Self, bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)]bool SetChildren)
        {
            int I = 0;
            if (Value)
                set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDesigning);
            else
                set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csDesigning);
            if (SetChildren)
            {
                int LastIndex = get_ComponentCount(Self) - 1;
                for (I = 0; I <= LastIndex; I++)
                    SetDesigning(get_Components(Self, I), Value, true);
            }
        }

        /// <summary>
        /// Changes Self only. DestroyComponents also reads csInline, together with csDesigning, to
        /// choose how children are removed.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void SetInline(System.ComponentModel.Component Self, bool Value)
        {
            if (Value)
                set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csInline);
            else
                set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csInline);
        }

        /// <summary>
        /// Changes only Self's csDesignInstance bit; children are not touched.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void SetDesignInstance(System.ComponentModel.Component Self, bool Value)
        {
            if (Value)
                set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDesignInstance);
            else
                set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csDesignInstance);
        }

        /// <summary>
        /// Renames Self only when DynStringCmp reports a difference. An empty name is allowed; any
        /// other name must be a valid identifier. Otherwise an EComponentError with the
        /// invalid-name message is raised before any state changes.
        /// </summary>
        [TMethodAttribute(33u)]
        public static new void SetName(System.ComponentModel.Component Self, [In, TComponentName]string NewName)
        {
            if (Elrevia.Delphi.Units.System.DynStringCmp(get_Name(Self), NewName) != 0)
            {
                if (Elrevia.Delphi.Units.System.DynStringCmp(NewName, "") != 0 && !SysUtils.IsValidIdent(NewName, false))
                    throw EComponentError.CreateFmt(EComponentError.EComponentErrorClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidName"), new object[]{NewName});
                // An owned component asks its owner to check the new name against its siblings. An
                // unowned component asks itself with a null component, which skips the duplicate
                // test in ValidateRename and, with no owner, forwards nowhere.
                if (get_Owner(Self) != null)
                    (Elrevia.Delphi.Units.System.TypedConversion(get_Owner(Self), typeof(TComponentHelper)) as IComponentHost).ValidateRename(Self, get_Name(Self), NewName);
                else
                    (Elrevia.Delphi.Units.System.TypedConversion(Self, typeof(TComponentHelper)) as IComponentHost).ValidateRename(null, get_Name(Self), NewName);
                // The owner field for the old name is cleared before the rename, and the field
                // matching the new name is set after it, because SetReference finds the field by
                // the current name.
                SetReference(Self, false);
                ChangeName(Self, NewName);
                SetReference(Self, true);
            }
        }

        [TMethodAttribute(33u)]
        public static new void SetChildOrder(System.ComponentModel.Component Self, System.ComponentModel.Component Child, int Order)
        {
        }

        [TMethodAttribute(32u)]
        public static new void SetTag(System.ComponentModel.Component Self, [Variant]object Value)
        {
            // Any object, including null, is accepted as the tag.
            GetSiteObject(Self).FTag = Value;
        }

        [TMethodAttribute(33u)]
        public static new void Updating(System.ComponentModel.Component Self)
        {
            // csUpdating is set here and cleared again by Updated.
            set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csUpdating);
        }

        [TMethodAttribute(33u)]
        public static new void Updated(System.ComponentModel.Component Self)
        {
            set_FComponentState(Self, get_FComponentState(Self) & ~TComponentState.csUpdating);
        }

        [TMethodAttribute(37u)]
        public static new void UpdateRegistry(ClassReference Self, bool Register, [In]string ClassID, [In]string ProgID)
        {
        }

        /// <summary>
        /// Raises an EComponentError with the duplicate-name message when all of these hold:
        /// AComponent belongs to Self, the names differ ignoring case in the invariant locale, and
        /// another child already has NewName. A case-only change, such as Edit1 to edit1, skips the
        /// sibling check. While Self is designing and owned, the call is passed on to its owner.
        /// </summary>
        [TMethodAttribute(33u)]
        public static new void ValidateRename(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName)
        {
            if ((AComponent != null) && (!SysUtils.SameText(CurName, NewName, TLocaleOptions.loInvariantLocale)) && (object.Equals(get_Owner(AComponent), Self)) && (FindComponent(Self, NewName) != null))
                throw EComponentError.CreateFmt(EComponentError.EComponentErrorClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateName"), new object[]{NewName});
            if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0 && (get_Owner(Self) != null))
                (Elrevia.Delphi.Units.System.TypedConversion(get_Owner(Self), typeof(TComponentHelper)) as IComponentHost).ValidateRename(AComponent, CurName, NewName);
        }

        /// <summary>
        /// Called on the component being inserted, with its prospective owner as AComponent. It
        /// asks that owner's ValidateInsert whether Self may be added.
        /// </summary>
        [TMethodAttribute(33u)]
        public static new void ValidateContainer(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            (Elrevia.Delphi.Units.System.TypedConversion(AComponent, typeof(TComponentHelper)) as IComponentHost).ValidateInsert(Self);
        }

        /// <summary>
        /// The default implementation accepts every component.
        /// </summary>
        [TMethodAttribute(33u)]
        public static new void ValidateInsert(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
        }

        [TMethodAttribute(33u)]
        public static new void WriteState(System.ComponentModel.Component Self, TWriter Writer)
        {
            // Streams Self's data out through the writer.
            Writer.WriteData(Self);
        }

        /// <summary>
        /// Setup for a component made with a parameterless constructor. It sets the style to
        /// csInheritable, replacing any earlier style bits, and inserts Self under AOwner when one
        /// is given. It then hooks Disposed to HandleDisposed on Self's helper, so disposal cleans
        /// up links and children. Returns Self.
        /// </summary>
        [TMethodAttribute(41u)]
        public static new System.ComponentModel.Component Create(System.ComponentModel.Component Self, System.ComponentModel.Component AOwner)
        {
            set_FComponentStyle(Self, TComponentStyle.csInheritable);
            if (AOwner != null)
                InsertComponent(AOwner, Self);
            Self.Disposed += new System.EventHandler(((TComponentHelper)Elrevia.Delphi.Units.System.TypedConversionHelper(Self, typeof(TComponentHelper))).HandleDisposed);
            return Self;
        }

        /// <summary>
        /// Frees every owned child, last first. The loop ends because both branches remove the
        /// child from the list, and Remove nulls the list when the final child goes.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void DestroyComponents(System.ComponentModel.Component Self)
        {
            System.ComponentModel.Component LComponent = null;
            TComponentSite LInstance = GetSiteObject(Self);
            while (LInstance.FComponents != null)
            {
                LComponent = LInstance.FComponents.Last() as System.ComponentModel.Component;
                // Some children go through RemoveComponent, so Notification runs and the owner
                // field is cleared: children flagged csFreeNotification, and every child when Self
                // is both designing and inline. All other children are unlinked directly with
                // Remove.
                if (((get_FComponentState(LComponent) & TComponentState.csFreeNotification) != 0) || ((LInstance.FComponentState & (TComponentState.csDesigning | TComponentState.csInline)) == (TComponentState.csDesigning | TComponentState.csInline)))
                    RemoveComponent(Self, LComponent);
                else
                    TComponentHelper.Remove(Self, LComponent);
                // The child is freed only after it has been unlinked from Self.
                TObjectHelper.Free(LComponent);
            }
        }

        /// <summary>
        /// Marks Self csDestroying and recurses into its children. The flag is tested and set
        /// before recursing, so a component that is already marked is not walked again.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void Destroying(System.ComponentModel.Component Self)
        {
            int I = 0;
            if ((get_FComponentState(Self) & TComponentState.csDestroying) == 0)
            {
                set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csDestroying);
                TComponentSite LInstance = GetSiteObject(Self);
                if (LInstance.FComponents != null)
                {
                    int LastIndex = LInstance.FComponents.Count - 1;
                    for (I = 0; I <= LastIndex; I++)
                        Destroying(LInstance.FComponents[I] as System.ComponentModel.Component);
                }
            }
        }

        [TMethodAttribute(33u)]
        public static new bool ExecuteAction(System.ComponentModel.Component Self, TBasicAction Action)
        {
            // The action decides through HandlesTarget whether it applies to Self. Only then is it
            // executed on Self, and the result reports whether it was handled.
            bool Result = Action.HandlesTarget(Self);
            if (Result)
                Action.ExecuteTarget(Self);
            return Result;
        }

        /// <summary>
        /// Searches only Self's direct children, comparing names case-insensitively in the
        /// invariant locale, and returns the first match. An empty name, no children or no match
        /// all yield null, so an empty name never finds an unnamed child.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new System.ComponentModel.Component FindComponent(System.ComponentModel.Component Self, [In]string AName)
        {
            int I = 0;
            System.ComponentModel.Component Result = null;
            if (Elrevia.Delphi.Units.System.DynStringCmp(AName, "") != 0)
            {
                TComponentSite LInstance = GetSiteObject(Self);
                if (LInstance.FComponents != null)
                {
                    int LastIndex = LInstance.FComponents.Count - 1;
                    for (I = 0; I <= LastIndex; I++)
                    {
                        Result = LInstance.FComponents[I] as System.ComponentModel.Component;
                        if (SysUtils.SameText(get_Name(Result), AName, TLocaleOptions.loInvariantLocale))
                            return Result;
                    }
                }
            }
            Result = null;
            return Result;
        }

        /// <summary>
        /// Links Self and AComponent so each is told when the other goes away. The link is stored
        /// only when Self has no owner or the two have different owners; components that share an
        /// owner already receive removals through the owner's Notification broadcast. The return
        /// call adds Self to AComponent's list, and the IndexOf check stops the recursion on the
        /// way back.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void FreeNotification(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            if ((get_Owner(Self) == null) || (!object.Equals(get_Owner(AComponent), get_Owner(Self))))
            {
                if (get_FFreeNotifies(Self) == null)
                    set_FFreeNotifies(Self, new TList());
                if (get_FFreeNotifies(Self).IndexOf(AComponent) < 0)
                {
                    get_FFreeNotifies(Self).Add(AComponent);
                    FreeNotification(AComponent, Self);
                }
            }
            // csFreeNotification is set on Self even when no link was stored. DestroyComponents
            // uses this flag to route the child through RemoveComponent.
            set_FComponentState(Self, get_FComponentState(Self) | TComponentState.csFreeNotification);
        }

        /// <summary>
        /// Undoes FreeNotification in both directions, whichever side holds an entry.
        /// </summary>
        [TMethodAttribute(32u)]
        public static new void RemoveFreeNotification(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            RemoveNotification(Self, AComponent);
            RemoveNotification(AComponent, Self);
        }

        [TMethodAttribute(32u)]
        public static TComponentEnumerator GetEnumerator(System.ComponentModel.Component Self)
        {
            // Enumerator over Self's child components.
            TComponentEnumerator Result = new TComponentEnumerator(Self);
            return Result;
        }

        [TMethodAttribute(33u)]
        public static System.ComponentModel.Component GetParentComponent(System.ComponentModel.Component Self)
        {
            System.ComponentModel.Component Result = null;
            return Result;
        }

        [TMethodAttribute(33u)]
        public static string GetNamePath(System.ComponentModel.Component Self)
        {
            // The name path is the Name of the component's current Site.
            string Result = Self.Site.Name;
            return Result;
        }

        [TMethodAttribute(33u)]
        public static bool HasParent(System.ComponentModel.Component Self)
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Makes Self the owner of AComponent, and the order matters. First the owner can reject
        /// the child through ValidateContainer and ValidateInsert, and AComponent leaves any
        /// previous owner. Then its current name is checked against Self's children. Only after
        /// that is it linked, its owner field set, design state passed on, and opInsert broadcast.
        /// </summary>
        [TMethodAttribute(32u)]
        public static void InsertComponent(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            (Elrevia.Delphi.Units.System.TypedConversion(AComponent, typeof(TComponentHelper)) as IComponentHost).ValidateContainer(Self);
            // A component moving from another owner is first removed there in full, including that
            // owner's notifications and field update.
            TComponentSite LInstance = GetSiteObject(AComponent);
            if (LInstance.FOwner != null)
                RemoveComponent(LInstance.FOwner, AComponent);
            (Elrevia.Delphi.Units.System.TypedConversion(Self, typeof(TComponentHelper)) as IComponentHost).ValidateRename(AComponent, "", get_Name(AComponent));
            // Linking happens only after the name check above has passed. With an empty current
            // name, any child already holding the same name raises the duplicate error, while an
            // unnamed component never matches and passes.
            Insert(Self, AComponent);
            SetReference(AComponent, true);
            // A child joining a designing owner is marked designing, together with its whole
            // subtree.
            if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0)
                SetDesigning(AComponent, true, true);
            (Elrevia.Delphi.Units.System.TypedConversion(Self, typeof(TComponentHelper)) as IComponentHost).Notification(AComponent, TOperation.opInsert);
        }

        /// <summary>
        /// Reverse of InsertComponent. The rename check with an empty new name cannot hit a
        /// duplicate, since FindComponent never matches an empty name, but it still passes through
        /// a designing owner chain. Then opRemove is broadcast, which also drops free-notification
        /// links.
        /// </summary>
        [TMethodAttribute(32u)]
        public static void RemoveComponent(System.ComponentModel.Component Self, System.ComponentModel.Component AComponent)
        {
            (Elrevia.Delphi.Units.System.TypedConversion(Self, typeof(TComponentHelper)) as IComponentHost).ValidateRename(AComponent, get_Name(AComponent), "");
            (Elrevia.Delphi.Units.System.TypedConversion(Self, typeof(TComponentHelper)) as IComponentHost).Notification(AComponent, TOperation.opRemove);
            // SetReference must run before Remove, because it finds the owner through the owner
            // link that Remove clears.
            SetReference(AComponent, false);
            Remove(Self, AComponent);
        }

        [TMethodAttribute(33u)]
        public static void SetParentComponent(System.ComponentModel.Component Self, System.ComponentModel.Component Value)
        {
        }

        [TMethodAttribute(32u)]
        public static void SetSubComponent(System.ComponentModel.Component Self, bool IsSubComponent)
        {
            // Toggles only csSubComponent and leaves the other style bits as they are.
            if (IsSubComponent)
                set_FComponentStyle(Self, get_FComponentStyle(Self) | TComponentStyle.csSubComponent);
            else
                set_FComponentStyle(Self, get_FComponentStyle(Self) & ~TComponentStyle.csSubComponent);
        }

        [TMethodAttribute(33u)]
        public static bool UpdateAction(System.ComponentModel.Component Self, TBasicAction Action)
        {
            // Follows the same pattern as ExecuteAction, but calls UpdateTarget.
            bool Result = Action.HandlesTarget(Self);
            if (Result)
                Action.UpdateTarget(Self);
            return Result;
        }

        [TMethodAttribute(32u)]
        public static bool IsImplementorOf(System.ComponentModel.Component Self, [In, IInterface]object I)
        {
            bool Result = object.Equals(I, Self);
            return Result;
        }

        [TMethodAttribute(32u)]
        public static bool ReferenceInterface(System.ComponentModel.Component Self, [In, IInterface]object I, TOperation Operation)
        {
            bool Result = (I is System.ComponentModel.Component);
            if (Result)
            {
                if (Operation == TOperation.opInsert)
                    FreeNotification(I as System.ComponentModel.Component, Self);
                else
                    RemoveFreeNotification(I as System.ComponentModel.Component, Self);
            }
            return Result;
        }

        /// <summary>
        /// Class-level factory that creates an instance of the class Self refers to, owned by
        /// AOwner.
        /// </summary>
        public static System.ComponentModel.Component Create(ClassReference Self, System.ComponentModel.Component AOwner)
        {
            System.ComponentModel.Component Result;
            // The base component class, or a plain ClassReference meta of a class without an owner
            // constructor, is built with a parameterless constructor and then initialised here. Any
            // other class is expected to have a constructor that takes the owner and does that work itself.
            if (object.Equals(Self, Elrevia.Delphi.Units.System.ClassTypeInfo(typeof(System.ComponentModel.Component).TypeHandle)) || (object.Equals(Self.GetType(), typeof(ClassReference)) && Self.InstanceType().GetConstructor(new System.Type[] { typeof(System.ComponentModel.Component) }) == null))
                Result = TComponentHelper.Create(System.Activator.CreateInstance(Self.InstanceType(), (object[])null) as System.ComponentModel.Component, AOwner);
            else
                Result = (System.Activator.CreateInstance(Self.InstanceType(), new object[]{AOwner}) as System.ComponentModel.Component);
            return Result;
        }

        /// <summary>
        /// Sets the name directly, without the validation and owner-field updates that SetName
        /// performs.
        /// </summary>
        [TMethodAttribute(38u)]
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In]string NewName)
        {
            ChangeName(Instance, NewName);
        }

        /// <summary>
        /// Hands the parent to the component's own SetParentComponent through its helper interface.
        /// </summary>
        [TMethodAttribute(38u)]
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            (Elrevia.Delphi.Units.System.TypedConversion(Instance, typeof(TComponentHelper)) as IComponentHost).SetParentComponent(Parent);
        }

        /// <summary>
        /// Accessors for the public properties; each delegates to its matching Get or Set method
        /// above.
        /// </summary>
        public static new System.ComponentModel.Component get_Components(System.ComponentModel.Component Self, int Index)
        {
            System.ComponentModel.Component Result = TComponentHelper.GetComponents(Self, Index);
            return Result;
        }

        public static new int get_ComponentCount(System.ComponentModel.Component Self)
        {
            int Result = TComponentHelper.GetComponentCount(Self);
            return Result;
        }

        public static new int get_ComponentIndex(System.ComponentModel.Component Self)
        {
            int Result = TComponentHelper.GetComponentIndex(Self);
            return Result;
        }

        public static new void set_ComponentIndex(System.ComponentModel.Component Self, int Value)
        {
            TComponentHelper.SetComponentIndex(Self, Value);
        }

        public static new TComponentState get_ComponentState(System.ComponentModel.Component Self)
        {
            TComponentState Result = TComponentHelper.GetComponentState(Self);
            return Result;
        }

        public static new TComponentStyle get_ComponentStyle(System.ComponentModel.Component Self)
        {
            TComponentStyle Result = TComponentHelper.GetComponentStyle(Self);
            return Result;
        }

        public static int get_DesignInfo(System.ComponentModel.Component Self)
        {
            int Result = TComponentHelper.GetDesignInfo(Self);
            return Result;
        }

        public static void set_DesignInfo(System.ComponentModel.Component Self, int Value)
        {
            TComponentHelper.SetDesignInfo(Self, Value);
        }

        public static new System.ComponentModel.Component get_Owner(System.ComponentModel.Component Self)
        {
            System.ComponentModel.Component Result = TComponentHelper.GetSelfOwner(Self);
            return Result;
        }

        [return: TComponentName]
        public static new string get_Name(System.ComponentModel.Component Self)
        {
            string Result = TComponentHelper.GetName(Self);
            return Result;
        }

        /// <summary>
        /// Assigning Name goes through SetName's validation and field updates, not through
        /// ChangeName.
        /// </summary>
        public static new void set_Name(System.ComponentModel.Component Self, [In, TComponentName]string NewName)
        {
            TComponentHelper.SetName(Self, NewName);
        }

        /// <summary>
        /// Returns false for every component.
        /// </summary>
        public static new bool stored_Name(System.ComponentModel.Component Self)
        {
            return false;
        }

        [return: Variant]
        public static new object get_Tag(System.ComponentModel.Component Self)
        {
            object Result = TComponentHelper.GetTag(Self);
            return Result;
        }

        public static new void set_Tag(System.ComponentModel.Component Self, [Variant]object Value)
        {
            TComponentHelper.SetTag(Self, Value);
        }

        #region Helper Methods
        /// <summary>
        /// The instance members from here on implement IComponentHost and IPersistentObject for one
        /// wrapped component. Each casts FInstance to Component and calls the static method of the
        /// same name, so the behaviour is defined only once above.
        /// </summary>
        [TMethodAttribute(130u)]
        void IComponentHost.set_Name([In, TComponentName]string NewName)
        {
            TComponentHelper.set_Name(FInstance as System.ComponentModel.Component, NewName);
        }

        [TMethodAttribute(129u)]
        public bool ReferenceInterface([In, IInterface]object I, TOperation Operation)
        {
            bool Result = TComponentHelper.ReferenceInterface(FInstance as System.ComponentModel.Component, I, Operation);
            return Result;
        }

        [TMethodAttribute(129u)]
        public bool IsImplementorOf([In, IInterface]object I)
        {
            bool Result = TComponentHelper.IsImplementorOf(FInstance as System.ComponentModel.Component, I);
            return Result;
        }

        [TMethodAttribute(130u)]
        bool IComponentHost.UpdateAction(TBasicAction Action)
        {
            bool Result = TComponentHelper.UpdateAction(FInstance as System.ComponentModel.Component, Action);
            return Result;
        }

        [TMethodAttribute(129u)]
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(FInstance as System.ComponentModel.Component, IsSubComponent);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(129u)]
        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(130u)]
        bool IComponentHost.HasParent()
        {
            bool Result = TComponentHelper.HasParent(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(130u)]
        string IPersistentObject.GetNamePath()
        {
            string Result = TComponentHelper.GetNamePath(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(130u)]
        System.ComponentModel.Component IComponentHost.GetParentComponent()
        {
            System.ComponentModel.Component Result = TComponentHelper.GetParentComponent(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public TComponentEnumerator GetEnumerator()
        {
            TComponentEnumerator Result = TComponentHelper.GetEnumerator(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(129u)]
        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(129u)]
        public System.ComponentModel.Component FindComponent([In]string AName)
        {
            System.ComponentModel.Component Result = TComponentHelper.FindComponent(FInstance as System.ComponentModel.Component, AName);
            return Result;
        }

        [TMethodAttribute(130u)]
        bool IComponentHost.ExecuteAction(TBasicAction Action)
        {
            bool Result = TComponentHelper.ExecuteAction(FInstance as System.ComponentModel.Component, Action);
            return Result;
        }

        [TMethodAttribute(129u)]
        public void Destroying()
        {
            TComponentHelper.Destroying(FInstance as System.ComponentModel.Component);
        }

        [TMethodAttribute(129u)]
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(FInstance as System.ComponentModel.Component);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(FInstance as System.ComponentModel.Component, Writer);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(FInstance as System.ComponentModel.Component, AComponent);
        }

        /// <summary>
        /// This is the entry that SetName, InsertComponent and RemoveComponent reach through the
        /// interface.
        /// </summary>
        [TMethodAttribute(130u)]
        void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName)
        {
            TComponentHelper.ValidateRename(FInstance as System.ComponentModel.Component, AComponent, CurName, NewName);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.Updated()
        {
            TComponentHelper.Updated(FInstance as System.ComponentModel.Component);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.Updating()
        {
            TComponentHelper.Updating(FInstance as System.ComponentModel.Component);
        }

        [TMethodAttribute(129u)]
        public void SetTag([Variant]object Value)
        {
            TComponentHelper.SetTag(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(FInstance as System.ComponentModel.Component, Child, Order);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.SetName([In, TComponentName]string NewName)
        {
            TComponentHelper.SetName(FInstance as System.ComponentModel.Component, NewName);
        }

        [TMethodAttribute(129u)]
        public void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void SetInline(bool Value)
        {
            TComponentHelper.SetInline(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)]bool SetChildren)
        {
            TComponentHelper.SetDesigning(FInstance as System.ComponentModel.Component, Value, SetChildren);
        }

        [TMethodAttribute(129u)]
        public void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(FInstance as System.ComponentModel.Component, Reader);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.PaletteCreated()
        {
            TComponentHelper.PaletteCreated(FInstance as System.ComponentModel.Component);
        }

        /// <summary>
        /// Notification and HandleDisposed reach children and linked components through this entry.
        /// </summary>
        [TMethodAttribute(130u)]
        void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(FInstance as System.ComponentModel.Component, AComponent, Operation);
        }

        [TMethodAttribute(130u)]
        void IComponentHost.Loaded()
        {
            TComponentHelper.Loaded(FInstance as System.ComponentModel.Component);
        }

        /// <summary>
        /// Create attaches this instance method to Disposed. Sender and Args are passed on, and the
        /// static HandleDisposed does not read them.
        /// </summary>
        [TMethodAttribute(129u)]
        public void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(FInstance as System.ComponentModel.Component, Sender, Args);
        }

        [TMethodAttribute(129u)]
        [return: Variant]
        public object GetTag()
        {
            object Result = TComponentHelper.GetTag(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public TComponentSite GetSiteObject()
        {
            TComponentSite Result = TComponentHelper.GetSiteObject(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(130u)]
        MarshalByRefObject IPersistentObject.GetOwner()
        {
            MarshalByRefObject Result = TComponentHelper.GetOwner(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        [return: TComponentName]
        public string GetName()
        {
            string Result = TComponentHelper.GetName(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(130u)]
        System.ComponentModel.Component IComponentHost.GetChildParent()
        {
            System.ComponentModel.Component Result = TComponentHelper.GetChildParent(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(130u)]
        System.ComponentModel.Component IComponentHost.GetChildOwner()
        {
            System.ComponentModel.Component Result = TComponentHelper.GetChildOwner(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(130u)]
        void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(FInstance as System.ComponentModel.Component, Proc, Root);
        }

        [TMethodAttribute(130u)]
        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(FInstance as System.ComponentModel.Component, Filer);
        }

        [TMethodAttribute(129u)]
        public void ChangeName([In, TComponentName]string NewName)
        {
            TComponentHelper.ChangeName(FInstance as System.ComponentModel.Component, NewName);
        }

        [TMethodAttribute(129u)]
        public void WriteTop(TWriter Writer)
        {
            TComponentHelper.WriteTop(FInstance as System.ComponentModel.Component, Writer);
        }

        [TMethodAttribute(129u)]
        public void WriteLeft(TWriter Writer)
        {
            TComponentHelper.WriteLeft(FInstance as System.ComponentModel.Component, Writer);
        }

        [TMethodAttribute(129u)]
        public void SetReference(bool Enable)
        {
            TComponentHelper.SetReference(FInstance as System.ComponentModel.Component, Enable);
        }

        [TMethodAttribute(129u)]
        public void SetDesignInfo(int Value)
        {
            TComponentHelper.SetDesignInfo(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void Set_FFreeNotifies(TList Value)
        {
            TComponentHelper.SetFFreeNotifies(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void SetComponentIndex(int Value)
        {
            TComponentHelper.SetComponentIndex(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void Set_FComponentState(TComponentState Value)
        {
            TComponentHelper.SetComponentState(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void Set_FComponentStyle(TComponentStyle Value)
        {
            TComponentHelper.SetComponentStyle(FInstance as System.ComponentModel.Component, Value);
        }

        [TMethodAttribute(129u)]
        public void RemoveNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveNotification(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(129u)]
        public void Remove(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.Remove(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(129u)]
        public void ReadTop(TReader Reader)
        {
            TComponentHelper.ReadTop(FInstance as System.ComponentModel.Component, Reader);
        }

        [TMethodAttribute(129u)]
        public void ReadLeft(TReader Reader)
        {
            TComponentHelper.ReadLeft(FInstance as System.ComponentModel.Component, Reader);
        }

        /// <summary>
        /// Raw link with no validation or notification; InsertComponent is the full path.
        /// </summary>
        [TMethodAttribute(129u)]
        public void Insert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.Insert(FInstance as System.ComponentModel.Component, AComponent);
        }

        [TMethodAttribute(129u)]
        public System.ComponentModel.Component GetSelfOwner()
        {
            System.ComponentModel.Component Result = TComponentHelper.GetSelfOwner(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public TList GetFFreeNotifies()
        {
            TList Result = TComponentHelper.GetFFreeNotifies(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public int GetDesignInfo()
        {
            int Result = TComponentHelper.GetDesignInfo(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public TComponentStyle GetComponentStyle()
        {
            TComponentStyle Result = TComponentHelper.GetComponentStyle(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public TComponentState GetComponentState()
        {
            TComponentState Result = TComponentHelper.GetComponentState(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public int GetComponentIndex()
        {
            int Result = TComponentHelper.GetComponentIndex(FInstance as System.ComponentModel.Component);
            return Result;
        }

        [TMethodAttribute(129u)]
        public int GetComponentCount()
        {
            int Result = TComponentHelper.GetComponentCount(FInstance as System.ComponentModel.Component);
            return Result;
        }

        /// <summary>
        /// Uses the same null-list handling as the static GetComponents.
        /// </summary>
        [TMethodAttribute(129u)]
        public System.ComponentModel.Component GetComponents(int Index)
        {
            System.ComponentModel.Component Result = TComponentHelper.GetComponents(FInstance as System.ComponentModel.Component, Index);
            return Result;
        }

        #endregion

    }


}
