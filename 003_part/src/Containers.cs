// The C++ library container code that Module1.cs calls but does not contain: allocation, element
// construction, vector growth, pair construction, map destruction and map insertion. Layouts are the
// 32-bit ones Module1.cs uses (vector: first, last, end, allocator at 12; tree: head at 4, size at 8).

internal partial class Module1
{
	private static readonly byte[] VectorTooLong = System.Text.Encoding.ASCII.GetBytes("vector<T> too long\0");

	/// <summary>
	/// Storage for count elements of size bytes; none for a count of 0.
	/// </summary>
	private static unsafe void* Allocate(uint count, uint size)
	{
		void* ptr = null;
		if (count != 0 && (uint.MaxValue / size < count || (ptr = @new(count * size)) == null))
		{
			throw new System.OutOfMemoryException();
		}
		return ptr;
	}

	internal static unsafe ATL.CStringT* adq(uint _Count, int @__formal)
	{
		return (ATL.CStringT*)Allocate(_Count, 4u);
	}

	internal static unsafe CResItem** adt(uint _Count, int @__formal)
	{
		return (CResItem**)Allocate(_Count, 4u);
	}

	internal static unsafe FieldInfo* adu(uint _Count, int @__formal)
	{
		return (FieldInfo*)Allocate(_Count, 16u);
	}

	internal static unsafe std.cg._Node* ady(uint _Count, int @__formal)
	{
		// Links (12), the 20-byte pair, color and nil bytes, padded to 36.
		return (std.cg._Node*)Allocate(_Count, 36u);
	}

	internal static unsafe std.ck._Node* aec(uint _Count, int @__formal)
	{
		return (std.ck._Node*)Allocate(_Count, 24u);
	}

	internal static unsafe void aej(std.bv* _Alval, ATL.CStringT* _Pdest, ATL.CStringT* _Src)
	{
		anp(_Pdest, _Src);
	}

	internal static unsafe void afr(std.bw* _Alval, CResItem** _Pdest, CResItem** _Src)
	{
		agl(_Pdest, _Src);
	}

	internal static unsafe void aok(std.bw* _Alval, CResItem** _Pdest, CResItem** _Src)
	{
		agl(_Pdest, _Src);
	}

	internal static unsafe void agl(CResItem** _Ptr, CResItem** _Val)
	{
		*(int*)_Ptr = *(int*)_Val;
	}

	internal static unsafe void afu(std.bx* _Alval, FieldInfo* _Pdest, FieldInfo* _Src)
	{
		agm(_Pdest, _Src);
	}

	internal static unsafe void aol(std.bx* _Alval, FieldInfo* _Pdest, FieldInfo* _Src)
	{
		agm(_Pdest, _Src);
	}

	/// <summary>
	/// Copy-constructs a FieldInfo member by member, as rw assigns one.
	/// </summary>
	internal static unsafe void agm(FieldInfo* _Ptr, FieldInfo* _Val)
	{
		anp((ATL.CStringT*)_Ptr, (ATL.CStringT*)_Val);
		*(byte*)((nint)_Ptr + 4) = *(byte*)((nint)_Val + 4);
		*(int*)((nint)_Ptr + 8) = *(int*)((nint)_Val + 8);
		anp((ATL.CStringT*)((nint)_Ptr + 12), (ATL.CStringT*)((nint)_Val + 12));
	}

	internal static unsafe void qq(FieldInfo* this_)
	{
		anq((ATL.CStringT*)((nint)this_ + 12));
		anq((ATL.CStringT*)this_);
	}

	/// <summary>
	/// Constructs [first, last) into the uninitialized _Dest; on failure the ones built are destroyed.
	/// </summary>
	internal static unsafe ATL.CStringT* ahl(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest, std.bv* _Al, ATL.CStringT* @__formal, std._Nonscalar_ptr_iterator_tag __Uninit)
	{
		ATL.CStringT* next = _Dest;
		try
		{
			for (; _First != _Last; _First = (ATL.CStringT*)((nint)_First + 4), _Dest = (ATL.CStringT*)((nint)_Dest + 4))
			{
				acm(_Al, _Dest, _First);
			}
		}
		catch
		{
			for (; next != _Dest; next = (ATL.CStringT*)((nint)next + 4))
			{
				adp(_Al, next);
			}
			throw;
		}
		return _Dest;
	}

