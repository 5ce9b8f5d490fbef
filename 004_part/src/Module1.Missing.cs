// The members of Module1 that the decompiled file calls but does not hold: the host's native helpers
// (declared as in part 002) and the few managed ones.

using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Each extern here has no managed body. MethodImplOptions.Unmanaged marks it as native code,
    /// PreserveSig keeps the signature exactly as declared, and SuppressUnmanagedCodeSecurity skips
    /// the runtime's security stack walk on each call. The same attribute pair is repeated on every
    /// declaration below.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.v* adm(std.v* p0, std.v* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void adq(std.IntVector* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int* aem(int* p0, int* p1, int* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int* aeu(int* p0, int* p1, int* p2, std.aq* p3);
    /// <summary>
    /// ByteVectorResize calls this with the new capacity and 0, then copies and fills up to that
    /// many bytes in the result. It relies on the returned block being at least that large.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe byte* aep(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int* aeq(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* agu(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* ajz(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem** akc(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControl** ake(uint p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void adx();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void aea();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ags();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ajm();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ajo();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ajr();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aeb(std.v* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void aft(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem** ahn(std.ResItemVector* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem** axl(std.ResItemVector* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void alp(CControl* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* alb();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MSGMAP* adf();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MSGMAP* alg();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MSGMAP* amh();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControl* agy(int p0, object p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* aia(int* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* aib(ATL.CStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControl* aij(CDFM2Control* p0, CResItem* p1, bool p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControl* arr(CRes2Control* p0, CResItem* p1, bool p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aqe(std.eq._Node* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void are();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void arf(CResItem* p0, ATL.CStringT* p1);

    internal static bool showGrid;

    /// <summary>
    /// Emits an IL opcode in its encoded byte order, high byte first for two-byte opcodes. Ceq has
    /// Value 0xFE01, stored as the short -511. Then -511 &gt;&gt; 8 is -2, giving the byte 0xFE,
    /// and (byte)-511 gives 0x01, so the output is FE 01. A one-byte opcode such as Ret writes only
    /// 0x2A.
    /// </summary>
    internal static void WriteOpCode(System.IO.BinaryWriter writer, System.Reflection.Emit.OpCode code)
    {
        if (code.Size != 1)
        {
            writer.Write((byte)(code.Value >> 8));
        }

        writer.Write((byte)code.Value);
    }

    // vector<unsigned char>::resize(_Newsize, _Val): grows by half the capacity at least, fills the new tail.
    internal static unsafe void ByteVectorResize(std.ByteVector* vector, uint _Newsize, byte _Val)
    {
        // The vector is read by raw offsets: its first, last and end pointers sit as 32-bit values
        // at offsets 4, 8 and 12. A zero first pointer means there is no buffer, so size and
        // capacity are taken as 0 instead of being subtracted from it.
        int first = *(int*)((nint)vector + 4);
        uint size = first == 0 ? 0u : (uint)(*(int*)((nint)vector + 8) - first);
        uint capacity = first == 0 ? 0u : (uint)(*(int*)((nint)vector + 12) - first);
        // Only a request beyond the current capacity reallocates. Shrinking, or growing within
        // capacity, keeps the buffer and only moves the last pointer.
        if (capacity < _Newsize)
        {
            // Grows by half the capacity again unless that still falls short. Capacity 10 to size
            // 12 gives 15. Capacity 10 to size 20 gives 20, since 15 < 20. An empty vector gets
            // exactly _Newsize.
            uint grown = capacity + capacity / 2u < _Newsize ? _Newsize : capacity + capacity / 2u;
            byte* buffer = aep(grown, 0);
            if (size != 0u)
            {
                // The old bytes are copied before the old buffer is freed below. The destination
                // bound is the new capacity, which here always exceeds size.
                System.Buffer.MemoryCopy((void*)first, buffer, grown, size);
            }

            if (first != 0)
            {
                delete((void*)first);
            }

            // Only the first and end pointers change here. The last pointer is written after the
            // fill loop, once the new tail holds _Val.
            first = (int)buffer;
            *(int*)((nint)vector + 4) = first;
            *(int*)((nint)vector + 12) = first + (int)grown;
        }

        // Fills only the added tail with _Val. When _Newsize is not above the old size, the loop
        // does not run and the existing bytes are left unchanged.
        for (uint i = size; i < _Newsize; i++)
        {
            *(byte*)(first + (int)i) = _Val;
        }

        *(int*)((nint)vector + 8) = first + (int)_Newsize;
    }
}
