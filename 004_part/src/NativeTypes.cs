// The native types of this part's host (MFC, ATL, the C++ library, boost, the tool's own classes).
// Managed code only holds them through pointers, so they stay opaque here; the enums are passed by value.

internal struct AFX_MSGMAP { }
/// <summary>
/// Having no fields, these types cannot be read through. They only give typed pointers to Module1's
/// externs, such as CResItem** or CControl*. Code that needs native fields reads them by byte
/// offset, as ByteVectorResize does with std.ByteVector.
/// </summary>
internal struct CArchive { }
internal struct CBamlPreview { }
/// <summary>
/// CPropItem is nested so the pointer type keeps its outer type as qualifier, written
/// CCfgHolder.CPropItem* on the managed side.
/// </summary>
internal struct CCfgHolder { internal struct CPropItem { } }
internal struct CControl { }
internal struct CControlCreationInfo { }
internal struct CControlMappingHelper { }
internal struct CControlMappingList { }
internal struct CDFM2Control { }
internal struct CDataExchange { }
internal struct CDfmDealer { }
internal struct CDumpContext { }
internal struct CFormEditor { }
internal struct CFormEditorEx { }
internal struct CFormEditorParam { }
internal struct CIntProp { }
/// <summary>
/// The enum has no named members but uses the default int underlying type. It can therefore hold
/// any int value cast to it, which lets such values be passed by value through signatures.
/// </summary>
internal struct CMessagePanelMsg { internal enum CMsgType { } }
internal struct CMessageProxy { }
internal struct CNetAction { }
internal struct CObject { }
internal struct CPoint { }
internal struct CProp { }
internal struct CPropContainer { }
internal struct CPropName { internal enum CPropId { } }
internal struct CReferenceResolverHelper { }
internal struct CRes2Control { }
internal struct CResItem { }
internal struct CRuntimeClass { }
internal struct CStrProp { }
internal struct CWnd { }
internal struct HKEY__ { }
internal struct HWND__ { }
internal struct NetResImage { }
internal struct _EXCEPTION_POINTERS { }
internal struct _FILETIME { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct aj { }
internal struct ak { }
internal struct ObjectRoot { }
internal struct HashtableRoot { }
internal struct DelegatesRoot { }
internal struct DesignSurfaceRoot { }
internal struct tagCREATESTRUCTW { }
internal struct tagMSG { }
internal struct tagPOINT { }
internal struct tagRECT { }
internal struct tagSIZE { }
internal struct type_info { }

namespace ATL
{
    internal struct CRegKey { }
    internal struct IAtlStringMgr { }
    /// <summary>
    /// Serves as the pointer type of string arguments and results in Module1's externs, for example
    /// ajz's return value and arf's second parameter.
    /// </summary>
    internal struct CStringT { }
    internal struct CSimpleStringT { }
    internal struct cu { }
    internal struct ec { }
}

namespace std
{
    internal struct _Container_base { }
    internal struct ag { }
    /// <summary>
    /// ByteVectorResize reads and writes this type's first, last and end pointers at offsets 4, 8
    /// and 12.
    /// </summary>
    internal struct ByteVector { }
    internal struct IntVector { }
    internal struct ao { }
    internal struct ByteAllocator { }
    internal struct aq { }
    internal struct StringAllocator { }
    internal struct av { internal struct _Node { } }
    internal struct aw { }
    internal struct ax { }
    internal struct SubMatchVector { }
    /// <summary>
    /// ahn and axl each take a pointer to this type and return CResItem**.
    /// </summary>
    internal struct ResItemVector { }
    internal struct ResItemIterator { }
    internal struct ControlVector { }
    internal struct ControlIterator { }
    internal struct ResItemAllocator { }
    internal struct ControlAllocator { }
    internal struct StringVector { }
    internal struct StringIterator { }
    internal struct ej { internal struct const_iterator { } }
    internal struct eq { internal struct _Node { } }
    internal struct et { }
    internal struct exception { }
    internal struct PropItemVector { }
    internal struct PropItemIterator { }
    internal struct u { }
    /// <summary>
    /// adm takes and returns v*, and aeb takes a v* as its only parameter.
    /// </summary>
    internal struct v { internal struct const_iterator { } }
}

namespace boost
{
    internal struct Regex { }
    internal struct MatchResults { }
    internal struct db { }
    internal struct el { }
    namespace detail { internal struct eu { } internal struct shared_count { } }
    namespace re_detail { internal struct RegexMatcher { } }
    namespace regex_constants { internal enum _match_flags { } }
}

namespace Microsoft.VisualC.MFC
{
    internal struct ay { }
}