	internal static unsafe FieldInfo* ahp(FieldInfo* _First, FieldInfo* _Last, FieldInfo* _Dest, std.bx* _Al, FieldInfo* @__formal, std._Nonscalar_ptr_iterator_tag __Uninit)
	{
		FieldInfo* next = _Dest;
		try
		{
			for (; _First != _Last; _First = (FieldInfo*)((nint)_First + 16), _Dest = (FieldInfo*)((nint)_Dest + 16))
			{
				adl(_Al, _Dest, _First);
			}
		}
		catch
		{
			for (; next != _Dest; next = (FieldInfo*)((nint)next + 16))
			{
				ahq(_Al, next);
			}
			throw;
		}
		return _Dest;
	}

	internal static unsafe void ym(std.ar* this_)
	{
		fixed (byte* message = VectorTooLong)
		{
			ant((sbyte*)message);
		}
	}

	internal static unsafe void ys(std.au* this_)
	{
		ym((std.ar*)this_);
	}

	internal static unsafe void zd(std.at* this_)
	{
		ym((std.ar*)this_);
	}

	/// <summary>
	/// Moves the elements to new storage of exactly _Count elements and frees the old storage.
	/// </summary>
	internal static unsafe void yf(std.ar* this_, uint _Count)
	{
		std.bv* al = (std.bv*)((nint)this_ + 12);
		ATL.CStringT* ptr = aah(al, _Count);
		try
		{
			adg(this_, (ATL.CStringT*)*(int*)this_, (ATL.CStringT*)*(int*)((nint)this_ + 4), ptr);
		}
		catch
		{
			ye(al, ptr, _Count);
			throw;
		}
		uint size = sl(this_);
		if (*(int*)this_ != 0)
		{
			yk(this_, (ATL.CStringT*)*(int*)this_, (ATL.CStringT*)*(int*)((nint)this_ + 4));
			ye(al, (ATL.CStringT*)*(int*)this_, yg(this_));
		}
		amv((std._Container_base0*)this_);
		*(int*)((nint)this_ + 8) = (int)ptr + (int)(_Count * 4);
		*(int*)((nint)this_ + 4) = (int)ptr + (int)(size * 4);
		*(int*)this_ = (int)ptr;
	}

	internal static unsafe void yn(std.au* this_, uint _Count)
	{
		std.bw* al = (std.bw*)((nint)this_ + 12);
		CResItem** ptr = aak(al, _Count);
		try
		{
			adi(this_, (CResItem**)*(int*)this_, (CResItem**)*(int*)((nint)this_ + 4), ptr);
		}
		catch
		{
			yt(al, ptr, _Count);
			throw;
		}
		uint size = sr(this_);
		if (*(int*)this_ != 0)
		{
			yq(this_, (CResItem**)*(int*)this_, (CResItem**)*(int*)((nint)this_ + 4));
			yt(al, (CResItem**)*(int*)this_, yo(this_));
		}
		amv((std._Container_base0*)this_);
		*(int*)((nint)this_ + 8) = (int)ptr + (int)(_Count * 4);
		*(int*)((nint)this_ + 4) = (int)ptr + (int)(size * 4);
		*(int*)this_ = (int)ptr;
	}

	internal static unsafe void yv(std.at* this_, uint _Count)
	{
		std.bx* al = (std.bx*)((nint)this_ + 12);
		FieldInfo* ptr = aam(al, _Count);
		try
		{
			adm(this_, (FieldInfo*)*(int*)this_, (FieldInfo*)*(int*)((nint)this_ + 4), ptr);
		}
		catch
		{
			ze(al, ptr, _Count);
			throw;
		}
		uint size = yy(this_);
		if (*(int*)this_ != 0)
		{
			zb(this_, (FieldInfo*)*(int*)this_, (FieldInfo*)*(int*)((nint)this_ + 4));
			ze(al, (FieldInfo*)*(int*)this_, yw(this_));
		}
		amv((std._Container_base0*)this_);
		*(int*)((nint)this_ + 8) = (int)ptr + (int)(_Count * 16);
		*(int*)((nint)this_ + 4) = (int)ptr + (int)(size * 16);
		*(int*)this_ = (int)ptr;
	}

