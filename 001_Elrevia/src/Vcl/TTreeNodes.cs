using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The nodes of a tree view. They live in the window as its items: each item's lParam is its
	/// own handle, and FNodeHashTable maps the handle to the node. The nodes are streamed as
	/// Items.NodeData (Items.Data, the older format with one-byte text, is only read); its
	/// properties are not streamed.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TTreeNodes : MarshalByRefObject, IDisposable, IPersistentObject
	{
		internal TCustomTreeView FOwner;
		internal int FUpdateCount;
		internal TNodeCache FNodeCache;
		internal Hashtable FNodeHashTable = new Hashtable();

		public TTreeNodes(TCustomTreeView AOwner)
		{
			FOwner = AOwner;
		}

		public void Dispose()
		{
			Clear();
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[Browsable(false)]
		public TCustomTreeView Owner { get { return FOwner; } }

		[Browsable(false)]
		[HWND]
		public uint Handle { [return: HWND] get { return FOwner.Handle; } }

		/// <summary>
		/// All nodes, at every level.
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get { return FOwner.HandleAllocated() ? (int)CommCtrl.TreeView_GetCount(Handle) : 0; }
		}

		/// <summary>
		/// The node at an absolute index, counted in document order over the whole tree.
		/// </summary>
		[Browsable(false)]
		public TTreeNode this[int Index] { get { return GetNodeFromIndex(Index); } }

		public TTreeNode Add(TTreeNode Sibling, [In] string S)
		{
			return InternalAddObject(Sibling != null ? Sibling.Parent : null, S, TAddMode.taAdd);
		}

		public TTreeNode AddChild(TTreeNode Parent, [In] string S)
		{
			return InternalAddObject(Parent, S, TAddMode.taAdd);
		}

		/// <summary>
		/// The node is in the hash table before its text is set, so the window can ask for the text
		/// (and a sorted tree can sort it) at once.
		/// </summary>
		internal TTreeNode InternalAddObject(TTreeNode Parent, [In] string S, TAddMode AddMode)
		{
			TTreeNode Result = FOwner.CreateNode();
			Result.FText = "";
			Result.FItemId = AddItem(Parent != null ? Parent.ItemId : IntPtr.Zero, IntPtr.Zero, CreateItem(Result), AddMode);
			if (Result.FItemId == IntPtr.Zero)
				throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), ComStrs.sInsertError));
			FNodeHashTable.Add(Result.FItemId, Result);
			Result.Text = S;
			return Result;
		}

		/// <summary>
		/// Inserts Item under Parent (the root when zero): first, last or after Target. The text comes
		/// from the node through the window's callback.
		/// </summary>
		internal IntPtr AddItem(IntPtr Parent, IntPtr Target, tagTVITEM Item, TAddMode AddMode)
		{
			tagTVINSERTSTRUCT LInsert = default(tagTVINSERTSTRUCT);
			ClearCache();
			LInsert.hParent = Parent != IntPtr.Zero ? Parent : (IntPtr)CommCtrl.TVI_ROOT;
			switch (AddMode)
			{
				case TAddMode.taAddFirst: LInsert.hInsertAfter = (IntPtr)unchecked((int)0xFFFF0001); break;   // TVI_FIRST
				case TAddMode.taInsert: LInsert.hInsertAfter = Target; break;
				default: LInsert.hInsertAfter = (IntPtr)unchecked((int)0xFFFF0002); break;                     // TVI_LAST
			}
			LInsert.itemex.mask = Item.mask;
			LInsert.itemex.pszText = Item.pszText;
			LInsert.itemex.iImage = Item.iImage;
			LInsert.itemex.iSelectedImage = Item.iSelectedImage;
			IntPtr Result = CommCtrl.TreeView_InsertItem(Handle, LInsert);
			if (Result != IntPtr.Zero)
			{
				Item.mask = CommCtrl.TVIF_PARAM;
				Item.hItem = Result;
				Item.lParam = (int)Result;
				CommCtrl.TreeView_SetItem(Handle, Item);
			}
			return Result;
		}

		internal tagTVITEM CreateItem(TTreeNode Node)
		{
			tagTVITEM Result = default(tagTVITEM);
			Node.FInTree = true;
			Result.mask = CommCtrl.TVIF_TEXT | CommCtrl.TVIF_IMAGE | CommCtrl.TVIF_SELECTEDIMAGE;
			Result.pszText = CommCtrl.LPSTR_TEXTCALLBACK;
			Result.iImage = FOwner.get_OnGetImageIndex() != null ? CommCtrl.I_IMAGECALLBACK : Node.ImageIndex;
			Result.iSelectedImage = FOwner.get_OnGetSelectedIndex() != null ? CommCtrl.I_IMAGECALLBACK : Node.SelectedIndex;
			return Result;
		}

		/// <summary>
		/// Deleting the items makes the window report each one deleted, and the tree view frees its
		/// node then; nodes a destroyed window left behind are dropped.
		/// </summary>
		public void Clear()
		{
			ClearCache();
			if (FOwner.HandleAllocated())
			{
				BeginUpdate();
				try
				{
					CommCtrl.TreeView_DeleteAllItems(Handle);
				}
				finally
				{
					EndUpdate();
				}
			}
			FNodeHashTable.Clear();
		}

		public void Delete(TTreeNode Node)
		{
			Node.Delete();
		}

		public void BeginUpdate()
		{
			if (FUpdateCount == 0)
				SetUpdateState(true);
			FUpdateCount++;
		}

		public void EndUpdate()
		{
			FUpdateCount--;
			if (FUpdateCount == 0)
				SetUpdateState(false);
		}

		internal void SetUpdateState(bool Updating)
		{
			if (FOwner.HandleAllocated())
			{
				Windows.SendMessage(Handle, 0x000B, Updating ? 0 : 1, 0);   // WM_SETREDRAW
				if (!Updating)
					FOwner.Invalidate();
			}
		}

		public void ClearCache()
		{
			FNodeCache.CacheNode = null;
		}

		public TTreeNode GetFirstNode()
		{
			return GetNode(CommCtrl.TreeView_GetRoot(Handle));
		}

		public TTreeNode GetNode(IntPtr ItemId)
		{
			return FNodeHashTable[ItemId] as TTreeNode;
		}

		/// <summary>
		/// The walk starts from the node found last when that one is not past Index.
		/// </summary>
		public TTreeNode GetNodeFromIndex(int Index)
		{
			TTreeNode Result = GetFirstNode();
			int I = 0;
			if (FNodeCache.CacheNode != null && FNodeCache.CacheIndex <= Index)
			{
				Result = FNodeCache.CacheNode;
				I = FNodeCache.CacheIndex;
			}
			for (; Result != null && I < Index; I++)
				Result = Result.GetNext();
			if (Result == null || Index < 0)
				ComCtrls.TreeViewError(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), new object[] { Index }));
			FNodeCache.CacheNode = Result;
			FNodeCache.CacheIndex = Index;
			return Result;
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			if (Source is TTreeNodes)
			{
				TMemoryStream LStream = new TMemoryStream();
				try
				{
					(Source as TTreeNodes).WriteNodeData(LStream);
					LStream.Position = 0;
					ReadNodeData(LStream);
				}
				finally
				{
					LStream.Free();
				}
			}
			else
				TPersistentHelper.Assign(this, Source);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			Filer.DefineBinaryProperty("Data", ReadData, null, false);
			Filer.DefineBinaryProperty("NodeData", ReadNodeData, WriteNodeData, Count > 0);
		}

		/// <summary>
		/// The count of top-level nodes, then each of them with its children depth first.
		/// </summary>
		internal void ReadData(TStream Stream)
		{
			ReadNodes(Stream, false);
		}

		public void ReadNodeData(TStream Stream)
		{
			ReadNodes(Stream, true);
		}

		internal void ReadNodes(TStream Stream, bool Wide)
		{
			TNodeInfo LInfo = default(TNodeInfo);
			int LCount = 0;
			BeginUpdate();
			try
			{
				Clear();
				Stream.ReadBuffer(ref LCount, Marshal.SizeOf(LCount));
				for (int I = 0; I < LCount; I++)
				{
					TTreeNode LNode = AddChild(null, "");
					if (Wide)
						LNode.ReadNodeData(Stream, LInfo);
					else
						LNode.ReadData(Stream, LInfo);
					FOwner.Added(LNode);
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		public void WriteNodeData(TStream Stream)
		{
			TNodeInfo LInfo = default(TNodeInfo);
			int LCount = 0;
			for (TTreeNode LNode = GetFirstNode(); LNode != null; LNode = LNode.getNextSibling())
				LCount++;
			Stream.WriteBuffer(LCount, Marshal.SizeOf(LCount));
			for (TTreeNode LNode = GetFirstNode(); LNode != null; LNode = LNode.getNextSibling())
				LNode.WriteNodeData(Stream, LInfo);
		}

		/// <summary>
		/// The node count, then one expanded flag per node in document order.
		/// </summary>
		public void WriteExpandedState(TStream Stream)
		{
			int LCount = Count;
			Stream.WriteBuffer(LCount, Marshal.SizeOf(LCount));
			for (TTreeNode LNode = GetFirstNode(); LNode != null; LNode = LNode.GetNext())
				Stream.WriteBuffer(LNode.Expanded, 1);
		}

		public void ReadExpandedState(TStream Stream)
		{
			int LCount = 0;
			bool LExpanded = false;
			Stream.ReadBuffer(ref LCount, Marshal.SizeOf(LCount));
			TTreeNode LNode = GetFirstNode();
			for (int I = 0; I < LCount; I++)
			{
				Stream.ReadBuffer(ref LExpanded, 1);
				if (LNode != null)
				{
					LNode.Expanded = LExpanded;
					LNode = LNode.GetNext();
				}
			}
		}

		protected internal virtual MarshalByRefObject GetOwner() { return FOwner; }
		MarshalByRefObject IPersistentObject.GetOwner() { return GetOwner(); }
		void IPersistentObject.DefineProperties(TFiler Filer) { DefineProperties(Filer); }
		void IPersistentObject.AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
		public virtual string GetNamePath() { return TPersistentHelper.GetNamePath(this); }
		public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }

		static TTreeNodes()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
	}
}
