internal partial class Module1
{
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static c.dj io;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static c.dj ir;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static c.dj iv;

	/// <summary>
	/// Cleared by ResetUnloadStarted. OnDomainUnload's Interlocked.Exchange moves it from 0 to 1,
	/// so only one unload pass runs.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int unloadStarted;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State om;

	/// <summary>
	/// Cleared by ResetDefaultDomainFlag.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool isDefaultDomain;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State ot;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0; ResetModuleInitialized sets it back to 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int moduleInitialized;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State oy;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State pb;

	/// <summary>
	/// Slot count of the app-domain exit list, set to 32 by _initatexit_app_domain.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start and end of the app-domain exit list. Both start as the same value, meaning an
	/// empty list.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw handle value for the lock; GetLock treats null as no lock. SetLock clears it before a
	/// new lock object is set.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Reference count for the lock. AddLockRef raises it, ReleaseLockRef lowers it, and the lock
	/// is freed when it reaches 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Win32 DecodePointer reverses EncodePointer. _atexit_helper decodes the list bounds with it
	/// before using them.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Security.SecurityCritical]
	[System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* DecodePointer(void* Ptr);

	[System.Runtime.InteropServices.DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Security.SecurityCritical]
	[System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Win32 EncodePointer; the exit-list bounds are stored in this encoded form.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Security.SecurityCritical]
	[System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* EncodePointer(void* Ptr);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ExtRawDllMain(HINSTANCE__* __hDllHandle, uint __dwReason, void* __lpReserved);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CStrProp* amg(CStrProp* __MIDL__CPropName0000, ATL.CStringT* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void amh(CPropName* _result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* ami(CDBSROFFieldCfg* this_, ATL.CStringT* _result, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* amj(CDBSROFFieldsCfg* this_, std.ap* _result, int index, ATL.CStringT* a);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* amk(CLangIdSchemeCfg* this_, ATL.CStringT* _result, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool* aml(CResItem* this_, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CMessagePanelMsg* amm(CMessagePanelMsg* __MIDL__CMessagePanelMsg0000, char* msg, CMessagePanelMsg.CMsgType type, CResItem* item, ATL.CStringT* @__formal, ATL.CStringT* @__formal_1, int @__formal_2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void amn(CMessagePanelMsg* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void amo(ATL.CSimpleStringT* this_, char* @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void amo(ATL.CSimpleStringT* this_, ATL.CSimpleStringT* @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool amp(ATL.CSimpleStringT* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* amq(std.bi* _Val, std.ap* _result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ap* amr(std.bi* _Val, std.ap* _result);

	/// <summary>
	/// se treats a 0 result from this comparison as equal, and sf treats a negative result as
	/// sorting first.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ams(ATL.CStringT* this_, char* tStr);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern int _purecall();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void amt(sbyte* _Message);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void amu(std._Container_base0* this_, std._Container_base0* @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void amv(std._Container_base0* this_);

	/// <summary>
	/// The C memmove, used by aeh and ahn for pointer copies that may overlap.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* _Dst, void* _Src, uint _Size);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* amx(CResItem* this_, ATL.CStringT* _result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* StrFromUnified(ATL.CStringT* _result, char* name);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CProp* amy(CResItem* this_, CPropName* _name, int _subscript, int isFirst);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.au* amz(CResItem* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ana(CResItem* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* __RTDynamicCast(void* _Src, int @__formal, void* _Type, void* _CatchType, int _NonVirtual);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void anb(CResItem* this_, CResItem* @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CPropName* anc(CPropName* _result, CPropName.CPropId prop);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ane(CResItem* this_, CPropName* prop, CProp* @__formal, int @__formal_1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void anf(CResItem* this_, int @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ar* ang(CDBTableCfg* this_, std.ar* _result, int index);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* ToUnifiedFmt(ATL.CStringT* _result, char* name);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void anh(CResItem* this_, ATL.CStringT* _result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* L(ATL.CStringT* _result, int @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* ani(ATL.CStringT* _result, ATL.CStringT* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CMessageProxy* anj();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetCurrentDirectoryW(char* lpPathName);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetCurrentDirectoryW(uint nBufferLength, char* lpBuffer);

	/// <summary>
	/// Returns a character pointer for the string. SqlValueLiteral copies it up to the terminator,
	/// and se and sf pass it to ams.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* ank(ATL.CSimpleStringT* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void anl(CPropContainer* this_, CPropName* _name, CProp* prop);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CProp* anm(CPropContainer* this_, CPropName* _name);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CPropName* anc(CPropName* _result, ATL.CStringT* name);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ann(CResItem* this_, int @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CResItem* ano(CResItem* _result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* anp(ATL.CStringT* _result, ATL.CStringT* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* ani(ATL.CStringT* _result, char* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* anp(ATL.CStringT* _result, char* _Src);

	/// <summary>
	/// Called wherever a CString is torn down in place: by sd, vq, agu and agy.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void anq(ATL.CStringT* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CSimpleStringT* anr(ATL.CSimpleStringT* _result, ATL.IAtlStringMgr* __formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ans(ATL.CSimpleStringT* this_);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* anp(ATL.CStringT* _result);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ant(sbyte* _Message);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* _ExceptionObject, int _IsDelete);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* _ExceptionPointers);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* _ExceptionPointers, void* _FrameInfo);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* _ExceptionPointers, void* _PFrameInfo, int __unnamed002, void* _CatchStateObjectPtr);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint _Size);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* anu(std.exception* this_, std.exception* __formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* anu(std.exception* this_, sbyte** _Message);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void anv(void* _Ptr);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void anw(std.exception* this_);

	/// <summary>
	/// The heap release used by every destroy-and-free helper whose flag bit 0 is set, and by the
	/// node and block release helpers.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* @__unnamed000);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* _Exception, _s__ThrowInfo* _ThrowInfo);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LocalFree(void* @__formal);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int _RetCode);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint dwMilliseconds);

	/// <summary>
	/// Called by UninitializeDefaultDomain, and only when nativeInitializedByConstructor is set.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* __MIDL__Module0000);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Reads the first 32-bit word of a through pw and returns it as a CRuntimeClass pointer.
	/// Pointers in this code are stored and read as 4-byte ints, so these layouts hold only where
	/// pointers are 4 bytes wide.
	/// </summary>
	internal static unsafe CRuntimeClass* pu(l* a)
	{
		CRuntimeClass* result = (CRuntimeClass*)pw((CSimpleList*)a);
		return result;
	}

	/// <summary>
	/// Same read as pu: the first word of a, taken through pw, is returned as a COleObjectFactory
	/// pointer.
	/// </summary>
	internal static unsafe COleObjectFactory* pv(m* a)
	{
		COleObjectFactory* result = (COleObjectFactory*)pw((CSimpleList*)a);
		return result;
	}

	internal static unsafe void* pw(CSimpleList* @this)
	{
		void* result = (void*)*(int*)@this;
		return result;
	}

	/// <summary>
	/// Stores the address of name, not a copy, in the predicate's first word. The CString must
	/// outlive every later qi call made through this predicate.
	/// </summary>
	internal static unsafe FieldInfo.EqualByName* qh(FieldInfo.EqualByName* @this, ATL.CStringT* name)
	{
		*(int*)@this = (int)name;
		return @this;
	}

	/// <summary>
	/// Compares the string at offset 0 of fi with the name that qh stored. Through se this is true
	/// only when ams returns 0 for the pair.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool qi(FieldInfo.EqualByName* @this, FieldInfo* fi)
	{
		bool result = se((ATL.CStringT*)fi, (ATL.CStringT*)*(int*)@this);
		return result;
	}

	/// <summary>
	/// Hands the object to qj as its NetODBCAccess.CScheme base, with no adjustment of the pointer.
	/// </summary>
	internal static unsafe void qn(NetODBCAccess.CSROFScheme* this_)
	{
		qj((NetODBCAccess.CScheme*)this_);
	}

	/// <summary>
	/// When the handle was allocated but ConnectionRootSet never ran, its target is null, so the
	/// cast yields a null connection rather than throwing.
	/// </summary>
	internal static unsafe System.Data.Odbc.OdbcConnection GetConnection(NetODBCAccess.CNetODBCAccess* this_)
	{
		// The connection is held through a GCHandle stored 4 bytes into the native object. It must
		// have been allocated with ConnectionRootAlloc and not yet freed with ConnectionRootFree.
		return ConnectionRootGet((ConnectionRoot*)((nint)this_ + 4));
	}

	/// <summary>
	/// Turns a native CString value into SQL literal text. The int at offset 8 of the FieldInfo
	/// picks the form: 2 gives an N-prefixed literal, 1 a plain quoted literal, and anything else
	/// an unquoted number when the text parses as one.
	/// </summary>
	internal static unsafe string SqlValueLiteral(FieldInfo* fi, ATL.CStringT* v)
	{
		string text = null;
		// ank returns a null-terminated character pointer. new string copies up to the terminator,
		// so later edits to the CString do not reach text.
		text = new string(ank((ATL.CSimpleStringT*)v));
		// Doubles each single quote so the value cannot end the literal early. For example,
		// O'Brien becomes O''Brien, and that doubled text is what every branch below wraps.
		text = text.Replace("'", "''");
		string result;
		// Kind 2 wraps the escaped text as N'...'. For example, the value It's becomes N'It''s'.
		if (*(int*)((nint)fi + 8) == 2)
		{
			result = string.Format("N'{0}'", (object)text);
		}
		else if (*(int*)((nint)fi + 8) == 1)
		{
			// Kind 1 always quotes, even when the text looks numeric. The value 42 becomes '42'.
			result = string.Format("'{0}'", (object)text);
		}
		else
		{
			double number;
			// Any other kind is treated as numeric if the invariant-culture parse succeeds.
			// NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding white
			// space, but no thousands separator. So " 3.5e2 " passes and is emitted trimmed as
			// 3.5e2, while "1,000" fails and goes to the quoted branch.
			if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
			{
				// Trimming drops the spaces the parse allowed, so " 7 " is written as 7.
				result = text.Trim();
			}
			else
			{
				// Text that is not a number falls back to a quoted literal, so a value such as abc
				// becomes 'abc' and not a bare word.
				result = string.Format("'{0}'", (object)text);
			}
		}
		return result;
	}

	/// <summary>
	/// Builds a comma-separated column list one name at a time. No quoting is applied here; callers
	/// pass names already run through QuoteFieldName if they need it.
	/// </summary>
	internal static string AppendToFieldList(string sql, string fieldName)
	{
		string result;
		// A null or empty accumulator means this is the first name. For example, "" plus Id gives
		// Id, and then Id plus Name gives "Id, Name".
		if (string.IsNullOrEmpty(sql))
		{
			result = fieldName;
		}
		else
		{
			result = string.Format("{0}, {1}", (object)sql, (object)fieldName);
		}
		return result;
	}

	/// <summary>
	/// Accepts only an ASCII letter or underscore first, followed by ASCII letters, digits or
	/// underscores. Order_2 and _id pass. 2nd, first name, dbo.T and any non-ASCII letter fail.
	/// Null and empty strings fail too.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsPlainIdentifier(string field)
	{
		if (string.IsNullOrEmpty(field))
		{
			return false;
		}
		// The first character has a narrower rule than the rest: a digit is rejected here but
		// allowed from index 1 on.
		if ((field[0] < 'a' || field[0] > 'z') && (field[0] < 'A' || field[0] > 'Z') && field[0] != '_')
		{
			return false;
		}
		// Scanning starts at 1 because index 0 was checked above. The first disallowed character
		// returns false at once.
		for (int i = 1; i < field.Length; i++)
		{
			char c = field[i];
			if ((c < 'a' || c > 'z') && (c < 'A' || c > 'Z') && (c < '0' || c > '9') && c != '_')
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Leaves a plain identifier as it is, and otherwise wraps the name in double quotes. Only the
	/// character test decides, so a keyword spelled with plain characters, such as Select, is
	/// returned unquoted.
	/// </summary>
	internal static string QuoteFieldName(string fieldName)
	{
		string text;
		if (IsPlainIdentifier(fieldName))
		{
			text = fieldName;
		}
		else
		{
			// Inner double quotes are doubled before wrapping. For example, my"col becomes
			// "my""col", and first name becomes "first name".
			text = string.Format("\"{0}\"", (object)fieldName.Replace("\"", "\"\""));
		}
		string result = text;
		return result;
	}

	/// <summary>
	/// Same rule as QuoteFieldName. A dotted name such as dbo.Orders fails the plain test and is
	/// quoted whole as "dbo.Orders", so it stays one identifier rather than schema plus table.
	/// </summary>
	internal static string QuoteTableName(string tableName)
	{
		string text;
		if (IsPlainIdentifier(tableName))
		{
			text = tableName;
		}
		else
		{
			text = string.Format("\"{0}\"", (object)tableName.Replace("\"", "\"\""));
		}
		string result = text;
		return result;
	}

	/// <summary>
	/// Passes this_ to us, reinterpreted as std.bm.
	/// </summary>
	internal static unsafe void rq(std.av* this_)
	{
		us((std.bm*)this_);
	}

	/// <summary>
	/// rw is the assignment step that ada uses for each element. Both strings are assigned through
	/// ani, and the two scalar members are copied by value.
	/// </summary>
	internal static unsafe FieldInfo* rw(FieldInfo* a, FieldInfo* b)
	{
		// Member-wise copy of one 16-byte FieldInfo: the string at 0, a byte at 4, the kind int at
		// 8 (the one SqlValueLiteral reads), and a second string at 12.
		ani((ATL.CStringT*)a, (ATL.CStringT*)b);
		*(byte*)((nint)a + 4) = *(byte*)((nint)b + 4);
		*(int*)((nint)a + 8) = *(int*)((nint)b + 8);
		ani((ATL.CStringT*)((nint)a + 12), (ATL.CStringT*)((nint)b + 12));
		FieldInfo* result = a;
		return result;
	}

	/// <summary>
	/// Copies name into the predicate's own string at offset 0 through anp. Unlike qh, this keeps
	/// no pointer to the caller's CString.
	/// </summary>
	internal static unsafe NetODBCAccess.e.EqualName* rz(NetODBCAccess.e.EqualName* this_, ATL.CStringT* name)
	{
		anp((ATL.CStringT*)this_, name);
		return this_;
	}

	/// <summary>
	/// Matches a key-field declaration when the string at offset 0 of decl equals the stored name,
	/// using the same ams-equals-zero rule as se.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool sa(NetODBCAccess.e.EqualName* this_, CDBTableCfg.CKeyFieldDecl* decl)
	{
		bool result = se((ATL.CStringT*)decl, (ATL.CStringT*)this_);
		return result;
	}

	/// <summary>
	/// Passes this_ to vd, reinterpreted as std.bq.
	/// </summary>
	internal static unsafe void sc(std.aw* this_)
	{
		vd((std.bq*)this_);
	}

	/// <summary>
	/// Releases the predicate's stored string through anq. It pairs with rz, which filled it.
	/// </summary>
	internal static unsafe void sd(NetODBCAccess.e.EqualName* this_)
	{
		anq((ATL.CStringT*)this_);
	}

	/// <summary>
	/// This overload assigns one predicate's string from another's through anp and returns dest, so
	/// assignments can be chained.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NetODBCAccess.e.EqualName* rz(NetODBCAccess.e.EqualName* dest, NetODBCAccess.e.EqualName* src)
	{
		anp((ATL.CStringT*)dest, (ATL.CStringT*)src);
		return dest;
	}

	/// <summary>
	/// Equality test for two native strings. ams compares str1 with the character data of str2, and
	/// a 0 result means equal.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool se(ATL.CStringT* str1, ATL.CStringT* str2)
	{
		int num;
		if (ams(str1, ank((ATL.CSimpleStringT*)str2)) == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Ordering test: true when ams returns a negative value, meaning str1 sorts before str2. vs
	/// uses it as the key comparison for both tree searches, zj and zy.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool sf(ATL.CStringT* str1, ATL.CStringT* str2)
	{
		int num;
		if (ams(str1, ank((ATL.CSimpleStringT*)str2)) < 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Appends one CString to a vector laid out as three 32-bit words, plus allocator state at
	/// offset 12. The words are the first element (0), one past the last element (4) and the end of
	/// storage (8). Elements are 4 bytes each.
	/// </summary>
	internal static unsafe void sh(std.ar* this_, ATL.CStringT* _Val)
	{
		// The value may be an element of this same vector. vu detects that, and its index is saved
		// before growth so the source can be found again if vv moves the storage.
		if (vu(this_, ack(_Val)))
		{
			// Index from byte offset. For example, with first at 0x1000 and _Val at 0x1008, num is
			// 2, and after growth the source is read at the new first plus 8.
			uint num = (uint)(((nint)ack(_Val) - *(int*)this_) / 4);
			// Storage is full when the last pointer has reached the end-of-storage pointer. Only
			// then is vv asked for room for one more element.
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				vv(this_, 1u);
			}
			vx(this_, (ATL.CStringT*)*(int*)((nint)this_ + 4), (ATL.CStringT*)*(int*)((nint)this_ + 4));
			// The new element is built in place at the old end, from the element at the saved
			// index in the possibly moved storage.
			acm((std.bv*)((nint)this_ + 12), (ATL.CStringT*)*(int*)((nint)this_ + 4), acl((ATL.CStringT*)(*(int*)this_ + (int)(num * 4))));
			*(int*)((nint)this_ + 4) += 4;
		}
		else
		{
			// The value lies outside the vector, so it can be used directly even if vv moves the
			// storage.
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				vv(this_, 1u);
			}
			vx(this_, (ATL.CStringT*)*(int*)((nint)this_ + 4), (ATL.CStringT*)*(int*)((nint)this_ + 4));
			acm((std.bv*)((nint)this_ + 12), (ATL.CStringT*)*(int*)((nint)this_ + 4), acl(_Val));
			*(int*)((nint)this_ + 4) += 4;
		}
	}

	/// <summary>
	/// Begin iterator: wraps the first-element word of the vector through xp.
	/// </summary>
	internal static unsafe std.ag* sj(std.ar* this_, std.ag* result)
	{
		xp(result, (ATL.CStringT*)*(int*)this_, (std._Container_base0*)this_);
		std.ag* result2 = result;
		return result2;
	}

	/// <summary>
	/// End iterator: wraps the one-past-last word at offset 4.
	/// </summary>
	internal static unsafe std.ag* sk(std.ar* this_, std.ag* result)
	{
		xp(result, (ATL.CStringT*)*(int*)((nint)this_ + 4), (std._Container_base0*)this_);
		std.ag* result2 = result;
		return result2;
	}

	/// <summary>
	/// Element count is the byte span divided by the 4-byte element size. First 0x1000 and last
	/// 0x100C give 3.
	/// </summary>
	internal static unsafe uint sl(std.ar* this_)
	{
		uint result = (uint)(((*(int*)((nint)this_ + 4) - *(int*)this_) / 4));
		return result;
	}

	/// <summary>
	/// Indexing with no bounds check. _Pos must be below sl(this_), or the pointer lands past the
	/// live elements.
	/// </summary>
	internal static unsafe ATL.CStringT* sm(std.ar* this_, uint _Pos)
	{
		ATL.CStringT* result = (ATL.CStringT*)(*(int*)this_ + (int)(_Pos * 4));
		return result;
	}

	/// <summary>
	/// Begin iterator for the vector of CResItem pointers, in the std.ay iterator type. The
	/// overload below builds the std.ao form from the same word.
	/// </summary>
	internal static unsafe std.ay* sp(std.au* this_, std.ay* result)
	{
		xo(result, (CResItem**)*(int*)this_, (std._Container_base0*)this_);
		std.ay* result2 = result;
		return result2;
	}

	internal static unsafe std.ao* sp(std.au* this_, std.ao* result)
	{
		wy(result, (CResItem**)*(int*)this_, (std._Container_base0*)this_);
		std.ao* result2 = result;
		return result2;
	}

	/// <summary>
	/// End iterators for the CResItem pointer vector, built from the word at offset 4.
	/// </summary>
	internal static unsafe std.ay* sq(std.au* this_, std.ay* result)
	{
		xo(result, (CResItem**)*(int*)((nint)this_ + 4), (std._Container_base0*)this_);
		std.ay* result2 = result;
		return result2;
	}

	internal static unsafe std.ao* sq(std.au* this_, std.ao* result)
	{
		wy(result, (CResItem**)*(int*)((nint)this_ + 4), (std._Container_base0*)this_);
		std.ao* result2 = result;
		return result2;
	}

	/// <summary>
	/// Count of CResItem pointers in use: (last - first) / 4.
	/// </summary>
	internal static unsafe uint sr(std.au* this_)
	{
		uint result = (uint)(((*(int*)((nint)this_ + 4) - *(int*)this_) / 4));
		return result;
	}

	/// <summary>
	/// Appends one CResItem pointer with the same alias check as sh. A source inside the vector is
	/// found again by index after any growth by wb; otherwise _Val is used directly.
	/// </summary>
	internal static unsafe void ss(std.au* this_, CResItem** _Val)
	{
		if (wa(this_, acn(_Val)))
		{
			uint num = (uint)((((nint)acn(_Val) - *(int*)this_) / 4));
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wb(this_, 1u);
			}
			wd(this_, (CResItem**)*(int*)((nint)this_ + 4), (CResItem**)*(int*)((nint)this_ + 4));
			aco((std.bw*)((nint)this_ + 12), (CResItem**)*(int*)((nint)this_ + 4), (CResItem**)(*(int*)this_ + (int)(num * 4)));
			*(int*)((nint)this_ + 4) += 4;
		}
		else
		{
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wb(this_, 1u);
			}
			wd(this_, (CResItem**)*(int*)((nint)this_ + 4), (CResItem**)*(int*)((nint)this_ + 4));
			acp((std.bw*)((nint)this_ + 12), (CResItem**)*(int*)((nint)this_ + 4), _Val);
			*(int*)((nint)this_ + 4) += 4;
		}
	}

	/// <summary>
	/// These boost helpers return their argument unchanged. They do no work of their own.
	/// </summary>
	internal static unsafe boost.az* st(boost.az* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.ba* su(boost.ba* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.bb* sv(boost.bb* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.bc* sw(boost.bc* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.bd* sx(boost.bd* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.be* sy(boost.be* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.bf* sz(boost.bf* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.bg* ta(boost.bg* _Anonymous)
	{
		return _Anonymous;
	}

	internal static unsafe boost.bh* tb(boost.bh* _Anonymous)
	{
		return _Anonymous;
	}

	/// <summary>
	/// Dereferences the std.ap iterator, returning the CDBSROFFieldCfg pointer held in its first
	/// word.
	/// </summary>
	internal static unsafe CDBSROFFieldCfg* tc(std.ap* this_)
	{
		CDBSROFFieldCfg* result = wh(this_);
		return result;
	}

	/// <summary>
	/// Advances the iterator by one 20-byte element. Three calls move it 60 bytes.
	/// </summary>
	internal static unsafe std.ap* td(std.ap* this_)
	{
		*(int*)this_ += 20;
		std.ap* result = this_;
		return result;
	}

	/// <summary>
	/// Inequality of two std.ap iterators, as the negation of wi.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool te(std.ap* this_, std.ap* _Right)
	{
		int num;
		if (!wi(this_, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Begin iterator for the vector of CKeyFieldDecl entries. The next three methods use an 8-byte
	/// element stride for this vector.
	/// </summary>
	internal static unsafe std.aa* tf(std.bj* this_, std.aa* result)
	{
		ws(result, (CDBTableCfg.CKeyFieldDecl*)*(int*)this_, (std._Container_base0*)this_);
		std.aa* result2 = result;
		return result2;
	}

	internal static unsafe std.aa* tg(std.bj* this_, std.aa* result)
	{
		ws(result, (CDBTableCfg.CKeyFieldDecl*)*(int*)((nint)this_ + 4), (std._Container_base0*)this_);
		std.aa* result2 = result;
		return result2;
	}

	/// <summary>
	/// Count of key declarations: byte span divided by 8. A span of 24 bytes gives 3.
	/// </summary>
	internal static unsafe uint th(std.bj* this_)
	{
		uint result = (uint)(((*(int*)((nint)this_ + 4) - *(int*)this_) / 8));
		return result;
	}

	/// <summary>
	/// Empty when the first and last words are equal. This also holds for a vector whose words are
	/// all 0.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ti(std.bj* this_)
	{
		int num;
		if (*(int*)this_ == *(int*)((nint)this_ + 4))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Unchecked element address at first + _Pos * 8.
	/// </summary>
	internal static unsafe CDBTableCfg.CKeyFieldDecl* tj(std.bj* this_, uint _Pos)
	{
		CDBTableCfg.CKeyFieldDecl* result = (CDBTableCfg.CKeyFieldDecl*)(*(int*)this_ + (int)(_Pos * 8));
		return result;
	}

	/// <summary>
	/// Passes _Right unchanged through acq to wj, then returns this_ so calls can be chained.
	/// </summary>
	internal static unsafe std.at* tl(std.at* this_, std.at* _Right)
	{
		wj(this_, acq(_Right));
		std.at* result = this_;
		return result;
	}

	/// <summary>
	/// Begin and end iterators for the FieldInfo vector, in two iterator types. Both copy the first
	/// word (begin) or the word at offset 4 (end).
	/// </summary>
	internal static unsafe std.y* tn(std.at* this_, std.y* result)
	{
		wx(result, (FieldInfo*)*(int*)this_, (std._Container_base0*)this_);
		std.y* result2 = result;
		return result2;
	}

	internal static unsafe std.z* tn(std.at* this_, std.z* result)
	{
		wv(result, (FieldInfo*)*(int*)this_, (std._Container_base0*)this_);
		std.z* result2 = result;
		return result2;
	}

	internal static unsafe std.y* to(std.at* this_, std.y* result)
	{
		wx(result, (FieldInfo*)*(int*)((nint)this_ + 4), (std._Container_base0*)this_);
		std.y* result2 = result;
		return result2;
	}

	internal static unsafe std.z* to(std.at* this_, std.z* result)
	{
		wv(result, (FieldInfo*)*(int*)((nint)this_ + 4), (std._Container_base0*)this_);
		std.z* result2 = result;
		return result2;
	}

	/// <summary>
	/// Unchecked address of the FieldInfo at index _Pos. Entries are 16 bytes, so index 2 is first
	/// + 32.
	/// </summary>
	internal static unsafe FieldInfo* tp(std.at* this_, uint _Pos)
	{
		FieldInfo* result = (FieldInfo*)(*(int*)this_ + (int)(_Pos * 16));
		return result;
	}

	/// <summary>
	/// Appends one 16-byte FieldInfo with the same alias check as sh. If the source lies inside the
	/// vector, its index is computed first so it can be read again after wm grows the storage.
	/// </summary>
	internal static unsafe void tq(std.at* this_, FieldInfo* _Val)
	{
		if (wl(this_, acr(_Val)))
		{
			uint num = (uint)(((nint)acr(_Val) - *(int*)this_) / 16);
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wm(this_, 1u);
			}
			wo(this_, (FieldInfo*)*(int*)((nint)this_ + 4), (FieldInfo*)*(int*)((nint)this_ + 4));
			acs((std.bx*)((nint)this_ + 12), (FieldInfo*)*(int*)((nint)this_ + 4), (FieldInfo*)(*(int*)this_ + (int)(num * 16)));
			*(int*)((nint)this_ + 4) += 16;
		}
		else
		{
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wm(this_, 1u);
			}
			wo(this_, (FieldInfo*)*(int*)((nint)this_ + 4), (FieldInfo*)*(int*)((nint)this_ + 4));
			act((std.bx*)((nint)this_ + 12), (FieldInfo*)*(int*)((nint)this_ + 4), _Val);
			*(int*)((nint)this_ + 4) += 16;
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe ConnectionRoot* ConnectionRootAlloc(ConnectionRoot* this_)
	{
		// Allocates an empty strong GCHandle and stores its handle in the native slot. ConnectionRootSet fills in
		// the target, and ConnectionRootFree must free it, or the handle leaks.
		System.IntPtr value = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(int*)this_ = (int)value.ToPointer();
		return this_;
	}

	/// <summary>
	/// Frees the GCHandle and zeroes the slot. After this the connection is no longer rooted by
	/// this object, and only ConnectionRootAlloc makes the slot usable again.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void ConnectionRootFree(ConnectionRoot* this_)
	{
		System.IntPtr value = new System.IntPtr(*(int*)this_);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Free();
		*(int*)this_ = 0;
	}

	/// <summary>
	/// Replaces the handle's target, so any earlier connection stops being kept alive by this
	/// handle. Alloc must have run first, since the slot is read as an existing handle.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe ConnectionRoot* ConnectionRootSet(ConnectionRoot* this_, System.Data.Odbc.OdbcConnection t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)this_);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Target = t;
		return this_;
	}

	/// <summary>
	/// Returns the connection that ConnectionRootSet stored, or null if none was set.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe System.Data.Odbc.OdbcConnection ConnectionRootGet(ConnectionRoot* this_)
	{
		System.IntPtr value = new System.IntPtr(*(int*)this_);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		return (System.Data.Odbc.OdbcConnection)gCHandle.Target;
	}

	/// <summary>
	/// Same body as ConnectionRootGet: reads the target through the handle in the slot.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe System.Data.Odbc.OdbcConnection ConnectionRootDeref(ConnectionRoot* this_)
	{
		System.IntPtr value = new System.IntPtr(*(int*)this_);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		return (System.Data.Odbc.OdbcConnection)gCHandle.Target;
	}

	/// <summary>
	/// Stores _Ptr as the owned CScheme pointer in the first word. tz and ua read it back and ub
	/// takes it out.
	/// </summary>
	internal static unsafe std.bl* tx(std.bl* this_, NetODBCAccess.CScheme* _Ptr)
	{
		*(int*)this_ = (int)_Ptr;
		return this_;
	}

	internal static unsafe NetODBCAccess.CScheme* tz(std.bl* this_)
	{
		NetODBCAccess.CScheme* result = ua(this_);
		return result;
	}

	internal static unsafe NetODBCAccess.CScheme* ua(std.bl* this_)
	{
		NetODBCAccess.CScheme* result = (NetODBCAccess.CScheme*)*(int*)this_;
		return result;
	}

	/// <summary>
	/// Hands out the stored CScheme pointer and zeroes the word, so this holder no longer refers to
	/// it and the caller owns it.
	/// </summary>
	internal static unsafe NetODBCAccess.CScheme* ub(std.bl* this_)
	{
		NetODBCAccess.CScheme* result;
		NetODBCAccess.CScheme* num = (NetODBCAccess.CScheme*)*(int*)this_;
		*(int*)this_ = 0;
		result = num;
		return result;
	}

	/// <summary>
	/// Dereferences a key-declaration iterator to the element address in its first word. ue
	/// forwards to it.
	/// </summary>
	internal static unsafe CDBTableCfg.CKeyFieldDecl* ud(std.aa* this_)
	{
		CDBTableCfg.CKeyFieldDecl* result = (CDBTableCfg.CKeyFieldDecl*)*(int*)this_;
		return result;
	}

	internal static unsafe CDBTableCfg.CKeyFieldDecl* ue(std.aa* this_)
	{
		CDBTableCfg.CKeyFieldDecl* result = ud(this_);
		return result;
	}

	/// <summary>
	/// Moves the iterator one 8-byte CKeyFieldDecl forward.
	/// </summary>
	internal static unsafe std.aa* uf(std.aa* this_)
	{
		*(int*)this_ += 8;
		std.aa* result = this_;
		return result;
	}

	/// <summary>
	/// Distance in elements between two iterators. wu is an empty hook, so this is just the byte
	/// difference over 8: 0x2010 minus 0x2000 gives 2.
	/// </summary>
	internal static unsafe int ug(std.aa* this_, std.aa* _Right)
	{
		wu(this_, _Right);
		int result = (*(int*)this_ - *(int*)_Right) / 8;
		return result;
	}

	/// <summary>
	/// True when the two key-declaration iterators differ, built on wt.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool uh(std.aa* this_, std.aa* _Right)
	{
		int num;
		if (!wt(this_, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Dereference for FieldInfo iterators: the first word is the element address.
	/// </summary>
	internal static unsafe FieldInfo* ui(std.z* this_)
	{
		FieldInfo* result = (FieldInfo*)*(int*)this_;
		return result;
	}

	internal static unsafe FieldInfo* uj(std.z* this_)
	{
		FieldInfo* result = ui(this_);
		return result;
	}

	/// <summary>
	/// Steps one 16-byte FieldInfo forward.
	/// </summary>
	internal static unsafe std.z* uk(std.z* this_)
	{
		*(int*)this_ += 16;
		std.z* result = this_;
		return result;
	}

	/// <summary>
	/// Two FieldInfo iterators are equal when their pointers match. ww is an empty hook and checks
	/// nothing.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ul(std.z* this_, std.z* _Right)
	{
		ww(this_, _Right);
		int num;
		if (*(int*)this_ == *(int*)_Right)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Not-equal, as the negation of ul.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool um(std.z* this_, std.z* _Right)
	{
		int num;
		if (!ul(this_, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Dereference for a CResItem pointer iterator; uo below advances it by one 4-byte slot.
	/// </summary>
	internal static unsafe CResItem** un(std.ao* this_)
	{
		CResItem** result = (CResItem**)*(int*)this_;
		return result;
	}

	internal static unsafe std.ao* uo(std.ao* this_)
	{
		*(int*)this_ += 4;
		std.ao* result = this_;
		return result;
	}

	/// <summary>
	/// Not-equal for std.ao iterators via wz.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool up(std.ao* this_, std.ao* _Right)
	{
		int num;
		if (!wz(this_, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Begin iterator of the tree container. The head node's address sits at offset 4, and xc reads
	/// the head's link at offset 0, which aao resets to the head itself when the tree is emptied.
	/// </summary>
	internal static unsafe std.bn* ut(std.bm* this_, std.bn* result)
	{
		xl(result, (std.cg._Node*)*(int*)xc(this_), (std.ch*)this_);
		std.bn* result2 = result;
		return result2;
	}

	/// <summary>
	/// End iterator: the head node itself, whose flag byte at offset 33 stops every walk.
	/// </summary>
	internal static unsafe std.bn* uu(std.bm* this_, std.bn* result)
	{
		xl(result, (std.cg._Node*)*(int*)((nint)this_ + 4), (std.ch*)this_);
		std.bn* result2 = result;
		return result2;
	}

	/// <summary>
	/// Moves a tree iterator forward through xj and returns it for chaining.
	/// </summary>
	internal static unsafe std.ab* uv(std.ab* this_)
	{
		xj((std.bo*)this_);
		std.ab* result = this_;
		return result;
	}

	/// <summary>
	/// Not-equal for tree iterators, by node pointer through xh.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool uw(std.ab* this_, std.ab* _Right)
	{
		int num;
		if (!xh(this_, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Gives the stored value of the node the iterator points at, at offset 12 of the node.
	/// </summary>
	internal static unsafe std.bp* ux(std.bo* this_)
	{
		std.bp* result = xi(this_);
		return result;
	}

	/// <summary>
	/// Dereference of a CString vector iterator; uz steps it 4 bytes.
	/// </summary>
	internal static unsafe ATL.CStringT* uy(std.ag* this_)
	{
		ATL.CStringT* result = (ATL.CStringT*)*(int*)this_;
		return result;
	}

	internal static unsafe std.ag* uz(std.ag* this_)
	{
		*(int*)this_ += 4;
		std.ag* result = this_;
		return result;
	}

	/// <summary>
	/// Not-equal for CString vector iterators via xq.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool va(std.ag* this_, std.ag* _Right)
	{
		int num;
		if (!xq(this_, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// End iterator of the second tree container, whose head address is also at offset 4.
	/// </summary>
	internal static unsafe std.br* ve(std.bq* this_, std.br* result)
	{
		ya(result, (std.ck._Node*)*(int*)((nint)this_ + 4), (std.cj*)this_);
		std.br* result2 = result;
		return result2;
	}

	/// <summary>
	/// Not-equal for second-tree iterators through xx.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool vg(std.ac* this_, std.ac* _Right)
	{
		int num;
		if (!xx(this_, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal static unsafe std.bt* vh(std.bs* this_)
	{
		std.bt* result = xy(this_);
		return result;
	}

	/// <summary>
	/// Stores the owned CNetODBCAccess pointer. vj destroys it, vk reads it and vl gives it up.
	/// </summary>
	internal static unsafe std.bu* vi(std.bu* this_, NetODBCAccess.CNetODBCAccess* _Ptr)
	{
		*(int*)this_ = (int)_Ptr;
		return this_;
	}

	/// <summary>
	/// Destroys the owned object if there is one: vo with mode 1 runs ra and then frees the memory.
	/// A null pointer is left alone. The word is not cleared, so this must be the last use of the
	/// holder.
	/// </summary>
	internal static unsafe void vj(std.bu* this_)
	{
		NetODBCAccess.CNetODBCAccess* ptr = (NetODBCAccess.CNetODBCAccess*)*(int*)this_;
		if (ptr != null)
		{
			void* value = vo(ptr, 1u);
		}
		else
		{
			void* value = null;
		}
	}

	internal static unsafe NetODBCAccess.CNetODBCAccess* vk(std.bu* this_)
	{
		NetODBCAccess.CNetODBCAccess* result = yc(this_);
		return result;
	}

	/// <summary>
	/// Returns the owned pointer and zeroes the slot, so a later vj does nothing.
	/// </summary>
	internal static unsafe NetODBCAccess.CNetODBCAccess* vl(std.bu* this_)
	{
		NetODBCAccess.CNetODBCAccess* result;
		NetODBCAccess.CNetODBCAccess* num = (NetODBCAccess.CNetODBCAccess*)*(int*)this_;
		*(int*)this_ = 0;
		result = num;
		return result;
	}

	internal static unsafe void vm(std.bp* this_)
	{
		vp((std.ca*)this_);
	}

	/// <summary>
	/// Releases the CString at the start of the pair through vq.
	/// </summary>
	internal static unsafe void vn(std.bz* this_)
	{
		vq((std.cb*)this_);
	}

	/// <summary>
	/// Runs ra on the object, then frees its memory only if bit 0 of _Mode is set. Mode 1 destroys
	/// and frees; mode 0 destroys only. The returned pointer must not be used after a free.
	/// </summary>
	internal static unsafe void* vo(NetODBCAccess.CNetODBCAccess* this_, uint _Mode)
	{
		ra(this_);
		if ((_Mode & 1) != 0)
		{
			delete(this_);
		}
		void* result = this_;
		return result;
	}

	internal static unsafe void vq(std.cb* this_)
	{
		anq((ATL.CStringT*)this_);
	}

	/// <summary>
	/// Allocator helpers with no state: both forms return this_ and copy nothing.
	/// </summary>
	internal static unsafe std.bv* vr(std.bv* this_)
	{
		return this_;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.bv* vr(std.bv* this_, std.bv* __formal)
	{
		return this_;
	}

	/// <summary>
	/// Key comparison for both trees: true when _Left sorts before _Right by sf. The container
	/// argument is not used.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool vs(std.am* this_, ATL.CStringT* _Left, ATL.CStringT* _Right)
	{
		bool result = sf(_Left, _Right);
		return result;
	}

	/// <summary>
	/// True when _Ptr lies in [first, last) of the CString vector, using unsigned compares. With
	/// first 0x1000 and last 0x100C, 0x1008 is inside and 0x100C is not.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool vu(std.ar* this_, ATL.CStringT* _Ptr)
	{
		int num;
		if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)this_ + 4))) && !((uint)(*(int*)this_) > (nuint)(nint)_Ptr))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Makes room for _Count more elements. Writing the test as limit - _Count &lt; size avoids
	/// forming size + _Count past the limit. When the request is over the limit, ym is called and
	/// nothing else happens.
	/// </summary>
	internal static unsafe void vv(std.ar* this_, uint _Count)
	{
		uint num;
		num = sl(this_);
		if (yh(this_) - _Count < num)
		{
			ym(this_);
			return;
		}
		num += _Count;
		// Growth happens only when the new size exceeds capacity, and yl picks the new capacity.
		if (num > yg(this_))
		{
			yf(this_, yl(this_, num));
		}
	}

	/// <summary>
	/// Releases everything the CString vector owns. Elements in [first, last) are destroyed through
	/// yk, the whole block of (end - first) / 4 slots is given back through ye, and then all three
	/// words are zeroed. A vector with first 0 skips straight to the zeroing.
	/// </summary>
	internal static unsafe void vw(std.ar* this_)
	{
		if (*(int*)this_ != 0)
		{
			amv((std._Container_base0*)this_);
			yk(this_, (ATL.CStringT*)*(int*)this_, (ATL.CStringT*)*(int*)((nint)this_ + 4));
			ye((std.bv*)((nint)this_ + 12), (ATL.CStringT*)*(int*)this_, (uint)((*(int*)((nint)this_ + 8) - *(int*)this_) / 4));
		}
		*(int*)this_ = 0;
		*(int*)((nint)this_ + 4) = 0;
		*(int*)((nint)this_ + 8) = 0;
	}

	/// <summary>
	/// Empty hook, called by sh before each append; it changes nothing.
	/// </summary>
	internal static unsafe void vx(std.ar* this_, ATL.CStringT* _Oldfirst, ATL.CStringT* _Oldlast)
	{
	}

	/// <summary>
	/// Initialises an empty vector: allocator state at offset 12, then first, last and end all set
	/// to 0.
	/// </summary>
	internal static unsafe std.cc* vy(std.cc* this_, std.bv* _Al)
	{
		vr((std.bv*)((nint)this_ + 12), _Al);
		*(int*)this_ = 0;
		*(int*)((nint)this_ + 4) = 0;
		*(int*)((nint)this_ + 8) = 0;
		return this_;
	}

	internal static unsafe void vz(std.cc* this_)
	{
	}

	/// <summary>
	/// Same range test as vu, for the CResItem pointer vector.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool wa(std.au* this_, CResItem** _Ptr)
	{
		int num;
		if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)this_ + 4))) && !((uint)(*(int*)this_) > (nuint)(nint)_Ptr))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Same growth rule as vv for the CResItem vector, with ys as the over-limit call and yn
	/// receiving the yr capacity.
	/// </summary>
	internal static unsafe void wb(std.au* this_, uint _Count)
	{
		uint num;
		num = sr(this_);
		if (yp(this_) - _Count < num)
		{
			ys(this_);
			return;
		}
		num += _Count;
		if (num > yo(this_))
		{
			yn(this_, yr(this_, num));
		}
	}

	/// <summary>
	/// Releases the CResItem vector. The pointers are destroyed by yq, which does nothing for them,
	/// the block is freed through yt, and the words are zeroed. The CResItem objects pointed to are
	/// not freed here.
	/// </summary>
	internal static unsafe void wc(std.au* this_)
	{
		if (*(int*)this_ != 0)
		{
			amv((std._Container_base0*)this_);
			yq(this_, (CResItem**)*(int*)this_, (CResItem**)*(int*)((nint)this_ + 4));
			yt((std.bw*)((nint)this_ + 12), (CResItem**)*(int*)this_, (uint)((*(int*)((nint)this_ + 8) - *(int*)this_) / 4));
		}
		*(int*)this_ = 0;
		*(int*)((nint)this_ + 4) = 0;
		*(int*)((nint)this_ + 8) = 0;
	}

	internal static unsafe void wd(std.au* this_, CResItem** _Oldfirst, CResItem** _Oldlast)
	{
	}

	/// <summary>
	/// Empty-vector setup for the CResItem pointer vector, as vy does for strings.
	/// </summary>
	internal static unsafe std.cd* we(std.cd* this_, std.bw* _Al)
	{
		wg((std.bw*)((nint)this_ + 12), _Al);
		*(int*)this_ = 0;
		*(int*)((nint)this_ + 4) = 0;
		*(int*)((nint)this_ + 8) = 0;
		return this_;
	}

	internal static unsafe void wf(std.cd* this_)
	{
	}

	internal static unsafe std.bw* wg(std.bw* this_)
	{
		return this_;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.bw* wg(std.bw* this_, std.bw* __formal)
	{
		return this_;
	}

	/// <summary>
	/// Reads the CDBSROFFieldCfg pointer held by a std.ap iterator.
	/// </summary>
	internal static unsafe CDBSROFFieldCfg* wh(std.ap* this_)
	{
		CDBSROFFieldCfg* result = (CDBSROFFieldCfg*)*(int*)this_;
		return result;
	}

	/// <summary>
	/// Equality of std.ap iterators: yu is an empty hook, then the pointers are compared.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool wi(std.ap* this_, std.ap* _Right)
	{
		yu(this_, _Right);
		int num;
		if (*(int*)this_ == *(int*)_Right)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Range test for the FieldInfo vector: true when _Ptr is in [first, last).
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool wl(std.at* this_, FieldInfo* _Ptr)
	{
		int num;
		if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)this_ + 4))) && !((uint)(*(int*)this_) > (nuint)(nint)_Ptr))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Growth rule for the FieldInfo vector, as in vv, with zd for over-limit requests and yv
	/// taking the zc capacity.
	/// </summary>
	internal static unsafe void wm(std.at* this_, uint _Count)
	{
		uint num;
		num = yy(this_);
		if (yz(this_) - _Count < num)
		{
			zd(this_);
			return;
		}
		num += _Count;
		if (num > yw(this_))
		{
			yv(this_, zc(this_, num));
		}
	}

	/// <summary>
	/// Releases the FieldInfo vector: zb destroys each live 16-byte entry, ze frees the block sized
	/// (end - first) / 16, and the three words are zeroed.
	/// </summary>
	internal static unsafe void wn(std.at* this_)
	{
		if (*(int*)this_ != 0)
		{
			amv((std._Container_base0*)this_);
			zb(this_, (FieldInfo*)*(int*)this_, (FieldInfo*)*(int*)((nint)this_ + 4));
			ze((std.bx*)((nint)this_ + 12), (FieldInfo*)*(int*)this_, (uint)((*(int*)((nint)this_ + 8) - *(int*)this_) / 16));
		}
		*(int*)this_ = 0;
		*(int*)((nint)this_ + 4) = 0;
		*(int*)((nint)this_ + 8) = 0;
	}

	internal static unsafe void wo(std.at* this_, FieldInfo* _Oldfirst, FieldInfo* _Oldlast)
	{
	}

	/// <summary>
	/// Empty-vector setup for FieldInfo, as in vy.
	/// </summary>
	internal static unsafe std.ce* wp(std.ce* this_, std.bx* _Al)
	{
		wr((std.bx*)((nint)this_ + 12), _Al);
		*(int*)this_ = 0;
		*(int*)((nint)this_ + 4) = 0;
		*(int*)((nint)this_ + 8) = 0;
		return this_;
	}

	internal static unsafe void wq(std.ce* this_)
	{
	}

	internal static unsafe std.bx* wr(std.bx* this_)
	{
		return this_;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.bx* wr(std.bx* this_, std.bx* __formal)
	{
		return this_;
	}

	/// <summary>
	/// Points a key-declaration iterator at _Parg. aim is an empty hook, so the container pointer
	/// is not recorded.
	/// </summary>
	internal static unsafe std.aa* ws(std.aa* this_, CDBTableCfg.CKeyFieldDecl* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)this_ = (int)_Parg;
		aim((std._Iterator_base0*)this_, _Pvector);
		return this_;
	}

	/// <summary>
	/// Key-declaration iterators are equal when their element pointers match.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool wt(std.aa* this_, std.aa* _Right)
	{
		wu(this_, _Right);
		int num;
		if (*(int*)this_ == *(int*)_Right)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal static unsafe void wu(std.aa* this_, std.aa* __formal)
	{
	}

	/// <summary>
	/// Points a FieldInfo iterator at _Parg. wx reuses it for the other iterator type.
	/// </summary>
	internal static unsafe std.z* wv(std.z* this_, FieldInfo* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)this_ = (int)_Parg;
		aim((std._Iterator_base0*)this_, _Pvector);
		return this_;
	}

	internal static unsafe void ww(std.z* this_, std.z* __formal)
	{
	}

	internal static unsafe std.y* wx(std.y* this_, FieldInfo* _Parg, std._Container_base0* _Pvector)
	{
		wv((std.z*)this_, _Parg, _Pvector);
		return this_;
	}

	/// <summary>
	/// Points a CResItem pointer iterator at _Parg; the container link goes to the empty aim.
	/// </summary>
	internal static unsafe std.ao* wy(std.ao* this_, CResItem** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)this_ = (int)_Parg;
		aim((std._Iterator_base0*)this_, _Pvector);
		return this_;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool wz(std.ao* this_, std.ao* _Right)
	{
		zh(this_, _Right);
		int num;
		if (*(int*)this_ == *(int*)_Right)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Lower-bound lookup in the first tree: the iterator is at the first node whose key is not
	/// below _Keyval, or at the head when none is.
	/// </summary>
	internal static unsafe std.bn* xb(std.bm* this_, std.bn* result, ATL.CStringT* _Keyval)
	{
		xl(result, zj(this_, _Keyval), (std.ch*)this_);
		std.bn* result2 = result;
		return result2;
	}

	/// <summary>
	/// Address of the head node's link at offset 0, which ut uses as the begin position.
	/// </summary>
	internal static unsafe std.cg._Node** xc(std.bm* this_)
	{
		std.cg._Node** result = zm((std.cg._Node*)*(int*)((nint)this_ + 4));
		return result;
	}

	/// <summary>
	/// Frees the head node through zr. The rest of the tree must already be gone, for example by
	/// aao.
	/// </summary>
	internal static unsafe void xe(std.ch* this_)
	{
		zr((std.cl*)((nint)this_ + 12), (std.cg._Node*)*(int*)((nint)this_ + 4), 1u);
	}

	/// <summary>
	/// Key of a node: the value at offset 12 starts with a CString, returned through adb.
	/// </summary>
	internal static unsafe ATL.CStringT* xf(std.cg._Node* _Pnode)
	{
		ATL.CStringT* result = adb(zp(_Pnode));
		return result;
	}

	internal static unsafe std.cf* xg(std.cf* _Param_0)
	{
		return _Param_0;
	}

	/// <summary>
	/// Tree iterators are equal when they point at the same node.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool xh(std.ab* this_, std.ab* _Right)
	{
		int num;
		if (*(int*)this_ == *(int*)_Right)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal static unsafe std.bp* xi(std.bo* this_)
	{
		std.bp* result = zp((std.cg._Node*)*(int*)this_);
		return result;
	}

	/// <summary>
	/// Moves a first-tree iterator to the next node in key order. From the head it stays at the
	/// head. If the right link at 8 leads to a real node, it goes to the leftmost node of that
	/// subtree through zq. Otherwise it climbs parent links at 4 while coming up from a right
	/// child, and stops at the first parent reached from a left side.
	/// </summary>
	internal static unsafe std.bo* xj(std.bo* this_)
	{
		std.cg._Node* firstNodeInList;
		if (*zl((std.cg._Node*)*(int*)this_) != 0)
		{
		}
		else if (*zl((std.cg._Node*)*(int*)zo((std.cg._Node*)*(int*)this_)) == 0)
		{
			*(int*)this_ = (int)zq((std.cg._Node*)*(int*)zo((std.cg._Node*)*(int*)this_));
		}
		else
		{
			while (true)
			{
				firstNodeInList = (std.cg._Node*)*(int*)zn((std.cg._Node*)*(int*)this_);
				// The climb ends at the head, whose flag at 33 is set, or once the node came from
				// its parent's left side. That parent is the successor.
				if (*zl(firstNodeInList) != 0 || *(int*)this_ != *(int*)zo(firstNodeInList))
				{
					break;
				}
				*(int*)this_ = (int)firstNodeInList;
			}
			*(int*)this_ = (int)firstNodeInList;
		}
		std.bo* result = this_;
		return result;
	}

	internal static unsafe std.cg._Node* xk(std.bo* this_)
	{
		std.cg._Node* result = (std.cg._Node*)*(int*)this_;
		return result;
	}

	/// <summary>
	/// Builds a first-tree iterator at _Pnode through zs and aat.
	/// </summary>
	internal static unsafe std.bn* xl(std.bn* this_, std.cg._Node* _Pnode, std.ch* _Plist)
	{
		zs((std.ab*)this_, _Pnode, _Plist);
		return this_;
	}

	internal static unsafe std.bp* xm(std.bn* this_)
	{
		std.bp* result = zt((std.ab*)this_);
		return result;
	}

	/// <summary>
	/// Fills a key/value pair at _Val from a CString and a CResItem pointer vector through zu,
	/// passing the vector through adc unchanged.
	/// </summary>
	internal static unsafe std.bp* xn(std.bp* _Val, ATL.CStringT* _Val1, std.au* _Val2)
	{
		zu((std.ca*)_Val, _Val1, adc(_Val2));
		return _Val;
	}

	internal static unsafe std.ay* xo(std.ay* this_, CResItem** _Parg, std._Container_base0* _Pvector)
	{
		wy((std.ao*)this_, _Parg, _Pvector);
		return this_;
	}

	/// <summary>
	/// Points a CString vector iterator at _Parg; aim records nothing.
	/// </summary>
	internal static unsafe std.ag* xp(std.ag* this_, ATL.CStringT* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)this_ = (int)_Parg;
		aim((std._Iterator_base0*)this_, _Pvector);
		return this_;
	}

	/// <summary>
	/// Equality of CString vector iterators, after the empty zv hook.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool xq(std.ag* this_, std.ag* _Right)
	{
		zv(this_, _Right);
		int num;
		if (*(int*)this_ == *(int*)_Right)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Lower-bound lookup in the second tree through zy.
	/// </summary>
	internal static unsafe std.br* xs(std.bq* this_, std.br* result, ATL.CStringT* _Keyval)
	{
		ya(result, zy(this_, _Keyval), (std.cj*)this_);
		std.br* result2 = result;
		return result2;
	}

	/// <summary>
	/// Frees the second tree's head node through aab.
	/// </summary>
	internal static unsafe void xu(std.cj* this_)
	{
		aab((std.cm*)((nint)this_ + 12), (std.ck._Node*)*(int*)((nint)this_ + 4), 1u);
	}

	/// <summary>
	/// Key of a second-tree node: the CString at the start of the value at offset 12.
	/// </summary>
	internal static unsafe ATL.CStringT* xv(std.ck._Node* _Pnode)
	{
		ATL.CStringT* result = ade(aaa(_Pnode));
		return result;
	}

	internal static unsafe std.ci* xw(std.ci* _Param_0)
	{
		return _Param_0;
	}

	/// <summary>
	/// Second-tree iterators are equal when they hold the same node.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool xx(std.ac* this_, std.ac* _Right)
	{
		int num;
		if (*(int*)this_ == *(int*)_Right)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal static unsafe std.bt* xy(std.bs* this_)
	{
		std.bt* result = aaa((std.ck._Node*)*(int*)this_);
		return result;
	}

	internal static unsafe std.ck._Node* xz(std.bs* this_)
	{
		std.ck._Node* result = (std.ck._Node*)*(int*)this_;
		return result;
	}

	internal static unsafe std.br* ya(std.br* this_, std.ck._Node* _Pnode, std.cj* _Plist)
	{
		aac((std.ac*)this_, _Pnode, _Plist);
		return this_;
	}

	internal static unsafe std.bt* yb(std.br* this_)
	{
		std.bt* result = aad((std.ac*)this_);
		return result;
	}

	internal static unsafe NetODBCAccess.CNetODBCAccess* yc(std.bu* this_)
	{
		NetODBCAccess.CNetODBCAccess* result = (NetODBCAccess.CNetODBCAccess*)*(int*)this_;
		return result;
	}

	/// <summary>
	/// Fills a pair from a CString key and a CResItem pointer through aae. Both arguments pass
	/// through identity helpers.
	/// </summary>
	internal static unsafe std.bz* yd(std.bz* this_, ATL.CStringT* _Val1, CResItem** _Val2)
	{
		aae((std.cb*)this_, acv(_Val1), adf(_Val2));
		return this_;
	}

	/// <summary>
	/// Returns the storage block to the heap. The count argument is ignored, since delete needs
	/// only the pointer.
	/// </summary>
	internal static unsafe void ye(std.bv* this_, ATL.CStringT* _Ptr, uint __MIDL__Container_base0002)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Capacity in CString slots: (end of storage - first) / 4.
	/// </summary>
	internal static unsafe uint yg(std.ar* this_)
	{
		uint result = (uint)(((*(int*)((nint)this_ + 8) - *(int*)this_) / 4));
		return result;
	}

	/// <summary>
	/// The std.aq forms of begin and end wrap the same words as the std.ag forms above, through
	/// abg.
	/// </summary>
	internal static unsafe std.aq* sj(std.ar* this_, std.aq* result)
	{
		abg(result, (ATL.CStringT*)*(int*)this_, (std._Container_base0*)this_);
		std.aq* result2 = result;
		return result2;
	}

	internal static unsafe std.aq* sk(std.ar* this_, std.aq* result)
	{
		abg(result, (ATL.CStringT*)*(int*)((nint)this_ + 4), (std._Container_base0*)this_);
		std.aq* result2 = result;
		return result2;
	}

	/// <summary>
	/// Limit on the CString vector's size, taken from aai as a constant. vv and yl check against
	/// it.
	/// </summary>
	internal static unsafe uint yh(std.ar* this_)
	{
		uint result = aai((std.bv*)((nint)this_ + 12));
		return result;
	}

	internal static unsafe std.bv* yi(std.ar* this_, std.bv* result)
	{
		vr(result, (std.bv*)((nint)this_ + 12));
		std.bv* result2 = result;
		return result2;
	}

	/// <summary>
	/// Destroys each CString in [_First, _Last) without freeing storage, through adh.
	/// </summary>
	internal static unsafe void yk(std.ar* this_, ATL.CStringT* _First, ATL.CStringT* _Last)
	{
		adh(_First, _Last, (std.bv*)((nint)this_ + 12));
	}

	/// <summary>
	/// Picks a new capacity: the current capacity plus half, unless that would pass the limit (then
	/// 0), and never below _Count. Capacity 4 with need 5 gives 4 + 2 = 6. Capacity 1 with need 2
	/// gives 1 + 0 = 1, raised to 2. Capacity 0 with need 1 gives 1.
	/// </summary>
	internal static unsafe uint yl(std.ar* _Myvec, uint _Count)
	{
		uint num = yg(_Myvec);
		int num2;
		if (yh(_Myvec) - num / 2u < num)
		{
			num2 = 0;
		}
		else
		{
			num2 = (int)(num + num / 2u);
		}
		num = (uint)num2;
		if (num < _Count)
		{
			num = _Count;
		}
		uint result = num;
		return result;
	}

	internal static unsafe uint yo(std.au* this_)
	{
		uint result = (uint)(((*(int*)((nint)this_ + 8) - *(int*)this_) / 4));
		return result;
	}

	internal static unsafe uint yp(std.au* this_)
	{
		uint result = aal((std.bw*)((nint)this_ + 12));
		return result;
	}

	/// <summary>
	/// Destroying a range of CResItem pointers goes to the scalar form of adj, which is empty.
	/// Pointers need no teardown.
	/// </summary>
	internal static unsafe void yq(std.au* this_, CResItem** _First, CResItem** _Last)
	{
		adj(_First, _Last, (std.bw*)((nint)this_ + 12));
	}

	/// <summary>
	/// Same capacity rule as yl for the CResItem vector: grow by half, capped by yp, and at least
	/// _Count.
	/// </summary>
	internal static unsafe uint yr(std.au* _Myvec, uint _Count)
	{
		uint num = yo(_Myvec);
		int num2;
		if (yp(_Myvec) - num / 2u < num)
		{
			num2 = 0;
		}
		else
		{
			num2 = (int)(num + num / 2u);
		}
		num = (uint)num2;
		if (num < _Count)
		{
			num = _Count;
		}
		uint result = num;
		return result;
	}

	internal static unsafe void yt(std.bw* this_, CResItem** _Ptr, uint __MIDL__Container_base0002)
	{
		delete(_Ptr);
	}

	internal static unsafe void yu(std.ap* this_, std.ap* __formal)
	{
	}

	/// <summary>
	/// Appends a FieldInfo like tq, with the same alias check, but both paths construct the new
	/// entry through adl and acz.
	/// </summary>
	internal static unsafe void aoi(std.at* this_, FieldInfo* _Val)
	{
		if (wl(this_, adk(_Val)))
		{
			uint num = (uint)(((nint)adk(_Val) - *(int*)this_) / 16);
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wm(this_, 1u);
			}
			wo(this_, (FieldInfo*)*(int*)((nint)this_ + 4), (FieldInfo*)*(int*)((nint)this_ + 4));
			adl((std.bx*)((nint)this_ + 12), (FieldInfo*)*(int*)((nint)this_ + 4), acz((FieldInfo*)(*(int*)this_ + (int)(num * 16))));
			*(int*)((nint)this_ + 4) += 16;
		}
		else
		{
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wm(this_, 1u);
			}
			wo(this_, (FieldInfo*)*(int*)((nint)this_ + 4), (FieldInfo*)*(int*)((nint)this_ + 4));
			adl((std.bx*)((nint)this_ + 12), (FieldInfo*)*(int*)((nint)this_ + 4), acz(_Val));
			*(int*)((nint)this_ + 4) += 16;
		}
	}

	/// <summary>
	/// Capacity and size of the FieldInfo vector in 16-byte entries: end and last measured from
	/// first.
	/// </summary>
	internal static unsafe uint yw(std.at* this_)
	{
		uint result = (uint)(((*(int*)((nint)this_ + 8) - *(int*)this_) / 16));
		return result;
	}

	internal static unsafe uint yy(std.at* this_)
	{
		uint result = (uint)(((*(int*)((nint)this_ + 4) - *(int*)this_) / 16));
		return result;
	}

	internal static unsafe uint yz(std.at* this_)
	{
		uint result = aan((std.bx*)((nint)this_ + 12));
		return result;
	}

	internal static unsafe std.bx* za(std.at* this_, std.bx* result)
	{
		wr(result, (std.bx*)((nint)this_ + 12));
		std.bx* result2 = result;
		return result2;
	}

	internal static unsafe void zb(std.at* this_, FieldInfo* _First, FieldInfo* _Last)
	{
		adn(_First, _Last, (std.bx*)((nint)this_ + 12));
	}

	/// <summary>
	/// Capacity rule for FieldInfo, as in yl but bounded by yz.
	/// </summary>
	internal static unsafe uint zc(std.at* _Myvec, uint _Count)
	{
		uint num = yw(_Myvec);
		int num2;
		if (yz(_Myvec) - num / 2u < num)
		{
			num2 = 0;
		}
		else
		{
			num2 = (int)(num + num / 2u);
		}
		num = (uint)num2;
		if (num < _Count)
		{
			num = _Count;
		}
		uint result = num;
		return result;
	}

	internal static unsafe void ze(std.bx* this_, FieldInfo* _Ptr, uint __MIDL__Container_base0002)
	{
		delete(_Ptr);
	}

	internal static unsafe FieldInfo* zf(std.y* this_)
	{
		FieldInfo* result = ui((std.z*)this_);
		return result;
	}

	internal static unsafe std.y* zg(std.y* this_)
	{
		uk((std.z*)this_);
		std.y* result = this_;
		return result;
	}

	internal static unsafe void zh(std.ao* this_, std.ao* __formal)
	{
	}

	/// <summary>
	/// Lower-bound search of the first tree. It starts at the root, found through the head's link
	/// at 4, with the head as the default answer. Each real node whose key sorts below _Keyval
	/// sends the walk right. Any other node is remembered and the walk goes left. With keys B, D, F
	/// and key C: D is remembered, B is below C so the walk goes right to a flagged node and stops,
	/// and D is returned. Key G returns the head.
	/// </summary>
	internal static unsafe std.cg._Node* zj(std.bm* this_, ATL.CStringT* _Keyval)
	{
		std.cg._Node* ptr = (std.cg._Node*)*(int*)aap(this_);
		std.cg._Node* ptr2 = (std.cg._Node*)*(int*)((nint)this_ + 4);
		while (*zl(ptr) == 0)
		{
			if (vs((std.am*)this_, xf(ptr), _Keyval))
			{
				ptr = (std.cg._Node*)*(int*)zo(ptr);
				continue;
			}
			ptr2 = ptr;
			ptr = (std.cg._Node*)*(int*)zm(ptr);
		}
		std.cg._Node* result = ptr2;
		return result;
	}

	/// <summary>
	/// Address of the node's flag byte at offset 33. Loops here treat nonzero as the head or an
	/// empty link and stop there.
	/// </summary>
	internal static unsafe sbyte* zl(std.cg._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((nint)_Pnode + 33);
		return result;
	}

	/// <summary>
	/// Node link at offset 0, followed when going left.
	/// </summary>
	internal static unsafe std.cg._Node** zm(std.cg._Node* _Pnode)
	{
		std.cg._Node** result = (std.cg._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// Node link at offset 4, followed when climbing toward the root.
	/// </summary>
	internal static unsafe std.cg._Node** zn(std.cg._Node* _Pnode)
	{
		std.cg._Node** result = (std.cg._Node**)((nint)_Pnode + 4);
		return result;
	}

	/// <summary>
	/// Node link at offset 8, followed when going right.
	/// </summary>
	internal static unsafe std.cg._Node** zo(std.cg._Node* _Pnode)
	{
		std.cg._Node** result = (std.cg._Node**)((nint)_Pnode + 8);
		return result;
	}

	/// <summary>
	/// The node's stored value starts at offset 12, after the three links.
	/// </summary>
	internal static unsafe std.bp* zp(std.cg._Node* _Pnode)
	{
		std.bp* result = (std.bp*)((nint)_Pnode + 12);
		return result;
	}

	/// <summary>
	/// Follows the offset-0 links until the next node is flagged, giving the leftmost node of the
	/// subtree.
	/// </summary>
	internal static unsafe std.cg._Node* zq(std.cg._Node* _Pnode)
	{
		while (*zl((std.cg._Node*)*(int*)zm(_Pnode)) == 0)
		{
			_Pnode = (std.cg._Node*)*(int*)zm(_Pnode);
		}
		std.cg._Node* result = _Pnode;
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.cf* xg(std.cf* dest, std.cf* __formal)
	{
		return dest;
	}

	/// <summary>
	/// Frees one node. The count argument is unused.
	/// </summary>
	internal static unsafe void zr(std.cl* this_, std.cg._Node* _Ptr, uint __MIDL__allocator0002)
	{
		delete(_Ptr);
	}

	internal static unsafe std.ab* zs(std.ab* this_, std.cg._Node* _Pnode, std.ch* _Plist)
	{
		aat((std.bo*)this_, _Pnode, _Plist);
		return this_;
	}

	internal static unsafe std.bp* zt(std.ab* this_)
	{
		std.bp* result = zp((std.cg._Node*)*(int*)this_);
		return result;
	}

	internal static unsafe void zv(std.ag* this_, std.ag* __formal)
	{
	}

	/// <summary>
	/// Begin of the second tree: the node in the head's offset-0 link, through aav.
	/// </summary>
	internal static unsafe std.br* zw(std.bq* this_, std.br* result)
	{
		ya(result, (std.ck._Node*)*(int*)aav(this_), (std.cj*)this_);
		std.br* result2 = result;
		return result2;
	}

	/// <summary>
	/// Lower-bound search of the second tree, as zj, but the flag byte is at offset 21 instead of
	/// 33.
	/// </summary>
	internal static unsafe std.ck._Node* zy(std.bq* this_, ATL.CStringT* _Keyval)
	{
		std.ck._Node* ptr = (std.ck._Node*)*(int*)aaw(this_);
		std.ck._Node* ptr2 = (std.ck._Node*)*(int*)((nint)this_ + 4);
		while (*aay(ptr) == 0)
		{
			if (vs((std.am*)this_, xv(ptr), _Keyval))
			{
				ptr = (std.ck._Node*)*(int*)abb(ptr);
				continue;
			}
			ptr2 = ptr;
			ptr = (std.ck._Node*)*(int*)aaz(ptr);
		}
		std.ck._Node* result = ptr2;
		return result;
	}

	/// <summary>
	/// Value of a second-tree node, at offset 12.
	/// </summary>
	internal static unsafe std.bt* aaa(std.ck._Node* _Pnode)
	{
		std.bt* result = (std.bt*)((nint)_Pnode + 12);
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe std.ci* xw(std.ci* dest, std.ci* __formal)
	{
		return dest;
	}

	internal static unsafe void aab(std.cm* this_, std.ck._Node* _Ptr, uint __MIDL__allocator0002)
	{
		delete(_Ptr);
	}

	internal static unsafe std.ac* aac(std.ac* this_, std.ck._Node* _Pnode, std.cj* _Plist)
	{
		abf((std.bs*)this_, _Pnode, _Plist);
		return this_;
	}

	internal static unsafe std.bt* aad(std.ac* this_)
	{
		std.bt* result = aaa((std.ck._Node*)*(int*)this_);
		return result;
	}

	internal static unsafe ATL.CStringT* aaf(std.aq* this_)
	{
		ATL.CStringT* result = uy((std.ag*)this_);
		return result;
	}

	internal static unsafe std.aq* aag(std.aq* this_)
	{
		uz((std.ag*)this_);
		std.aq* result = this_;
		return result;
	}

	/// <summary>
	/// Allocates _Count CString slots through adq; the allocator argument is not used.
	/// </summary>
	internal static unsafe ATL.CStringT* aah(std.bv* _Alval, uint _Count)
	{
		ATL.CStringT* result = adq(_Count, 0);
		return result;
	}

	/// <summary>
	/// Returns the constant 1073741823 as the CString vector limit. The else branch cannot run,
	/// since the constant is above zero.
	/// </summary>
	internal static unsafe uint aai(std.bv* this_)
	{
		uint num = 1073741823u;
		uint result;
		if (0u < num)
		{
			result = num;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	/// <summary>
	/// Allocates _Count CResItem pointer slots through adt, ignoring the allocator argument.
	/// </summary>
	internal static unsafe CResItem** aak(std.bw* _Alval, uint _Count)
	{
		CResItem** result = adt(_Count, 0);
		return result;
	}

	internal static unsafe uint aal(std.bw* this_)
	{
		uint num = 1073741823u;
		uint result;
		if (0u < num)
		{
			result = num;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	/// <summary>
	/// Allocation and limit for FieldInfo storage. aan returns the constant 268435455 with the same
	/// unreachable fallback to 1.
	/// </summary>
	internal static unsafe FieldInfo* aam(std.bx* _Alval, uint _Count)
	{
		FieldInfo* result = adu(_Count, 0);
		return result;
	}

	internal static unsafe uint aan(std.bx* this_)
	{
		uint num = 268435455u;
		uint result;
		if (0u < num)
		{
			result = num;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	/// <summary>
	/// Empties the first tree. abj erases every node reachable from the root first, while the links
	/// are still valid. The head's three links are then pointed back at the head, and the count at
	/// offset 8 is set to 0.
	/// </summary>
	internal static unsafe void aao(std.bm* this_)
	{
		abj(this_, (std.cg._Node*)*(int*)aap(this_));
		*(int*)aap(this_) = *(int*)((nint)this_ + 4);
		*(int*)xc(this_) = *(int*)((nint)this_ + 4);
		*(int*)abl(this_) = *(int*)((nint)this_ + 4);
		*(int*)((nint)this_ + 8) = 0;
	}

	/// <summary>
	/// Address of the head's offset-4 link, which holds the root. The rotations and searches start
	/// from it.
	/// </summary>
	internal static unsafe std.cg._Node** aap(std.bm* this_)
	{
		std.cg._Node** result = zn((std.cg._Node*)*(int*)((nint)this_ + 4));
		return result;
	}

	/// <summary>
	/// Address of the byte at offset 32, which ahf clears on a new node.
	/// </summary>
	internal static unsafe sbyte* aaq(std.cg._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((nint)_Pnode + 32);
		return result;
	}

	/// <summary>
	/// Sets up the first tree's base: the comparator step abo does nothing, and the allocator
	/// helpers at offsets 12 and 13 return at once.
	/// </summary>
	internal static unsafe std.cg* aar(std.cg* this_, std.am* _Parg, std.cf* _Al)
	{
		abo((std.cn*)this_, *_Parg);
		adx((std.cl*)((nint)this_ + 12), _Al);
		xg((std.cf*)((nint)this_ + 13), _Al);
		return this_;
	}

	internal static unsafe std.cg._Node* aas(std.cl* this_, uint _Count)
	{
		std.cg._Node* result = ady(_Count, 0);
		return result;
	}

	/// <summary>
	/// Points a tree iterator at _Pnode. aim ignores the list.
	/// </summary>
	internal static unsafe std.bo* aat(std.bo* this_, std.cg._Node* _Pnode, std.ch* _Plist)
	{
		*(int*)this_ = (int)_Pnode;
		aim((std._Iterator_base0*)this_, _Plist);
		return this_;
	}

	/// <summary>
	/// Empties the second tree in the same order as aao: erase from the root, reset the head links
	/// to the head, zero the count.
	/// </summary>
	internal static unsafe void aau(std.bq* this_)
	{
		abp(this_, (std.ck._Node*)*(int*)aaw(this_));
		*(int*)aaw(this_) = *(int*)((nint)this_ + 4);
		*(int*)aav(this_) = *(int*)((nint)this_ + 4);
		*(int*)abr(this_) = *(int*)((nint)this_ + 4);
		*(int*)((nint)this_ + 8) = 0;
	}

	/// <summary>
	/// Second-tree head links: aav reads offset 0, which zw treats as begin; aaw reads offset 4,
	/// the root.
	/// </summary>
	internal static unsafe std.ck._Node** aav(std.bq* this_)
	{
		std.ck._Node** result = aaz((std.ck._Node*)*(int*)((nint)this_ + 4));
		return result;
	}

	internal static unsafe std.ck._Node** aaw(std.bq* this_)
	{
		std.ck._Node** result = aba((std.ck._Node*)*(int*)((nint)this_ + 4));
		return result;
	}

	/// <summary>
	/// Second-tree node bytes: offset 20, which ahg clears, and offset 21, the flag that stops
	/// walks.
	/// </summary>
	internal static unsafe sbyte* aax(std.ck._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((nint)_Pnode + 20);
		return result;
	}

	internal static unsafe sbyte* aay(std.ck._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((nint)_Pnode + 21);
		return result;
	}

	/// <summary>
	/// Second-tree node links: 0 is followed to go left, 4 to climb, and 8 to go right.
	/// </summary>
	internal static unsafe std.ck._Node** aaz(std.ck._Node* _Pnode)
	{
		std.ck._Node** result = (std.ck._Node**)_Pnode;
		return result;
	}

	internal static unsafe std.ck._Node** aba(std.ck._Node* _Pnode)
	{
		std.ck._Node** result = (std.ck._Node**)((nint)_Pnode + 4);
		return result;
	}

	internal static unsafe std.ck._Node** abb(std.ck._Node* _Pnode)
	{
		std.ck._Node** result = (std.ck._Node**)((nint)_Pnode + 8);
		return result;
	}

	/// <summary>
	/// Base setup for the second tree, as aar, with the allocator helpers at offsets 12 and 13.
	/// </summary>
	internal static unsafe std.ck* abc(std.ck* this_, std.am* _Parg, std.ci* _Al)
	{
		abv((std.co*)this_, *_Parg);
		aeb((std.cm*)((nint)this_ + 12), _Al);
		xw((std.ci*)((nint)this_ + 13), _Al);
		return this_;
	}

	internal static unsafe std.ck._Node* abd(std.cm* this_, uint _Count)
	{
		std.ck._Node* result = aec(_Count, 0);
		return result;
	}

	internal static unsafe std.bs* abf(std.bs* this_, std.ck._Node* _Pnode, std.cj* _Plist)
	{
		*(int*)this_ = (int)_Pnode;
		aim((std._Iterator_base0*)this_, _Plist);
		return this_;
	}

	internal static unsafe std.aq* abg(std.aq* this_, ATL.CStringT* _Parg, std._Container_base0* _Pvector)
	{
		xp((std.ag*)this_, _Parg, _Pvector);
		return this_;
	}

	/// <summary>
	/// Frees a subtree without rebalancing. Each step recurses into the right subtree (offset 8),
	/// saves the left child, destroys the node's value, frees the node, and continues with the left
	/// child. Recursion happens only on right links, so depth follows right steps, not tree size.
	/// </summary>
	internal static unsafe void abj(std.bm* this_, std.cg._Node* _Rootnode)
	{
		std.cg._Node* ptr = _Rootnode;
		while (*zl(ptr) == 0)
		{
			abj(this_, (std.cg._Node*)*(int*)zo(ptr));
			ptr = (std.cg._Node*)*(int*)zm(ptr);
			// The value is destroyed before the node's memory is released, so its CString is
			// released first.
			adw((std.cf*)((nint)this_ + 13), adv(zp(_Rootnode)));
			zr((std.cl*)((nint)this_ + 12), _Rootnode, 1u);
			_Rootnode = ptr;
		}
	}

	/// <summary>
	/// Rotates left around _Wherenode. Its right child ptr moves up into its place, ptr's left
	/// subtree becomes _Wherenode's right subtree, and _Wherenode becomes ptr's left child. Parent
	/// links are rewritten to match.
	/// </summary>
	internal static unsafe void abk(std.bm* this_, std.cg._Node* _Wherenode)
	{
		std.cg._Node* ptr = (std.cg._Node*)*(int*)zo(_Wherenode);
		*(int*)zo(_Wherenode) = *(int*)zm(ptr);
		// The moved subtree gets a new parent only if it is a real node; a flagged empty link is
		// left as it is.
		if (*zl((std.cg._Node*)*(int*)zm(ptr)) == 0)
		{
			*(int*)zn((std.cg._Node*)*(int*)zm(ptr)) = (int)_Wherenode;
		}
		*(int*)zn(ptr) = *(int*)zn(_Wherenode);
		// Whichever parent slot held _Wherenode now gets ptr: the root slot in the head if
		// _Wherenode was the root, else the parent's left or right link.
		if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)aap(this_)))
		{
			*(int*)aap(this_) = (int)ptr;
		}
		else if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)zm((std.cg._Node*)*(int*)zn(_Wherenode))))
		{
			*(int*)zm((std.cg._Node*)*(int*)zn(_Wherenode)) = (int)ptr;
		}
		else
		{
			*(int*)zo((std.cg._Node*)*(int*)zn(_Wherenode)) = (int)ptr;
		}
		*(int*)zm(ptr) = (int)_Wherenode;
		*(int*)zn(_Wherenode) = (int)ptr;
	}

	/// <summary>
	/// Address of the head's offset-8 link, reset to the head when the tree is emptied.
	/// </summary>
	internal static unsafe std.cg._Node** abl(std.bm* this_)
	{
		std.cg._Node** result = zo((std.cg._Node*)*(int*)((nint)this_ + 4));
		return result;
	}

	/// <summary>
	/// Rotates right around _Wherenode, the mirror of abk. The left child moves up, its right
	/// subtree becomes _Wherenode's left, and _Wherenode becomes its right child.
	/// </summary>
	internal static unsafe void abm(std.bm* this_, std.cg._Node* _Wherenode)
	{
		std.cg._Node* ptr = (std.cg._Node*)*(int*)zm(_Wherenode);
		*(int*)zm(_Wherenode) = *(int*)zo(ptr);
		if (*zl((std.cg._Node*)*(int*)zo(ptr)) == 0)
		{
			*(int*)zn((std.cg._Node*)*(int*)zo(ptr)) = (int)_Wherenode;
		}
		*(int*)zn(ptr) = *(int*)zn(_Wherenode);
		if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)aap(this_)))
		{
			*(int*)aap(this_) = (int)ptr;
		}
		else if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)zo((std.cg._Node*)*(int*)zn(_Wherenode))))
		{
			*(int*)zo((std.cg._Node*)*(int*)zn(_Wherenode)) = (int)ptr;
		}
		else
		{
			*(int*)zm((std.cg._Node*)*(int*)zn(_Wherenode)) = (int)ptr;
		}
		*(int*)zo(ptr) = (int)_Wherenode;
		*(int*)zn(_Wherenode) = (int)ptr;
	}

	/// <summary>
	/// Follows offset-8 links while the next node is real, giving the rightmost node of the
	/// subtree. aey uses it for the previous node.
	/// </summary>
	internal static unsafe std.cg._Node* abn(std.cg._Node* _Pnode)
	{
		while (*zl((std.cg._Node*)*(int*)zo(_Pnode)) == 0)
		{
			_Pnode = (std.cg._Node*)*(int*)zo(_Pnode);
		}
		std.cg._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Comparator setup that stores nothing and returns this_.
	/// </summary>
	internal static unsafe std.cn* abo(std.cn* this_, std.am _Parg)
	{
		return this_;
	}

	/// <summary>
	/// Subtree erase for the second tree, as abj: the right side recursive, the left side in a
	/// loop, and the value destroyed before each node is freed.
	/// </summary>
	internal static unsafe void abp(std.bq* this_, std.ck._Node* _Rootnode)
	{
		std.ck._Node* ptr = _Rootnode;
		while (*aay(ptr) == 0)
		{
			abp(this_, (std.ck._Node*)*(int*)abb(ptr));
			ptr = (std.ck._Node*)*(int*)aaz(ptr);
			aea((std.ci*)((nint)this_ + 13), adz(aaa(_Rootnode)));
			aab((std.cm*)((nint)this_ + 12), _Rootnode, 1u);
			_Rootnode = ptr;
		}
	}

	/// <summary>
	/// Left rotation for the second tree, same steps as abk with the second-tree link helpers.
	/// </summary>
	internal static unsafe void abq(std.bq* this_, std.ck._Node* _Wherenode)
	{
		std.ck._Node* ptr = (std.ck._Node*)*(int*)abb(_Wherenode);
		*(int*)abb(_Wherenode) = *(int*)aaz(ptr);
		if (*aay((std.ck._Node*)*(int*)aaz(ptr)) == 0)
		{
			*(int*)aba((std.ck._Node*)*(int*)aaz(ptr)) = (int)_Wherenode;
		}
		*(int*)aba(ptr) = *(int*)aba(_Wherenode);
		if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)aaw(this_)))
		{
			*(int*)aaw(this_) = (int)ptr;
		}
		else if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)aaz((std.ck._Node*)*(int*)aba(_Wherenode))))
		{
			*(int*)aaz((std.ck._Node*)*(int*)aba(_Wherenode)) = (int)ptr;
		}
		else
		{
			*(int*)abb((std.ck._Node*)*(int*)aba(_Wherenode)) = (int)ptr;
		}
		*(int*)aaz(ptr) = (int)_Wherenode;
		*(int*)aba(_Wherenode) = (int)ptr;
	}

	internal static unsafe std.ck._Node** abr(std.bq* this_)
	{
		std.ck._Node** result = abb((std.ck._Node*)*(int*)((nint)this_ + 4));
		return result;
	}

	/// <summary>
	/// Right rotation for the second tree, the mirror of abq.
	/// </summary>
	internal static unsafe void abs(std.bq* this_, std.ck._Node* _Wherenode)
	{
		std.ck._Node* ptr = (std.ck._Node*)*(int*)aaz(_Wherenode);
		*(int*)aaz(_Wherenode) = *(int*)abb(ptr);
		if (*aay((std.ck._Node*)*(int*)abb(ptr)) == 0)
		{
			*(int*)aba((std.ck._Node*)*(int*)abb(ptr)) = (int)_Wherenode;
		}
		*(int*)aba(ptr) = *(int*)aba(_Wherenode);
		if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)aaw(this_)))
		{
			*(int*)aaw(this_) = (int)ptr;
		}
		else if ((nint)_Wherenode == (nint)(nuint)(uint)(*(int*)abb((std.ck._Node*)*(int*)aba(_Wherenode))))
		{
			*(int*)abb((std.ck._Node*)*(int*)aba(_Wherenode)) = (int)ptr;
		}
		else
		{
			*(int*)aaz((std.ck._Node*)*(int*)aba(_Wherenode)) = (int)ptr;
		}
		*(int*)abb(ptr) = (int)_Wherenode;
		*(int*)aba(_Wherenode) = (int)ptr;
	}

	/// <summary>
	/// Rightmost (abt) and leftmost (abu) real node of a second-tree subtree.
	/// </summary>
	internal static unsafe std.ck._Node* abt(std.ck._Node* _Pnode)
	{
		while (*aay((std.ck._Node*)*(int*)abb(_Pnode)) == 0)
		{
			_Pnode = (std.ck._Node*)*(int*)abb(_Pnode);
		}
		std.ck._Node* result = _Pnode;
		return result;
	}

	internal static unsafe std.ck._Node* abu(std.ck._Node* _Pnode)
	{
		while (*aay((std.ck._Node*)*(int*)aaz(_Pnode)) == 0)
		{
			_Pnode = (std.ck._Node*)*(int*)aaz(_Pnode);
		}
		std.ck._Node* result = _Pnode;
		return result;
	}

	internal static unsafe std.co* abv(std.co* this_, std.am _Parg)
	{
		return this_;
	}

	/// <summary>
	/// Moves a second-tree iterator to the next node through aca.
	/// </summary>
	internal static unsafe std.ac* abe(std.ac* this_)
	{
		aca((std.bs*)this_);
		std.ac* result = this_;
		return result;
	}

	/// <summary>
	/// Appends a CResItem pointer like ss, but both paths build the slot through aeg and aee.
	/// </summary>
	internal static unsafe void aoh(std.au* this_, CResItem** _Val)
	{
		if (wa(this_, aef(_Val)))
		{
			uint num = (uint)(((nint)aef(_Val) - *(int*)this_) / 4);
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wb(this_, 1u);
			}
			wd(this_, (CResItem**)*(int*)((nint)this_ + 4), (CResItem**)*(int*)((nint)this_ + 4));
			aeg((std.bw*)((nint)this_ + 12), (CResItem**)*(int*)((nint)this_ + 4), aee((CResItem**)(*(int*)this_ + (int)(num * 4))));
			*(int*)((nint)this_ + 4) += 4;
		}
		else
		{
			if (*(int*)((nint)this_ + 4) == *(int*)((nint)this_ + 8))
			{
				wb(this_, 1u);
			}
			wd(this_, (CResItem**)*(int*)((nint)this_ + 4), (CResItem**)*(int*)((nint)this_ + 4));
			aeg((std.bw*)((nint)this_ + 12), (CResItem**)*(int*)((nint)this_ + 4), aee(_Val));
			*(int*)((nint)this_ + 4) += 4;
		}
	}

	internal static unsafe std.bw* abw(std.au* this_, std.bw* result)
	{
		wg(result, (std.bw*)((nint)this_ + 12));
		std.bw* result2 = result;
		return result2;
	}

	internal static unsafe CResItem** aby(std.ay* this_)
	{
		CResItem** result = un((std.ao*)this_);
		return result;
	}

	internal static unsafe std.ay* abz(std.ay* this_)
	{
		uo((std.ao*)this_);
		std.ay* result = this_;
		return result;
	}

	/// <summary>
	/// Next-node step for the second tree, as xj: stay at the head, else take the leftmost of the
	/// right subtree, else climb while coming from a right child.
	/// </summary>
	internal static unsafe std.bs* aca(std.bs* this_)
	{
		std.ck._Node* firstNodeInList;
		if (*aay((std.ck._Node*)*(int*)this_) != 0)
		{
		}
		else if (*aay((std.ck._Node*)*(int*)abb((std.ck._Node*)*(int*)this_)) == 0)
		{
			*(int*)this_ = (int)abu((std.ck._Node*)*(int*)abb((std.ck._Node*)*(int*)this_));
		}
		else
		{
			while (true)
			{
				firstNodeInList = (std.ck._Node*)*(int*)aba((std.ck._Node*)*(int*)this_);
				if (*aay(firstNodeInList) != 0 || *(int*)this_ != *(int*)abb(firstNodeInList))
				{
					break;
				}
				*(int*)this_ = (int)firstNodeInList;
			}
			*(int*)this_ = (int)firstNodeInList;
		}
		std.bs* result = this_;
		return result;
	}

	/// <summary>
	/// Passes val through acd, then stores the result in the container under name through anl.
	/// </summary>
	internal static unsafe void acg(CPropContainer* this_, CPropName* name, ATL.CStringT* val)
	{
		anl(this_, name, acd(val));
	}

	/// <summary>
	/// Identity helpers: each returns its argument unchanged, and callers wrap arguments in them
	/// before forwarding.
	/// </summary>
	internal static unsafe std.ar* acj(std.ar* _Arg)
	{
		std.ar* result = _Arg;
		return result;
	}

	internal static unsafe ATL.CStringT* ack(ATL.CStringT* _Val)
	{
		ATL.CStringT* result = _Val;
		return result;
	}

	internal static unsafe ATL.CStringT* acl(ATL.CStringT* _Arg)
	{
		ATL.CStringT* result = _Arg;
		return result;
	}

	/// <summary>
	/// Constructs the CString at _Pdest from _Src through aej.
	/// </summary>
	internal static unsafe void acm(std.bv* _Alval, ATL.CStringT* _Pdest, ATL.CStringT* _Src)
	{
		aej(_Alval, _Pdest, acl(_Src));
	}

	internal static unsafe CResItem** acn(CResItem** _Val)
	{
		CResItem** result = _Val;
		return result;
	}

	/// <summary>
	/// Builds the new CResItem pointer slot: aco goes through afr, acp through ael and agl.
	/// </summary>
	internal static unsafe void aco(std.bw* _Alval, CResItem** _Pdest, CResItem** _Src)
	{
		afr(_Alval, _Pdest, afq(_Src));
	}

	internal static unsafe void acp(std.bw* _Alval, CResItem** _Pdest, CResItem** _Src)
	{
		ael(_Alval, _Pdest, afs(_Src));
	}

	internal static unsafe std.at* acq(std.at* _Arg)
	{
		std.at* result = _Arg;
		return result;
	}

	internal static unsafe FieldInfo* acr(FieldInfo* _Val)
	{
		FieldInfo* result = _Val;
		return result;
	}

	/// <summary>
	/// Builds a new FieldInfo slot: acs through afu, act through aem and agm.
	/// </summary>
	internal static unsafe void acs(std.bx* _Alval, FieldInfo* _Pdest, FieldInfo* _Src)
	{
		afu(_Alval, _Pdest, aft(_Src));
	}

	internal static unsafe void act(std.bx* _Alval, FieldInfo* _Pdest, FieldInfo* _Src)
	{
		aem(_Alval, _Pdest, afv(_Src));
	}

	/// <summary>
	/// Insert-at-hint for the first tree. afx builds a node from _Val, and aen places it at _Where
	/// and fills _Param_0, which is returned.
	/// </summary>
	internal static unsafe std.bn* acu(std.bm* this_, std.bn* _Param_0, std.ab _Where, std.bp* _Val)
	{
		aen(this_, _Param_0, _Where, afx((std.ch*)this_, afw(_Val)));
		std.bn* result = _Param_0;
		return result;
	}

	internal static unsafe ATL.CStringT* acv(ATL.CStringT* _Arg)
	{
		ATL.CStringT* result = _Arg;
		return result;
	}

	/// <summary>
	/// Insert-at-hint for the second tree, with afz building the node and aep placing it.
	/// </summary>
	internal static unsafe std.br* acw(std.bq* this_, std.br* _Param_0, std.ac _Where, std.bz* _Val)
	{
		aep(this_, _Param_0, _Where, afz((std.cj*)this_, afy(_Val)));
		std.br* result = _Param_0;
		return result;
	}

	/// <summary>
	/// Allocator inequality. aga returns true unconditionally, so this is always false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool acx(std.bv* _Left, std.bv* _Right)
	{
		int num;
		if (!aga(_Left, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Same for the FieldInfo allocator: agb returns true, so acy is always false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool acy(std.bx* _Left, std.bx* _Right)
	{
		int num;
		if (!agb(_Left, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal static unsafe FieldInfo* acz(FieldInfo* _Arg)
	{
		FieldInfo* result = _Arg;
		return result;
	}

	/// <summary>
	/// Copies [_First, _Last) onto existing FieldInfo entries at _Dest. The tag from agc selects
	/// the element-by-element form below.
	/// </summary>
	internal static unsafe FieldInfo* ada(FieldInfo* _First, FieldInfo* _Last, FieldInfo* _Dest)
	{
		FieldInfo* result;
		std._Nonscalar_ptr_iterator_tag __Unpacked = agc(_First, _Dest);
		result = ada(_First, _Last, _Dest, __Unpacked);
		return result;
	}

	/// <summary>
	/// Reinterprets a first-tree value as its leading CString key.
	/// </summary>
	internal static unsafe ATL.CStringT* adb(std.bp* _Val)
	{
		ATL.CStringT* result = (ATL.CStringT*)_Val;
		return result;
	}

	internal static unsafe std.au* adc(std.au* _Arg)
	{
		std.au* result = _Arg;
		return result;
	}

	internal static unsafe ATL.CStringT* ade(std.bt* _Val)
	{
		ATL.CStringT* result = (ATL.CStringT*)_Val;
		return result;
	}

	internal static unsafe CResItem** adf(CResItem** _Arg)
	{
		CResItem** result = _Arg;
		return result;
	}

	/// <summary>
	/// Copies CStrings into raw storage at _Ptr, using the vector's allocator at offset 12.
	/// </summary>
	internal static unsafe ATL.CStringT* adg(std.ar* this_, ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Ptr)
	{
		ATL.CStringT* result = agd(_First, _Last, _Ptr, (std.bv*)((nint)this_ + 12));
		return result;
	}

	/// <summary>
	/// Destroys CStrings in a range, selecting the looping form with a non-scalar tag.
	/// </summary>
	internal static unsafe void adh(ATL.CStringT* _First, ATL.CStringT* _Last, std.bv* _Al)
	{
		std._Nonscalar_ptr_iterator_tag __Unpacked = age(_First, _Last);
		adh(_First, _Last, _Al, __Unpacked);
	}

	internal static unsafe CResItem** adi(std.au* this_, CResItem** _First, CResItem** _Last, CResItem** _Ptr)
	{
		CResItem** result = agf(_First, _Last, _Ptr, (std.bw*)((nint)this_ + 12));
		return result;
	}

	/// <summary>
	/// Destroying CResItem pointers selects the scalar form, which does nothing.
	/// </summary>
	internal static unsafe void adj(CResItem** _First, CResItem** _Last, std.bw* _Al)
	{
		std._Scalar_ptr_iterator_tag __Unpacked = agg(_First, _Last);
		adj(_First, _Last, _Al, __Unpacked);
	}

	internal static unsafe FieldInfo* adk(FieldInfo* _Val)
	{
		FieldInfo* result = _Val;
		return result;
	}

	internal static unsafe void adl(std.bx* _Alval, FieldInfo* _Pdest, FieldInfo* _Src)
	{
		aol(_Alval, _Pdest, acz(_Src));
	}

	internal static unsafe FieldInfo* adm(std.at* this_, FieldInfo* _First, FieldInfo* _Last, FieldInfo* _Ptr)
	{
		FieldInfo* result = agh(_First, _Last, _Ptr, (std.bx*)((nint)this_ + 12));
		return result;
	}

	/// <summary>
	/// Destroys each FieldInfo in a range through the tagged loop below.
	/// </summary>
	internal static unsafe void adn(FieldInfo* _First, FieldInfo* _Last, std.bx* _Al)
	{
		std._Nonscalar_ptr_iterator_tag __Unpacked = agc(_First, _Last);
		adn(_First, _Last, _Al, __Unpacked);
	}

	/// <summary>
	/// Destroys one CString in place, down to anq without freeing: aek, agk, then agu with flags 0.
	/// </summary>
	internal static unsafe void adp(std.bv* _Alval, ATL.CStringT* _Pdest)
	{
		aek(_Alval, _Pdest);
	}

	/// <summary>
	/// Assigns CStrings from [_First, _Last) over existing ones at _Dest through the tagged loop.
	/// </summary>
	internal static unsafe ATL.CStringT* adr(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest)
	{
		ATL.CStringT* result;
		std._Nonscalar_ptr_iterator_tag __Unpacked = age(_First, _Dest);
		result = adr(_First, _Last, _Dest, __Unpacked);
		return result;
	}

	internal static unsafe std.au* ads(std.au* _Arg)
	{
		std.au* result = _Arg;
		return result;
	}

	internal static unsafe std.bp* adv(std.bp* _Val)
	{
		std.bp* result = _Val;
		return result;
	}

	/// <summary>
	/// Destroys a first-tree value in place: aeo, agn, agv with flags 0, then vm.
	/// </summary>
	internal static unsafe void adw(std.cf* _Alval, std.bp* _Pdest)
	{
		aeo(_Alval, _Pdest);
	}

	internal static unsafe std.cl* adx(std.cl* this_, std.cf* _Param_1)
	{
		return this_;
	}

	internal static unsafe std.bt* adz(std.bt* _Val)
	{
		std.bt* result = _Val;
		return result;
	}

	/// <summary>
	/// Destroys a second-tree value in place. The chain ends in agy, which releases its leading
	/// CString.
	/// </summary>
	internal static unsafe void aea(std.ci* _Alval, std.bt* _Pdest)
	{
		aeq(_Alval, _Pdest);
	}

	internal static unsafe std.cm* aeb(std.cm* this_, std.ci* _Param_1)
	{
		return this_;
	}

	/// <summary>
	/// Always false, since agj returns true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool aed(std.bw* _Left, std.bw* _Right)
	{
		int num;
		if (!agj(_Left, _Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal static unsafe CResItem** aee(CResItem** _Arg)
	{
		CResItem** result = _Arg;
		return result;
	}

	internal static unsafe CResItem** aef(CResItem** _Val)
	{
		CResItem** result = _Val;
		return result;
	}

	/// <summary>
	/// Constructs the CResItem pointer at _Pdest from _Src through aok.
	/// </summary>
	internal static unsafe void aeg(std.bw* _Alval, CResItem** _Pdest, CResItem** _Src)
	{
		aok(_Alval, _Pdest, aee(_Src));
	}

	/// <summary>
	/// Copies CResItem pointers with memmove through the scalar form below.
	/// </summary>
	internal static unsafe CResItem** aeh(CResItem** _First, CResItem** _Last, CResItem** _Dest)
	{
		CResItem** result;
		std._Scalar_ptr_iterator_tag __Unpacked = agg(_First, _Dest);
		result = aeh(_First, _Last, _Dest, __Unpacked);
		return result;
	}

	internal static unsafe void aek(std.bv* this_, ATL.CStringT* _Ptr)
	{
		agk(_Ptr);
	}

	internal static unsafe void ael(std.bw* this_, CResItem** _Ptr, CResItem** _Val)
	{
		agl(_Ptr, _Val);
	}

	internal static unsafe void aem(std.bx* this_, FieldInfo* _Ptr, FieldInfo* _Val)
	{
		agm(_Ptr, _Val);
	}

	internal static unsafe void aeo(std.cf* this_, std.bp* _Ptr)
	{
		agn(_Ptr);
	}

	internal static unsafe void aeq(std.ci* this_, std.bt* _Ptr)
	{
		ago(_Ptr);
	}

	/// <summary>
	/// Element count of the first tree, kept at offset 8. aao zeroes it.
	/// </summary>
	internal static unsafe uint aer(std.bm* this_)
	{
		uint result = (uint)(*(int*)((nint)this_ + 8));
		return result;
	}

	/// <summary>
	/// This overload nulls the iterator's node through the one-argument aat.
	/// </summary>
	internal static unsafe std.ab* zs(std.ab* _Param_0)
	{
		aat((std.bo*)_Param_0);
		return _Param_0;
	}

	/// <summary>
	/// Moves a first-tree iterator to the previous node through aey.
	/// </summary>
	internal static unsafe std.ab* aet(std.ab* this_)
	{
		aey((std.bo*)this_);
		std.ab* result = this_;
		return result;
	}

	/// <summary>
	/// Element count of the second tree at offset 8.
	/// </summary>
	internal static unsafe uint aeu(std.bq* this_)
	{
		uint result = (uint)(*(int*)((nint)this_ + 8));
		return result;
	}

	internal static unsafe std.ac* aac(std.ac* _Param_0)
	{
		abf((std.bs*)_Param_0);
		return _Param_0;
	}

	internal static unsafe std.ac* aew(std.ac* this_)
	{
		afb((std.bs*)this_);
		std.ac* result = this_;
		return result;
	}

	/// <summary>
	/// Limit on the first tree's size, from aff.
	/// </summary>
	internal static unsafe uint aex(std.bm* this_)
	{
		uint result = aff((std.cf*)((nint)this_ + 13));
		return result;
	}

	internal static unsafe std.bo* aat(std.bo* this_)
	{
		*(int*)this_ = 0;
		return this_;
	}

	/// <summary>
	/// Previous-node step for the first tree. From the head it moves to the node in the head's
	/// offset-8 link. With a real left subtree it takes that subtree's rightmost node. Otherwise it
	/// climbs while coming from a left child and takes the parent, unless the climb already stopped
	/// on a flagged node.
	/// </summary>
	internal static unsafe std.bo* aey(std.bo* this_)
	{
		std.cg._Node* firstNodeInList;
		if (*zl((std.cg._Node*)*(int*)this_) != 0)
		{
			*(int*)this_ = *(int*)zo((std.cg._Node*)*(int*)this_);
		}
		else if (*zl((std.cg._Node*)*(int*)zm((std.cg._Node*)*(int*)this_)) == 0)
		{
			*(int*)this_ = (int)abn((std.cg._Node*)*(int*)zm((std.cg._Node*)*(int*)this_));
		}
		else
		{
			while (true)
			{
				firstNodeInList = (std.cg._Node*)*(int*)zn((std.cg._Node*)*(int*)this_);
				if (*zl(firstNodeInList) != 0 || *(int*)this_ != *(int*)zm(firstNodeInList))
				{
					break;
				}
				*(int*)this_ = (int)firstNodeInList;
			}
			// The move to the parent is skipped when the climb ends on a flagged node, so that
			// walk leaves the iterator there.
			if (*zl((std.cg._Node*)*(int*)this_) == 0)
			{
				*(int*)this_ = (int)firstNodeInList;
			}
		}
		std.bo* result = this_;
		return result;
	}

	internal static unsafe std.bn* aez(std.bn* this_)
	{
		aet((std.ab*)this_);
		std.bn* result = this_;
		return result;
	}

	internal static unsafe uint afa(std.bq* this_)
	{
		uint result = afg((std.ci*)((nint)this_ + 13));
		return result;
	}

	internal static unsafe std.bs* abf(std.bs* this_)
	{
		*(int*)this_ = 0;
		return this_;
	}

	/// <summary>
	/// Previous-node step for the second tree, same cases as aey.
	/// </summary>
	internal static unsafe std.bs* afb(std.bs* this_)
	{
		std.ck._Node* firstNodeInList;
		if (*aay((std.ck._Node*)*(int*)this_) != 0)
		{
			*(int*)this_ = *(int*)abb((std.ck._Node*)*(int*)this_);
		}
		else if (*aay((std.ck._Node*)*(int*)aaz((std.ck._Node*)*(int*)this_)) == 0)
		{
			*(int*)this_ = (int)abt((std.ck._Node*)*(int*)aaz((std.ck._Node*)*(int*)this_));
		}
		else
		{
			while (true)
			{
				firstNodeInList = (std.ck._Node*)*(int*)aba((std.ck._Node*)*(int*)this_);
				if (*aay(firstNodeInList) != 0 || *(int*)this_ != *(int*)aaz(firstNodeInList))
				{
					break;
				}
				*(int*)this_ = (int)firstNodeInList;
			}
			if (*aay((std.ck._Node*)*(int*)this_) == 0)
			{
				*(int*)this_ = (int)firstNodeInList;
			}
		}
		std.bs* result = this_;
		return result;
	}

	internal static unsafe std.br* afc(std.br* this_)
	{
		aew((std.ac*)this_);
		std.br* result = this_;
		return result;
	}

	/// <summary>
	/// Builds a result pair of an iterator and a bool flag through afh; afe does the same for the
	/// second tree.
	/// </summary>
	internal static unsafe std.cp* afd(std.cp* this_, std.bn* _Val1, bool* _Val2)
	{
		afh((std.cr*)this_, agr(_Val1), ags(_Val2));
		return this_;
	}

	internal static unsafe std.cq* afe(std.cq* this_, std.br* _Val1, bool* _Val2)
	{
		afi((std.cs*)this_, agt(_Val1), ags(_Val2));
		return this_;
	}

	/// <summary>
	/// Returns the constant 214748364 as the first tree's limit. afg returns 536870911 for the
	/// second; neither fallback branch runs.
	/// </summary>
	internal static unsafe uint aff(std.cf* this_)
	{
		uint num = 214748364u;
		uint result;
		if (0u < num)
		{
			result = num;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	internal static unsafe uint afg(std.ci* this_)
	{
		uint num = 536870911u;
		uint result;
		if (0u < num)
		{
			result = num;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	/// <summary>
	/// Overwrites an iterator's pointer with _Right and returns the iterator, without checks.
	/// </summary>
	internal static unsafe std.y* afl(std.y* _Iter, FieldInfo* _Right)
	{
		std.y* result = ahd(_Iter, _Right);
		return result;
	}

	internal static unsafe std.z* afl(std.z* _Iter, FieldInfo* _Right)
	{
		std.z* result = ahb(_Iter, _Right);
		return result;
	}

	internal static unsafe std.aa* afp(std.aa* _Iter, CDBTableCfg.CKeyFieldDecl* _Right)
	{
		std.aa* result = agz(_Iter, _Right);
		return result;
	}

	internal static unsafe CResItem** afq(CResItem** _Arg)
	{
		CResItem** result = _Arg;
		return result;
	}

	internal static unsafe CResItem** afs(CResItem** _Arg)
	{
		CResItem** result = _Arg;
		return result;
	}

	internal static unsafe FieldInfo* aft(FieldInfo* _Arg)
	{
		FieldInfo* result = _Arg;
		return result;
	}

	internal static unsafe FieldInfo* afv(FieldInfo* _Arg)
	{
		FieldInfo* result = _Arg;
		return result;
	}

	internal static unsafe std.bp* afw(std.bp* _Arg)
	{
		std.bp* result = _Arg;
		return result;
	}

	internal static unsafe std.bz* afy(std.bz* _Arg)
	{
		std.bz* result = _Arg;
		return result;
	}

	/// <summary>
	/// Always true, so allocators of this type always compare equal.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool aga(std.bv* this_, std.bv* __formal)
	{
		bool result = true;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool agb(std.bx* this_, std.bx* __formal)
	{
		bool result = true;
		return result;
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag agc(FieldInfo* @__formal, FieldInfo* __formal_1)
	{
		std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Assigns each 16-byte FieldInfo from _First to _Dest through rw and returns the end of the
	/// destination. Three entries from 0x3000 to 0x3030 leave _Dest advanced by 48.
	/// </summary>
	internal static unsafe FieldInfo* ada(FieldInfo* _First, FieldInfo* _Last, FieldInfo* _Dest, std._Nonscalar_ptr_iterator_tag __Uninit)
	{
		while ((nint)_First != (nint)_Last)
		{
			rw(_Dest, ahj(_First));
			_Dest = (FieldInfo*)((nint)_Dest + 16);
			_First = (FieldInfo*)((nint)_First + 16);
		}
		FieldInfo* result = _Dest;
		return result;
	}

	/// <summary>
	/// Raw-storage copy of CStrings through ahl. ahk supplies a null pointer as its extra argument.
	/// </summary>
	internal static unsafe ATL.CStringT* agd(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest, std.bv* _Al)
	{
		ATL.CStringT* result;
		std._Nonscalar_ptr_iterator_tag __Unpacked = age(_First, _Dest);
		result = ahl(_First, _Last, _Dest, _Al, ahk(_First), __Unpacked);
		return result;
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag age(ATL.CStringT* @__formal, ATL.CStringT* __formal_1)
	{
		std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Walks the range in 4-byte steps, destroying each CString with adp. Storage is not freed.
	/// </summary>
	internal static unsafe void adh(ATL.CStringT* _First, ATL.CStringT* _Last, std.bv* _Al, std._Nonscalar_ptr_iterator_tag __Uninit)
	{
		while ((nint)_First != (nint)_Last)
		{
			adp(_Al, _First);
			_First = (ATL.CStringT*)((nint)_First + 4);
		}
	}

	/// <summary>
	/// Raw copy of CResItem pointers: ahn does a memmove.
	/// </summary>
	internal static unsafe CResItem** agf(CResItem** _First, CResItem** _Last, CResItem** _Dest, std.bw* _Al)
	{
		CResItem** result;
		std._Scalar_ptr_iterator_tag __Unpacked = agg(_First, _Dest);
		result = ahn(_First, _Last, _Dest, _Al, ahm(_First), __Unpacked);
		return result;
	}

	internal static unsafe std._Scalar_ptr_iterator_tag agg(CResItem** @__formal, CResItem** __formal_1)
	{
		std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
		return result;
	}

	internal static unsafe void adj(CResItem** _First, CResItem** _Last, std.bw* _Al, std._Scalar_ptr_iterator_tag __Uninit)
	{
	}

	internal static unsafe FieldInfo* agh(FieldInfo* _First, FieldInfo* _Last, FieldInfo* _Dest, std.bx* _Al)
	{
		FieldInfo* result;
		std._Nonscalar_ptr_iterator_tag __Unpacked = agc(_First, _Dest);
		result = ahp(_First, _Last, _Dest, _Al, aho(_First), __Unpacked);
		return result;
	}

	/// <summary>
	/// Walks FieldInfo entries in 16-byte steps, destroying each through ahq. Storage is not freed.
	/// </summary>
	internal static unsafe void adn(FieldInfo* _First, FieldInfo* _Last, std.bx* _Al, std._Nonscalar_ptr_iterator_tag __Uninit)
	{
		while ((nint)_First != (nint)_Last)
		{
			ahq(_Al, _First);
			_First = (FieldInfo*)((nint)_First + 16);
		}
	}

	internal static unsafe sbyte* agi(sbyte* _Arg)
	{
		sbyte* result = _Arg;
		return result;
	}

	/// <summary>
	/// Assigns each CString from source to destination through ani and returns the position after
	/// the last one written.
	/// </summary>
	internal static unsafe ATL.CStringT* adr(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest, std._Nonscalar_ptr_iterator_tag __Uninit)
	{
		while ((nint)_First != (nint)_Last)
		{
			ani(_Dest, acv(_First));
			_Dest = (ATL.CStringT*)((nint)_Dest + 4);
			_First = (ATL.CStringT*)((nint)_First + 4);
		}
		ATL.CStringT* result = _Dest;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool agj(std.bw* this_, std.bw* __formal)
	{
		bool result = true;
		return result;
	}

	/// <summary>
	/// Byte span shifted right by 2 gives the pointer count. memmove copies count * 4 bytes, so
	/// overlapping ranges are handled, and the result is _Dest advanced by the same bytes. Three
	/// pointers move 12 bytes.
	/// </summary>
	internal static unsafe CResItem** aeh(CResItem** _First, CResItem** _Last, CResItem** _Dest, std._Scalar_ptr_iterator_tag __Uninit)
	{
		nint num = (nint)_Last - (nint)_First;
		int number = (int)(num >> 2);
		memmove(_Dest, _First, (uint)(number * 4));
		CResItem** result = (CResItem**)((nint)_Dest + number * 4);
		return result;
	}

	/// <summary>
	/// Destroy-without-free helpers: each calls its destructor form with flags 0, so delete is
	/// skipped.
	/// </summary>
	internal static unsafe void agk(ATL.CStringT* _Ptr)
	{
		agu(_Ptr, 0u);
	}

	internal static unsafe void agn(std.bp* _Ptr)
	{
		agv(_Ptr, 0u);
	}

	internal static unsafe void ago(std.bt* _Ptr)
	{
		agw(_Ptr, 0u);
	}

	internal static unsafe std.cp* agp(std.cp* this_, std.bn* _Val1, bool* _Val2)
	{
		aht((std.cr*)this_, ahr(_Val1), ahs(_Val2));
		return this_;
	}

	internal static unsafe std.cq* agq(std.cq* this_, std.br* _Val1, bool* _Val2)
	{
		ahv((std.cs*)this_, ahu(_Val1), ahs(_Val2));
		return this_;
	}

	internal static unsafe std.bn* agr(std.bn* _Arg)
	{
		std.bn* result = _Arg;
		return result;
	}

	internal static unsafe bool* ags(bool* _Arg)
	{
		bool* result = _Arg;
		return result;
	}

	internal static unsafe std.br* agt(std.br* _Arg)
	{
		std.br* result = _Arg;
		return result;
	}

	/// <summary>
	/// Releases the CString through anq, then frees it as well if bit 0 of __get_flags is set.
	/// </summary>
	internal static unsafe void* agu(ATL.CStringT* this_, uint __get_flags)
	{
		anq(this_);
		if ((__get_flags & 1) != 0)
		{
			delete(this_);
		}
		void* result = this_;
		return result;
	}

	/// <summary>
	/// Destroys a first-tree value through vm, and frees it only when bit 0 of the flags is set.
	/// </summary>
	internal static unsafe void* agv(std.bp* this_, uint __get_flags)
	{
		vm(this_);
		if ((__get_flags & 1) != 0)
		{
			delete(this_);
		}
		void* result = this_;
		return result;
	}

	/// <summary>
	/// Destroys a second-tree value through agx and agy, releasing its CString, and frees it only
	/// when flag bit 0 is set.
	/// </summary>
	internal static unsafe void* agw(std.bt* this_, uint __get_flags)
	{
		agx(this_);
		if ((__get_flags & 1) != 0)
		{
			delete(this_);
		}
		void* result = this_;
		return result;
	}

	internal static unsafe void agx(std.bt* this_)
	{
		agy((std.ct*)this_);
	}

	internal static unsafe void agy(std.ct* this_)
	{
		anq((ATL.CStringT*)this_);
	}

	/// <summary>
	/// Iterator setters and getters: the setters overwrite the first word with _Right, the getters
	/// read it back.
	/// </summary>
	internal static unsafe std.aa* agz(std.aa* this_, CDBTableCfg.CKeyFieldDecl* _Right)
	{
		*(int*)this_ = (int)_Right;
		std.aa* result = this_;
		return result;
	}

	internal static unsafe CDBTableCfg.CKeyFieldDecl* aha(std.aa* this_)
	{
		CDBTableCfg.CKeyFieldDecl* result = (CDBTableCfg.CKeyFieldDecl*)*(int*)this_;
		return result;
	}

	internal static unsafe std.z* ahb(std.z* this_, FieldInfo* _Right)
	{
		*(int*)this_ = (int)_Right;
		std.z* result = this_;
		return result;
	}

	internal static unsafe FieldInfo* ahc(std.z* this_)
	{
		FieldInfo* result = (FieldInfo*)*(int*)this_;
		return result;
	}

	internal static unsafe std.y* ahd(std.y* this_, FieldInfo* _Right)
	{
		*(int*)this_ = (int)_Right;
		std.y* result = this_;
		return result;
	}

	internal static unsafe FieldInfo* ahe(std.y* this_)
	{
		FieldInfo* result = (FieldInfo*)*(int*)this_;
		return result;
	}

	/// <summary>
	/// Allocates one first-tree node and points its three links at the node stored at this_+4. Both
	/// bytes at 32 and 33 are cleared, so walks treat the node as a real node until its flag is
	/// set.
	/// </summary>
	internal static unsafe std.cg._Node* ahf(std.ch* this_)
	{
		std.cg._Node* ptr = aas((std.cl*)((nint)this_ + 12), 1u);
		*(int*)zm(ptr) = *(int*)((nint)this_ + 4);
		*(int*)zn(ptr) = *(int*)((nint)this_ + 4);
		*(int*)zo(ptr) = *(int*)((nint)this_ + 4);
		*aaq(ptr) = 0;
		*zl(ptr) = 0;
		std.cg._Node* result = ptr;
		return result;
	}

	/// <summary>
	/// Same for the second tree: three links set from this_+4, and the bytes at 20 and 21 cleared.
	/// </summary>
	internal static unsafe std.ck._Node* ahg(std.cj* this_)
	{
		std.ck._Node* ptr = abd((std.cm*)((nint)this_ + 12), 1u);
		*(int*)aaz(ptr) = *(int*)((nint)this_ + 4);
		*(int*)aba(ptr) = *(int*)((nint)this_ + 4);
		*(int*)abb(ptr) = *(int*)((nint)this_ + 4);
		*aax(ptr) = 0;
		*aay(ptr) = 0;
		std.ck._Node* result = ptr;
		return result;
	}

	/// <summary>
	/// Constructs a first-tree value at _Pdest from _Src through ahx; ahi does the same through ahy
	/// for the second tree.
	/// </summary>
	internal static unsafe void ahh(std.cf* _Alval, std.bp* _Pdest, std.bp* _Src)
	{
		ahx(_Alval, _Pdest, afw(_Src));
	}

	internal static unsafe void ahi(std.ci* _Alval, std.bt* _Pdest, std.bz* _Src)
	{
		ahy(_Alval, _Pdest, afy(_Src));
	}

	internal static unsafe FieldInfo* ahj(FieldInfo* _Arg)
	{
		FieldInfo* result = _Arg;
		return result;
	}

	/// <summary>
	/// Returns null; agd and agf pass the result as an extra argument that is not dereferenced in
	/// shown code.
	/// </summary>
	internal static unsafe ATL.CStringT* ahk(ATL.CStringT* _Source)
	{
		ATL.CStringT* result = null;
		return result;
	}

	internal static unsafe CResItem** ahm(CResItem** _Source)
	{
		CResItem** result = null;
		return result;
	}

	/// <summary>
	/// Copies the pointer range with memmove. By the C standard memmove returns _Dst, so the result
	/// is _Dst plus the bytes copied.
	/// </summary>
	internal static unsafe CResItem** ahn(CResItem** _First, CResItem** _Last, CResItem** _Dest, std.bw* @__formal, CResItem** __formal_3, std._Scalar_ptr_iterator_tag @__formal_4)
	{
		uint number = (uint)(((nint)_Last - (nint)_First) / 4);
		CResItem** result = (CResItem**)((nint)memmove(_Dest, _First, number * 4u) + number * 4);
		return result;
	}

	internal static unsafe FieldInfo* aho(FieldInfo* _Source)
	{
		FieldInfo* result = null;
		return result;
	}

	/// <summary>
	/// Destroys one FieldInfo in place: ahw, ahz, then aib with flags 0, which calls qq without
	/// freeing.
	/// </summary>
	internal static unsafe void ahq(std.bx* _Alval, FieldInfo* _Pdest)
	{
		ahw(_Alval, _Pdest);
	}

	internal static unsafe std.bn* ahr(std.bn* _Arg)
	{
		std.bn* result = _Arg;
		return result;
	}

	internal static unsafe bool* ahs(bool* _Arg)
	{
		bool* result = _Arg;
		return result;
	}

	internal static unsafe std.br* ahu(std.br* _Arg)
	{
		std.br* result = _Arg;
		return result;
	}

	internal static unsafe void ahw(std.bx* this_, FieldInfo* _Ptr)
	{
		ahz(_Ptr);
	}

	internal static unsafe void ahz(FieldInfo* _Ptr)
	{
		aib(_Ptr, 0u);
	}

	/// <summary>
	/// Builds a first-tree value from _Right through aoj: the key CString at offset 0 and the
	/// CResItem vector at offset 4.
	/// </summary>
	internal static unsafe std.bp* aia(std.bp* this_, std.bp* _Right)
	{
		aoj((std.ca*)this_, aid((ATL.CStringT*)_Right), ads((std.au*)((nint)_Right + 4)));
		return this_;
	}

	/// <summary>
	/// Runs qq on the FieldInfo, then frees it only when bit 0 of __get_flags is set.
	/// </summary>
	internal static unsafe void* aib(FieldInfo* this_, uint __get_flags)
	{
		qq(this_);
		if ((__get_flags & 1) != 0)
		{
			delete(this_);
		}
		void* result = this_;
		return result;
	}

	/// <summary>
	/// Builds a second-tree value from a pair: the CString at offset 0 and the CResItem pointer at
	/// offset 4, through aig.
	/// </summary>
	internal static unsafe std.bt* aic(std.bt* this_, std.bz* _Right)
	{
		aig((std.ct*)this_, acl((ATL.CStringT*)_Right), aif((CResItem**)((nint)_Right + 4)));
		return this_;
	}

	internal static unsafe ATL.CStringT* aid(ATL.CStringT* _Arg)
	{
		ATL.CStringT* result = _Arg;
		return result;
	}

	internal static unsafe ATL.CStringT* aie(ATL.CStringT* _Arg)
	{
		ATL.CStringT* result = _Arg;
		return result;
	}

	internal static unsafe CResItem** aif(CResItem** _Arg)
	{
		CResItem** result = _Arg;
		return result;
	}

	/// <summary>
	/// Placement forms: delete does nothing, and new returns _Where, so construction happens in
	/// storage the caller already owns.
	/// </summary>
	internal static unsafe void delete(void* __MIDL__allocator0001, void* @__formal)
	{
	}

	internal static unsafe void* @new(uint __MIDL__allocator0001, void* _Where)
	{
		void* result = _Where;
		return result;
	}

	/// <summary>
	/// Empty hook: iterators here never register with their container.
	/// </summary>
	internal static unsafe void aim(std._Iterator_base0* this_, void* _Pvector)
	{
	}

	/// <summary>
	/// Thin wrappers over the wide-character Win32 calls. SetCurrentDirectory returns nonzero on
	/// success, and GetCurrentDirectory returns the length of the path or the buffer size it needs.
	/// </summary>
	internal static unsafe int SetCurrentDirectory(char* lpPathName)
	{
		int result = SetCurrentDirectoryW(lpPathName);
		return result;
	}

	internal static unsafe uint GetCurrentDirectory(uint nBufferLength, char* lpBuffer)
	{
		uint result = GetCurrentDirectoryW(nBufferLength, lpBuffer);
		return result;
	}

	/// <summary>
	/// Returns the MFC string manager from AfxGetStringManager.
	/// </summary>
	internal static unsafe ATL.IAtlStringMgr* ain()
	{
		ATL.IAtlStringMgr* result = AfxGetStringManager();
		return result;
	}

	/// <summary>
	/// Deletes the Win32 critical section at the start of this_ and returns 0 in all cases.
	/// </summary>
	internal static unsafe int aio(ATL.CComCriticalSection* this_)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)this_);
		int result = 0;
		return result;
	}

	internal static unsafe ATL.CAtlReleaseManagedClassFactories* ajw(ATL.CAtlReleaseManagedClassFactories* __formal)
	{
		return __formal;
	}

	/// <summary>
	/// Decides from __native_dllmain_reason and __native_vcclrit_reason. It allows initialization
	/// when the dllmain value is uint.MaxValue, or when the vcclrit value is anything but
	/// uint.MaxValue. Otherwise it allows it only if the dllmain value is neither 1 nor 0. So a
	/// dllmain value of 1 with the vcclrit value at uint.MaxValue returns false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool CanInitialize()
	{
		int num;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if ((byte)num == 0)
		{
			return true;
		}
		int num2;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if ((byte)num2 != 0)
		{
			return true;
		}
		int num3;
		if ((byte)((__native_dllmain_reason == 1) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		return (byte)num3 != 0;
	}

	/// <summary>
	/// Always throws, keeping the first failure and the one during cleanup as separate inner
	/// exceptions.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Always throws a ModuleLoadException, with or without the inner cause.
	/// </summary>
	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Registers handler with the ModuleUninitializer singleton. InitializeUnloadHandler registers
	/// OnDomainUnload this way.
	/// </summary>
	internal static void AddUninitializeHandler(System.EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a System.Guid from a native GUID: a 4-byte field, two 2-byte fields, then 8 single
	/// bytes, read in the native byte order.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe System.Guid FromGUID(_GUID* guid)
	{
		System.Guid result = new System.Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
		return result;
	}

	/// <summary>
	/// Ignores cookie and returns 0; the only work is the GC.KeepAlive call.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe int KeepAliveCallback(void* cookie)
	{
		System.GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when akk() holds and per-process setup has not run. Also true when akl() holds, native
	/// setup has not run, and the startup state is still uninitialized. Otherwise false.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int num;
		if (akk() && !perProcessInitialized)
		{
			num = 1;
		}
		else if (akl() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Uninitialization is needed exactly when defaultDomainEntered is set.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return defaultDomainEntered;
	}

	/// <summary>
	/// Reset helpers: each puts one module-state field back to 0, false or Uninitialized.
	/// </summary>
	internal static void ResetModuleInitialized()
	{
		moduleInitialized = 0;
	}

	internal static void ResetUnloadStarted()
	{
		unloadStarted = 0;
	}

	internal static void ResetDefaultDomainFlag()
	{
		isDefaultDomain = false;
	}

	internal static void aks()
	{
		oy = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void akt()
	{
		ot = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void aku()
	{
		pb = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void akv()
	{
		om = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	/// <summary>
	/// The message is stored before ako runs. If ako throws, Initialize's catch reports this
	/// stage's text.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe void InitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* _ls)
	{
		SetMessage((MessageRoot*)_ls, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ako();
	}

	/// <summary>
	/// Sets the failure message, then registers OnDomainUnload so unload runs the exit callbacks.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void InitializeUnloadHandler(CrtImplementationDetails.LanguageSupport* _ls)
	{
		SetMessage((MessageRoot*)_ls, "The C++ module failed to load during registration for the unload events.\n");
		AddUninitializeHandler(OnDomainUnload);
	}

	[System.Security.SecurityCritical]
	internal static void RunExitCallbacks()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// nativeInitialized is cleared even when _cexit was skipped, so NeedsInitialization can report
	/// true again.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe int UninitializeDefaultDomain(void* cookie)
	{
		// Per-domain exit callbacks run before the native CRT is torn down. _cexit runs only if nativeInitializedByConstructor
		// shows this path started it.
		_exit_callback();
		perProcessInitialized = false;
		if (nativeInitializedByConstructor)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeInitializedByConstructor = false;
		}
		nativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// OnDomainUnload and Cleanup share the counter initializedDomainCount, so only the call that
	/// brings it to 0 reaches UninitializeDefaultDomainIfEntered.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Runtime.ConstrainedExecution.PrePrepareMethod]
	internal static void OnDomainUnload(object source, System.EventArgs arguments)
	{
		// Runs unload at most once. The Interlocked.Exchange on unloadStarted lets only the first caller pass
		// when moduleInitialized is set.
		if (moduleInitialized != 0 && System.Threading.Interlocked.Exchange(ref unloadStarted, 1) == 0)
		{
			// The shared count initializedDomainCount is decremented before the exit callbacks, so UninitializeDefaultDomainIfEntered runs only for
			// the last domain, after its callbacks.
			bool flag = System.Threading.Interlocked.Decrement(ref initializedDomainCount) == 0;
			RunExitCallbacks();
			if (flag)
			{
				UninitializeDefaultDomainIfEntered();
			}
		}
	}

	/// <summary>
	/// Only Initialize calls this, and only after its increment has happened.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* _ls, System.Exception innerException)
	{
		// Undoes the increment from Initialize after a failed load. A second failure during cleanup is
		// wrapped together with the first.
		try
		{
			bool flag = System.Threading.Interlocked.Decrement(ref initializedDomainCount) == 0;
			RunExitCallbacks();
			if (flag)
			{
				UninitializeDefaultDomainIfEntered();
			}
		}
		catch (System.Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
	}

	/// <summary>
	/// Allocates the message handle at the start of the language-support object.
	/// DestroyLanguageSupport frees it, and SetMessage and GetMessage need it in between.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* _ls)
	{
		AllocMessageHandle((MessageRoot*)_ls);
		return _ls;
	}

	[System.Security.SecurityCritical]
	internal static unsafe void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* _ls)
	{
		FreeMessageHandle((MessageRoot*)_ls);
	}

	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* _ls)
	{
		bool flag = false;
		// The increment of initializedDomainCount sits in a finally so it cannot be cut off by a thread abort. The
		// flag records whether it happened, so the catch undoes only what was done.
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetMessage((MessageRoot*)_ls, "The C++ module failed to load.\n");
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref initializedDomainCount);
				flag = true;
			}
			// alc runs after the counter is raised. Any exception from it reaches the catch with
			// flag true, so Cleanup undoes the increment.
			alc(_ls);
		}
		catch (System.Exception ex)
		{
			if (flag)
			{
				Cleanup(_ls, ex);
			}
			// The rethrown load error carries the stage message last stored by SetMessage.
			ThrowModuleLoadException(GetMessage((MessageRoot*)_ls), ex);
		}
	}

	/// <summary>
	/// Same pattern as ConnectionRootAlloc: an empty GCHandle stored as a 32-bit word in the first
	/// slot of the message root.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe MessageRoot* AllocMessageHandle(MessageRoot* this_)
	{
		System.IntPtr value = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(int*)this_ = (int)value.ToPointer();
		return this_;
	}

	/// <summary>
	/// Frees the message handle and zeroes the slot; after this, SetMessage and GetMessage must not
	/// be called.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeMessageHandle(MessageRoot* this_)
	{
		System.IntPtr value = new System.IntPtr(*(int*)this_);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Free();
		*(int*)this_ = 0;
	}

	/// <summary>
	/// Replaces the handle's target with t. Each stage overwrites the last, so GetMessage returns
	/// only the most recent text.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe MessageRoot* SetMessage(MessageRoot* this_, string t)
	{
		System.IntPtr value = new System.IntPtr(*(int*)this_);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Target = t;
		return this_;
	}

	/// <summary>
	/// Returns the stored message, or null if SetMessage never ran after allocation.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe string GetMessage(MessageRoot* this_)
	{
		System.IntPtr value = new System.IntPtr(*(int*)this_);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns the handle boxed as a GCHandle when lockHandle is set, or null when no lock handle
	/// exists.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe System.ValueType GetLock()
	{
		// Null lockHandle means no lock object exists yet.
		if (lockHandle != null)
		{
			System.IntPtr value = new System.IntPtr(lockHandle);
			return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// Clears lockHandle before handing the new lock object to SetLockObject.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void SetLock(object value)
	{
		lockHandle = null;
		SetLockObject(value);
	}

	/// <summary>
	/// Initialized means GetLockObject returns an object, not merely that lockHandle is set.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		int num;
		if (GetLockObject() == null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void AddLockRef()
	{
		// The lock object is created lazily and reference-counted by lockRefCount. ReleaseLockRef drops it at zero, so
		// calls must pair with ReleaseLock.
		if (!IsLockInitialized())
		{
			// A new lock object starts the count at 0 so the increment below makes it 1. Two
			// AddLockRef calls give 2, and two ReleaseLockRef calls bring it back to 0.
			SetLock(new object());
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	/// <summary>
	/// Drops one reference and frees the lock handle when the count reaches 0. A ReleaseLockRef
	/// without a matching AddLockRef takes the count below 0, and the handle is not freed then.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void ReleaseLockRef()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			FreeLockHandle();
		}
	}

	/// <summary>
	/// Monitor.Enter on the current lock object. The lock must be initialized, and every call needs
	/// a matching ExitLock.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void EnterLock()
	{
		System.Threading.Monitor.Enter(GetLockObject());
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void ExitLock()
	{
		System.Threading.Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Enters the monitor only when a lock object exists, and returns whether it did. Callers exit
	/// only after true.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool flag = false;
		if (IsLockInitialized())
		{
			EnterLock();
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Exits only when the lock object exists, mirroring TryEnterLock.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool flag = false;
		if (IsLockInitialized())
		{
			ExitLock();
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Adds a reference, creating the lock if needed, then reports whether a lock object now
	/// exists.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockRef();
		return IsLockInitialized();
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		ReleaseLockRef();
	}

	/// <summary>
	/// Adds func to an exit list of 4-byte function-pointer slots, whose begin and end are kept
	/// encoded. It returns 0 when func was stored. It returns -1 for a null func, when no lock
	/// could be taken, or when memory ran out.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		bool flag = true;
		delegate*<void> aa2 = null;
		if (func == null)
		{
			return -1;
		}
		// The list is only touched while holding the monitor taken by TryEnterLock; TryExitLock in the finally
		// releases it even when an allocation throws.
		if (TryEnterLock() == flag)
		{
			try
			{
				try
				{
					// Both bounds are stored encoded with EncodePointer, so they are decoded
					// before any arithmetic.
					delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* ptr = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					// Bytes in use; >> 2 turns them into entries. With 32 entries the value is
					// 128.
					int original_size = (int)((nint)ptr - (nint)begin);
					// Growth is needed once the entries in use reach the slot count: with 32 slots
					// and 128 bytes used, 31 < 32 is true.
					if (*__pexit_list_size - 1 < (uint)original_size >> 2)
					{
						try
						{
							// Slot count times 4 gives the current byte size.
							uint num = *__pexit_list_size * 4;
							System.IntPtr value;
							// Below 2048 bytes the block doubles; from 2048 up it grows by 2048
							// bytes. For 32 slots, 128 bytes become 256.
							if (num >= 2048)
							{
								value = new System.IntPtr((int)(num + 2048));
							}
							else
							{
								value = new System.IntPtr((int)(num + num));
							}
							System.IntPtr intPtr = new System.IntPtr(begin);
							// ReAllocHGlobal may move the block, so the end pointer is rebuilt
							// from the new base plus the saved byte count.
							System.IntPtr value2 = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(intPtr, value);
							ptr = (delegate*<void>*)((nint)value2.ToPointer() + original_size);
							begin = (delegate*<void>*)value2.ToPointer();
							uint num2 = *__pexit_list_size;
							uint num3;
							// The slot count grows by itself, capped at 512. 32 becomes 64, 512
							// becomes 1024, and 600 becomes 1112, matching the new byte sizes 256,
							// 4096 and 4448.
							if (num2 > 512)
							{
								num3 = 512u;
							}
							else
							{
								num3 = num2;
							}
							*__pexit_list_size = num2 + num3;
						}
						catch (System.OutOfMemoryException)
						{
							// If the larger block cannot be had, it retries with 16 more bytes,
							// which is 4 more slots.
							System.IntPtr value3 = new System.IntPtr((int)(*__pexit_list_size * 4 + 16));
							System.IntPtr intPtr3 = new System.IntPtr(begin);
							System.IntPtr value4 = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(intPtr3, value3);
							// The end is rebuilt as its old distance from begin, added to the new
							// base. A second OutOfMemoryException reaches the outer catch, and the
							// list is left unchanged.
							ptr = (delegate*<void>*)((nint)value4.ToPointer() - (nint)begin + (nint)ptr);
							begin = (delegate*<void>*)value4.ToPointer();
							*__pexit_list_size += 4;
						}
					}
					*ptr = func;
					// The new end is one 4-byte slot past the stored entry; both bounds are
					// encoded again before they are saved.
					ptr = (delegate*<void>*)((nint)ptr + 4);
					// aa2 records that func was stored. It stays null if any step threw, so the
					// return below tells success from failure.
					aa2 = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(ptr);
				}
				catch (System.OutOfMemoryException)
				{
				}
			}
			finally
			{
				// Releases the monitor on every path, including the swallowed out-of-memory case.
				TryExitLock();
			}
			if (aa2 != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Allocates 128 bytes, which is 32 slots of 4 bytes. begin and end hold the same encoded
	/// pointer, so the list starts empty. Returns 1 only when this setup ran.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		// The list is created only if InitializeLock could set up and count a lock object. Otherwise this
		// returns 0 and the list stays unset.
		if (InitializeLock() == flag)
		{
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// The app-domain list gets the same 32-slot block and empty begin/end pair, and
	/// __exit_list_size_app_domain starts at 32.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe int _initatexit_app_domain()
	{
		bool flag = true;
		if (InitializeLock() == flag)
		{
			// Same 32-slot setup for the app-domain list. Unlike _initatexit_m, this returns 1
			// even when InitializeLock fails.
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Handle of the module that defines CrtImplementationDetails.ThisModule, which ResolveMethod
	/// resolves tokens against.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static System.ModuleHandle GetModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a method metadata token in this module, resolves it, and
	/// returns the method's native entry pointer.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		System.IntPtr functionPointer = GetModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