	/// <summary>
	/// Move assignment: frees this vector's storage and takes over _Right's, leaving _Right empty.
	/// </summary>
	internal static unsafe void wj(std.at* this_, std.at* _Right)
	{
		if (this_ != _Right)
		{
			wn(this_);
			amu((std._Container_base0*)this_, (std._Container_base0*)_Right);
			MoveWords((int*)this_, (int*)_Right);
		}
	}

	private static unsafe void MoveWords(int* dest, int* src)
	{
		for (int i = 0; i < 3; i++)
		{
			dest[i] = src[i];
			src[i] = 0;
		}
	}

	/// <summary>
	/// Builds pair(key, vector): the key is copied, the vector's storage changes owner.
	/// </summary>
	internal static unsafe std.ca* zu(std.ca* this_, ATL.CStringT* _Val1, std.au* _Val2)
	{
		anp((ATL.CStringT*)this_, _Val1);
		MoveWords((int*)((nint)this_ + 4), (int*)_Val2);
		return this_;
	}

	internal static unsafe std.ca* aoj(std.ca* this_, ATL.CStringT* _Val1, std.au* _Val2)
	{
		return zu(this_, _Val1, _Val2);
	}

	internal static unsafe std.cb* aae(std.cb* this_, ATL.CStringT* _Val1, CResItem** _Val2)
	{
		anp((ATL.CStringT*)this_, _Val1);
		*(int*)((nint)this_ + 4) = *(int*)_Val2;
		return this_;
	}

	internal static unsafe std.ct* aig(std.ct* this_, ATL.CStringT* _Val1, CResItem** _Val2)
	{
		aae((std.cb*)this_, _Val1, _Val2);
		return this_;
	}

	internal static unsafe void vp(std.ca* this_)
	{
		wc((std.au*)((nint)this_ + 4));
		anq((ATL.CStringT*)this_);
	}

	internal static unsafe void afh(std.cr* this_, std.bn* _Val1, bool* _Val2)
	{
		*(int*)this_ = *(int*)_Val1;
		*(bool*)((nint)this_ + 4) = *_Val2;
	}

	internal static unsafe void afi(std.cs* this_, std.br* _Val1, bool* _Val2)
	{
		afh((std.cr*)this_, (std.bn*)_Val1, _Val2);
	}

	internal static unsafe void aht(std.cr* this_, std.bn* _Val1, bool* _Val2)
	{
		afh(this_, _Val1, _Val2);
	}

	internal static unsafe void ahv(std.cs* this_, std.br* _Val1, bool* _Val2)
	{
		afh((std.cr*)this_, (std.bn*)_Val1, _Val2);
	}

	internal static unsafe void ahx(std.cf* _Alval, std.bp* _Pdest, std.bp* _Src)
	{
		aia(_Pdest, _Src);
	}

	internal static unsafe void ahy(std.ci* _Alval, std.bt* _Pdest, std.bz* _Src)
	{
		aic(_Pdest, _Src);
	}

	/// <summary>
	/// A red node linked to the head, holding a value built from _Val; freed again if that fails.
	/// </summary>
	internal static unsafe std.cg._Node* afx(std.ch* this_, std.bp* _Val)
	{
		std.cg._Node* ptr = ahf(this_);
		try
		{
			ahh((std.cf*)((nint)this_ + 13), zp(ptr), _Val);
		}
		catch
		{
			zr((std.cl*)((nint)this_ + 12), ptr, 1u);
			throw;
		}
		return ptr;
	}

	internal static unsafe std.ck._Node* afz(std.cj* this_, std.bz* _Val)
	{
		std.ck._Node* ptr = ahg(this_);
		try
		{
			ahi((std.ci*)((nint)this_ + 13), aaa(ptr), _Val);
		}
		catch
		{
			aab((std.cm*)((nint)this_ + 12), ptr, 1u);
			throw;
		}
		return ptr;
	}

