// The native types of this part's host (ATL, the C++ library, the tool's own classes and serializers).
// Managed code mostly holds them through pointers, so they stay opaque. The ones it keeps by value or
// allocates itself carry an x86 size: CString is its character pointer, vector<unsigned char> an
// allocator and three pointers, an iterator one pointer; the props are a vtable and their value, the
// prop name an id and a CString. CResItem's size is not in this part; 64 bytes is assumed.

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CBinaryProp { }
internal struct CCfgHolder { internal struct CPropItem { } }
internal struct CFilter { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CIntProp { }
internal struct CLangDescr { }
internal struct CLangMap { }
internal struct CNetResFileParser { }
internal struct CNetResFileWriter { }
internal struct CProp { }
internal struct CPropContainer { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPropName { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CResItem { }
internal struct CResourceParser { }
internal struct CSerialParseFileParam { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CStrProp { }
internal struct CreateLocalizedTempFile { }
internal struct HINSTANCE__ { }
internal struct HRSRC__ { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct exception { }
internal struct s { }

namespace ATL
{
    internal struct CAtlBaseModule { }
    internal struct CComCriticalSection { }
    internal struct CStringData { }
    internal struct CSimpleStringT { }
    internal unsafe struct CStringT { internal char* m_pszData; }
}

namespace MiscUtil
{
    internal struct RunReportFile { }
    internal struct RunReportFileHolder { }
}

namespace Serial
{
    internal struct GZFileStreamIn { }
    internal struct GZFileStreamOut { }
    internal struct ISerialStream { }
    internal struct IStreamIn { }
    internal struct IStreamOut { }
    internal struct NodeName { }
    internal struct VersionInfo { }
    internal struct ir { }
    internal struct iu { }
    namespace Binary { internal struct BinarySerialIn { } internal struct BinarySerialOut { } }
}

namespace std
{
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct au { }
    internal unsafe struct ResItemVector { internal struct const_iterator { internal CResItem** _Ptr; } }
    internal struct ByteAllocator { }
    internal struct cu { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct ByteVector { internal struct const_iterator { internal byte* _Ptr; } }
    internal struct eo { internal struct _Node { } }
    internal struct PropItemVector { }
    internal struct iy { }
    internal struct logic_error { }
    internal struct basic_string { }
}
