/*
 * Bridges native resource-item code and .NET resources. Most members are native entry points with
 * no managed body: runtime helpers, Win32 resource and string functions, serialization streams and
 * resource-item property calls. The managed helpers do three things. They read a .NET resource set
 * into a Hashtable and overlay translations on it. They turn each value into a resource item by
 * its runtime type, using TypeDescriptor to pick which object properties become child items. They
 * also hand-code container and string internals at fixed byte offsets. Those offsets assume 32-bit
 * pointers: a vector keeps its first, last and end pointers at +4, +8 and +12, and a string's data
 * header sits 16 bytes before its characters.
 */
using System;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using NetResUtil;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module
{
    /// <summary>
    /// Every extern from here down to _wmainCRTStartup is implemented in native code.
    /// MethodImplOptions.Unmanaged marks that, PreserveSig hands back the native return value
    /// unchanged, and SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk
    /// on each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedIncrement(int* lpAddend);

    /// <summary>
    /// Each Construct* entry point takes a pointer of the type it returns as its first argument.
    /// The matching Destroy* entry point takes that same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.basic_string* ConstructString(std.basic_string* str, std.basic_string* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* ConstructException(exception* ex);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyException(exception* ex);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyString(std.basic_string* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringCStr(std.basic_string* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* block);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeBlock(void* block);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SizeofResource(HINSTANCE__* hModule, HRSRC__* hResInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* hResData);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* hModule, HRSRC__* hResInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* hModule, char* lpName, char* lpType);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceExW(HINSTANCE__* hModule, char* lpType, char* lpName, ushort wLanguage);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* GetHInstanceAt(ATL.CAtlBaseModule* module, int index);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem* ConstructResItem(CResItem* item);

    /// <summary>
    /// The @ prefix lets the C# keyword new be used as this entry point's name. It takes the block
    /// size in bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedDecrement(int* lpAddend);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscmp(char* string1, char* string2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* wcschr(char* str, char ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _vscwprintf(char* format, sbyte* arg);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vswprintf(char* buffer, char* format, sbyte* ptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem* GetTheSource(CreateLocalizedTempFile* createLocalizedTempFile);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe bool* OpenNetRes(CResItem* item, bool open);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyFilter(CFilter* filter);

    /// <summary>
    /// Overload of ConstructString that builds from narrow character text instead of from another
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.basic_string* ConstructString(std.basic_string* str, sbyte* text);

    /// <summary>
    /// Two-argument form of ConstructException, taking a second exception as its source.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* ConstructException(exception* ex, exception* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* dest, void* src, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint wcslen(char* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStrProp* ConstructStrProp(CStrProp* prop, ATL.CStringT* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyStrProp(CStrProp* prop);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetProp(CPropContainer* container, CPropName* name, CProp* prop);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyPropName(CPropName* name);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyResItem(CResItem* item);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LocalFree(void* hMem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* pExcept, int inProgress);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* pExcept, void* pRN);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* exc);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* ppExcept, void* RN, int unknown, void* pSEH);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* GetProp(CPropContainer* container, CPropName* name);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPropName* PropNameFromId(CPropName* name, int id);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPropName* ConstructPropName(CPropName* name, char* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* StrFromUnified(ATL.CStringT* result, char* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* AddProperty(CResItem* item, CPropName* name, int param2, int param3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.ResItemVector* GetChildren(CResItem* item);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetResType(CResItem* item);

    /// <summary>
    /// GetProperty has two overloads that differ only by a trailing int argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* GetProperty(CResItem* item, CPropName* name, int param2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CProp* GetProperty(CResItem* item, CPropName* name, int param2, int param3);

    /// <summary>
    /// MarshalAs U1 makes the native bool come back as a single byte; the other bool-returning
    /// entry points below do the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool HasChildren(CResItem* item);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* __RTDynamicCast(void* volatile_ptr, int offset, void* src, void* dst, int isRef);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetItemName(CResItem* item, ATL.CStringT* result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AddChild(CResItem* item, CResItem* child);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetResType(CResItem* item, int type);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetItemName(CResItem* item, ATL.CStringT* name);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* ToUnifiedFmt(ATL.CStringT* result, char* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetLanguage(CResItem* item, int lang);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetProperty(CResItem* item, CPropName* name, CProp* prop, int param3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool FilterMatches(CFilter* filter, ATL.CStringT* text, bool param2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CBinaryProp* ConstructBinaryProp(CBinaryProp* prop, std.ByteVector* data);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyBinaryProp(CBinaryProp* prop);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CIntProp* ConstructIntProp(CIntProp* prop, int value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyIntProp(CIntProp* prop);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CResItem* GetRootItem(CSerialParseFileParam* param);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CFilter* CreateFilter(CResItem* item, bool param1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CFilter* CombineFilters(CFilter* filter, CFilter* other);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CFilter* ConstructFilter(CFilter* filter, std.au* param1, std.au* param2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void exit(int code);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe MiscUtil.RunReportFileHolder* GetRunReportFileHolder();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe MiscUtil.RunReportFile* AddBase(MiscUtil.RunReportFile* report, uint code);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe MiscUtil.RunReportFile* AddProgramExit(MiscUtil.RunReportFile* report, ATL.CStringT* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool SerializeParseFileParam(CSerialParseFileParam* param, Serial.ISerialStream* serial);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool SerializeResItem(CResItem* item, Serial.ISerialStream* serial);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyPropItemVector(std.PropItemVector* vec);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetAbsolutePath(ATL.CStringT* result, ATL.CStringT* path, ATL.CStringT* basePath);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.PropItemVector* CollectPropItems(std.PropItemVector* vec, CResItem* item, ATL.CStringT* name);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyGZFileStreamOut(Serial.GZFileStreamOut* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyBinarySerialOut(Serial.Binary.BinarySerialOut* serial);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe Serial.Binary.BinarySerialOut* ConstructBinarySerialOut(Serial.Binary.BinarySerialOut* serial, Serial.IStreamOut* stream, Serial.VersionInfo version);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe Serial.GZFileStreamOut* ConstructGZFileStreamOut(Serial.GZFileStreamOut* stream, char* fileName, uint param2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroySerialParseFileParam(CSerialParseFileParam* param);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyGZFileStreamIn(Serial.GZFileStreamIn* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyBinarySerialIn(Serial.Binary.BinarySerialIn* serial);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyNodeName(Serial.NodeName* name);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe Serial.NodeName* ConstructNodeName(Serial.NodeName* name, char* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe Serial.Binary.BinarySerialIn* ConstructBinarySerialIn(Serial.Binary.BinarySerialIn* serial, Serial.IStreamIn* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe Serial.GZFileStreamIn* ConstructGZFileStreamIn(Serial.GZFileStreamIn* stream, char* fileName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSerialParseFileParam* ConstructSerialParseFileParam(CSerialParseFileParam* param);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyLocalizedTempFile(CreateLocalizedTempFile* tmp);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool CreateTempFile(CreateLocalizedTempFile* tmp, ATL.CStringT* fileName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe CreateLocalizedTempFile* ConstructLocalizedTempFile(CreateLocalizedTempFile* tmp);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe MiscUtil.RunReportFile* AddReportText(MiscUtil.RunReportFile* report, ATL.CStringT* text);

    /// <summary>
    /// Writes the runtime version into pbuffer, which holds at most cchBuffer characters, and
    /// reports the length through dwLength.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetCORVersion(char* pbuffer, uint cchBuffer, uint* dwLength);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* wcsstr(char* str, char* strSearch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetStringValue(s* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CLangMap* GetLangMap();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CLangDescr* FindLangDescr(CLangMap* map, int lang);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _wsplitpath(char* _Path, char* _Drive, char* _Dir, char* _Filename, char* _Ext);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe bool* OpenResAssembly(CResItem* item, bool open);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetResAssemblyPath(CResItem* item, bool param1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe bool* OpenResSource(CResItem* item, bool open);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.CStringT* GetResSourcePath(CResItem* item, bool param1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe bool* OpenResTarget(CResItem* item, bool open);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* block);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint _wmainCRTStartup();

    /// <summary>
    /// Builds a file writer in caller-provided storage. It keeps the temp-file object at offset 0
    /// as a 32-bit value and a one-byte open flag at offset 4.
    /// </summary>
    [SpecialName]
    public static unsafe CNetResFileWriter* ConstructNetResFileWriter(CNetResFileWriter* param0, CreateLocalizedTempFile* createLocalizedTempFile)
    {
        *(int*)param0 = (int)createLocalizedTempFile;
        // The flag is the byte behind the pointer OpenNetRes returns for the temp file's source
        // item, called with open set to true. The byte is copied, so later changes behind that
        // pointer do not reach the writer.
        bool* opened = OpenNetRes(GetTheSource(createLocalizedTempFile), true);
        *((byte*)param0 + 4) = *(byte*)opened;
        // Returning the same storage pointer lets callers use the result directly.
        return param0;
    }

    /// <summary>
    /// Has no body, so destroying a writer releases nothing. The temp-file object at offset 0 stays
    /// owned elsewhere.
    /// </summary>
    public static unsafe void DestroyNetResFileWriter(CNetResFileWriter* param0)
    {
    }

    /// <summary>
    /// Rebuilds a typed value from its text form. It returns null when no converter exists, when
    /// the converter cannot read strings, or when conversion throws.
    /// </summary>
    public static unsafe object CreateSizeableType(Type type, ATL.CStringT* cValue)
    {
        TypeConverter cvt;

        try
        {
            // TypeDescriptor.GetConverter also finds converters registered through attributes,
            // which covers types such as Size or Point written as text.
            cvt = TypeDescriptor.GetConverter(type);
            if (cvt != null && cvt.CanConvertFrom(typeof(string)))
            {
                // The invariant form parses text the same way whatever the current culture is. The
                // string is copied from the native character buffer that GetChars exposes.
                return cvt.ConvertFromInvariantString(new string(GetChars((ATL.CSimpleStringT*)cValue)));
            }
        }
        catch (Exception)
        {
        }
        // Any exception lands here as well, so callers cannot tell a bad string from an
        // unsupported type.
        return null;
    }

    /// <summary>
    /// Treats the parser's storage as a CFilter and destroys it. Only what sits at the start of the
    /// parser is torn down.
    /// </summary>
    public static unsafe void DestroyNetResFileParser(CNetResFileParser* a)
    {
        DestroyFilter((CFilter*)a);
    }

    /// <summary>
    /// Lists the property names whose values become child items. Four names count on any type;
    /// Nodes counts only for TreeNode and SubItems only for ListViewItem.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TypeSupportsChildrenType(Type type, string propName)
    {
        // CompareTo returns 0 only for an equal string, so each test is a match on one name. The
        // type checks use Equals, so they match the exact type and not subclasses.
        return (propName.CompareTo("Text") == 0 ||
            propName.CompareTo("ToolTipText") == 0 ||
            propName.CompareTo("HeaderText") == 0 ||
            propName.CompareTo("Header") == 0 ||
            (type.Equals(typeof(System.Windows.Forms.TreeNode)) && propName.CompareTo("Nodes") == 0) ||
            (type.Equals(typeof(System.Windows.Forms.ListViewItem)) && propName.CompareTo("SubItems") == 0));
    }

    /// <summary>
    /// Lists the properties kept out of the child list because they hold the item's own value: Name
    /// on any type, and Text only on ListViewItem.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TypeSupportsValueType(Type type, string propName)
    {
        return (propName.CompareTo("Name") == 0 ||
            (type.Equals(typeof(System.Windows.Forms.ListViewItem)) && propName.CompareTo("Text") == 0));
    }

    /// <summary>
    /// Collects the values of an object's child-type properties, keyed by property name. Null
    /// values and properties that throw are left out.
    /// </summary>
    public static Hashtable GetObjectProperties(object o)
    {
        PropertyDescriptor prop;
        object val;

        // TypeDescriptor returns the component-model view of the properties, which can differ from
        // plain reflection.
        PropertyDescriptorCollection props = TypeDescriptor.GetProperties(o);

        Hashtable vals = new Hashtable();

        foreach (object p in props)
        {
            prop = (PropertyDescriptor)p;
            try
            {
                // The value-type test runs first, so it overrides the children list. On a
                // ListViewItem, Text is skipped even though TypeSupportsChildrenType accepts it; a
                // TreeNode keeps Text, ToolTipText and Nodes.
                if (TypeSupportsValueType(o.GetType(), prop.Name))
                    continue;

                if (!TypeSupportsChildrenType(o.GetType(), prop.Name))
                    continue;

                // Reading a property can run arbitrary getter code. The catch below drops any
                // property whose getter throws.
                val = prop.GetValue(o);
                if (val == null)
                    continue;

                // Hashtable.Add throws on a repeated name. The catch below then skips the later
                // entry, so the first value seen is the one kept.
                vals.Add(prop.Name, val);
            }
            catch (Exception)
            {
            }
        }

        // Returns an empty table when nothing qualifies.
        return vals;
    }

    /// <summary>
    /// Picks how to store one resource value from its runtime type and hands it to the matching
    /// Add*ResourceItem helper. It returns null for a null value and for primitive values such as
    /// int or bool.
    /// </summary>
    public static unsafe CResItem* MakeResourceItem(CNetResFileParser* nrfp, String key, object value, int lang)
    {
        if (value == null)
            return null;

        Type valueType = value.GetType();
        // The order of tests matters. A byte array is also an IList, so the byte-array test must
        // come before the list test. String, Bitmap and Icon are not primitive, so they must be
        // caught before the general object case.
        if (valueType.Equals(typeof(System.String)))
            return AddStringResourceItem(nrfp, key, value, lang);
        else if (valueType.Equals(typeof(System.Drawing.Bitmap)))
            return AddBitmapResourceItem(nrfp, 3203, key, value, lang);
        else if (valueType.Equals(typeof(System.Drawing.Icon)))
            return AddBitmapResourceItem(nrfp, 3205, key, value, lang);
        else if (valueType.IsArray &&
                    valueType.HasElementType &&
                    valueType.GetElementType().Equals(typeof(System.Byte)))
            return AddBinaryResourceItem(nrfp, key, value, lang);
        else if (typeof(System.Collections.IList).IsInstanceOfType(value))
            return AddListResourceItem(nrfp, key, value, lang);
        else if (valueType.IsPrimitive == false)
            return AddObjectResourceItem(nrfp, key, value, lang);

        // Only values that are primitive and not claimed by an earlier branch reach this point.
        return null;
    }

    /// <summary>
    /// Copies a string handle. The handle points at the characters, with the data header 16 bytes
    /// earlier. The header is cloned and the new handle is set 16 bytes past it. Example:
    /// characters at 0x1010 give a header at 0x1000, and the clone at 0x2000 gives a handle of
    /// 0x2010.
    /// </summary>
    [SpecialName]
    public static unsafe ATL.CStringT* CopyString(ATL.CStringT* bstrDest, ATL.CStringT* strSrc)
    {
        ATL.CStringData* data = CloneStringData((ATL.CStringData*)(*(int*)strSrc - 16));
        *(int*)bstrDest = (int)((byte*)data + 16);
        return bstrDest;
    }

    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool StringEquals(ATL.CStringT* str1, char* psz2)
    {
        // wcscmp compares 16-bit character values one by one, so the match is exact and
        // case-sensitive. Both strings must end with a zero character.
        return wcscmp(*(char**)str1, psz2) == 0;
    }

    public static unsafe char* GetChars(ATL.CSimpleStringT* a)
    {
        // The first field of the string object is its character pointer, so reading it yields the
        // text directly.
        return *(char**)a;
    }

    /// <summary>
    /// Frees the vector's buffer if it has one, then zeroes the first, last and end pointers so the
    /// vector reads as empty and holds no stale addresses.
    /// </summary>
    public static unsafe void ClearByteVector(std.ByteVector* _Vec)
    {
        uint first = *(uint*)((byte*)_Vec + 4);
        if (first != 0u)
        {
            delete((void*)first);
        }
        *((int*)_Vec + 1) = 0;
        *((int*)_Vec + 2) = 0;
        *((int*)_Vec + 3) = 0;
    }

    public static unsafe void ResizeByteVector(std.ByteVector* _Vec, uint _Newsize)
    {
        // Forwards to the three-argument overload with a fill byte of 0, so any bytes the resize
        // adds are zeroed.
        ResizeByteVector(_Vec, _Newsize, (byte)0);
    }

    /// <summary>
    /// Size is the last pointer minus the first pointer. Example: first at 0x2000 and last at
    /// 0x2010 give 16. A null first pointer means no buffer and returns 0 without reading last.
    /// </summary>
    public static unsafe uint ByteVectorSize(std.ByteVector* _Vec)
    {
        uint first = *(uint*)((byte*)_Vec + 4);
        int size;
        if (first == 0u)
            size = 0;
        else
            size = *(int*)((byte*)_Vec + 8) - (int)first;
        return (uint)size;
    }

    /// <summary>
    /// Uses the same size calculation as ByteVectorSize, so a vector with a buffer but no bytes
    /// also counts as empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool ByteVectorEmpty(std.ByteVector* _Vec)
    {
        uint first = *(uint*)((byte*)_Vec + 4);
        int size;
        if (first == 0u)
            size = 0;
        else
            size = *(int*)((byte*)_Vec + 8) - (int)first;
        return size == 0;
    }

    /// <summary>
    /// Begin and end iterators are the child vector's first and last pointers, read from +4 and +8.
    /// A walk runs from ChildrenBegin while IteratorNotEqual to ChildrenEnd, using
    /// DereferenceIterator for each element.
    /// </summary>
    public static unsafe std.ResItemVector.const_iterator* ChildrenBegin(std.ResItemVector* list, std.ResItemVector.const_iterator* it)
    {
        *(int*)it = *(int*)((byte*)list + 4);
        return it;
    }

    public static unsafe std.ResItemVector.const_iterator* ChildrenEnd(std.ResItemVector* list, std.ResItemVector.const_iterator* it)
    {
        *(int*)it = *(int*)((byte*)list + 8);
        return it;
    }

    /// <summary>
    /// The iterator is itself a pointer to the element slot, so dereferencing returns the address
    /// of the stored CResItem pointer rather than the item.
    /// </summary>
    public static unsafe CResItem** DereferenceIterator(std.ResItemVector.const_iterator* it)
    {
        return *(CResItem***)it;
    }

    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IteratorNotEqual(std.ResItemVector.const_iterator* it, std.ResItemVector.const_iterator* _Right)
    {
        // Compares raw addresses only. The two iterators must come from the same vector for the
        // result to mean anything.
        return *(int*)it != *(int*)_Right;
    }

    /// <summary>
    /// Does the same steps as ClearByteVector: free the buffer if present, then zero all three
    /// pointers.
    /// </summary>
    public static unsafe void TidyByteVector(std.ByteVector* _Vec)
    {
        uint first = *(uint*)((byte*)_Vec + 4);
        if (first != 0u)
        {
            delete((void*)first);
        }
        *((int*)_Vec + 1) = 0;
        *((int*)_Vec + 2) = 0;
        *((int*)_Vec + 3) = 0;
    }

    public static void ThrowOutOfMemory()
    {
        // Hands a fixed HRESULT to ThrowHResult. InitCriticalSection returns this same value for
        // its out-of-memory case.
        ThrowHResult(-2147024882);
    }

    /// <summary>
    /// Makes sure the string can be written to at nLength characters. The header holds the length
    /// at +4, the allocated length at +8 and the reference count at +12.
    /// </summary>
    public static unsafe void PrepareWrite(ATL.CSimpleStringT* str, int nLength)
    {
        ATL.CStringData* data = (ATL.CStringData*)(*(int*)str - 16);
        int oldLength = *(int*)((byte*)data + 4);
        // nLength is never allowed below the current length, so preparing a write never shrinks
        // the buffer.
        if (oldLength > nLength)
        {
            nLength = oldLength;
        }
        // A reference count above 1 means the buffer is shared, so it is forked into a private
        // copy whatever its capacity. This keeps other holders from seeing the write.
        if (*(int*)((byte*)data + 12) > 1)
        {
            ForkString(str, nLength);
        }
        else
        {
            int allocLength = *(int*)((byte*)data + 8);
            if (allocLength < nLength)
            {
                // Growth adds 1024 once the allocation exceeds 1024, and otherwise doubles it. The
                // result is then raised to nLength if still short. Examples: 100 needing 150
                // becomes 200; 2000 needing 2100 becomes 3024; 100 needing 500 becomes 500.
                int newLength = allocLength;
                if (newLength > 1024)
                    newLength = newLength + 1024;
                else
                    newLength = newLength << 1;
                if (newLength < nLength)
                    newLength = nLength;
                ReallocateString(str, newLength);
            }
        }
    }

    /// <summary>
    /// Fills _Count copies of the byte at _Val starting at _Ptr and returns the address just past
    /// the last one written. The vector pointer is passed on only to fit the FillRange signature.
    /// </summary>
    public static unsafe byte* FillBytes(std.ByteVector* _First, byte* _Ptr, uint _Count, byte* _Val)
    {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);

        FillRange(_Ptr, _Count, _Val, (std.ByteAllocator*)_First, tag);
        return _Ptr + _Count;
    }

    /// <summary>
    /// Frees a node and everything reached from it. It recurses into the link at +8 and walks the
    /// link at offset 0 in a loop, so recursion depth follows only the +8 side. A nonzero byte at
    /// +17 ends the walk, and a node carrying it is neither destroyed nor freed here.
    /// </summary>
    public static unsafe void EraseTree(std.cu* _Set, std.eo._Node* _Rootnode)
    {
        std.eo._Node* _Node = _Rootnode;

        if (*((sbyte*)_Rootnode + 17) == 0)
        {
            do
            {
                EraseTree(_Set, *(std.eo._Node**)((byte*)_Node + 8));
                // The next node is read before the current one is freed, because its link field is
                // gone after the delete.
                _Node = *(std.eo._Node**)_Node;
                DestroyNodeValue(_Rootnode);
                delete((void*)_Rootnode);
                _Rootnode = _Node;
            }
            while (*((sbyte*)_Node + 17) == 0);
        }
    }

    /// <summary>
    /// Both UninitializedCopy overloads just pick a copy routine by iterator kind. Iterator ranges
    /// go through CopyIteratorRange, and raw byte pointers go to a memmove-based copy.
    /// </summary>
    public static unsafe byte* UninitializedCopyIterators(std.ByteVector* _Vec, std.ByteVector.const_iterator _First, std.ByteVector.const_iterator _Last, byte* _Ptr)
    {
        return CopyIteratorRange(_First, _Last, _Ptr, (std.ByteAllocator*)_Vec);
    }

    public static unsafe byte* UninitializedCopyBytes(std.ByteVector* _Vec, byte* _First, byte* _Last, byte* _Ptr)
    {
        std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);

        return UninitializedCopyRange(_First, _Last, _Ptr, (std.ByteAllocator*)_Vec, tag);
    }

    /// <summary>
    /// The nonscalar tag sends iterator ranges to the element-by-element path rather than the
    /// memmove path.
    /// </summary>
    public static unsafe byte* CopyIteratorRange(std.ByteVector.const_iterator _First, std.ByteVector.const_iterator _Last, byte* _Dest, std.ByteAllocator* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);

        return CopyIteratorRangeImpl(_First, _Last, _Dest, _Al, tag);
    }

    /// <summary>
    /// memmove allows the source and destination to overlap. The return value is the end of the
    /// written range; for example, 10 bytes to 0x3000 return 0x300A.
    /// </summary>
    public static unsafe byte* CopyBytes(byte* _First, byte* _Last, byte* _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        int count = (int)(_Last - _First);
        return (byte*)memmove((void*)_Dest, (void*)_First, (uint)count) + count;
    }

    /// <summary>
    /// Here _Dest marks the end of the destination. The bytes land just before it and the start of
    /// the written range is returned; for example, 10 bytes with _Dest at 0x3010 land at 0x3006,
    /// and 0x3006 is returned.
    /// </summary>
    public static unsafe byte* CopyBytesBackward(byte* _First, byte* _Last, byte* _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        int count = (int)(_Last - _First);
        return (byte*)memmove((void*)(_Dest - count), (void*)_First, (uint)count);
    }

    /// <summary>
    /// The allocator and tag are not used; they only select this overload. A count of 0 writes
    /// nothing because the loop is guarded before its first pass.
    /// </summary>
    public static unsafe void FillRange(byte* _First, uint _Count, byte* _Val, std.ByteAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
        byte* ptr = _First;
        if (0u < _Count)
        {
            uint left = _Count;
            do
            {
                *ptr = *_Val;
                ptr = ptr + 1;
                left = left - 1u;
            }
            while (left > 0u);
        }
    }

    /// <summary>
    /// Same as CopyBytes apart from the unsigned count; it returns one past the last byte written.
    /// </summary>
    public static unsafe byte* UninitializedCopyRange(byte* _First, byte* _Last, byte* _Dest, std.ByteAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(int)(_Last - _First);
        return (byte*)memmove((void*)_Dest, (void*)_First, count) + (int)count;
    }

    /// <summary>
    /// The message is kept as a string at offset 12 inside the error object, and its C string is
    /// returned. The pointer stays valid only while the error object lives.
    /// </summary>
    public static unsafe sbyte* LogicErrorWhat(std.logic_error* a)
    {
        return StringCStr((std.basic_string*)((byte*)a + 12));
    }

    /// <summary>
    /// Records the exit in the run report before ending the process. exit does not return, so the
    /// report entry has to be written first.
    /// </summary>
    public static unsafe void Exit(uint code, ATL.CStringT* text)
    {
        // AddBase returns the report it was given, which lets AddProgramExit chain on the same
        // report. The holder is used directly as the report object.
        AddProgramExit(AddBase((MiscUtil.RunReportFile*)GetRunReportFileHolder(), code), text);
        exit((int)code);
    }

    public static unsafe void DestroyPropItems(std.PropItemVector* _Vec)
    {
        // Elements are destroyed one by one before the buffer is freed, since each holds resources
        // of its own. The pointers are then zeroed as in ClearByteVector.
        uint first = *(uint*)((byte*)_Vec + 4);
        if (first != 0u)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            DestroyPropItemRange((CCfgHolder.CPropItem*)first, *(CCfgHolder.CPropItem**)((byte*)_Vec + 8), (std.iy*)_Vec, tag);
            delete(*(void**)((byte*)_Vec + 4));
        }
        *((int*)_Vec + 1) = 0;
        *((int*)_Vec + 2) = 0;
        *((int*)_Vec + 3) = 0;
    }

    /// <summary>
    /// The first argument is ignored. The result is the serializer's success flag for this
    /// parameter block.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool WriteParseFileParam(Serial.ir* param0, Serial.ISerialStream* serial, CSerialParseFileParam* val)
    {
        return SerializeParseFileParam(val, serial);
    }

    /// <summary>
    /// Same shape as WriteParseFileParam, but for one resource item.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool WriteResItem(Serial.iu* param0, Serial.ISerialStream* serial, CResItem* val)
    {
        return SerializeResItem(val, serial);
    }

    /// <summary>
    /// Elements are 12 bytes apart, and the walk stops when it reaches _Last. An empty range with
    /// _First equal to _Last destroys nothing.
    /// </summary>
    public static unsafe void DestroyPropItemRange(CCfgHolder.CPropItem* _First, CCfgHolder.CPropItem* _Last, std.iy* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                DestroyPropItem(_First);
                _First = (CCfgHolder.CPropItem*)((byte*)_First + 12);
            }
            while (_First != _Last);
        }
    }

    /// <summary>
    /// Initializes nothing and returns the storage it was given. DestroyResourceParser below is
    /// likewise empty, so the parser has no state of its own to set up or release.
    /// </summary>
    [SpecialName]
    public static unsafe CResourceParser* ConstructResourceParser(CResourceParser* a)
    {
        return a;
    }

    public static unsafe void DestroyResourceParser(CResourceParser* a)
    {
    }

    /// <summary>
    /// Copies every entry a resource reader yields into a new table. A repeated or null key makes
    /// Hashtable.Add throw, and that exception reaches the caller.
    /// </summary>
    public static Hashtable ReadResources(IResourceReader reader)
    {
        Hashtable table = new Hashtable();
        IDictionaryEnumerator dictEnum = reader.GetEnumerator();

        while (dictEnum.MoveNext())
            table.Add(dictEnum.Key, dictEnum.Value);

        return table;
    }

    /// <summary>
    /// Overlays translations on a table. Each key in trans replaces or adds its entry, and keys
    /// found only in table stay. Example: table {A:x, B:y} with trans {B:z, C:w} becomes {A:x, B:z,
    /// C:w}.
    /// </summary>
    public static void ComplementTranslations(Hashtable table, Hashtable trans)
    {
        IDictionaryEnumerator dictEnum = trans.GetEnumerator();

        while (dictEnum.MoveNext())
        {
            // The old entry is removed first because Hashtable.Add throws when the key is already
            // present.
            if (table.Contains(dictEnum.Key))
                table.Remove(dictEnum.Key);

            table.Add(dictEnum.Key, dictEnum.Value);
        }
    }

    public static Assembly LoadAssembly(string fileName)
    {
        // Assembly.LoadFrom loads the file by path. A missing or invalid file surfaces as the
        // exception it throws.
        return Assembly.LoadFrom(fileName);
    }

    /// <summary>
    /// Walks the type and its base types up to the root and returns true as soon as a full name
    /// contains the Control type's name. A type derived from Control is therefore found even when
    /// it lives in another assembly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsControl(Type t)
    {
        while (t != null)
        {
            // This is a substring test, so any full name that merely contains this text also
            // counts.
            if (t.FullName.IndexOf("System.Windows.Forms.Control") != -1)
                return true;
            t = t.BaseType;
        }
        return false;
    }

    /// <summary>
    /// Sends every entry gathered by CollectResources to the writer. The writer is neither
    /// generated nor closed here, so the caller must finish it.
    /// </summary>
    public static unsafe void WriteResources(CResourceParser* parser, CResItem* pItem, IResourceWriter writer, CreateLocalizedTempFile* tmp)
    {
        IDictionaryEnumerator dictEnum = CollectResources(parser, pItem, tmp).GetEnumerator();

        // Keys are cast to string, so a key of any other type throws InvalidCastException.
        while (dictEnum.MoveNext())
            writer.AddResource((string)dictEnum.Key, dictEnum.Value);
    }

    /// <summary>
    /// Returns 0 on success, or an HRESULT instead of letting the exception escape.
    /// </summary>
    public static unsafe int InitCriticalSection(ATL.CComCriticalSection* section)
    {
        int result = 0;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)section);
        }
        catch
        {
            int hr;
            // An exception code of -1073741801 maps to the same HRESULT that ThrowOutOfMemory
            // raises. Every other code maps to -2147467259.
            if (-1073741801 != Marshal.GetExceptionCode())
                hr = -2147467259;
            else
                hr = -2147024882;
            result = hr;
        }
        return result;
    }
}
