// The native types of this part's host (MFC, ATL, the C++ library, boost, the tool's own classes).
// Managed code only holds them through pointers, so they stay opaque here; the enums are passed by value.

internal struct CDBSROFFieldCfg { }
internal struct CDBSROFFieldsCfg { }
internal struct CDBTableCfg { internal struct CKeyFieldDecl { } }
internal struct CLangIdSchemeCfg { }
internal struct CMessagePanelMsg { internal enum CMsgType { } }
internal struct CMessageProxy { }
internal struct COleObjectFactory { }
internal struct CProp { }
internal struct CPropContainer { }
internal struct CPropName { internal enum CPropId { } }
internal struct CResItem { }
internal struct CRuntimeClass { }
internal struct CSimpleList { }
internal struct CStrProp { }
/// <summary>
/// FieldInfo is empty here, but Containers.cs allocates it at 16 bytes and copies it member by
/// member: a CString at 0, a byte at 4, an int at 8 and a CString at 12. Of these, qq destroys the
/// two strings.
/// </summary>
internal struct FieldInfo { internal struct EqualByName { } }
internal struct HINSTANCE__ { }
internal struct _EXCEPTION_POINTERS { }
internal struct _GUID { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct ConnectionRoot { }
internal struct MessageRoot { }
internal struct l { }
internal struct m { }

namespace ATL
{
    internal struct CAtlReleaseManagedClassFactories { }
    internal struct CComCriticalSection { }
    internal struct IAtlStringMgr { }
    /// <summary>
    /// Arrays of CStringT are allocated at 4 bytes per element, and elements are copied and
    /// destroyed only through anp and anq.
    /// </summary>
    internal struct CSimpleStringT { } internal struct CStringT { }
}

namespace NetODBCAccess
{
    internal struct CNetODBCAccess { }
    internal struct CSROFScheme { }
    internal struct CScheme { }
    internal struct e { internal struct EqualName { } }
}

namespace std
{
    /// <summary>
    /// Containers.cs calls amv on a vector's base before replacing its three pointers, and amu on
    /// both vectors before a move assignment takes the other's pointers.
    /// </summary>
    internal struct _Container_base0 { }
    internal struct _Iterator_base0 { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    /// <summary>
    /// cg nodes are allocated at 36 bytes, and InsertUnique reads their color at byte 32 and their
    /// nil flag at byte 33. ck nodes take 24 bytes, with the color at 20 and the nil flag at 21.
    /// </summary>
    internal struct cg { internal struct _Node { } }
    internal struct ck { internal struct _Node { } }
    internal struct exception { }
    internal struct aa { } internal struct ab { } internal struct ac { } internal struct ag { } internal struct am { } internal struct ao { }
    /// <summary>
    /// Containers.cs uses ar, at and au as vectors of CString, FieldInfo and CResItem pointers.
    /// Each holds first, last and end words, then the allocator at offset 12.
    /// </summary>
    internal struct ap { } internal struct aq { } internal struct ar { } internal struct at { } internal struct au { } internal struct av { }
    internal struct aw { } internal struct ay { } internal struct bi { } internal struct bj { } internal struct bl { } internal struct bm { }
    internal struct bn { } internal struct bo { } internal struct bp { } internal struct bq { } internal struct br { } internal struct bs { }
    internal struct bt { } internal struct bu { } internal struct bv { } internal struct bw { } internal struct bx { } internal struct bz { }
    internal struct ca { } internal struct cb { } internal struct cc { } internal struct cd { } internal struct ce { } internal struct cf { }
    internal struct ch { } internal struct ci { } internal struct cj { } internal struct cl { } internal struct cm { } internal struct cn { }
    internal struct co { } internal struct cp { } internal struct cq { } internal struct cr { } internal struct cs { } internal struct ct { }
    internal struct y { } internal struct z { }
}

namespace boost
{
    internal struct az { } internal struct ba { } internal struct bb { } internal struct bc { } internal struct bd { } internal struct be { }
    internal struct bf { } internal struct bg { } internal struct bh { }
}

namespace c
{
    internal struct dj { }
}
