#pragma warning disable 108

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Each extern in this block is implemented in native code (MethodImplOptions.Unmanaged), and
    /// PreserveSig keeps the signature exactly as declared, so the native return value arrives
    /// unchanged. Pointer parameters cross as they are, which leaves every buffer owned by the
    /// caller. Functions named with Ctor build an object in the storage passed as p0 and return a
    /// pointer of the same type, and their Dtor partners must run on that storage before it is
    /// released, as the vector tidy helpers below do for strings.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControlMappingList* ControlMappingListCtor(CControlMappingList* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ControlMappingListDtor(CControlMappingList* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void PropNameDtor(CPropName* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControlMappingList* ControlMappingListCtor(CControlMappingList* p0, CControlMappingList* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControlMappingList* ControlMappingListAssign(CControlMappingList* p0, CControlMappingList* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ag* StdErrorCtor(std.ag* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringCompare(ATL.CStringT* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EnableWindow(HWND__* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWndCreateControl(CWnd* p0, CControlCreationInfo* p1, uint p2, tagPOINT* p3, tagSIZE* p4, CWnd* p5, uint p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void MFCM80EnsureManagedInitialization();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CopyRect(tagRECT* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CControlCreationInfo* ControlCreationInfoCtor(CControlCreationInfo* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ExceptionCtor(std.exception* p0, sbyte** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWndMoveWindow(CWnd* p0, int p1, int p2, int p3, int p4, int p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWndDefault(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StrFromUnified(ATL.CStringT* p0, char* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* StringGetString(ATL.CSimpleStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* ResItemGetProp(CResItem* p0, CPropName* p1, int p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPropName* PropNameCtor(CPropName* p0, CPropName.CPropId p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* PropContainerFind(CPropContainer* p0, CPropName* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResItemGetVersion(CResItem* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWndPreCreateWindow(CWnd* p0, tagCREATESTRUCTW* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CWndDtor(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* CWndCtor(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringCtor(ATL.CStringT* p0, ATL.CStringT* p1);
    /// <summary>
    /// The checked container helpers below report bad indexes, foreign iterators and out-of-range
    /// pointers through this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    /// <summary>
    /// The @ prefix escapes the C# keyword so the native allocation function keeps its name;
    /// OperatorNew forwards to it, and memory from it is released through delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ExceptionCtor(std.exception* p0, std.exception* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ag* StdErrorCtor(std.ag* p0, std.ag* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StdErrorDtor(std.ag* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ExceptionDtor(std.exception* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ExceptionCtor(std.exception* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteArray(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StringDtor(ATL.CStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CMessagePanelMsg* MessagePanelMsgCtor(CMessagePanelMsg* p0, char* p1, CMessagePanelMsg.CMsgType p2, CResItem* p3, ATL.CStringT* p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void MessagePanelMsgDtor(CMessagePanelMsg* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAppend(ATL.CStringT* p0, char* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringReplace(ATL.CStringT* p0, char* p1, char* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.u* VectorBegin(std.ao* p0, std.u* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.u* VectorEnd(std.ao* p0, std.u* p1);

    /// <summary>
    /// Native bool results are one byte wide, and MarshalAs U1 makes only that byte decide true or
    /// false; the other bool-returning externs in this block carry the same attribute.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool RegexMatcherFind(boost.re_detail.RegexMatcher* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe boost.re_detail.RegexMatcher* RegexMatcherCtor(boost.re_detail.RegexMatcher* p0, char* p1, char* p2, boost.MatchResults* p3, boost.Regex* p4, boost.regex_constants._match_flags p5, char* p6);

    /// <summary>
    /// calloc and _recalloc take an element count and an element size; ConversionAllocBuffer calls
    /// both with size 2 for UTF-16 characters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* calloc(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _recalloc(void* p0, uint p1, uint p2);
    /// <summary>
    /// ConversionInit reads this to spot a buffer that was too small, and ThrowLastError reads it
    /// to build an HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int lstrlenA(sbyte* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe boost.Regex* RegexAssign(boost.Regex* p0, char* p1, char* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WideStringLength(char* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowOleException(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CMessageProxy* GetMessageProxy();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringCtor(ATL.CStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStrProp* StrPropCtor(CStrProp* p0, ATL.CStringT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CIntProp* IntPropCtor(CIntProp* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* PropGetString(aj* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ResItemSetProp(CResItem* p0, CPropName* p1, CProp* p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ResItemHasProp(CResItem* p0, CPropName* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResItemGetIntProp(CResItem* p0, CPropName* p1, int p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAssign(ATL.CStringT* p0, char* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* ResItemGetStringProp(ATL.CStringT* p0, CResItem* p1, CPropName* p2, int p3, int p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wtoi(char* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ResItemVector* ResItemGetChildren(CResItem* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPropName* PropNameCtor(CPropName* p0, char* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringCtor(ATL.CStringT* p0, char* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool StringIsEmpty(ATL.CSimpleStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringFind(ATL.CStringT* p0, char* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ByteVector* DataHolderGetData(ak* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAssign(ATL.CStringT* p0, ATL.CStringT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool DfmDealerCanHandle(CDfmDealer* p0, CResItem* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DfmDealerDtor(CDfmDealer* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CDfmDealer* DfmDealerCtor(CDfmDealer* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool IsFormItem(CResItem* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPropContainer* ResItemGetProps(CResItem* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem* DfmDealerPrepareItem(CDfmDealer* p0, CResItem* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAppend(ATL.CStringT* p0, ATL.CSimpleStringT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StringCopyChars(ATL.CSimpleStringT* p0, char* p1, int p2, char* p3, int p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringCtor(ATL.CStringT* p0, ATL.IAtlStringMgr* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* StringGetManager(ATL.CStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SimpleStringDtor(ATL.CSimpleStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CSimpleStringT* SimpleStringCtor(ATL.CSimpleStringT* p0, ATL.IAtlStringMgr* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringLength(char* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SimpleStringGetLength(ATL.CSimpleStringT* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* ResItemGetName(CResItem* p0, ATL.CStringT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* LoadLocalizedString(ATL.CStringT* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem* ResItemGetParent(CResItem* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* GetBaseRuntimeClass();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ec* AnsiStringCtor(ATL.ec* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AnsiStringDtor(ATL.ec* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AnsiStringFind(ATL.ec* p0, sbyte* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CWndPreTranslateMessage(CWnd* p0, tagMSG* p1);
    /// <summary>
    /// The returned short has its high bit set while the key is down;
    /// FormEditorExPreTranslateMessage tests that bit with 32768.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern short GetKeyState(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SimpleStringReleaseBuffer(ATL.CSimpleStringT* p0, int p1);
    /// <summary>
    /// This overload passes the character to find by value as one UTF-16 unit (U2), while the
    /// StringFind above takes a pointer to a terminated string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StringFind(ATL.CStringT* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringLeft(ATL.CStringT* p0, ATL.CStringT* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringRight(ATL.CStringT* p0, ATL.CStringT* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetItemFilePath(ATL.CStringT* p0, CResItem* p1, ATL.CStringT* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetAbsolutePath(ATL.CStringT* p0, ATL.CStringT* p1, ATL.CStringT* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.PropItemVector* ReadConfigProps(std.PropItemVector* p0, CResItem* p1, ATL.CStringT* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PathFileExistsW(char* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegEnumKeyExW(HKEY__* p0, uint p1, char* p2, uint* p3, uint* p4, char* p5, uint* p6, _FILETIME* p7);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegCloseKey(HKEY__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StringAssign(ATL.CStringT* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GetProcessHeap();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int HeapFree(void* p0, uint p1, void* p2);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _getFiberPtrId();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void __security_init_cookie();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void terminate();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Copy-assigns a helper in two steps: the CControlMappingList at its start goes through the
    /// native ControlMappingListAssign, then the std.v at offset 16 of each side is handed to adm.
    /// Returns target, in assignment-operator style, so FormEditorParamAssign can use it on the
    /// helper embedded in a parameter block.
    /// </summary>
    internal static unsafe CControlMappingHelper* ControlMappingHelperAssign(CControlMappingHelper* target, CControlMappingHelper* source)
    {
        ControlMappingListAssign((CControlMappingList*)target, (CControlMappingList*)source);
        adm((std.v*)((nint)target + 16), (std.v*)((nint)source + 16));
        return target;
    }

    /// <summary>
    /// Copy-assigns a CFormEditorParam member by member: the int vector at offset 0 through
    /// IntVectorAssign, the byte at 16, the int at 20, the mapping helper at 24 through
    /// ControlMappingHelperAssign, and the byte at 52. Only the plain fields are copied as raw
    /// bytes; the vector goes through its assign routine so the target's own buffer is reused or
    /// replaced and the two params never share one int buffer.
    /// </summary>
    internal static unsafe CFormEditorParam* FormEditorParamAssign(CFormEditorParam* target, CFormEditorParam* source)
    {
        IntVectorAssign((std.IntVector*)target, (std.IntVector*)source);
        *(byte*)((nint)target + 16) = *(byte*)((nint)source + 16);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        CControlMappingHelper* targetHelper = (CControlMappingHelper*)((nint)target + 24);
        CControlMappingHelper* sourceHelper = (CControlMappingHelper*)((nint)source + 24);
        ControlMappingHelperAssign(targetHelper, sourceHelper);
        *(byte*)((nint)target + 52) = *(byte*)((nint)source + 52);
        return target;
    }

    internal static unsafe void BamlPreviewDisable(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewSelectControl(CBamlPreview* preview, int id)
    {
        return;
    }

    internal static unsafe void BamlPreviewEnable(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewAlignLeft(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewAlignBottom(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewAlignHorizontalCenters(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewAlignVerticalCenters(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewAlignRight(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewAlignToGrid(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewAlignTop(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewHorizSpaceDecrease(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewHorizSpaceIncrease(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewHorizSpaceMakeEqual(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewHorizSpaceConcatenate(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewSizeToControl(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewSizeToControlHeight(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewSizeToGrid(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewSizeToControlWidth(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewVertSpaceDecrease(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewVertSpaceIncrease(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewVertSpaceMakeEqual(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewVertSpaceConcatenate(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewCenterHorizontally(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewCenterVertically(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewRefresh(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewToggleGrid(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewUpdate(CBamlPreview* preview)
    {
        return;
    }

    internal static unsafe void BamlPreviewSetCallback(CBamlPreview* preview, void* callbackfunc, void* baseclass)
    {
        return;
    }

    internal static unsafe int BamlPreviewGetSelectionState(CBamlPreview* preview)
    {
        int state = 0;
        return state;
    }

    internal static unsafe void BamlPreviewMoveSelection(CBamlPreview* preview, CPoint* shift)
    {
        return;
    }

    internal static unsafe CRuntimeClass* BamlPreviewGetRuntimeClass()
    {
        return alb();
    }

    /// <summary>
    /// Sets bit 0x08000000 (134217728) in the int at offset 32 of the CREATESTRUCTW before handing
    /// the structure to CWndPreCreateWindow, so the base implementation and the later window
    /// creation both see the changed value. The base result is returned unchanged.
    /// </summary>
    internal static unsafe int BamlPreviewPreCreateWindow(CBamlPreview* preview, tagCREATESTRUCTW* cs)
    {
        *(int*)((nint)cs + 32) = *(int*)((nint)cs + 32) | 134217728;
        int result = CWndPreCreateWindow((CWnd*)preview, cs);
        return result;
    }

    /// <summary>
    /// Copies Param into the CFormEditorParam embedded at offset 172 of the preview. The int vector
    /// is copied element by element, so later changes to the caller's vector do not show through
    /// the preview's copy.
    /// </summary>
    internal static unsafe void BamlPreviewSetParam(CBamlPreview* preview, CFormEditorParam* Param)
    {
        FormEditorParamAssign((CFormEditorParam*)((nint)preview + 172), Param);
    }

    /// <summary>
    /// Sets a public property by name through reflection and fails silently. A missing property or
    /// one without a setter is skipped, and any exception, whether from a null o, an ambiguous name
    /// or a setter that rejects val, is swallowed. For example, passing a button, "Text" and "OK"
    /// assigns its Text, while "NoSuchProp" returns with no effect.
    /// </summary>
    internal static void SetPropVal(object o, string propName, object val)
    {
        System.Type t = null;
        System.Reflection.PropertyInfo prop = null;
        try
        {
            t = o.GetType();
            prop = t.GetProperty(propName);
            if (prop != null)
            {
                if (prop.CanWrite)
                {
                    prop.SetValue(o, val, null);
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Lets default processing handle the size message first, then stretches the CWnd embedded at
    /// offset 84 over the whole client area. The int at offset 32 of that CWnd is its window
    /// handle, the same field WndEnable passes to EnableWindow; while it is zero the child does not
    /// exist yet and the move is skipped. A resize to 640 by 480 moves the child to (0, 0, 640,
    /// 480), with the last argument 1 asking for a repaint.
    /// </summary>
    internal static unsafe void BamlPreviewOnSize(CBamlPreview* preview, uint nType, int cx, int cy)
    {
        CWndDefault((CWnd*)preview);
        CWnd* child = (CWnd*)((nint)preview + 84);
        int hwnd;

        if (child == null)
        {
            hwnd = 0;
        }
        else
        {
            hwnd = *(int*)((nint)child + 32);
        }

        if (hwnd != 0)
        {
            CWndMoveWindow((CWnd*)((nint)preview + 84), 0, 0, cx, cy, 1);
        }
    }

    internal static unsafe AFX_MSGMAP* BamlPreviewGetMessageMap(CBamlPreview* preview)
    {
        return adf();
    }

    /// <summary>
    /// Reads the GCHandle stored as an int in the root's first four bytes and returns its target.
    /// The handle must be allocated: once ObjectRootFree has zeroed the field, the
    /// IntPtr-to-GCHandle conversion throws InvalidOperationException instead of returning a stale
    /// object.
    /// </summary>
    internal static unsafe object ObjectRootGet(ObjectRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return handle.Target;
    }

    /// <summary>
    /// Bytes need no per-element destruction, so destroying the vector means releasing its buffer
    /// and leaving the three pointers zeroed.
    /// </summary>
    internal static unsafe void ByteVectorDestroy(std.ByteVector* vector)
    {
        ByteVectorTidy(vector);
    }

    /// <summary>
    /// Same as ByteVectorDestroy for int elements; after IntVectorTidy the vector reads as empty
    /// with size 0.
    /// </summary>
    internal static unsafe void IntVectorDestroy(std.IntVector* vector)
    {
        IntVectorTidy(vector);
    }

    /// <summary>
    /// Copy-assigns _Right into vector the way std::vector assignment does, choosing one of four
    /// cases from element counts. Assigning a vector to itself does nothing. An empty source goes
    /// to adq. A source no larger than the current size is copied over existing elements. One that
    /// fits the current capacity is copied partly over existing elements and partly into the free
    /// space after them. Anything larger frees the old buffer, allocates exactly the source size
    /// through IntVectorBuy and copies into the new buffer. The target pointer is returned in every
    /// case.
    /// </summary>
    internal static unsafe std.IntVector* IntVectorAssign(std.IntVector* vector, std.IntVector* _Right)
    {
        if ((nint)vector != (nint)_Right)
        {
            int rightSize;
            if (*(int*)((nint)_Right + 4) == 0)
            {
                rightSize = 0;
            }
            else
            {
                // The element count is (last - first) >> 2 because ints are four bytes, and
                // subtraction binds tighter than the shift. For first 0x1000 and last 0x1010 this
                // gives 16 >> 2 = 4. A null first pointer means no buffer at all and a count of 0.
                rightSize = *(int*)((nint)_Right + 8) - *(int*)((nint)_Right + 4) >> 2;
            }

            if (rightSize == 0)
            {
                // An empty source leaves the work to adq, which receives only the target vector.
                adq(vector);
            }
            else
            {
                int size;
                if (*(int*)((nint)vector + 4) == 0)
                {
                    size = 0;
                }
                else
                {
                    size = *(int*)((nint)vector + 8) - *(int*)((nint)vector + 4) >> 2;
                }

                // The source fits inside the elements already present: aem gets the source range
                // with the target's first pointer as destination, and last is pulled back to first
                // + rightSize * 4. A 5-element target assigned 3 elements ends with last = first +
                // 12, so the old trailing two elements drop out of the size.
                if ((uint)rightSize <= (uint)size)
                {
                    aem((int*)*(int*)((nint)_Right + 4), (int*)*(int*)((nint)_Right + 8), (int*)*(int*)((nint)vector + 4));
                    *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4) + rightSize * 4;
                }
                else
                {
                    int capacity;
                    if (*(int*)((nint)vector + 4) == 0)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        capacity = *(int*)((nint)vector + 12) - *(int*)((nint)vector + 4) >> 2;
                    }

                    // The source is longer than the current size but within capacity. With size 2,
                    // capacity 4 and a 3-element source, middle is the source's first + 8: the
                    // first two elements go through aem over the existing slots, and the third
                    // goes through IntVectorUninitializedCopy into the slot at the old last, whose
                    // return becomes the new last.
                    if ((uint)rightSize <= (uint)capacity)
                    {
                        int* middle = (int*)(*(int*)((nint)_Right + 4) + size * 4);
                        aem((int*)*(int*)((nint)_Right + 4), middle, (int*)*(int*)((nint)vector + 4));
                        *(int*)((nint)vector + 8) = (int)IntVectorUninitializedCopy(vector, middle, (int*)*(int*)((nint)_Right + 8), (int*)*(int*)((nint)vector + 8));
                    }
                    else
                    {
                        // The source exceeds capacity, so the old buffer is deleted first;
                        // IntVectorBuy then zeroes the three pointers and allocates exactly
                        // rightSize elements, aeu fills the new buffer from the whole source
                        // range, and its return becomes last.
                        if (*(int*)((nint)vector + 4) != 0)
                        {
                            delete((void*)*(int*)((nint)vector + 4));
                        }

                        if (IntVectorBuy(vector, (uint)rightSize))
                        {
                            *(int*)((nint)vector + 8) = (int)aeu((int*)*(int*)((nint)_Right + 4), (int*)*(int*)((nint)_Right + 8), (int*)*(int*)((nint)vector + 4), (std.aq*)vector);
                        }
                    }
                }
            }
        }

        return vector;
    }

    /// <summary>
    /// Gives a byte vector a fresh buffer of _Capacity bytes. The three pointers are overwritten
    /// rather than freed, so any existing buffer must already be released. A zero capacity returns
    /// false and leaves the vector empty. Otherwise aep allocates, first and last both point at the
    /// start so the size is 0, and end is first + _Capacity; capacity 64 at 0x2000 gives end
    /// 0x2040.
    /// </summary>
    internal static unsafe bool ByteVectorBuy(std.ByteVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        uint maxSize = uint.MaxValue;
        uint limit;
        if (0u < maxSize)
        {
            limit = maxSize;
        }
        else
        {
            limit = 1u;
        }

        if (limit < _Capacity)
        {
            adx();
        }
        else
        {
            *(int*)((nint)vector + 4) = (int)aep(_Capacity, 0);
            *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
            *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity;
        }

        return true;
    }

    /// <summary>
    /// Deletes the buffer if there is one and then zeroes first, last and end, so a second call or
    /// a later Buy starts from a clean empty vector. Bytes have no destructors, so only the storage
    /// is freed.
    /// </summary>
    internal static unsafe void ByteVectorTidy(std.ByteVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            delete((void*)*(int*)((nint)vector + 4));
        }

        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Works like ByteVectorBuy for four-byte ints, with end at first + _Capacity * 4. Requests
    /// above 1073741823 elements go to aea instead of allocating; 1073741823 * 4 = 4294967292, the
    /// largest multiple of four that still fits in 32 bits, so the byte count never wraps.
    /// </summary>
    internal static unsafe bool IntVectorBuy(std.IntVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        uint maxSize = 1073741823u;
        uint limit;
        if (0u < maxSize)
        {
            limit = maxSize;
        }
        else
        {
            limit = 1u;
        }

        if (limit < _Capacity)
        {
            aea();
        }
        else
        {
            *(int*)((nint)vector + 4) = (int)aeq(_Capacity, 0);
            *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
            *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 4;
        }

        return true;
    }

    /// <summary>
    /// Same as ByteVectorTidy: ints need no destruction, so only the buffer is deleted and the
    /// pointers are zeroed.
    /// </summary>
    internal static unsafe void IntVectorTidy(std.IntVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            delete((void*)*(int*)((nint)vector + 4));
        }

        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// The count is not needed because delete releases the whole block that was allocated for the
    /// buffer; the tree-node and container deallocators below follow the same rule.
    /// </summary>
    internal static unsafe void ByteAllocatorDeallocate(std.ByteAllocator* allocator, byte* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void TreeNodeDeallocate(std.aw* allocator, std.av._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Checked iterator comparison: both iterators must record the same non-null container at
    /// offset 0, or _invalid_parameter_noinfo is called. The result compares the node pointers at
    /// offset 4, and TreeIteratorNotEquals below makes the same check with the opposite result.
    /// </summary>
    internal static unsafe bool TreeIteratorEquals(std.v.const_iterator* iterator, std.v.const_iterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe bool TreeIteratorNotEquals(std.v.const_iterator* iterator, std.v.const_iterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Frees a whole subtree. The loop runs while the byte at offset 21 of the current node is
    /// zero, so it stops at a node with that byte set. For each node it first erases the subtree
    /// under the pointer at offset 8 by recursion, then saves the pointer at offset 0, destroys the
    /// CStringT at offset 12 and deletes the node, and carries on with the saved pointer. The saved
    /// pointer has to be read before delete because the node's memory is gone afterwards, and
    /// recursion depth grows only along offset-8 links.
    /// </summary>
    internal static unsafe void TreeErase(std.v* tree, std.av._Node* _Rootnode)
    {
        std.av._Node* node = _Rootnode;
        while (*(sbyte*)((nint)node + 21) == 0)
        {
            TreeErase(tree, (std.av._Node*)*(int*)((nint)node + 8));
            std.av._Node* next = (std.av._Node*)*(int*)node;
            StringDtor((ATL.CStringT*)((nint)node + 12));
            delete((void*)node);
            node = next;
        }
    }

    /// <summary>
    /// Builds a checked tree iterator with the node at offset 4 and the owning container at offset
    /// 0. A null _Plist is reported through _invalid_parameter_noinfo before the container field is
    /// filled in.
    /// </summary>
    internal static unsafe std.v.const_iterator* TreeIteratorCtor(std.v.const_iterator* iterator, std.av._Node* _Pnode, std.v* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }

        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// The value destroyed here begins with a CStringT, which StringDtor releases.
    /// </summary>
    internal static unsafe void TreeValueDestroy(std.ax* value)
    {
        StringDtor((ATL.CStringT*)value);
    }

    /// <summary>
    /// Forwards to aeu, passing the vector itself as the std.aq argument; IntVectorAssign stores
    /// the returned pointer as the vector's new last.
    /// </summary>
    internal static unsafe int* IntVectorUninitializedCopy(std.IntVector* vector, int* _First, int* _Last, int* _Ptr)
    {
        return aeu(_First, _Last, _Ptr, (std.aq*)vector);
    }

    /// <summary>
    /// Enables the window whose handle sits in the int at offset 32 of the CWnd; WndDisable below
    /// passes 0 to the same call to disable it.
    /// </summary>
    internal static unsafe void WndEnable(CWnd* wnd)
    {
        EnableWindow((HWND__*)*(int*)((nint)wnd + 32), 1);
    }

    internal static unsafe void WndDisable(CWnd* wnd)
    {
        EnableWindow((HWND__*)*(int*)((nint)wnd + 32), 0);
    }

    internal static unsafe void WndDoDataExchange(CWnd* wnd, CDataExchange* pDX)
    {
        return;
    }

    internal static unsafe void ObjectDump(CObject* obj, CDumpContext* dc)
    {
        return;
    }

    internal static unsafe void ObjectAssertValid(CObject* obj)
    {
        return;
    }

    internal static unsafe void ObjectSerialize(CObject* obj, CArchive* ar)
    {
        return;
    }

    /// <summary>
    /// Frees the GCHandle kept as an int at offset 4 of the creation info and zeroes the field, so
    /// a repeated call fails in the IntPtr-to-GCHandle conversion rather than freeing the same
    /// handle twice.
    /// </summary>
    internal static unsafe void ControlCreationInfoExDestroy(Microsoft.VisualC.MFC.CControlCreationInfoEx* info)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)((nint)info + 4));
        handle.Free();
        *(int*)((nint)info + 4) = 0;
    }

    /// <summary>
    /// Returns the WinForms control of a site. The int at offset 240 is a GCHandle to a
    /// CWinFormsEventsHelper whose m_pControl is the control. After reading it, the handle is read
    /// again and AfxThrowInvalidArgException is called if its target or the control is null, so
    /// callers receive a control or an MFC exception.
    /// </summary>
    internal static unsafe System.Windows.Forms.Control ControlSiteGetControl(Microsoft.VisualC.MFC.CWinFormsControlSite* site)
    {
        System.Windows.Forms.Control ctrl = null;
        nint ptr = new System.IntPtr(*(int*)((nint)site + 240));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        ctrl = ((Microsoft.VisualC.MFC.CWinFormsEventsHelper)handle.Target).m_pControl;
        nint checkPtr = new System.IntPtr(*(int*)((nint)site + 240));
        System.Runtime.InteropServices.GCHandle checkHandle = (System.Runtime.InteropServices.GCHandle)checkPtr;
        bool valid = checkHandle.Target != null && ctrl != null;
        if (!valid)
        {
            AfxThrowInvalidArgException();
        }

        return ctrl;
    }

    /// <summary>
    /// Placement form of delete: the storage belongs to whoever supplied place, so nothing is
    /// released.
    /// </summary>
    internal static unsafe void delete(void* p, void* place)
    {
        return;
    }

    /// <summary>
    /// Frees the GCHandle in the root's first four bytes and zeroes them. With the field at zero, a
    /// later ObjectRootGet, ObjectRootSet or second free fails in the IntPtr-to-GCHandle conversion
    /// instead of reaching a released handle. The hashtable, delegates and design-surface roots
    /// below repeat this step.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ObjectRootFree(ObjectRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Runs the CWnd destructor on the view's storage; releasing that storage is left to whoever
    /// owns it.
    /// </summary>
    internal static unsafe void WinFormsViewDestroy(Microsoft.VisualC.MFC.ay* view)
    {
        CWndDtor((CWnd*)view);
    }

    /// <summary>
    /// Passes the pointer kept in the count's first four bytes to aft when it is non-zero; an empty
    /// count is left alone, so calling this on a never-filled count does nothing.
    /// </summary>
    internal static unsafe void SharedCountRelease(boost.detail.shared_count* count)
    {
        if (*(int*)count != 0)
        {
            aft(*(int*)count);
        }
    }

    /// <summary>
    /// Replaces the helper's list through the native assignment, then calls
    /// ControlMappingHelperResetMap, which hands the std.v at offset 16 to aeb.
    /// </summary>
    internal static unsafe void ControlMappingHelperSetList(CControlMappingHelper* helper, CControlMappingList* list)
    {
        ControlMappingListAssign((CControlMappingList*)helper, list);
        ControlMappingHelperResetMap(helper);
    }

    internal static unsafe void ControlMappingHelperResetMap(CControlMappingHelper* helper)
    {
        aeb((std.v*)((nint)helper + 16));
    }

    /// <summary>
    /// A regex keeps its shared count at offset 4; the count's pointer goes to aft only when
    /// non-zero, the same step as SharedCountRelease.
    /// </summary>
    internal static unsafe void RegexRelease(boost.Regex* regex)
    {
        boost.detail.shared_count* count = (boost.detail.shared_count*)((nint)regex + 4);
        if (*(int*)count != 0)
        {
            aft(*(int*)count);
        }
    }

    /// <summary>
    /// ConversionInit leaves the converted text either in the 128-character buffer embedded at
    /// offset 4 or in heap memory. Only the heap case is freed, recognised by the pointer at offset
    /// 0 differing from the embedded buffer's address. The null pointer left for a null input also
    /// reaches free, which ignores null.
    /// </summary>
    internal static unsafe void ConversionBufferFree(ATL.cu* conversion)
    {
        char* buffer = (char*)*(int*)conversion;
        if ((nint)buffer != (nint)conversion + 4)
        {
            free((void*)buffer);
        }
    }

    /// <summary>
    /// Checked comparison of vector iterators: both must share a non-null container at offset 0,
    /// and their positions at offset 4 are compared.
    /// </summary>
    internal static unsafe bool VectorIteratorNotEquals(std.u* iterator, std.u* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Converts a multibyte string in code page nCodePage to UTF-16, storing the result pointer at
    /// offset 0 and using the 128-character buffer at offset 4 whenever it is large enough. A null
    /// psz only stores a null pointer and converts nothing.
    /// </summary>
    internal static unsafe void ConversionInit(ATL.cu* conversion, sbyte* psz, uint nCodePage)
    {
        if (psz == null)
        {
            *(int*)conversion = 0;
        }
        else
        {
            // The length includes the terminator, so the wide result is terminated as well. A
            // 10-byte string gives 11, which fits the embedded buffer; this first attempt assumes
            // one wide character per input byte.
            int sourceLength = lstrlenA(psz) + 1;
            int bufferLength = sourceLength;
            ConversionAllocBuffer((char**)conversion, bufferLength, (char*)((nint)conversion + 4), 128);
            bool failed = MultiByteToWideChar(nCodePage, 0u, psz, sourceLength, (char*)*(int*)conversion, bufferLength) == 0;
            // Error 122 is ERROR_INSUFFICIENT_BUFFER, meaning the first guess was too small:
            // MultiByteToWideChar is asked for the exact length with a null buffer and size 0, the
            // buffer is resized to that length, and the conversion is retried once.
            if (failed && GetLastError() == 122u)
            {
                bufferLength = MultiByteToWideChar(nCodePage, 0u, psz, sourceLength, null, 0);
                ConversionAllocBuffer((char**)conversion, bufferLength, (char*)((nint)conversion + 4), 128);
                failed = MultiByteToWideChar(nCodePage, 0u, psz, sourceLength, (char*)*(int*)conversion, bufferLength) == 0;
            }

            // A failure left after the retry, or a first failure with any other error, becomes an
            // MFC exception through ThrowLastError.
            if (failed)
            {
                ThrowLastError();
            }
        }
    }

    /// <summary>
    /// Points *ppBuff at storage for nLength wide characters, preferring the caller's fixed buffer
    /// of nFixedBufferLength characters. A null ppBuff, a negative nLength or a null fixed buffer
    /// raise E_INVALIDARG (-2147024809) through ThrowHResult; a failed allocation raises
    /// -2147024882, which ThrowHResult turns into AfxThrowMemoryException.
    /// </summary>
    internal static unsafe void ConversionAllocBuffer(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
        {
            ThrowHResult(-2147024809);
        }

        if (nLength < 0)
        {
            ThrowHResult(-2147024809);
        }

        if (pszFixedBuffer == null)
        {
            ThrowHResult(-2147024809);
        }

        // If the current buffer is on the heap, growing past the fixed size reallocates it with
        // _recalloc, while a size that now fits frees the heap block and switches back to the
        // fixed buffer. If the current buffer is the fixed one, a larger size gets a new calloc
        // block, so 200 characters against a 128-character fixed buffer allocate 200 * 2 = 400
        // bytes, and a size that fits keeps the fixed buffer.
        if (*ppBuff != pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                char* newBuffer = (char*)_recalloc(*ppBuff, (uint)nLength, 2u);
                // When _recalloc fails the old block stays valid and *ppBuff still points to it,
                // since the new pointer is stored only after this check.
                if (newBuffer == null)
                {
                    ThrowHResult(-2147024882);
                }

                *ppBuff = newBuffer;
            }
            else
            {
                free(*ppBuff);
                *ppBuff = pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *ppBuff = (char*)calloc((uint)nLength, 2u);
        }
        else
        {
            *ppBuff = pszFixedBuffer;
        }

        // This check covers the calloc in the fixed-to-heap branch, which has no test of its own.
        if (*ppBuff == null)
        {
            ThrowHResult(-2147024882);
        }
    }

    /// <summary>
    /// A match result starts with its sub-match vector, and this method only tidies that vector.
    /// </summary>
    internal static unsafe void MatchResultsDestroy(boost.MatchResults* results)
    {
        SubMatchVectorTidy((std.SubMatchVector*)results);
    }

    /// <summary>
    /// The holder's first four bytes point to a match result, which MatchResultsDelete tidies and
    /// frees; a null pointer is ignored there.
    /// </summary>
    internal static unsafe void MatchResultsPtrDestroy(boost.db* holder)
    {
        MatchResultsDelete((boost.MatchResults*)*(int*)holder);
    }

    internal static unsafe void SubMatchVectorDestroy(std.SubMatchVector* vector)
    {
        SubMatchVectorTidy(vector);
    }

    /// <summary>
    /// Same allocation pattern as the other Buy helpers for 12-byte elements, with end at first +
    /// _Capacity * 12. The limit 357913941 keeps the byte count within 32 bits, since 357913941 *
    /// 12 = 4294967292; larger requests go to ags.
    /// </summary>
    internal static unsafe bool SubMatchVectorBuy(std.SubMatchVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        uint maxSize = 357913941u;
        uint limit;
        if (0u < maxSize)
        {
            limit = maxSize;
        }
        else
        {
            limit = 1u;
        }

        if (limit < _Capacity)
        {
            ags();
        }
        else
        {
            *(int*)((nint)vector + 4) = (int)agu(_Capacity, 0);
            *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
            *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 12;
        }

        return true;
    }

    /// <summary>
    /// Sub-match elements get no destructor calls; only the buffer is deleted, and then the three
    /// pointers are zeroed.
    /// </summary>
    internal static unsafe void SubMatchVectorTidy(std.SubMatchVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            delete((void*)*(int*)((nint)vector + 4));
        }

        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Null-tolerant delete: tidies the sub-match vector at the start of x, then frees x itself.
    /// </summary>
    internal static unsafe void MatchResultsDelete(boost.MatchResults* x)
    {
        if (x != null)
        {
            SubMatchVectorTidy((std.SubMatchVector*)x);
            delete((void*)x);
        }
    }

    /// <summary>
    /// Turns the thread's last Win32 error into an HRESULT and raises it through ThrowHResult.
    /// Values that are zero or negative as an int pass through unchanged; a zero error still
    /// raises, as AfxThrowOleException(0).
    /// </summary>
    internal static void ThrowLastError()
    {
        uint error = GetLastError();
        uint hr;
        if ((int)error <= 0)
        {
            hr = error;
        }
        else
        {
            // Positive codes take the HRESULT_FROM_WIN32 form: the low 16 bits, facility 7
            // (0x70000) and the failure bit (0x80000000). Error 5 becomes 0x80070005, and error 8
            // becomes 0x80070008.
            hr = error & 65535u | 458752u | 2147483648u;
        }

        ThrowHResult((int)hr);
    }

    /// <summary>
    /// E_OUTOFMEMORY (-2147024882) is raised as an MFC memory exception; every other value, success
    /// codes included, becomes an OLE exception carrying hr.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Stores value under propName in the control's property table, the Hashtable behind the
    /// GCHandle at offset 20. A new name is added and an existing one overwritten, so repeated
    /// calls for the same name do not fail; a null value is stored like any other.
    /// </summary>
    internal static unsafe void ControlSetProperty(CControl* control, string propName, object value)
    {
        System.Collections.Hashtable h = null;
        nint ptr = new System.IntPtr(*(int*)((nint)control + 20));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        h = (System.Collections.Hashtable)handle.Target;
        if (!h.Contains(propName))
        {
            h.Add(propName, value);
        }
        else
        {
            h[propName] = value;
        }
    }

    /// <summary>
    /// Converts the CString's text to an object of the given type through its TypeConverter, using
    /// the invariant culture so the result does not depend on the user's locale; "42" for Int32
    /// gives 42. A type without a converter that accepts strings, or any conversion failure, yields
    /// null, so null can mean either no converter or text that would not parse.
    /// </summary>
    internal static unsafe object ConvertFromString(System.Type type, ATL.CStringT* cValue)
    {
        System.ComponentModel.TypeConverter cvt = null;
        try
        {
            cvt = System.ComponentModel.TypeDescriptor.GetConverter(type);
            if (cvt != null)
            {
                if (cvt.CanConvertFrom(typeof(string)))
                {
                    return cvt.ConvertFromInvariantString(new string(StringGetString((ATL.CSimpleStringT*)cValue)));
                }
            }
        }
        catch (System.Exception)
        {
        }

        return null;
    }

    /// <summary>
    /// True only when the control's property table has a "Type" entry equal to
    /// "System.Windows.Forms.Form", which is the entry Dfm2ControlMarkAsForm adds. A table without
    /// "Type" gives false.
    /// </summary>
    internal static unsafe bool ControlIsForm(CControl* pControl)
    {
        System.Collections.Hashtable h = null;
        nint ptr = new System.IntPtr(*(int*)((nint)pControl + 20));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        h = (System.Collections.Hashtable)handle.Target;
        if (!h.Contains("Type"))
        {
            return false;
        }

        return h["Type"].Equals("System.Windows.Forms.Form");
    }

    /// <summary>
    /// Looks up key, copied into a managed string, in the control's property table. The handle at
    /// offset 20 is read twice, once for the Contains check and once for the lookup. A missing key
    /// returns null, which cannot be told apart from a stored null.
    /// </summary>
    internal static unsafe object ControlGetProperty(CControl* pControl, ATL.CStringT* key)
    {
        string strKey = null;
        System.Collections.Hashtable h = null;
        strKey = new string(StringGetString((ATL.CSimpleStringT*)key));
        nint checkPtr = new System.IntPtr(*(int*)((nint)pControl + 20));
        System.Runtime.InteropServices.GCHandle checkHandle = (System.Runtime.InteropServices.GCHandle)checkPtr;
        if (((System.Collections.Hashtable)checkHandle.Target).Contains(strKey))
        {
            nint ptr = new System.IntPtr(*(int*)((nint)pControl + 20));
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
            h = (System.Collections.Hashtable)handle.Target;
            return h[strKey];
        }

        return null;
    }

    /// <summary>
    /// Returns a pointer to element _Pos after a bounds check against the size (last - first)
    /// &gt;&gt; 2. An index at or beyond the size is reported through _invalid_parameter_noinfo.
    /// For _Pos 3 the pointer is first + 12.
    /// </summary>
    internal static unsafe int* IntVectorAt(std.IntVector* vector, uint _Pos)
    {
        int size;
        if (*(int*)((nint)vector + 4) == 0)
        {
            size = 0;
        }
        else
        {
            size = *(int*)((nint)vector + 8) - *(int*)((nint)vector + 4) >> 2;
        }

        if (_Pos >= (uint)size)
        {
            _invalid_parameter_noinfo();
        }

        return (int*)(*(int*)((nint)vector + 4) + (int)(_Pos * 4u));
    }

    /// <summary>
    /// Builds a checked begin iterator: the vector goes to offset 0 and its first pointer to offset
    /// 4. The first pointer passes the range check because it lies between first and last, and a
    /// null vector is reported through _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.ResItemIterator* ResItemVectorBegin(std.ResItemVector* vector, std.ResItemIterator* result)
    {
        CResItem** first = (CResItem**)*(int*)((nint)vector + 4);
        *(int*)result = 0;
        if (vector == null || (uint)*(int*)((nint)vector + 4) > (uint)(nint)first || (uint)(nint)first > (uint)*(int*)((nint)vector + 8))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)result = (int)vector;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Same bounds-checked indexing as IntVectorAt for a vector of CControl pointers, four bytes
    /// per element; the result addresses the slot, not the control it points to.
    /// </summary>
    internal static unsafe CControl** ControlVectorAt(std.ControlVector* vector, uint _Pos)
    {
        int size;
        if (*(int*)((nint)vector + 4) == 0)
        {
            size = 0;
        }
        else
        {
            size = *(int*)((nint)vector + 8) - *(int*)((nint)vector + 4) >> 2;
        }

        if (_Pos >= (uint)size)
        {
            _invalid_parameter_noinfo();
        }

        return (CControl**)(*(int*)((nint)vector + 4) + (int)(_Pos * 4u));
    }

    /// <summary>
    /// Returns the Hashtable behind the root's GCHandle; HashtableRootDeref below does the same,
    /// and both need the handle to be allocated.
    /// </summary>
    internal static unsafe System.Collections.Hashtable HashtableRootGet(HashtableRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (System.Collections.Hashtable)handle.Target;
    }

    internal static unsafe System.Collections.Hashtable HashtableRootDeref(HashtableRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (System.Collections.Hashtable)handle.Target;
    }

    /// <summary>
    /// Checked comparison of resource-item iterators: both must share a non-null owning vector at
    /// offset 0, and their positions at offset 4 are compared.
    /// </summary>
    internal static unsafe bool ResItemIteratorNotEquals(std.ResItemIterator* iterator, std.ResItemIterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Builds a checked iterator at _Ptr. The pointer must lie between the vector's first and last
    /// inclusive, so the end position is accepted, while a pointer outside that range or a null
    /// vector is reported through _invalid_parameter_noinfo. For first 0x3000 and last 0x3008, the
    /// pointers 0x3000, 0x3004 and 0x3008 pass.
    /// </summary>
    internal static unsafe std.ResItemIterator* ResItemIteratorCtor(std.ResItemIterator* iterator, CResItem** _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)*(int*)((nint)_Pvector + 4) > (uint)(nint)_Ptr || (uint)(nint)_Ptr > (uint)*(int*)((nint)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    internal static unsafe bool ResItemIteratorEquals(std.ResItemIterator* iterator, std.ResItemIterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Writes an int property to the control's resource item, the CResItem pointer read through ahn
    /// from the vector at offset 24. The write happens only if that item exists and either
    /// canGenerate is true or the item already has the property, so a property absent from the item
    /// is added only on request. The CProp passed on comes from aia(Value), and the result tells
    /// whether a write happened.
    /// </summary>
    internal static unsafe bool ControlSetIntProp(CControl* pControl, CPropName* PropName, int* Value, int lang, bool canGenerate)
    {
        CResItem* item = (CResItem*)*(int*)ahn((std.ResItemVector*)((nint)pControl + 24));
        if (item != null && (canGenerate || ResItemHasProp(item, PropName)))
        {
            ResItemSetProp(item, PropName, aia(Value), lang);
            return true;
        }

        return false;
    }

    /// <summary>
    /// String counterpart of ControlSetIntProp with the same guard and result; the CProp comes from
    /// aib(Value).
    /// </summary>
    internal static unsafe bool ControlSetStringProp(CControl* pControl, CPropName* PropName, ATL.CStringT* Value, int lang, bool canGenerate)
    {
        CResItem* item = (CResItem*)*(int*)ahn((std.ResItemVector*)((nint)pControl + 24));
        if (item != null && (canGenerate || ResItemHasProp(item, PropName)))
        {
            ResItemSetProp(item, PropName, aib(Value), lang);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Tags the control as a form by adding "Type" to its property table, which ControlIsForm then
    /// recognises. Hashtable.Add throws on an existing key, so this can succeed only once per
    /// control and not after ControlSetProperty has already set "Type".
    /// </summary>
    internal static unsafe void Dfm2ControlMarkAsForm(CDFM2Control* converter, CControl* pControl)
    {
        nint ptr = new System.IntPtr(*(int*)((nint)pControl + 20));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        ((System.Collections.Hashtable)handle.Target).Add("Type", "System.Windows.Forms.Form");
    }

    /// <summary>
    /// Delegates to aij with the item, true and 0 and returns the control it produces.
    /// </summary>
    internal static unsafe CControl* Dfm2ControlCreate(CDFM2Control* converter, CResItem* pItem)
    {
        CControl* control = aij(converter, pItem, true, 0);
        return control;
    }

    /// <summary>
    /// Byte version of the bounds-checked indexing: the size is last - first with no shift, and
    /// element _Pos is at first + _Pos. On an empty vector even index 0 is reported through
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe byte* ByteVectorAt(std.ByteVector* vector, uint _Pos)
    {
        int size;
        if (*(int*)((nint)vector + 4) == 0)
        {
            size = 0;
        }
        else
        {
            size = *(int*)((nint)vector + 8) - *(int*)((nint)vector + 4);
        }

        if (_Pos >= (uint)size)
        {
            _invalid_parameter_noinfo();
        }

        return (byte*)(*(int*)((nint)vector + 4) + (int)_Pos);
    }

    internal static unsafe void ResItemVectorDestroy(std.ResItemVector* vector)
    {
        ResItemVectorTidy(vector);
    }

    internal static unsafe void ControlVectorDestroy(std.ControlVector* vector)
    {
        ControlVectorTidy(vector);
    }

    /// <summary>
    /// Frees the table's GCHandle and zeroes the field, with the same effect on later calls as
    /// ObjectRootFree.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void HashtableRootFree(HashtableRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Allocation helper for a vector of CStringT, four bytes per element, with the same zeroing,
    /// zero-capacity and 1073741823 limit rules as IntVectorBuy; requests over the limit go to ajm.
    /// </summary>
    internal static unsafe bool StringVectorBuy(std.StringVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        uint maxSize = 1073741823u;
        uint limit;
        if (0u < maxSize)
        {
            limit = maxSize;
        }
        else
        {
            limit = 1u;
        }

        if (limit < _Capacity)
        {
            ajm();
        }
        else
        {
            *(int*)((nint)vector + 4) = (int)ajz(_Capacity, 0);
            *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
            *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 4;
        }

        return true;
    }

    /// <summary>
    /// Strings own memory, so each CStringT from first up to last, stepping four bytes, is
    /// destroyed before the buffer is deleted. Slots between last and end are not touched.
    /// </summary>
    internal static unsafe void StringVectorTidy(std.StringVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            ATL.CStringT* last = (ATL.CStringT*)*(int*)((nint)vector + 8);
            for (ATL.CStringT* item = (ATL.CStringT*)*(int*)((nint)vector + 4); item != last; item = (ATL.CStringT*)((nint)item + 4))
            {
                StringDtor(item);
            }

            delete((void*)*(int*)((nint)vector + 4));
        }

        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Same Buy pattern for CResItem pointers, with ajo for requests over the limit;
    /// ControlVectorBuy below repeats it for CControl pointers with ajr and ake.
    /// </summary>
    internal static unsafe bool ResItemVectorBuy(std.ResItemVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        uint maxSize = 1073741823u;
        uint limit;
        if (0u < maxSize)
        {
            limit = maxSize;
        }
        else
        {
            limit = 1u;
        }

        if (limit < _Capacity)
        {
            ajo();
        }
        else
        {
            *(int*)((nint)vector + 4) = (int)akc(_Capacity, 0);
            *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
            *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 4;
        }

        return true;
    }

    /// <summary>
    /// Frees only the pointer array; the CResItem objects it points to are neither destroyed nor
    /// freed by this method.
    /// </summary>
    internal static unsafe void ResItemVectorTidy(std.ResItemVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            delete((void*)*(int*)((nint)vector + 4));
        }

        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    internal static unsafe bool ControlVectorBuy(std.ControlVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }

        uint maxSize = 1073741823u;
        uint limit;
        if (0u < maxSize)
        {
            limit = maxSize;
        }
        else
        {
            limit = 1u;
        }

        if (limit < _Capacity)
        {
            ajr();
        }
        else
        {
            *(int*)((nint)vector + 4) = (int)ake(_Capacity, 0);
            *(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
            *(int*)((nint)vector + 12) = *(int*)((nint)vector + 4) + (int)_Capacity * 4;
        }

        return true;
    }

    /// <summary>
    /// As with ResItemVectorTidy, only the array of CControl pointers is freed; the controls
    /// themselves are left as they are.
    /// </summary>
    internal static unsafe void ControlVectorTidy(std.ControlVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            delete((void*)*(int*)((nint)vector + 4));
        }

        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    internal static unsafe void StringAllocatorDeallocate(std.StringAllocator* allocator, ATL.CStringT* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void ResItemAllocatorDeallocate(std.ResItemAllocator* allocator, CResItem** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void ControlAllocatorDeallocate(std.ControlAllocator* allocator, CControl** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Checked iterator over CStringT elements with the same inclusive first-to-last range check as
    /// ResItemIteratorCtor.
    /// </summary>
    internal static unsafe std.StringIterator* StringIteratorCtor(std.StringIterator* iterator, ATL.CStringT* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)*(int*)((nint)_Pvector + 4) > (uint)(nint)_Ptr || (uint)(nint)_Ptr > (uint)*(int*)((nint)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    internal static unsafe CReferenceResolverHelper* ReferenceResolverHelperAssign(CReferenceResolverHelper* target, CReferenceResolverHelper* source)
    {
        CReferenceResolverHelper* result = target;
        return result;
    }

    internal static unsafe CRuntimeClass* FormEditorGetBaseClass()
    {
        return GetBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* FormEditorGetMessageMap(CFormEditor* editor)
    {
        return alg();
    }

    /// <summary>
    /// Memory from OperatorNew has to be returned through OperatorDelete or delete, which pair with
    /// the native new.
    /// </summary>
    internal static unsafe void* OperatorNew(uint nSize)
    {
        return @new(nSize);
    }

    internal static unsafe void OperatorDelete(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Runs alp on the control and frees its memory only when bit 0 of flags is set; with flags 0
    /// the storage stays in place. The control pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* ControlDeletingDestructor(CControl* control, uint flags)
    {
        alp(control);
        if ((flags & 1u) != 0u)
        {
            delete((void*)control);
        }

        return (void*)control;
    }

    internal static unsafe CRuntimeClass* ControlGetBaseClass()
    {
        return GetBaseRuntimeClass();
    }

    /// <summary>
    /// Same behaviour as SetPropVal: sets a writable public property through reflection and
    /// swallows every failure.
    /// </summary>
    internal static void SetPropertyValue(object o, string propName, object val)
    {
        System.Type t = null;
        System.Reflection.PropertyInfo prop = null;
        try
        {
            t = o.GetType();
            prop = t.GetProperty(propName);
            if (prop != null)
            {
                if (prop.CanWrite)
                {
                    prop.SetValue(o, val, null);
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Adds child to the parent's Controls collection, found by reflection so the parent can be any
    /// object that has such a property. The child is added only when the collection and the child
    /// cast to Control are both non-null.
    /// </summary>
    internal static void AddChildControl(object parent, object child)
    {
        System.Reflection.PropertyInfo p = null;
        System.Windows.Forms.Control.ControlCollection col = null;
        col = null;
        System.Windows.Forms.Control c = null;
        p = parent.GetType().GetProperty("Controls");
        col = (System.Windows.Forms.Control.ControlCollection)p.GetValue(parent, null);
        if ((col != null))
        {
            c = (System.Windows.Forms.Control)child;
            if (c != null)
            {
                col.Add(c);
            }
        }
    }

    /// <summary>
    /// Creates a component of the type named stype for the designer. Unknown names fall back to
    /// Label, so a placeholder is produced rather than nothing, while ToolStrip and its subclasses
    /// return null. For an IComponent, the instance created by reflection only serves to test the
    /// type; a fresh one is made through owner.CreateComponent so the returned component belongs to
    /// the designer host, and other objects are returned as created.
    /// </summary>
    internal static object CreateDesignerComponent(System.ComponentModel.Design.IDesignerHost owner, string stype)
    {
        System.Type t = null;
        object o = null;
        t = FindType(stype);
        if (t == null)
        {
            t = typeof(System.Windows.Forms.Label);
        }

        if ((!t.IsSubclassOf(typeof(System.Windows.Forms.ToolStrip)) && !t.Equals(typeof(System.Windows.Forms.ToolStrip))))
        {
            o = t.Assembly.CreateInstance(t.FullName);
            if ((o is System.ComponentModel.IComponent))
            {
                o = owner.CreateComponent(o.GetType());
            }

            return o;
        }

        return null;
    }

    /// <summary>
    /// Reads the DesignSurface behind the GCHandle at offset 212 and asks it for its IDesignerHost;
    /// the as cast yields null if the surface offers none.
    /// </summary>
    internal static unsafe System.ComponentModel.Design.IDesignerHost FormEditorExGetDesignerHost(CFormEditorEx* editor)
    {
        nint ptr = new System.IntPtr(*(int*)((nint)editor + 212));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return ((System.ComponentModel.Design.DesignSurface)handle.Target).GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
    }

    /// <summary>
    /// Fetches the menu command service from the designer host on each call; the alignment,
    /// spacing, sizing and key commands below all go through it.
    /// </summary>
    internal static unsafe System.ComponentModel.Design.IMenuCommandService FormEditorExGetMenuCommandService(CFormEditorEx* editor)
    {
        return (System.ComponentModel.Design.IMenuCommandService)FormEditorExGetDesignerHost(editor).GetService(typeof(System.ComponentModel.Design.IMenuCommandService));
    }

    internal static unsafe AFX_MSGMAP* FormEditorExGetMessageMap(CFormEditorEx* editor)
    {
        return amh();
    }

    /// <summary>
    /// Same sizing logic as BamlPreviewOnSize: default processing first, then the child CWnd at
    /// offset 84 is stretched to (0, 0, cx, cy) once its handle is non-zero.
    /// </summary>
    internal static unsafe void FormEditorExOnSize(CFormEditorEx* editor, uint nType, int cx, int cy)
    {
        CWndDefault((CWnd*)editor);
        CWnd* child = (CWnd*)((nint)editor + 84);
        int hwnd;
        if (child == null)
        {
            hwnd = 0;
        }
        else
        {
            hwnd = *(int*)((nint)child + 32);
        }

        if (hwnd != 0)
        {
            CWndMoveWindow((CWnd*)((nint)editor + 84), 0, 0, cx, cy, 1);
        }
    }

    /// <summary>
    /// Disables the child window embedded at offset 84, using the handle at offset 32 of that CWnd.
    /// </summary>
    internal static unsafe void FormEditorExDisable(CFormEditorEx* editor)
    {
        CWnd* child = (CWnd*)((nint)editor + 84);
        HWND__* hwnd;
        if (child == null)
        {
            hwnd = null;
        }
        else
        {
            hwnd = (HWND__*)*(int*)((nint)child + 32);
        }

        EnableWindow(hwnd, 0);
    }

    internal static unsafe void FormEditorExEnable(CFormEditorEx* editor)
    {
        return;
    }

    /// <summary>
    /// Hands agy the int at offset 176, the same field FormEditorExGetSelectionState reads as the
    /// ObjectRoot pointer, together with obj, and returns the CControl it gives back.
    /// </summary>
    internal static unsafe CControl* FormEditorExFindControl(CFormEditorEx* editor, object obj)
    {
        return agy(*(int*)((nint)editor + 176), obj);
    }

    /// <summary>
    /// Splits a trailing index off a name, returns the base name and writes the index to *idx. Two
    /// forms are recognised: a bracketed index, where "Items[12]" gives "Items" and 12, and
    /// trailing digits, where "Label12" gives "Label" and 12. A name without an index, such as
    /// "Panel", leaves an empty index string; int.Parse then throws, the catch keeps *idx at 0, and
    /// "Panel" comes back whole.
    /// </summary>
    internal static unsafe string SplitIndexedName(string name, int* idx)
    {
        int i;
        string name_noIndexStr = null;
        string indexStr = null;
        i = name.Length - 1;
        // Bracket form: scan back from the end to '['. For "Items[12]", of length 9, the scan
        // stops at 5, the index is Substring(6, 9 - 5 - 2) = "12" and the base is Substring(0, 5)
        // = "Items".
        if ((name[i] == ']'))
        {
            while (i >= 0 && name[i] != '[')
            {
                i--;
            }

            indexStr = name.Substring(i + 1, name.Length - i - 2);
            name_noIndexStr = name.Substring(0, i);
        }
        else
        {
            // Digit form: step back over trailing digits. In "Label12" the scan stops at 4, the
            // 'l', so the index is Substring(5) = "12" and the base is Substring(0, 5) = "Label".
            while (i >= 0 && name[i] >= '0' && name[i] <= '9')
            {
                i--;
            }

            indexStr = name.Substring(i + 1);
            name_noIndexStr = name.Substring(0, i + 1);
        }

        *idx = 0;
        // The index is set to 0 before parsing, so an empty or non-numeric index, as from "Name[]"
        // or "Name[x]", yields 0 while the base name is still stripped.
        try
        {
            *idx = int.Parse(indexStr);
        }
        catch (System.Exception)
        {
        }

        return name_noIndexStr;
    }

    /// <summary>
    /// Makes o visible through nested tab controls by selecting every enclosing TabPage. Recursion
    /// climbs the parent chain first, so outer tab controls select their pages before inner ones,
    /// and each level, o included, is tested for TabPage on the way back down. An object that is
    /// not a Control ends the walk.
    /// </summary>
    internal static void SelectParentTabs(object o)
    {
        System.Windows.Forms.Control ctrl = null;
        System.Windows.Forms.TabPage page = null;
        page = null;
        System.Windows.Forms.TabControl parent = null;
        ctrl = o as System.Windows.Forms.Control;
        if ((ctrl == null))
        {
            return;
        }

        if (ctrl.Parent != null)
        {
            SelectParentTabs(ctrl.Parent);
        }

        page = o as System.Windows.Forms.TabPage;
        if ((page != null))
        {
            parent = page.Parent as System.Windows.Forms.TabControl;
            if ((parent != null))
            {
                parent.SelectTab(page);
            }

            return;
        }

        return;
    }

    /// <summary>
    /// Each alignment, spacing, sizing and centering method from here on invokes the matching
    /// StandardCommands entry through the designer's IMenuCommandService; what the command does is
    /// up to the designer that handles it.
    /// </summary>
    internal static unsafe void FormEditorExAlignLeft(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.AlignLeft);
    }

    internal static unsafe void FormEditorExAlignBottom(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.AlignBottom);
    }

    internal static unsafe void FormEditorExAlignHorizontalCenters(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.AlignHorizontalCenters);
    }

    internal static unsafe void FormEditorExAlignVerticalCenters(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.AlignVerticalCenters);
    }

    internal static unsafe void FormEditorExAlignRight(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.AlignRight);
    }

    internal static unsafe void FormEditorExAlignToGrid(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.AlignToGrid);
    }

    internal static unsafe void FormEditorExAlignTop(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.AlignTop);
    }

    internal static unsafe void FormEditorExHorizSpaceDecrease(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.HorizSpaceDecrease);
    }

    internal static unsafe void FormEditorExHorizSpaceIncrease(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.HorizSpaceIncrease);
    }

    internal static unsafe void FormEditorExHorizSpaceMakeEqual(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.HorizSpaceMakeEqual);
    }

    internal static unsafe void FormEditorExHorizSpaceConcatenate(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.HorizSpaceConcatenate);
    }

    internal static unsafe void FormEditorExSizeToControl(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.SizeToControl);
    }

    internal static unsafe void FormEditorExSizeToControlHeight(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.SizeToControlHeight);
    }

    internal static unsafe void FormEditorExSizeToGrid(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.SizeToGrid);
    }

    internal static unsafe void FormEditorExSizeToControlWidth(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.SizeToControlWidth);
    }

    internal static unsafe void FormEditorExVertSpaceDecrease(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.VertSpaceDecrease);
    }

    internal static unsafe void FormEditorExVertSpaceIncrease(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.VertSpaceIncrease);
    }

    internal static unsafe void FormEditorExVertSpaceMakeEqual(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.VertSpaceMakeEqual);
    }

    internal static unsafe void FormEditorExVertSpaceConcatenate(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.VertSpaceConcatenate);
    }

    internal static unsafe void FormEditorExCenterHorizontally(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.CenterHorizontally);
    }

    internal static unsafe void FormEditorExCenterVertically(CFormEditorEx* editor)
    {
        FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.ComponentModel.Design.StandardCommands.CenterVertically);
    }

    /// <summary>
    /// Turns a shift into at most one keyboard-move command per axis, since only the sign of x at
    /// offset 0 and of y at offset 4 matters. A shift of (-5, 3) invokes KeyMoveLeft and then
    /// KeyMoveDown once each, just as (-1, 1) would, and (0, 0) invokes nothing.
    /// </summary>
    internal static unsafe void FormEditorExMoveSelection(CFormEditorEx* editor, CPoint* shift)
    {
        if (*(int*)shift < 0)
        {
            FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.Windows.Forms.Design.MenuCommands.KeyMoveLeft);
        }

        if (*(int*)shift > 0)
        {
            FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.Windows.Forms.Design.MenuCommands.KeyMoveRight);
        }

        if (*(int*)((nint)shift + 4) < 0)
        {
            FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.Windows.Forms.Design.MenuCommands.KeyMoveUp);
        }

        if (*(int*)((nint)shift + 4) > 0)
        {
            FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.Windows.Forms.Design.MenuCommands.KeyMoveDown);
        }
    }

    internal static unsafe void FormEditorExRefresh(CFormEditorEx* editor)
    {
        return;
    }

    internal static unsafe void FormEditorExShowGrid(CFormEditorEx* editor, bool bShowGrid)
    {
        nint ptr = new System.IntPtr(*(int*)((nint)editor + 212));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        object surface = handle.Target;
    }

    /// <summary>
    /// Flips the class-level showGrid value, which is shared by every editor, and passes the new
    /// value to FormEditorExShowGrid.
    /// </summary>
    internal static unsafe void FormEditorExToggleGrid(CFormEditorEx* editor)
    {
        showGrid = !showGrid;
        FormEditorExShowGrid(editor, showGrid);
    }

    /// <summary>
    /// Stores the callback pointer at offset 272 and baseclass at offset 276, both as 32-bit ints;
    /// nothing is called here.
    /// </summary>
    internal static unsafe void FormEditorExSetCallback(CFormEditorEx* editor, void* callbackfunc, void* baseclass)
    {
        *(int*)((nint)editor + 276) = (int)baseclass;
        *(int*)((nint)editor + 272) = (int)callbackfunc;
    }

    /// <summary>
    /// Summarises the selection as a code: 0 when the flag byte at offset 232 is zero and a
    /// selection service is present, or when the root object is part of a larger selection; 1 when
    /// the root object alone is selected; otherwise the selection count plus 2. The root object is
    /// the target of the GCHandle reached through the ObjectRoot pointer at offset 176.
    /// </summary>
    internal static unsafe int FormEditorExGetSelectionState(CFormEditorEx* editor)
    {
        System.ComponentModel.Design.ISelectionService ss = null;
        object[] selectedObjects = null;
        ss = (System.ComponentModel.Design.ISelectionService)FormEditorExGetDesignerHost(editor).GetService(typeof(System.ComponentModel.Design.ISelectionService));
        if (*(byte*)((nint)editor + 232) == 0 && ss != null)
        {
            return 0;
        }

        // The selected components are copied into an array sized from SelectionCount so that the
        // root can be searched for with Array.IndexOf.
        selectedObjects = new object[ss.SelectionCount];
        ss.GetSelectedComponents().CopyTo(selectedObjects, 0);
        if (ss.SelectionCount == 1)
        {
            ObjectRoot* root = (ObjectRoot*)*(int*)((nint)editor + 176);
            System.Runtime.InteropServices.GCHandle rootHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)root);
            if (selectedObjects[0] == rootHandle.Target)
            {
                return 1;
            }
        }

        ObjectRoot* form = (ObjectRoot*)*(int*)((nint)editor + 176);
        System.Runtime.InteropServices.GCHandle formHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)form);
        // Three selected controls without the root give 3 + 2 = 5, while the root together with
        // two controls gives 0.
        if (System.Array.IndexOf(selectedObjects, formHandle.Target) != -1)
        {
            return 0;
        }

        return ss.SelectionCount + 2;
    }

    /// <summary>
    /// Looks the name up through NetResUtil.TypeHelpers.SearchTypeInDomain; CreateDesignerComponent
    /// treats a null result as an unknown type.
    /// </summary>
    internal static System.Type FindType(string typeName)
    {
        return NetResUtil.TypeHelpers.SearchTypeInDomain(typeName);
    }

    /// <summary>
    /// Invokes commandId repeatCount times, fetching the service again for each call; a count of
    /// zero or less invokes nothing.
    /// </summary>
    internal static unsafe void FormEditorExInvokeRepeated(CFormEditorEx* editor, System.ComponentModel.Design.CommandID commandId, int repeatCount)
    {
        while (repeatCount-- > 0)
        {
            FormEditorExGetMenuCommandService(editor).GlobalInvoke(commandId);
        }
    }

    /// <summary>
    /// Handles keyboard input for the design surface ahead of normal translation. Only message 256,
    /// WM_KEYDOWN, is examined, with the message id at offset 4 of the MSG, the key code at 8 and
    /// lParam at 12. Escape cancels through KeyCancel, and with Shift held the arrow keys resize
    /// the selection. Handled keys return 1 so the message goes no further.
    /// </summary>
    internal static unsafe int FormEditorExPreTranslateMessage(CFormEditorEx* editor, tagMSG* pMsg)
    {
        if (*(int*)((nint)pMsg + 4) == 256)
        {
            // The low 16 bits of a key-down lParam hold the repeat count, so a held key reported
            // as one message with count 3 resizes three steps.
            int repeatCount = (ushort)*(int*)((nint)pMsg + 12);
            if (*(int*)((nint)pMsg + 8) == 27)
            {
                FormEditorExGetMenuCommandService(editor).GlobalInvoke(System.Windows.Forms.Design.MenuCommands.KeyCancel);
                return 1;
            }

            // GetKeyState(16) reads Shift, whose high bit 0x8000 (32768) is set while it is down.
            // Key codes 37 to 40 are Left, Up, Right and Down: Left and Right shrink or grow the
            // width, Up and Down shrink or grow the height. Shift+Right with repeat count 2
            // invokes KeySizeWidthIncrease twice.
            if ((GetKeyState(16) & 32768) != 0)
            {
                switch (*(int*)((nint)pMsg + 8))
                {
                    case 37:
                        FormEditorExInvokeRepeated(editor, System.Windows.Forms.Design.MenuCommands.KeySizeWidthDecrease, repeatCount);
                        return 1;
                    case 38:
                        FormEditorExInvokeRepeated(editor, System.Windows.Forms.Design.MenuCommands.KeySizeHeightDecrease, repeatCount);
                        return 1;
                    case 39:
                        FormEditorExInvokeRepeated(editor, System.Windows.Forms.Design.MenuCommands.KeySizeWidthIncrease, repeatCount);
                        return 1;
                    case 40:
                        FormEditorExInvokeRepeated(editor, System.Windows.Forms.Design.MenuCommands.KeySizeHeightIncrease, repeatCount);
                        return 1;
                }
            }
        }

        // Arrow keys without Shift, other keys and every other message fall through to the base
        // CWnd translation.
        return CWndPreTranslateMessage((CWnd*)editor, pMsg);
    }

    /// <summary>
    /// Retargets the root's existing GCHandle to t instead of allocating a new one, so the handle
    /// must already be allocated and the root keeps the same int value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ObjectRoot* ObjectRootSet(ObjectRoot* root, object t)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Target = t;
        return root;
    }

    /// <summary>
    /// Checked comparison of control iterators under the same rules as the other iterator
    /// comparisons: a shared non-null container at offset 0, positions compared at offset 4.
    /// </summary>
    internal static unsafe bool ControlIteratorNotEquals(std.ControlIterator* iterator, std.ControlIterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Same free-and-zero step as ObjectRootFree, for the handle to the CDelegates object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void DelegatesRootFree(DelegatesRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Returns the CDelegates behind the root's GCHandle; the cast throws InvalidCastException if
    /// the handle holds some other type.
    /// </summary>
    internal static unsafe CDelegates DelegatesRootGet(DelegatesRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        return (CDelegates)((System.Runtime.InteropServices.GCHandle)ptr).Target;
    }

    /// <summary>
    /// Frees the design surface's GCHandle and zeroes the field; the surface object itself is not
    /// disposed here.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void DesignSurfaceRootFree(DesignSurfaceRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Returns the DesignSurface behind the root's GCHandle; DesignSurfaceRootDeref below does the
    /// same.
    /// </summary>
    internal static unsafe System.ComponentModel.Design.DesignSurface DesignSurfaceRootGet(DesignSurfaceRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        return (System.ComponentModel.Design.DesignSurface)((System.Runtime.InteropServices.GCHandle)ptr).Target;
    }

    internal static unsafe System.ComponentModel.Design.DesignSurface DesignSurfaceRootDeref(DesignSurfaceRoot* root)
    {
        nint ptr = new System.IntPtr(*(int*)root);
        return (System.ComponentModel.Design.DesignSurface)((System.Runtime.InteropServices.GCHandle)ptr).Target;
    }

    /// <summary>
    /// True when the control's InheritanceAttribute, read through TypeDescriptor, reports any level
    /// other than NotInherited; a control without the attribute counts as not inherited.
    /// </summary>
    internal static bool IsInherited(System.Windows.Forms.Control o)
    {
        System.ComponentModel.InheritanceAttribute inheritanceAttribute = null;
        inheritanceAttribute = System.ComponentModel.TypeDescriptor.GetAttributes(o)[typeof(System.ComponentModel.InheritanceAttribute)] as System.ComponentModel.InheritanceAttribute;
        return inheritanceAttribute != null && inheritanceAttribute.InheritanceLevel != System.ComponentModel.InheritanceLevel.NotInherited;
    }

    /// <summary>
    /// Walks the control tree depth-first below ctrl, descending only into children that have a
    /// Site, so an unsited child and everything beneath it are skipped. The enumerator is disposed
    /// in the finally block whether or not the walk completes.
    /// </summary>
    internal static void VisitSitedControls(System.Windows.Forms.Control ctrl, System.Windows.Forms.Control dst)
    {
        System.Collections.IEnumerator enumerator = null;
        System.Windows.Forms.Control subCtrl = null;
        enumerator = ctrl.Controls.GetEnumerator();
        try
        {
            while (enumerator.MoveNext() != false)
            {
                subCtrl = (System.Windows.Forms.Control)enumerator.Current;
                if ((subCtrl.Site == null))
                {
                    continue;
                }

                VisitSitedControls(subCtrl, dst);
            }
        }
        finally
        {
            System.IDisposable disposable = enumerator as System.IDisposable;
            if ((disposable != null))
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// This holder keeps its shared count at offset 4, and the count's pointer goes to aft only
    /// when non-zero, as in SharedCountRelease.
    /// </summary>
    internal static unsafe void SharedHolderRelease(boost.el* holder)
    {
        boost.detail.shared_count* count = (boost.detail.shared_count*)((nint)holder + 4);
        if (*(int*)count != 0)
        {
            aft(*(int*)count);
        }
    }

    /// <summary>
    /// Maps a method token of module to a token usable in moduleBuilder. Public methods and
    /// constructors are referenced directly through GetMethodToken or GetConstructorToken. A
    /// non-public method is replaced by a stub defined on typeBuilder with the same name,
    /// attributes, return type and parameter types, and the stub's token is returned. The methods
    /// table caches stubs by MethodInfo, so each method is stubbed only once per table.
    /// </summary>
    internal static System.ValueType ParseInlineMethod(int metadataToken, System.Reflection.Module module, System.Reflection.Emit.ModuleBuilder moduleBuilder, System.Reflection.Emit.TypeBuilder typeBuilder, System.Collections.Hashtable methods)
    {
        System.Reflection.MethodInfo m = null;
        System.Reflection.MethodBase mBase = null;
        System.Reflection.Emit.MethodBuilder mb = null;
        m = null;
        mb = null;
        mBase = module.ResolveMethod(metadataToken);
        System.Reflection.ParameterInfo[] parms = null;
        System.Type[] parmsTypes = null;
        System.Reflection.Emit.ILGenerator ilGen = null;
        parms = null;
        parmsTypes = null;
        ilGen = null;
        System.ValueType value = null;
        if (mBase.IsPublic)
        {
            if ((mBase is System.Reflection.MethodInfo))
            {
                value = moduleBuilder.GetMethodToken((System.Reflection.MethodInfo)mBase);
            }

            if ((mBase is System.Reflection.ConstructorInfo))
            {
                value = moduleBuilder.GetConstructorToken((System.Reflection.ConstructorInfo)mBase);
            }
        }
        else
        {
            m = mBase as System.Reflection.MethodInfo;
            if (m != null)
            {
                mb = null;
                // A method stubbed before reuses its MethodBuilder; defining it again on
                // typeBuilder would add a second method with the same signature.
                if (methods.Contains(m))
                {
                    mb = methods[m] as System.Reflection.Emit.MethodBuilder;
                }
                else
                {
                    parms = m.GetParameters();
                    parmsTypes = new System.Type[parms.Length];
                    for (int i = 0; i != parmsTypes.Length; ++i)
                    {
                        parmsTypes[i] = parms[i].ParameterType;
                    }

                    mb = typeBuilder.DefineMethod(m.Name, m.Attributes, m.ReturnType, parmsTypes);
                    ilGen = mb.GetILGenerator();
                    // The stub body returns at once: a non-void method first pushes null as its
                    // return value, and a void method just returns.
                    if ((m.ReturnType != typeof(void)))
                    {
                        ilGen.Emit(System.Reflection.Emit.OpCodes.Ldnull);
                    }

                    ilGen.Emit(System.Reflection.Emit.OpCodes.Ret);
                    methods.Add(m, mb);
                }

                value = mb.GetToken();
            }
            else
            {
                // A non-public member that is not a MethodInfo, such as a constructor, has no stub
                // path and ends here with an exception.
                throw new System.Exception();
            }
        }

        return value;
    }

    /// <summary>
    /// Writes raw IL bytes that pack argument values already on the evaluation stack into a new
    /// object[]: ldc.i4 with the count, newarr with the object type token, then stloc into
    /// resArrayLocal. The emitted code pops one stack value per parameter and leaves the filled
    /// array in resArrayLocal, with the stack as it was before the arguments were pushed.
    /// </summary>
    internal static void EmitPackToArray(System.IO.BinaryWriter writer, System.Reflection.Emit.ModuleBuilder builder, System.Reflection.ParameterInfo[] @params, short resArrayLocal, short tmpLocal)
    {
        System.Type objType = null;
        System.Reflection.Emit.TypeToken objToken;
        WriteOpCode(writer, System.Reflection.Emit.OpCodes.Ldc_I4);
        writer.Write(@params.Length);
        WriteOpCode(writer, System.Reflection.Emit.OpCodes.Newarr);
        objType = typeof(object);
        objToken = builder.GetTypeToken(objType);
        writer.Write(objToken.Token);
        WriteOpCode(writer, System.Reflection.Emit.OpCodes.Stloc);
        writer.Write(resArrayLocal);
        System.Reflection.Emit.TypeToken paramTypeToken;
        // Parameters are handled from last to first because the last argument is on top of the
        // stack. With two parameters, the first pass moves the top value into tmpLocal and stores
        // it as element 1, and the second pass does the same for element 0. Each store uses stelem
        // with the parameter's own type token.
        for (int i = @params.Length - 1; i >= 0; --i)
        {
            WriteOpCode(writer, System.Reflection.Emit.OpCodes.Stloc);
            writer.Write(tmpLocal);
            WriteOpCode(writer, System.Reflection.Emit.OpCodes.Ldloc);
            writer.Write(resArrayLocal);
            WriteOpCode(writer, System.Reflection.Emit.OpCodes.Ldc_I4);
            writer.Write(i);
            WriteOpCode(writer, System.Reflection.Emit.OpCodes.Ldloc);
            writer.Write(tmpLocal);
            WriteOpCode(writer, System.Reflection.Emit.OpCodes.Stelem);
            paramTypeToken = builder.GetTypeToken(@params[i].ParameterType);
            writer.Write(paramTypeToken.Token);
        }
    }

    /// <summary>
    /// Loads the design surface with a LingoLoader built from t and the createdComponents table
    /// while the thread's UI culture is set to invariant, so the load does not depend on the user's
    /// UI language. The loader is disposed if it implements IDisposable, and then the previous
    /// culture is put back.
    /// </summary>
    internal static void LoadDesignSurface(System.ComponentModel.Design.DesignSurface ds, System.Type t, System.Collections.Hashtable createdComponents)
    {
        LingoLoader l = null;
        l = null;
        System.Globalization.CultureInfo oldCi = null;
        oldCi = System.Threading.Thread.CurrentThread.CurrentUICulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
        l = new LingoLoader(t, createdComponents);
        ds.BeginLoad(l);
        System.IDisposable disposable = l as System.IDisposable;
        if ((disposable != null))
        {
            disposable.Dispose();
        }

        System.Threading.Thread.CurrentThread.CurrentUICulture = oldCi;
    }

    /// <summary>
    /// The iterators for std.ej follow the same checked rules as the tree iterators above: a
    /// matching non-null container at offset 0 and the node compared at offset 4.
    /// </summary>
    internal static unsafe bool EventIteratorNotEquals(std.ej.const_iterator* iterator, std.ej.const_iterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) != *(int*)((nint)_Right + 4);
    }

    internal static unsafe bool EventIteratorEquals(std.ej.const_iterator* iterator, std.ej.const_iterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe void EventNodeDeallocate(std.et* allocator, std.eq._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Same construction as TreeIteratorCtor: the node goes in first, and a null _Plist is reported
    /// before the container field is set.
    /// </summary>
    internal static unsafe std.ej.const_iterator* EventIteratorCtor(std.ej.const_iterator* iterator, std.eq._Node* _Pnode, std.ej* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }

        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Same erase walk as TreeErase, with the stop flag at offset 25; each node is passed to aqe
    /// before it is deleted.
    /// </summary>
    internal static unsafe void EventTreeErase(std.ej* tree, std.eq._Node* _Rootnode)
    {
        std.eq._Node* node = _Rootnode;
        while (*(sbyte*)((nint)node + 25) == 0)
        {
            EventTreeErase(tree, (std.eq._Node*)*(int*)((nint)node + 8));
            std.eq._Node* next = (std.eq._Node*)*(int*)node;
            aqe(node);
            delete((void*)node);
            node = next;
        }
    }

    /// <summary>
    /// Frees the control held at offset 12 of the holder through ControlDelete, which tolerates
    /// null.
    /// </summary>
    internal static unsafe void ControlHolderDispose(boost.detail.eu* holder)
    {
        ControlDelete((CControl*)*(int*)((nint)holder + 12));
    }

    /// <summary>
    /// No custom deleter is exposed, whatever type is asked for.
    /// </summary>
    internal static unsafe void* ControlHolderGetDeleter(boost.detail.eu* holder, type_info* type)
    {
        return null;
    }

    /// <summary>
    /// Null-tolerant delete of a control: alp runs on it first and then its memory is freed, the
    /// same as ControlDeletingDestructor with bit 0 set.
    /// </summary>
    internal static unsafe void ControlDelete(CControl* x)
    {
        if (x != null)
        {
            alp(x);
            delete((void*)x);
        }
    }

    /// <summary>
    /// Returns the same CResItem pointer that ControlSetIntProp writes to, read through ahn from
    /// the vector at offset 24 of the control.
    /// </summary>
    internal static unsafe CResItem* NetActionGetResItem(CNetAction* action, CControl* pControl)
    {
        CResItem* item = (CResItem*)*(int*)ahn((std.ResItemVector*)((nint)pControl + 24));
        return item;
    }

    internal static unsafe NetResImage* NetResImageAssign(NetResImage* target, NetResImage* source)
    {
        NetResImage* result = target;
        return result;
    }

    /// <summary>
    /// Closes the key only if the handle in its first four bytes is non-zero and then zeroes it, so
    /// closing twice does nothing the second time.
    /// </summary>
    internal static unsafe void RegKeyClose(ATL.CRegKey* regKey)
    {
        if (*(int*)regKey != 0)
        {
            RegCloseKey((HKEY__*)*(int*)regKey);
            *(int*)regKey = 0;
        }
    }

    /// <summary>
    /// Calls are, then arf with the item and project directory, and only after both installs the
    /// NetResUtil.AssemblyResolver handler.
    /// </summary>
    internal static unsafe void InitAssemblyResolution(CResItem* item, ATL.CStringT* projectDir)
    {
        are();
        arf(item, projectDir);
        NetResUtil.AssemblyResolver.InstallHandler();
    }

    internal static unsafe void PropItemVectorDestroy(std.PropItemVector* vector)
    {
        PropItemVectorTidy(vector);
    }

    /// <summary>
    /// Checked comparison of property-item iterators: a shared non-null container at offset 0,
    /// positions compared at offset 4.
    /// </summary>
    internal static unsafe bool PropItemIteratorNotEquals(std.PropItemIterator* iterator, std.PropItemIterator* _Right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)iterator + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Items lie 12 bytes apart and each begins with a CStringT, which is destroyed for every item
    /// from first to last before the buffer is deleted and the pointers are zeroed.
    /// </summary>
    internal static unsafe void PropItemVectorTidy(std.PropItemVector* vector)
    {
        if (*(int*)((nint)vector + 4) != 0)
        {
            CCfgHolder.CPropItem* last = (CCfgHolder.CPropItem*)*(int*)((nint)vector + 8);
            for (CCfgHolder.CPropItem* item = (CCfgHolder.CPropItem*)*(int*)((nint)vector + 4); item != last; item = (CCfgHolder.CPropItem*)((nint)item + 12))
            {
                StringDtor((ATL.CStringT*)item);
            }

            delete((void*)*(int*)((nint)vector + 4));
        }

        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Same inclusive range check as ResItemIteratorCtor, for property items.
    /// </summary>
    internal static unsafe std.PropItemIterator* PropItemIteratorCtor(std.PropItemIterator* iterator, CCfgHolder.CPropItem* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)*(int*)((nint)_Pvector + 4) > (uint)(nint)_Ptr || (uint)(nint)_Ptr > (uint)*(int*)((nint)_Pvector + 8))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Stores two pointers into the form editor: offset 0 gets the address 216 bytes into the
    /// editor and offset 4 the editor itself. The converter owns neither, so the editor must
    /// outlive it.
    /// </summary>
    internal static unsafe CRes2Control* Res2ControlCtor(CRes2Control* converter, CFormEditorEx* formEditor)
    {
        *(int*)converter = (int)((nint)formEditor + 216);
        *(int*)((nint)converter + 4) = (int)formEditor;
        return converter;
    }

    internal static unsafe void Res2ControlDtor(CRes2Control* converter)
    {
        return;
    }

    /// <summary>
    /// An item with version below 3100 is replaced, before conversion, by the item read through axl
    /// from its child list; an item of version 3100 or later goes to arr as given, with true as the
    /// last argument.
    /// </summary>
    internal static unsafe CControl* Res2ControlCreate(CRes2Control* converter, CResItem* pItem)
    {
        if (ResItemGetVersion(pItem) < 3100)
        {
            pItem = (CResItem*)*(int*)axl(ResItemGetChildren(pItem));
        }

        CControl* control = arr(converter, pItem, true);
        return control;
    }

    /// <summary>
    /// Serialises o with BinaryFormatter into a memory stream and copies the bytes into buf,
    /// returning false if any step throws and true otherwise.
    /// </summary>
    internal static unsafe bool SaveObjectToData(object o, std.ByteVector* buf)
    {
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
        System.IO.MemoryStream stream = null;
        try
        {
            formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            stream = new System.IO.MemoryStream();
            formatter.Serialize(stream, o);
            uint length = (uint)stream.Length;
            // ByteVectorResize sets buf to the stream length before ByteVectorAt(buf, 0) takes the
            // address of its first byte.
            ByteVectorResize(buf, length, 0);
            System.IntPtr data = (System.IntPtr)(void*)ByteVectorAt(buf, 0u);
            int size;
            if (*(int*)((nint)buf + 4) == 0)
            {
                size = 0;
            }
            else
            {
                size = *(int*)((nint)buf + 8) - *(int*)((nint)buf + 4);
            }

            // The copy length is the vector's own size, not the length of the GetBuffer array,
            // which can be longer than the data written; for a 300-byte stream exactly 300 bytes
            // are copied.
            System.Runtime.InteropServices.Marshal.Copy(stream.GetBuffer(), 0, data, size);
            stream.Close();
        }
        catch (System.Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reverse of SaveObjectToData: copies the vector's bytes into a managed array and deserialises
    /// one object from a read-only stream over it. Any exception, malformed data included, returns
    /// null.
    /// </summary>
    internal static unsafe object LoadObjectFromData(std.ByteVector* const_data)
    {
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
        byte[] bytes = null;
        System.IO.MemoryStream stream = null;
        object result = null;
        try
        {
            formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            int size;
            if (*(int*)((nint)const_data + 4) == 0)
            {
                size = 0;
            }
            else
            {
                size = *(int*)((nint)const_data + 8) - *(int*)((nint)const_data + 4);
            }

            bytes = new byte[size];
            System.IntPtr data = (System.IntPtr)(void*)ByteVectorAt(const_data, 0u);
            int copySize;
            if (*(int*)((nint)const_data + 4) == 0)
            {
                copySize = 0;
            }
            else
            {
                copySize = *(int*)((nint)const_data + 8) - *(int*)((nint)const_data + 4);
            }

            // The byte count is computed again as last - first and equals the array length, so the
            // whole vector is copied.
            System.Runtime.InteropServices.Marshal.Copy(data, bytes, 0, copySize);
            stream = new System.IO.MemoryStream(bytes, false);
            result = formatter.Deserialize(stream);
            stream.Close();
            return result;
        }
        catch (System.Exception)
        {
        }

        return null;
    }
}