	/// <summary>
	/// Inserts _Newnode where its key orders it (the hint only saves a search). A node whose key
	/// is already present is destroyed, and the result refers to the present one.
	/// </summary>
	internal static unsafe std.bn* aen(std.bm* this_, std.bn* _Param_0, std.ab _Where, std.cg._Node* _Newnode)
	{
		bool inserted;
		std.cg._Node* ptr = InsertUnique(this_, _Newnode, 32, &abk, &abm, out inserted);
		if (!inserted)
		{
			adw((std.cf*)((nint)this_ + 13), adv(zp(_Newnode)));
			zr((std.cl*)((nint)this_ + 12), _Newnode, 1u);
		}
		xl(_Param_0, ptr, (std.ch*)this_);
		return _Param_0;
	}

	internal static unsafe std.br* aep(std.bq* this_, std.br* _Param_0, std.ac _Where, std.ck._Node* _Newnode)
	{
		bool inserted;
		std.ck._Node* ptr = InsertUnique(this_, _Newnode, 20, &abq, &abs, out inserted);
		if (!inserted)
		{
			aea((std.ci*)((nint)this_ + 13), adz(aaa(_Newnode)));
			aab((std.cm*)((nint)this_ + 12), _Newnode, 1u);
		}
		ya(_Param_0, ptr, (std.cj*)this_);
		return _Param_0;
	}

	/// <summary>
	/// Red-black insertion for both map types. Nodes link left, parent and right at 0, 4 and 8, keep
	/// the key at 12 and the color (0 red, 1 black) and nil flag at bytes color and color + 1.
	/// </summary>
	private static unsafe TNode* InsertUnique<TTree, TNode>(TTree* tree, TNode* node, int color, delegate*<TTree*, TNode*, void> lrotate, delegate*<TTree*, TNode*, void> rrotate, out bool inserted) where TTree : unmanaged where TNode : unmanaged
	{
		byte* head = (byte*)*(int*)((nint)tree + 4);
		byte* n = (byte*)node;
		byte* where = head;
		byte* below = null;
		bool addLeft = true;
		// below ends as the greatest node whose key is not above the new one; an equal key there
		// means a duplicate.
		for (byte* p = Link(head, 4); p[color + 1] == 0; p = Link(p, addLeft ? 0 : 8))
		{
			where = p;
			addLeft = sf((ATL.CStringT*)(n + 12), (ATL.CStringT*)(p + 12));
			if (!addLeft)
			{
				below = p;
			}
		}
		inserted = below == null || sf((ATL.CStringT*)(below + 12), (ATL.CStringT*)(n + 12));
		if (!inserted)
		{
			return (TNode*)below;
		}
		*(int*)((nint)tree + 8) += 1;
		*(int*)(n + 4) = (int)where;
		if (where == head)
		{
			*(int*)(head + 4) = (int)n;
			*(int*)head = (int)n;
			*(int*)(head + 8) = (int)n;
		}
		else
		{
			int side = addLeft ? 0 : 8;
			*(int*)(where + side) = (int)n;
			if (Link(head, side) == where)
			{
				*(int*)(head + side) = (int)n;
			}
		}
		for (byte* p = n; Link(p, 4)[color] == 0;)
		{
			byte* parent = Link(p, 4);
			byte* grand = Link(parent, 4);
			bool left = parent == Link(grand, 0);
			byte* uncle = Link(grand, left ? 8 : 0);
			if (uncle[color] == 0)
			{
				parent[color] = 1;
				uncle[color] = 1;
				grand[color] = 0;
				p = grand;
				continue;
			}
			if (p == Link(parent, left ? 8 : 0))
			{
				p = parent;
				(left ? lrotate : rrotate)(tree, (TNode*)p);
			}
			Link(p, 4)[color] = 1;
			grand = Link(Link(p, 4), 4);
			grand[color] = 0;
			(left ? rrotate : lrotate)(tree, (TNode*)grand);
		}
		Link(head, 4)[color] = 1;
		return node;
	}

	private static unsafe byte* Link(byte* node, int offset)
	{
		return (byte*)*(int*)(node + offset);
	}

	internal static unsafe void us(std.bm* this_)
	{
		aao(this_);
		xe((std.ch*)this_);
	}

	internal static unsafe void vd(std.bq* this_)
	{
		aau(this_);
		xu((std.cj*)this_);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void qj(NetODBCAccess.CScheme* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ra(NetODBCAccess.CNetODBCAccess* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CProp* acd(ATL.CStringT* val);
}
