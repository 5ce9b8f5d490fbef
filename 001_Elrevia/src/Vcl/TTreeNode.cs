/*
 * Wraps one item of a native Win32 tree-view control for a TTreeNodes collection whose owner is
 * the TCustomTreeView. FItemId holds the native item handle, and parent, child, sibling, state and
 * children-indicator queries go to the control through CommCtrl calls on every access.
 * Owner.GetNode maps the item handles that come back to node objects. Text, data and image indices
 * are kept in fields and pushed to the control by the setters, most of which do nothing once
 * Dispose has set Deleting. Moving, stream reading, sorting and assignment clear the owner's node
 * cache first, and moving rebuilds native items for the whole subtree. The node also carries
 * Delphi-style class-reference, persistence and object helpers that forward to shared helper
 * classes.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// comctrls.pas: 'TTreeNode'
	/// </summary>
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TTreeNode : MarshalByRefObject, IDisposable, IPersistentObject
	{
		#region TTreeNodeClass {class of TTreeNode}

		/// <summary>
		/// Class-reference object for TTreeNode: it records TTreeNode's type handle, and its
		/// virtual Create builds a node for a given TTreeNodes collection.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TTreeNodeClass : ClassReference
		{
			/// <summary>
			/// Single shared instance, created when the nested type is initialised.
			/// </summary>
			public static TTreeNodeClass Instance = new TTreeNodeClass();
			
			public TTreeNodeClass() : base()
			{
				FInstanceTypeHandle = typeof(TTreeNode).TypeHandle;
			}
			
			/// <summary>
			/// Forces TTreeNode's static constructor to run before the class reference is used;
			/// that constructor in turn initialises ComCtrls.
			/// </summary>
			static TTreeNodeClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TTreeNode).TypeHandle);
			}
			
			/// <summary>
			/// Returns Object, so callers cast the result to TTreeNode; an override in a derived
			/// class reference changes the node type that is produced.
			/// </summary>
			public virtual Object Create(TTreeNodes AOwner)
			{
				Object Result = new TTreeNode(AOwner);
				return Result;
			}
		}

		#endregion
		#region Fields
		/// <summary>
		/// Collection that created the node. Owner.Owner is the tree view, and most native calls
		/// use that tree view's handle.
		/// </summary>
		internal TTreeNodes FOwner;
		internal System.String FText;
		internal Object FData;
		/// <summary>
		/// Native tree-view item handle. When it is zero, the navigation methods return null and
		/// the selection and drop-target setters do nothing.
		/// </summary>
		internal IntPtr FItemId;
		internal System.Int32 FImageIndex;
		internal System.Int32 FSelectedIndex;
		/// <summary>
		/// Both of these start at -1 in the constructor, meaning no overlay image and no state
		/// image.
		/// </summary>
		internal System.Int32 FOverlayIndex;
		internal System.Int32 FStateIndex;
		/// <summary>
		/// Set at the start of Dispose. Most getters and setters test it and return early once it
		/// is true.
		/// </summary>
		internal System.Boolean FDeleting;
		/// <summary>
		/// Must be true for SetText and SetData to re-sort the node among its siblings.
		/// </summary>
		internal System.Boolean FInTree;
		/// <summary>
		/// Guards Dispose so that a second call does nothing.
		/// </summary>
		protected internal System.Boolean Disposed_;
		#endregion
		#region Methods

		/// <summary>
		/// Tells whether the node has exactly CompareMe children and stops as soon as the count
		/// exceeds it. With CompareMe 1 and three children, it returns false after seeing the
		/// second child. A node with no children returns true only for 0.
		/// </summary>
		internal System.Boolean CompareCount(System.Int32 CompareMe)
		{
			TTreeNode Node = default(TTreeNode);
			System.Int32 Count = 0;
			System.Boolean Result = false;
			
			Node = getFirstChild();
			if (Node != null)
			{
				do 
				{
					Count++;
					Node = Node.GetNextChild(Node);
					if (Count > CompareMe)
					{
						return Result;
					}
				}
				while (Node != null);
			}
			if (Count == CompareMe)
			{
				Result = true;
			}
			
			return Result;
		}

		/// <summary>
		/// Asks the tree view's CanExpand or CanCollapse hook. It returns false without asking
		/// while the node is being deleted or when the native children indicator is off.
		/// </summary>
		internal System.Boolean DoCanExpand(System.Boolean Expand)
		{
			System.Boolean Result = false;
			
			if (!Deleting && HasChildren)
			{
				if (Expand)
				{
					Result = TreeView.CanExpand(this);
				}
				else
				{
					Result = TreeView.CanCollapse(this);
				}
			}
			
			return Result;
		}

		/// <summary>
		/// Calls the tree view's Expand or Collapse under the same conditions. It sends no native
		/// message itself; ExpandItem does that afterwards.
		/// </summary>
		internal void DoExpand(System.Boolean Expand)
		{
			if (!Deleting && HasChildren)
			{
				if (Expand)
				{
					TreeView.Expand(this);
				}
				else
				{
					TreeView.Collapse(this);
				}
			}
		}

		/// <summary>
		/// With Recurse, visits this node and then each following node in GetNext order while that
		/// node still has this one as an ancestor. The whole subtree is handled one node at a time,
		/// each without recursion.
		/// </summary>
		internal void ExpandItem(System.Boolean Expand, System.Boolean Recurse)
		{
			System.Int32 ExpandType = default(System.Int32);
			TTreeNode Child = default(TTreeNode);
			
			if (!Deleting)
			{
				if (Recurse == true)
				{
					Child = this;
					do 
					{
						Child.ExpandItem(Expand, false);
						Child = Child.GetNext();
						if (Child == null)
						{
							break;
						}
					}
					while (Child.HasAsParent(this));
				}
				else
				{
					// TreeView.FManualNotify stays true only while the hooks and the native expand
					// run. The finally clears it even when one of them throws.
					TreeView.FManualNotify = true;
					try 
					{
						// ExpandType stays 0 when the hook refuses, and that skips the native
						// TreeView_Expand call below.
						ExpandType = 0;
						if (Expand)
						{
							if (DoCanExpand(true) == true)
							{
								ExpandType = Elrevia.Vcl.Units.CommCtrl.TVE_EXPAND;
								DoExpand(true);
							}
						}
						else
						{
							if (DoCanExpand(false) == true)
							{
								ExpandType = Elrevia.Vcl.Units.CommCtrl.TVE_COLLAPSE;
								DoExpand(false);
							}
						}
						if (ExpandType != 0)
						{
							Elrevia.Vcl.Units.CommCtrl.TreeView_Expand(Handle, ItemId, ExpandType);
						}
					}
					finally
					{
						TreeView.FManualNotify = false;
					}
				}
			}
		}

		/// <summary>
		/// Position in a depth-first walk over the whole tree. It is counted by stepping back with
		/// GetPrev until null; when Owner's cache holds this node, the cached index is used
		/// instead. Example: a second root whose previous root has one child steps to that child,
		/// then the previous root, then null, giving 2.
		/// </summary>
		internal System.Int32 GetAbsoluteIndex()
		{
			System.Int32 Result = 0;
			TTreeNode Node = default(TTreeNode);
			
			if (System.Object.Equals(Owner.FNodeCache.CacheNode, this))
			{
				Result = Owner.FNodeCache.CacheIndex;
			}
			else
			{
				if (IsFirstNode())
				{
					Result = 0;
				}
				else
				{
					// Starts at -1 because the first pass counts this node itself.
					Result = -1;
					Node = this;
					if (Node != null)
					{
						do 
						{
							Result++;
							Node = Node.GetPrev();
						}
						while (Node != null);
					}
				}
			}
			
			return Result;
		}

		internal System.Boolean GetExpanded()
		{
			System.Boolean Result = false;
			
			Result = GetState(TNodeState.nsExpanded);
			
			return Result;
		}

		/// <summary>
		/// Number of ancestors: a root gives 0 and its child gives 1. Each step re-queries the
		/// native parent.
		/// </summary>
		internal System.Int32 GetLevel()
		{
			System.Int32 Result = 0;
			TTreeNode Node = default(TTreeNode);
			
			Node = Parent;
			if (Node != null)
			{
				do 
				{
					Result++;
					Node = Node.Parent;
				}
				while (Node != null);
			}
			
			return Result;
		}

		/// <summary>
		/// Returns null when the tree view has no window handle or the node has no native item.
		/// Otherwise it maps the native parent handle back to a node through Owner.GetNode.
		/// </summary>
		internal TTreeNode GetParent()
		{
			TTreeNode Result = null;
			TTreeNodes LOwner = default(TTreeNodes);
			
			if (Handle != 0 && ItemId != IntPtr.Zero)
			{
				LOwner = FOwner;
				Result = LOwner.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetParent(LOwner.Handle, ItemId));
			}
			
			return Result;
		}

		/// <summary>
		/// Reads the native cChildren indicator, not the child list, so the result can be true for
		/// a node whose children have not been added. A failed TreeView_GetItem gives false.
		/// </summary>
		internal System.Boolean GetChildren()
		{
			System.Boolean Result = false;
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting)
			{
				Item.mask = Elrevia.Vcl.Units.CommCtrl.TVIF_CHILDREN;
				Item.hItem = ItemId;
				if (Elrevia.Vcl.Units.CommCtrl.TreeView_GetItem(Handle, ref Item) != 0)
				{
					Result = Item.cChildren > 0;
				}
			}
			
			return Result;
		}

		internal System.Boolean GetCut()
		{
			System.Boolean Result = false;
			
			Result = GetState(TNodeState.nsCut);
			
			return Result;
		}

		internal System.Boolean GetDropTarget()
		{
			System.Boolean Result = false;
			
			Result = GetState(TNodeState.nsDropHilited);
			
			return Result;
		}

		internal System.Boolean GetFocused()
		{
			System.Boolean Result = false;
			
			Result = GetState(TNodeState.nsFocused);
			
			return Result;
		}

		/// <summary>
		/// Zero-based position among siblings, found by counting previous siblings. The -1 start
		/// offsets the pass that counts the node itself.
		/// </summary>
		internal System.Int32 GetIndex()
		{
			System.Int32 Result = 0;
			TTreeNode Node = default(TTreeNode);
			
			Node = this;
			Result = -1;
			if (Node != null)
			{
				do 
				{
					Result++;
					Node = Node.getPrevSibling();
				}
				while (Node != null);
			}
			
			return Result;
		}

		/// <summary>
		/// Walks Index steps along the child list. Running off the end reports the list-index error
		/// through TreeViewError rather than quietly returning null.
		/// </summary>
		internal TTreeNode GetItem(System.Int32 Index)
		{
			TTreeNode Result = null;
			System.String Message = default(System.String);
			
			Result = getFirstChild();
			for (
				; Result != null && Index > 0; Result = GetNextChild(Result), Index--
			)
			{
			}
			if (Result == null)
			{
				Message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError");
				Elrevia.Vcl.Units.ComCtrls.TreeViewError(Elrevia.Vcl.Units.SysUtils.Format(Message, new System.Object[] { Index }));
			}
			
			return Result;
		}

		internal System.Boolean GetSelected()
		{
			System.Boolean Result = false;
			
			Result = GetState(TNodeState.nsSelected);
			
			return Result;
		}

		/// <summary>
		/// The native child list is walked on every call, so the cost grows with the number of
		/// children.
		/// </summary>
		internal System.Int32 GetCount()
		{
			System.Int32 Result = 0;
			TTreeNode Node = default(TTreeNode);
			
			Node = getFirstChild();
			if (Node != null)
			{
				do 
				{
					Result++;
					Node = Node.GetNextChild(Node);
				}
				while (Node != null);
			}
			
			return Result;
		}

		internal TCustomTreeView GetTreeView()
		{
			TCustomTreeView Result = null;
			
			Result = Owner.Owner;
			
			return Result;
		}

		/// <summary>
		/// Moves the node by creating a new native item under HItem, moving each child the same
		/// way, then deleting the old item. The TTreeNode object stays the same and takes over the
		/// new handle.
		/// </summary>
		internal void InternalMove(TTreeNode ParentNode, TTreeNode Node, IntPtr HItem, TAddMode AddMode)
		{
			System.Int32 I = 0;
			IntPtr InsertAfter = default(IntPtr);
			System.Boolean CheckChildren = false;
			System.Boolean CheckSelected = false;
			tagTVITEM Item = default(tagTVITEM);
			
			Owner.ClearCache();
			// For taInsert the new item goes after Node. Other modes pass a zero InsertAfter and
			// rely on AddMode alone.
			if (AddMode == TAddMode.taInsert && Node != null)
			{
				InsertAfter = Node.ItemId;
			}
			else
			{
				InsertAfter = IntPtr.Zero;
			}
			// Captured before the old item is removed, and restored on the new item at the end.
			CheckChildren = HasChildren;
			CheckSelected = Selected;
			// If this node is the parent's only child, the parent is collapsed and loses its
			// children indicator because it is about to become empty.
			if (Parent != null && Parent.CompareCount(1))
			{
				Parent.Expanded = false;
				Parent.HasChildren = false;
			}
			// Zeroes the lParam of the old native item before a second item is created for the
			// same node.
			Item.mask = Elrevia.Vcl.Units.CommCtrl.TVIF_PARAM;
			Item.hItem = ItemId;
			Item.lParam = 0;
			Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
			HItem = Owner.AddItem(HItem, InsertAfter, Owner.CreateItem(this), AddMode);
			Owner.FNodeHashTable.Add(HItem, this);
			if (HItem == IntPtr.Zero)
			{
				throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.ComStrs), "Elrevia.Vcl.ComStrs:sInsertError"));
			}
			// Children move from last to first, each added first under the new item, so they end
			// up in their original order. this[I] still resolves because the old item and its
			// children exist until the delete below.
			for (I = Count - 1; I >= 0; (I)--)
			{
				this[I].InternalMove(this, null, HItem, TAddMode.taAddFirst);
			}
			Elrevia.Vcl.Units.CommCtrl.TreeView_DeleteItem(Handle, ItemId);
			FItemId = HItem;
			// Runs the node's own values back through the setters, now against the new item
			// handle.
			this.Assign(this);
			HasChildren = CheckChildren;
			Selected = CheckSelected;
		}

		/// <summary>
		/// Compares the text with CompareStr and the data with Object.Equals. Image indices and
		/// state flags are not compared.
		/// </summary>
		internal System.Boolean IsEqual(TTreeNode Node)
		{
			System.Boolean Result = false;
			
			if (Elrevia.Vcl.Units.SysUtils.CompareStr(Text, Node.Text) != 0 || !System.Object.Equals(Data, Node.Data))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			
			return Result;
		}

		/// <summary>
		/// True only when the control returns a rectangle for the item, which it does only for an
		/// item that is currently visible. Always false while the node is being deleted.
		/// </summary>
		internal System.Boolean IsNodeVisible()
		{
			System.Boolean Result = false;
			TRect R = default(TRect);
			
			if (Deleting || Elrevia.Vcl.Units.CommCtrl.TreeView_GetItemRect(Handle, ItemId, ref R, Elrevia.Delphi.LongBool.MaxValue) == 0)
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			
			return Result;
		}

		/// <summary>
		/// Reads one node record and then, recursively, its children. The record is an Int32 Size
		/// followed by Size bytes holding a TNodeInfo, with the text in the last TextLen bytes
		/// decoded by StringOf. Info.Count child records follow, each added under this node with
		/// empty text and filled from its own record.
		/// </summary>
		internal void ReadData(TStream Stream, TNodeInfo Info)
		{
			System.Int32 Size = 0;
			System.Int32 BufferSize = 0;
			System.Byte[] InfoBuffer = default(System.Byte[]);
			System.Int32 StrLength = default(System.Int32);
			System.Int32 StrLength_ = default(System.Int32);
			System.Byte[] StrBuffer = default(System.Byte[]);
			System.Int32 _I1 = 0;
			TTreeNode ITN = default(TTreeNode);
			System.Int32 Count = 0;

			Owner.ClearCache();
			Stream.ReadBuffer(ref Size, Marshal.SizeOf(Size));
			BufferSize = Size;
			if (BufferSize < 0)
			{
				BufferSize = 0;
			}
			InfoBuffer = new System.Byte[BufferSize];
			Stream.ReadBuffer(InfoBuffer, Size);
			Info = (TNodeInfo) Elrevia.Vcl.Units.WinUtils.BytesToStructure(InfoBuffer, typeof(TNodeInfo));
			StrLength = Info.TextLen;
			StrLength_ = StrLength;
			if (StrLength < 0)
			{
				StrLength_ = 0;
			}
			StrBuffer = new System.Byte[StrLength_];
			System.Array.Copy(InfoBuffer, Size - Info.TextLen, StrBuffer, 0, Info.TextLen);
			Text = Elrevia.Delphi.Units.System.StringOf(StrBuffer);
			ImageIndex = Info.ImageIndex;
			SelectedIndex = Info.SelectedIndex;
			StateIndex = Info.StateIndex;
			OverlayIndex = Info.OverlayIndex;
			Data = Info.Data;
			Count = Info.Count;
			// HasChildren comes from the stored count, so any non-zero count turns the indicator
			// on.
			HasChildren = Count != 0;
			for (_I1 = 0; _I1 < Count; _I1++)
			{
				ITN = Owner.AddChild(this, "");
				ITN.ReadData(Stream, Info);
				Owner.Owner.Added(ITN);
			}
		}

		/// <summary>
		/// Uses the same record layout as ReadData, but TextLen counts two-byte characters. The
		/// tail copied is therefore TextLen shifted left by one bytes, decoded with WideStringOf.
		/// </summary>
		internal void ReadNodeData(TStream Stream, TNodeInfo Info)
		{
			System.Int32 Size = 0;
			System.Int32 BufferSize = 0;
			System.Byte[] InfoBuffer = default(System.Byte[]);
			System.UInt32 StrLength = 0u;
			System.UInt32 StrLength_ = 0u;
			System.Byte[] StrBuffer = default(System.Byte[]);
			System.Int32 _I2 = 0;
			TTreeNode ITN = default(TTreeNode);
			System.Int32 Count = 0;
			
			Owner.ClearCache();
			Stream.ReadBuffer(ref Size, Marshal.SizeOf(Size));
			BufferSize = Size;
			if (BufferSize < 0)
			{
				BufferSize = 0;
			}
			InfoBuffer = new System.Byte[BufferSize];
			Stream.ReadBuffer(InfoBuffer, Size);
			Info = (TNodeInfo) Elrevia.Vcl.Units.WinUtils.BytesToStructure(InfoBuffer, typeof(TNodeInfo));
			// Example: TextLen 5 gives a 10-byte text tail, copied from InfoBuffer starting at
			// Size - 10.
			StrLength = ((System.UInt32) Info.TextLen << 1);
			StrLength_ = StrLength;
			if ((System.Int32) StrLength < 0)
			{
				StrLength_ = 0u;
			}
			StrBuffer = new System.Byte[StrLength_];
			System.Array.Copy(InfoBuffer, Size - StrBuffer.Length, StrBuffer, 0, StrBuffer.Length);
			Text = Elrevia.Delphi.Units.System.WideStringOf(StrBuffer);
			ImageIndex = Info.ImageIndex;
			SelectedIndex = Info.SelectedIndex;
			StateIndex = Info.StateIndex;
			OverlayIndex = Info.OverlayIndex;
			Data = Info.Data;
			Count = Info.Count;
			// WriteNodeData stores -1 for a node that has the indicator but no child nodes. That
			// value sets HasChildren, and the loop below then runs zero times.
			HasChildren = Count != 0;
			for (_I2 = 0; _I2 < Count; _I2++)
			{
				// Each child is created with empty text under this node, filled from the stream,
				// then reported to the tree view through Added.
				ITN = Owner.AddChild(this, "");
				ITN.ReadNodeData(Stream, Info);
				Owner.Owner.Added(ITN);
			}
		}

		/// <summary>
		/// Sets the native cChildren indicator to 1 or 0, which decides whether the control shows
		/// the item as expandable regardless of actual child items.
		/// </summary>
		internal void SetChildren(System.Boolean Value)
		{
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting)
			{
				Item.mask = Elrevia.Vcl.Units.CommCtrl.TVIF_CHILDREN;
				Item.hItem = ItemId;
				Item.cChildren = (sbyte)(Value ? 1 : 0);
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
			}
		}

		internal void SetCut(System.Boolean Value)
		{
			if (Value != Cut)
			{
				SetState(TNodeState.nsCut, Value);
			}
		}

		/// <summary>
		/// Data equal under Object.Equals changes nothing. A new value re-sorts the node among its
		/// siblings, or among the root nodes, only when the sort type uses data, an OnCompare
		/// handler is assigned and FInTree is set.
		/// </summary>
		internal void SetData(Object Value)
		{
			TSortType SortType = default(TSortType);
			
			if (!Deleting && !System.Object.Equals(Value, Data))
			{
				FData = Value;
				SortType = TreeView.SortType;
				if (SortType == TSortType.stData || SortType == TSortType.stBoth)
				{
					if (TreeView.get_OnCompare() != null && !Deleting && FInTree)
					{
						if (Parent != null)
						{
							Parent.AlphaSort(false);
						}
						else
						{
							TreeView.AlphaSort(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Setting true makes this node the control's drop-highlight item. Setting false clears the
		/// highlight only if this node currently holds it, so another node's highlight is left
		/// alone.
		/// </summary>
		internal void SetDropTarget(System.Boolean Value)
		{
			if (Handle != 0 && ItemId != IntPtr.Zero)
			{
				if (Value == true)
				{
					Elrevia.Vcl.Units.CommCtrl.TreeView_SelectDropTarget(Handle, ItemId);
				}
				else
				{
					if (DropTarget)
					{
						Elrevia.Vcl.Units.CommCtrl.TreeView_SelectDropTarget(Handle, IntPtr.Zero);
					}
				}
			}
		}

		/// <summary>
		/// Copies Value's properties onto the existing child at Index instead of replacing that
		/// child object.
		/// </summary>
		internal void SetItem(System.Int32 Index, TTreeNode Value)
		{
			this[Index].Assign(Value);
		}

		/// <summary>
		/// Goes through Expand or Collapse without recursion, so the CanExpand and CanCollapse
		/// hooks can still refuse the change.
		/// </summary>
		internal void SetExpanded(System.Boolean Value)
		{
			if (Value != Expanded)
			{
				if (Value == true)
				{
					Expand(false);
				}
				else
				{
					Collapse(false);
				}
			}
		}

		internal void SetFocused(System.Boolean Value)
		{
			if (Value != Focused)
			{
				SetState(TNodeState.nsFocused, Value);
			}
		}

		/// <summary>
		/// When the tree view has an OnGetImageIndex handler, the control is given I_IMAGECALLBACK
		/// and asks for the image when drawing. FImageIndex is stored in either case.
		/// </summary>
		internal void SetImageIndex([TImageIndex] System.Int32 Value)
		{
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting && Value != ImageIndex)
			{
				FImageIndex = Value;
				Item.mask = (System.UInt32) (Elrevia.Vcl.Units.CommCtrl.TVIF_IMAGE | Elrevia.Vcl.Units.CommCtrl.TVIF_HANDLE);
				Item.hItem = ItemId;
				if (Owner.Owner.get_OnGetImageIndex() != null)
				{
					Item.iImage = Elrevia.Vcl.Units.CommCtrl.I_IMAGECALLBACK;
				}
				else
				{
					Item.iImage = FImageIndex;
				}
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
			}
		}

		/// <summary>
		/// Native overlay numbers are one-based with 0 meaning none, so the stored index is shifted
		/// by one: -1 gives 0 (no overlay) and 0 gives overlay 1.
		/// </summary>
		internal void SetOverlayIndex(System.Int32 Value)
		{
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting && Value != OverlayIndex)
			{
				FOverlayIndex = Value;
				Item.mask = (System.UInt32) (Elrevia.Vcl.Units.CommCtrl.TVIF_STATE | Elrevia.Vcl.Units.CommCtrl.TVIF_HANDLE);
				Item.stateMask = Elrevia.Vcl.Units.CommCtrl.TVIS_OVERLAYMASK;
				Item.hItem = ItemId;
				Item.state = ((System.UInt32) Elrevia.Vcl.Units.CommCtrl.IndexToOverlayMask(FOverlayIndex + 1));
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
			}
		}

		/// <summary>
		/// Follows the same callback rule as SetImageIndex, driven by the OnGetSelectedIndex
		/// handler.
		/// </summary>
		internal void SetSelectedIndex(System.Int32 Value)
		{
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting && Value != SelectedIndex)
			{
				FSelectedIndex = Value;
				Item.mask = (System.UInt32) (Elrevia.Vcl.Units.CommCtrl.TVIF_SELECTEDIMAGE | Elrevia.Vcl.Units.CommCtrl.TVIF_HANDLE);
				Item.hItem = ItemId;
				if (Owner.Owner.get_OnGetSelectedIndex() != null)
				{
					Item.iSelectedImage = Elrevia.Vcl.Units.CommCtrl.I_IMAGECALLBACK;
				}
				else
				{
					Item.iSelectedImage = FSelectedIndex;
				}
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
			}
		}

		/// <summary>
		/// Does nothing without a window handle or a native item. Setting false deselects only when
		/// this node is the selected one. Setting true on a node that is already selected, in a
		/// multi-select tree holding more than one selection, passes the node to TreeView.Select
		/// with a zero second argument.
		/// </summary>
		internal void SetSelected(System.Boolean Value)
		{
			if (!Deleting && Handle != 0 && ItemId != IntPtr.Zero)
			{
				if (Value != Selected)
				{
					if (Value == true)
					{
						Elrevia.Vcl.Units.CommCtrl.TreeView_SelectItem(Handle, ItemId);
					}
					else
					{
						if (Selected)
						{
							Elrevia.Vcl.Units.CommCtrl.TreeView_SelectItem(Handle, IntPtr.Zero);
						}
					}
				}
				else
				{
					if (Value && TreeView.MultiSelect && TreeView.FSelections.Count > 1)
					{
						TreeView.Select(this, 0);
					}
				}
			}
		}

		/// <summary>
		/// FStateIndex keeps the caller's value, while the native state bits get an adjusted index.
		/// A value of 0 or more is decremented and then has 1 added back, so 3 stays 3. A negative
		/// value only gets the 1 added, so -1 becomes 0, which shows no state image.
		/// </summary>
		internal void SetStateIndex(System.Int32 Value)
		{
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting && Value != StateIndex)
			{
				FStateIndex = Value;
				if (Value >= 0)
				{
					(Value)--;
				}
				Item.mask = (System.UInt32) (Elrevia.Vcl.Units.CommCtrl.TVIF_STATE | Elrevia.Vcl.Units.CommCtrl.TVIF_HANDLE);
				Item.stateMask = Elrevia.Vcl.Units.CommCtrl.TVIS_STATEIMAGEMASK;
				Item.hItem = ItemId;
				Item.state = ((System.UInt32) Elrevia.Vcl.Units.CommCtrl.IndexToStateImageMask(Value + 1));
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
			}
		}

		/// <summary>
		/// Stores the text in FText and gives the control LPSTR_TEXTCALLBACK, so the control
		/// requests the text when it needs it instead of keeping a copy. It then re-sorts the
		/// siblings if the sort type uses text and FInTree is set. Text equal under CompareStr
		/// changes nothing.
		/// </summary>
		internal void SetText([In] System.String S)
		{
			tagTVITEM Item = default(tagTVITEM);
			TSortType SortType = default(TSortType);
			
			if (!Deleting && Elrevia.Vcl.Units.SysUtils.CompareStr(S, Text) != 0)
			{
				FText = S;
				Item.mask = Elrevia.Vcl.Units.CommCtrl.TVIF_TEXT;
				Item.hItem = ItemId;
				Item.pszText = Elrevia.Vcl.Units.CommCtrl.LPSTR_TEXTCALLBACK;
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
				SortType = TreeView.SortType;
				if (SortType == TSortType.stText || SortType == TSortType.stBoth)
				{
					if (FInTree)
					{
						if (Parent != null)
						{
							Parent.AlphaSort(false);
						}
						else
						{
							TreeView.AlphaSort(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the record that ReadNodeData reads: an Int32 Size, the TNodeInfo bytes, then the
		/// two-byte text. Each child's record follows in order.
		/// </summary>
		internal void WriteNodeData(TStream Stream, TNodeInfo Info)
		{
			System.Byte[] InfoBuffer = default(System.Byte[]);
			System.Byte[] StrBuffer = default(System.Byte[]);
			System.Int32 StrLength = 0;
			System.Int32 Size = 0;
			System.Int32 Count = 0;
			System.Int32 _I1 = 0;
			
			StrBuffer = Elrevia.Delphi.Units.System.WideBytesOf(Text);
			StrLength = StrBuffer != null ? (Int32) StrBuffer.Length : 0;
			// 510 bytes is 255 two-byte characters, the most a Byte TextLen can hold after the
			// shift. Example: a 10-byte text stores TextLen 5 and Size = SizeOf(Info) + 10.
			if (StrLength > 510)
			{
				StrLength = 510;
			}
			Size = (Int32) (Marshal.SizeOf(Info) + StrLength);
			Info.TextLen = (Byte) (StrLength >> 1);
			Info.ImageIndex = ImageIndex;
			Info.SelectedIndex = SelectedIndex;
			Info.OverlayIndex = OverlayIndex;
			Info.StateIndex = StateIndex;
			Info.Data = Data;
			Count = this.Count;
			// A node that shows the children indicator but has no child nodes is written with
			// Count -1. The reader then restores the indicator without adding children.
			if (Count == 0 && HasChildren)
			{
				Info.Count = -1;
			}
			else
			{
				Info.Count = Count;
			}
			InfoBuffer = Elrevia.Vcl.Units.WinUtils.StructureToBytes(Info);
			Stream.WriteBuffer(Size, Marshal.SizeOf(Size));
			// Size - StrLength equals SizeOf(Info), so only the structure bytes go out here and
			// the text follows separately.
			Stream.WriteBuffer(InfoBuffer, Size - StrLength);
			Stream.WriteBuffer(StrBuffer, StrLength);
			for (_I1 = 0; _I1 < Count; _I1++)
			{
				this[_I1].WriteNodeData(Stream, Info);
			}
		}

		/// <summary>
		/// Reads the native state word once and tests the single TVIS bit that matches NodeState.
		/// Returns false while deleting or when the read fails.
		/// </summary>
		protected internal System.Boolean GetState(TNodeState NodeState)
		{
			System.Boolean Result = false;
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting)
			{
				Item.mask = Elrevia.Vcl.Units.CommCtrl.TVIF_STATE;
				Item.hItem = ItemId;
				if (Elrevia.Vcl.Units.CommCtrl.TreeView_GetItem(Handle, ref Item) != 0)
				{
					// TNodeState
					switch (NodeState)
					{
						case TNodeState.nsCut:
							Result = (Item.state & Elrevia.Vcl.Units.CommCtrl.TVIS_CUT) != 0;
							break;
						case TNodeState.nsFocused:
							Result = (Item.state & Elrevia.Vcl.Units.CommCtrl.TVIS_FOCUSED) != 0;
							break;
						case TNodeState.nsSelected:
							Result = (Item.state & Elrevia.Vcl.Units.CommCtrl.TVIS_SELECTED) != 0;
							break;
						case TNodeState.nsExpanded:
							Result = (Item.state & Elrevia.Vcl.Units.CommCtrl.TVIS_EXPANDED) != 0;
							break;
						case TNodeState.nsDropHilited:
							Result = (Item.state & Elrevia.Vcl.Units.CommCtrl.TVIS_DROPHILITED) != 0;
							break;
					}
				}
			}
			
			return Result;
		}

		/// <summary>
		/// stateMask limits the native update to one bit, and state is either that bit (to set it)
		/// or 0 (to clear it). The item's other state bits are left untouched.
		/// </summary>
		protected internal void SetState(TNodeState NodeState, System.Boolean Value)
		{
			tagTVITEM Item = default(tagTVITEM);
			
			if (!Deleting)
			{
				Item.mask = Elrevia.Vcl.Units.CommCtrl.TVIF_STATE;
				Item.hItem = ItemId;
				// TNodeState
				switch (NodeState)
				{
					case TNodeState.nsCut:
						Item.stateMask = Elrevia.Vcl.Units.CommCtrl.TVIS_CUT;
						break;
					case TNodeState.nsFocused:
						Item.stateMask = Elrevia.Vcl.Units.CommCtrl.TVIS_FOCUSED;
						break;
					case TNodeState.nsSelected:
						Item.stateMask = Elrevia.Vcl.Units.CommCtrl.TVIS_SELECTED;
						break;
					case TNodeState.nsExpanded:
						Item.stateMask = Elrevia.Vcl.Units.CommCtrl.TVIS_EXPANDED;
						break;
					case TNodeState.nsDropHilited:
						Item.stateMask = Elrevia.Vcl.Units.CommCtrl.TVIS_DROPHILITED;
						break;
				}
				if (Value)
				{
					Item.state = (System.UInt32) Item.stateMask;
				}
				else
				{
					Item.state = 0;
				}
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetItem(Handle, Item);
			}
		}

		/// <summary>
		/// Changes only the native selected bit, without the TreeView_SelectItem call or the
		/// multi-select handling done by SetSelected.
		/// </summary>
		protected internal void SetSelectedBit(System.Boolean Value)
		{
			SetState(TNodeState.nsSelected, Value);
		}

		/// <summary>
		/// Registers the persistence helpers. Image and selected indices stay 0, while overlay and
		/// state start at -1, meaning none.
		/// </summary>
		public TTreeNode(TTreeNodes AOwner) : base()
		{
			TPersistentHelper.Create(this);
			FOverlayIndex = -1;
			FStateIndex = -1;
			FOwner = AOwner;
		}

		/// <summary>
		/// Tears the node down once. It marks the node as deleting and drops it from the tree
		/// view's selections and last drop target. It clears the parent's children indicator when
		/// this node is the parent's only child, tells the tree view through Delete, and finally
		/// removes the native item.
		/// </summary>
		public virtual void Dispose()
		{
			TTreeNode Parent = default(TTreeNode);
			
			if (!Disposed_)
			{
				Owner.ClearCache();
				// Set before any other step so that setters and queries triggered by the steps
				// below return early.
				FDeleting = true;
				if (Owner.Owner != null)
				{
					Owner.Owner.FSelections.Remove(this);
				}
				if (System.Object.Equals(Owner.Owner.FLastDropTarget, this))
				{
					Owner.Owner.FLastDropTarget = null;
				}
				Parent = this.Parent;
				if (Parent != null)
				{
					if (!Parent.Deleting)
					{
						System.Int32 LCount = 0;
						// LCount is 1 when the parent still lists this node, so CompareCount tests
						// for "only this child"; otherwise it tests for no children.
						if (Parent.IndexOf(this) != -1)
						{
							LCount = 1;
						}
						else
						{
							LCount = 0;
						}
						if (Parent.CompareCount(LCount))
						{
							Expanded = false;
							Parent.HasChildren = false;
						}
					}
				}
				if (Owner.Owner != null)
				{
					Owner.Owner.Delete(this);
				}
				if (ItemId != IntPtr.Zero)
				{
					Elrevia.Vcl.Units.CommCtrl.TreeView_DeleteItem(Handle, ItemId);
				}
				this.Data = null;
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// A null sort procedure makes CustomSort fall back to the tree view's DefaultTreeViewSort.
		/// </summary>
		public System.Boolean AlphaSort([DefaultParameterValue(false)] System.Boolean ARecurse)
		{
			System.Boolean Result = false;

			Result = CustomSort(null, null, ARecurse);

			return Result;
		}

		/// <summary>
		/// From another node, copies the text, data, image indices, and the focused, drop-target,
		/// cut and children-indicator states through the setters, so the native item is updated as
		/// well. Selected and Expanded are not copied. Any other source goes to
		/// TPersistentHelper.Assign.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			TTreeNode Src = default(TTreeNode);
			
			Owner.ClearCache();
			if (!Deleting && Source is TTreeNode)
			{
				Src = Source as TTreeNode;
				this.Text = Src.Text;
				this.Data = Src.Data;
				this.ImageIndex = Src.ImageIndex;
				this.SelectedIndex = Src.SelectedIndex;
				this.StateIndex = Src.StateIndex;
				this.OverlayIndex = Src.OverlayIndex;
				this.Focused = Src.Focused;
				this.DropTarget = Src.DropTarget;
				this.Cut = Src.Cut;
				this.HasChildren = Src.HasChildren;
			}
			else
			{
				TPersistentHelper.Assign(this, Source);
			}
		}

		public void Collapse(System.Boolean Recurse)
		{
			ExpandItem(false, Recurse);
		}

		/// <summary>
		/// Sorts this node's direct children in the native control. SortProc (or
		/// DefaultTreeViewSort) and Data are wrapped in a TSortRec, held by a GCHandle and passed
		/// through lParam to the tree view's CustomTreeViewSort callback. The handle is freed in
		/// finally, so it is released even if sorting throws. With ARecurse, the same sort is then
		/// applied to each child that has the children indicator.
		/// </summary>
		public System.Boolean CustomSort(TTVCompareProc SortProc, [Variant] Object Data, [DefaultParameterValue(false)] System.Boolean ARecurse)
		{
			System.Boolean Result = false;
			tagTVSORTCB SortCB = default(tagTVSORTCB);
			TTreeNode Node = default(TTreeNode);
			
			if (!Deleting)
			{
				Owner.ClearCache();
				{
					TSortRec Context = new TSortRec();
					if (SortProc == null)
					{
						Context.SortProc = new TTVCompareProc(Owner.Owner.DefaultTreeViewSort);
					}
					else
					{
						Context.SortProc = SortProc;
					}
					SortCB.lpfnCompare = new PFNTVCOMPARE(Owner.Owner.CustomTreeViewSort);
					Context.Data = Data;
					SortCB.hParent = ItemId;
					SortCB.lParam = (Int32)(IntPtr) GCHandle.Alloc(Context);
					try
					{
						Result = Elrevia.Vcl.Units.CommCtrl.TreeView_SortChildrenCB(Handle, SortCB, 0) != 0;
					}
					finally
					{
						GCHandle ContextHandle = (GCHandle) (IntPtr) (SortCB.lParam);
						ContextHandle.Free();
					}
					if (ARecurse)
					{
						Node = getFirstChild();
						if (Node != null)
						{
							do 
							{
								if (Node.HasChildren)
								{
									Node.CustomSort(SortProc, Data, true);
								}
								Node = Node.getNextSibling();
							}
							while (Node != null);
						}
					}
				}
			}
			
			return Result;
		}

		/// <summary>
		/// Frees the node through Free unless it is already being torn down.
		/// </summary>
		public void Delete()
		{
			if (!Deleting)
			{
				this.Free();
			}
		}

		/// <summary>
		/// Collapses with TVE_COLLAPSERESET, which makes the control remove the child items. The
		/// children indicator is cleared afterwards.
		/// </summary>
		public void DeleteChildren()
		{
			Owner.ClearCache();
			if (!Deleting)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_Expand(TreeView.Handle, ItemId, Elrevia.Vcl.Units.CommCtrl.TVE_COLLAPSE | Elrevia.Vcl.Units.CommCtrl.TVE_COLLAPSERESET);
			}
			HasChildren = false;
		}

		/// <summary>
		/// TextOnly selects the rectangle of the label alone instead of the whole line. An empty
		/// rectangle is returned while deleting.
		/// </summary>
		public TRect DisplayRect(System.Boolean TextOnly)
		{
			TRect Result = default(TRect);
			
			if (!Deleting)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_GetItemRect(Handle, ItemId, ref Result, TextOnly ? Elrevia.Delphi.LongBool.MaxValue : Elrevia.Delphi.LongBool.MinValue);
			}
			
			return Result;
		}

		/// <summary>
		/// Starts in-place label editing. Returns false when there is no window or native item, or
		/// when the control did not start an edit.
		/// </summary>
		public System.Boolean EditText()
		{
			System.Boolean Result = false;
			
			if (Handle == 0 || ItemId == IntPtr.Zero || Elrevia.Vcl.Units.CommCtrl.TreeView_EditLabel(Handle, ItemId) == 0)
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			
			return Result;
		}

		/// <summary>
		/// Cancel true discards the edited label; false keeps it.
		/// </summary>
		public void EndEdit(System.Boolean Cancel)
		{
			if (!Deleting)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_EndEditLabelNow(Handle, Cancel ? Elrevia.Delphi.LongBool.MaxValue : Elrevia.Delphi.LongBool.MinValue);
			}
		}

		public void Expand(System.Boolean Recurse)
		{
			ExpandItem(true, Recurse);
		}

		public TTreeNode getFirstChild()
		{
			TTreeNode Result = null;
			TTreeNodes LOwner = default(TTreeNodes);
			
			if (Handle != 0 && ItemId != IntPtr.Zero)
			{
				LOwner = FOwner;
				Result = LOwner.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetChild(LOwner.Handle, ItemId));
			}
			
			return Result;
		}

		/// <summary>
		/// The tree view's window handle. A value of 0 is treated throughout the class as "no
		/// window".
		/// </summary>
		[return: HWND]
		public uint GetHandle()
		{
			uint Result = 0;
			
			Result = TreeView.Handle;
			
			return Result;
		}

		/// <summary>
		/// Walks the siblings from the first child to the last. Returns null when there are no
		/// children.
		/// </summary>
		public TTreeNode GetLastChild()
		{
			TTreeNode Result = null;
			TTreeNode Node = default(TTreeNode);
			
			Result = getFirstChild();
			if (Result != null)
			{
				Node = Result;
				do 
				{
					Result = Node;
					Node = Result.getNextSibling();
				}
				while (Node != null);
			}
			
			return Result;
		}

		/// <summary>
		/// Next node in depth-first order: the first child if there is one, else the next sibling.
		/// Failing both, it climbs through the parents until one of them has a next sibling, and
		/// GetNode maps the handle found to the result.
		/// </summary>
		public TTreeNode GetNext()
		{
			TTreeNode Result = null;
			IntPtr Node = default(IntPtr);
			IntPtr NextPtr = default(IntPtr);
			
			if (Handle != 0 && ItemId != IntPtr.Zero)
			{
				NextPtr = Elrevia.Vcl.Units.CommCtrl.TreeView_GetChild(Handle, ItemId);
				if (NextPtr == IntPtr.Zero)
				{
					NextPtr = Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextSibling(Handle, ItemId);
				}
				Node = ItemId;
				while (NextPtr == IntPtr.Zero && Node != IntPtr.Zero)
				{
					Node = Elrevia.Vcl.Units.CommCtrl.TreeView_GetParent(Handle, Node);
					NextPtr = Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextSibling(Handle, Node);
				}
				Result = Owner.GetNode(NextPtr);
			}
			
			return Result;
		}

		/// <summary>
		/// Returns Value's next sibling. Value is not checked against this node's children, and a
		/// null Value gives null.
		/// </summary>
		public TTreeNode GetNextChild(TTreeNode Value)
		{
			TTreeNode Result = null;
			
			if (Value != null)
			{
				Result = Value.getNextSibling();
			}
			else
			{
				Result = null;
			}
			
			return Result;
		}

		public TTreeNode getNextSibling()
		{
			TTreeNode Result = null;
			TTreeNodes LOwner = default(TTreeNodes);
			
			if (Handle != 0 && ItemId != IntPtr.Zero)
			{
				LOwner = FOwner;
				Result = LOwner.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextSibling(LOwner.Handle, ItemId));
			}
			
			return Result;
		}

		/// <summary>
		/// Returns null unless this node is itself visible; otherwise it asks the control for the
		/// next item shown on screen.
		/// </summary>
		public TTreeNode GetNextVisible()
		{
			TTreeNode Result = null;
			TTreeNodes LOwner = default(TTreeNodes);
			
			if (Handle != 0 && ItemId != IntPtr.Zero && IsVisible)
			{
				LOwner = FOwner;
				Result = LOwner.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetNextVisible(LOwner.Handle, ItemId));
			}
			
			return Result;
		}

		/// <summary>
		/// Previous node in depth-first order: the deepest last descendant of the previous sibling,
		/// or the parent when there is no previous sibling.
		/// </summary>
		public TTreeNode GetPrev()
		{
			TTreeNode Result = null;
			TTreeNode Node = default(TTreeNode);
			
			Result = getPrevSibling();
			if (Result != null)
			{
				Node = Result;
				do 
				{
					Result = Node;
					Node = Result.GetLastChild();
				}
				while (Node != null);
			}
			else
			{
				Result = Parent;
			}
			
			return Result;
		}

		public TTreeNode GetPrevChild(TTreeNode Value)
		{
			TTreeNode Result = null;
			
			if (Value != null)
			{
				Result = Value.getPrevSibling();
			}
			else
			{
				Result = null;
			}
			
			return Result;
		}

		public TTreeNode getPrevSibling()
		{
			TTreeNode Result = null;
			TTreeNodes LOwner = default(TTreeNodes);
			
			if (Handle != 0 && ItemId != IntPtr.Zero)
			{
				LOwner = FOwner;
				Result = LOwner.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetPrevSibling(LOwner.Handle, ItemId));
			}
			
			return Result;
		}

		public TTreeNode GetPrevVisible()
		{
			TTreeNode Result = null;
			TTreeNodes LOwner = default(TTreeNodes);
			
			if (Handle != 0 && ItemId != IntPtr.Zero && IsVisible)
			{
				LOwner = FOwner;
				Result = LOwner.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetPrevVisible(LOwner.Handle, ItemId));
			}
			
			return Result;
		}

		/// <summary>
		/// True when Value is an ancestor at any level, checked by recursing up through the
		/// parents. A null Value yields true, and a node is not its own ancestor.
		/// </summary>
		public System.Boolean HasAsParent(TTreeNode Value)
		{
			System.Boolean Result = false;
			
			if (Value != null)
			{
				if (Parent == null)
				{
					Result = false;
				}
				else
				{
					if (System.Object.Equals(Parent, Value))
					{
						Result = true;
					}
					else
					{
						Result = Parent.HasAsParent(Value);
					}
				}
			}
			else
			{
				Result = true;
			}
			
			return Result;
		}

		public System.Int32 IndexOf(TTreeNode Value)
		{
			System.Int32 Result = 0;
			TTreeNode I = default(TTreeNode);
			
			I = getFirstChild();
			Result = -1;
			if (I != null)
			{
				do 
				{
					Result++;
					if (System.Object.Equals(I, Value))
					{
						break;
					}
					I = GetNextChild(I);
				}
				while (I != null);
			}
			if (I == null)
			{
				Result = -1;
			}
			
			return Result;
		}

		/// <summary>
		/// Scrolls the parent window so that the treenode is entirely in view
		/// </summary>
		public void MakeVisible()
		{
			if (Handle != 0 && ItemId != IntPtr.Zero)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_EnsureVisible(Handle, ItemId);
			}
		}

		/// <summary>
		/// Moves the node and its subtree relative to Destination. OnChanging and OnChange are
		/// detached for the move and restored in finally. Nothing moves when Destination lies
		/// inside this node's subtree. Sibling modes use Destination's parent as the new parent,
		/// child modes use Destination itself. Afterwards the new parent gets the children
		/// indicator and is expanded.
		/// </summary>
		public virtual void MoveTo(TTreeNode Destination, TNodeAttachMode Mode)
		{
			TAddMode LMode = default(TAddMode);
			TTreeNode P = default(TTreeNode);
			IntPtr I = default(IntPtr);
			TTVChangingEvent OldChanging = default(TTVChangingEvent);
			TTVChangedEvent OldChange = default(TTVChangedEvent);
			
			if (!Deleting)
			{
				OldChanging = TreeView.get_OnChanging();
				OldChange = TreeView.get_OnChange();
				TreeView.set_OnChanging(null);
				TreeView.set_OnChange(null);
				try
				{
					// not dest is owned
					if (!(Destination?.HasAsParent(this) == true))
					{
						LMode = TAddMode.taAdd;
						if (Destination != null)
						{
							if (Mode != TNodeAttachMode.naAddChild && Mode != TNodeAttachMode.naAddChildFirst)
							{
								P = Destination.Parent;
							}
							else
							{
								P = Destination;
							}
						}
						else
						{
							P = Destination;
						}
						// TNodeAttachMode
						switch (Mode)
						{
							case TNodeAttachMode.naAdd :
							case TNodeAttachMode.naAddChild :
								LMode = TAddMode.taAdd;
								break;
							case TNodeAttachMode.naAddFirst :
							case TNodeAttachMode.naAddChildFirst :
								LMode = TAddMode.taAddFirst;
								break;
							// Places the node before Destination by inserting it after
							// Destination's previous sibling; with no previous sibling it becomes
							// the first child. Example: Destination is the third child of X, so
							// the node lands after the second child.
							case TNodeAttachMode.naInsert :
								Destination = Destination.getPrevSibling();
								if (Destination == null)
								{
									LMode = TAddMode.taAddFirst;
								}
								else
								{
									LMode = TAddMode.taInsert;
								}
								break;
						}
						if (P != null)
						{
							I = P.ItemId;
						}
						else
						{
							I = IntPtr.Zero;
						}
						// Moving a node onto itself skips InternalMove, but the parent update
						// below still runs.
						if (!System.Object.Equals(Destination, this))
						{
							InternalMove(P, Destination, I, LMode);
						}
						P = Parent;
						if (P != null)
						{
							P.HasChildren = true;
							P.Expanded = true;
						}
					}
				}
				finally
				{
					TreeView.set_OnChanging(OldChanging);
					TreeView.set_OnChange(OldChange);
				}
			}
		}

		[Browsable(false)]
		public System.Int32 AbsoluteIndex
		{
			get
			{
				System.Int32 Result = GetAbsoluteIndex();
				
				return Result;
			}
		}

		/// <summary>
		/// True only for the first root-level node, which has no parent and no previous sibling.
		/// Always false while deleting.
		/// </summary>
		public System.Boolean IsFirstNode()
		{
			System.Boolean Result = false;
			
			if (Deleting || Parent != null || getPrevSibling() != null)
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			
			return Result;
		}

		[Browsable(false)]
		public System.Int32 Count
		{
			get
			{
				System.Int32 Result = GetCount();
				
				return Result;
			}
		}

		[Browsable(false)]
		public System.Boolean Cut
		{
			get
			{
				System.Boolean Result = GetCut();
				
				return Result;
			}
			set
			{
				SetCut(value);
			}
		}

		[Browsable(false)]
		public Object Data
		{
			get
			{
				Object Result = FData;
				
				return Result;
			}
			set
			{
				SetData(value);
			}
		}

		[Browsable(false)]
		public System.Boolean Deleting
		{
			get
			{
				System.Boolean Result = FDeleting;
				
				return Result;
			}
		}
		
		[Browsable(false)]
		public System.Boolean Focused
		{
			get
			{
				System.Boolean Result = GetFocused();
				
				return Result;
			}
			set
			{
				SetFocused(value);
			}
		}

		[Browsable(false)]
		public System.Boolean DropTarget
		{
			get
			{
				System.Boolean Result = GetDropTarget();
				
				return Result;
			}
			set
			{
				SetDropTarget(value);
			}
		}

		[Browsable(false)]
		public System.Boolean Selected
		{
			get
			{
				System.Boolean Result = GetSelected();
				
				return Result;
			}
			set
			{
				SetSelected(value);
			}
		}

		[Browsable(false)]
		public System.Boolean Expanded
		{
			get
			{
				System.Boolean Result = GetExpanded();
				
				return Result;
			}
			set
			{
				SetExpanded(value);
			}
		}

		[Browsable(false)]
		[HWND]
		public uint Handle
		{
			[return: HWND]
			get
			{
				uint Result = GetHandle();
				
				return Result;
			}
		}

		/// <summary>
		/// Reflects the native children indicator, which can differ from Count.
		/// </summary>
		[Browsable(false)]
		public System.Boolean HasChildren
		{
			get
			{
				System.Boolean Result = GetChildren();
				
				return Result;
			}
			set
			{
				SetChildren(value);
			}
		}

		[Browsable(false)]
		[TImageIndex]
		public System.Int32 ImageIndex
		{
			[return: TImageIndex]
			get
			{
				System.Int32 Result = FImageIndex;
				
				return Result;
			}
			[param: TImageIndex]
			set
			{
				SetImageIndex(value);
			}
		}

		[Browsable(false)]
		public System.Int32 Index
		{
			get
			{
				System.Int32 Result = GetIndex();
				
				return Result;
			}
		}

		[Browsable(false)]
		public System.Boolean IsVisible
		{
			get
			{
				System.Boolean Result = IsNodeVisible();
				
				return Result;
			}
		}

		[Browsable(false)]
		public TTreeNode this[System.Int32 Index]
		{
			get
			{
				TTreeNode Result = GetItem(Index);
				
				return Result;
			}
			set
			{
				SetItem(Index, value);
			}
		}
		
		[Browsable(false)]
		public IntPtr ItemId
		{
			get
			{
				IntPtr Result = FItemId;
				
				return Result;
			}
		}

		[Browsable(false)]
		public System.Int32 Level
		{
			get
			{
				System.Int32 Result = GetLevel();
				
				return Result;
			}
		}

		[Browsable(false)]
		public System.Int32 OverlayIndex
		{
			get
			{
				System.Int32 Result = FOverlayIndex;
				
				return Result;
			}
			set
			{
				SetOverlayIndex(value);
			}
		}

		[Browsable(false)]
		public TTreeNodes Owner
		{
			get
			{
				TTreeNodes Result = FOwner;
				
				return Result;
			}
		}

		/// <summary>
		/// Queried from the native control on each read, not stored in a field.
		/// </summary>
		[Browsable(false)]
		public TTreeNode Parent
		{
			get
			{
				TTreeNode Result = GetParent();
				
				return Result;
			}
		}

		[Browsable(false)]
		public System.Int32 SelectedIndex
		{
			get
			{
				System.Int32 Result = FSelectedIndex;
				
				return Result;
			}
			set
			{
				SetSelectedIndex(value);
			}
		}

		[Browsable(false)]
		public System.Int32 StateIndex
		{
			get
			{
				System.Int32 Result = FStateIndex;
				
				return Result;
			}
			set
			{
				SetStateIndex(value);
			}
		}

		[Browsable(false)]
		public System.String Text
		{
			get
			{
				System.String Result = FText;
				
				return Result;
			}
			[param: In]
			set
			{
				SetText(value);
			}
		}

		[Browsable(false)]
		public TCustomTreeView TreeView
		{
			get
			{
				TCustomTreeView Result = GetTreeView();
				
				return Result;
			}
		}
		
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		/// <summary>
		/// The explicit interface members forward to the virtual methods so that derived overrides
		/// also take effect through IPersistentObject.
		/// </summary>
		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual String GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference Result = default(ClassReference);

			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		/// <summary>
		/// These class-level helpers take the class reference as Self and forward to TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(TTreeNodeClass Self)
		{
			String Result = default(String);

			Result = TObjectHelper.ClassName(Self);
			return Result;
		}

		[TMethod(4u)]
		public static System.Boolean ClassNameIs(TTreeNodeClass Self, [In] String Name)
		{
			System.Boolean Result = default(System.Boolean);

			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TTreeNodeClass Self)
		{
			ClassReference Result = default(ClassReference);

			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(TTreeNodeClass Self)
		{
			Type Result = default(Type);

			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}

		[TMethod(4u)]
		public static System.Boolean InheritsFrom(TTreeNodeClass Self, ClassReference AClass)
		{
			System.Boolean Result = default(System.Boolean);

			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TTreeNodeClass Self, [In] String AName)
		{
			MemberInfo Result = default(MemberInfo);

			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}

		[TMethod(4u)]
		public static String MethodName(TTreeNodeClass Self, MemberInfo ACode)
		{
			String Result = default(String);

			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}

		public Object FieldAddress([In] System.String AName)
		{
			Object Result = default(Object);

			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the ComCtrls unit's class constructor before any TTreeNode member is used.
		/// </summary>
		static TTreeNode()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		#endregion
	}
}
