/*
 * Provides the startup, teardown and error-reporting plumbing of a mixed native and managed
 * executable, along with the BAML localization operations that native callers reach through
 * wide-character path pointers. ExtractEntries reads the localizable resources of a compiled BAML
 * file and saves them to an entries file. ApplyEntries loads such a file and writes a localized
 * copy of the source BAML. Initialization stages record a failure message in a GCHandle slot so a
 * load error names the stage that failed. A reference-counted monitor lock gates creation of the
 * exit lists. Domain-unload handling runs the exit callbacks once and tears down native state only
 * when the initialized-domain count reaches zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Reflection.Emit;
using System.IO;
using System.Windows.Markup.Localizer;
using NetResExe;
using System.Windows;
using NetResUtil;
using CrtImplementationDetails;
using System.Threading;

internal unsafe partial class Module1
{
    /// <summary>
    /// The Progress.State fields track how far each setup stage has got, and the Reset methods
    /// below set them back to Uninitialized; FixedAddressValueType keeps each field at one address,
    /// so native code can hold pointers to it.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State vtableState;
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static Progress.State nativeState;
    [FixedAddressValueType]
    internal static Progress.State processState;
    /// <summary>
    /// The first OnDomainUnload swaps this to 1, so any later unload notification does nothing.
    /// </summary>
    [FixedAddressValueType]
    internal static int unloadStarted;
    /// <summary>
    /// While this is 0, OnDomainUnload returns at once without running exit callbacks.
    /// </summary>
    [FixedAddressValueType]
    internal static int moduleInitialized;
    [FixedAddressValueType]
    internal static Progress.State domainState;
    /// <summary>
    /// Capacity, in entries, of the per-domain exit list; set to 32 once its 256-byte block is
    /// allocated.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    /// <summary>
    /// Begin and end of the per-domain exit list, both stored in EncodePointer form; begin equal to
    /// end means the list is empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Counts InitializeLock calls not yet matched by ReleaseLock; the lock handle is freed when
    /// the count drops back to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;
    /// <summary>
    /// Raw value of the GCHandle that holds the lock object; null means no lock exists yet.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Pointers stored with EncodePointer must be turned back with DecodePointer before use.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static unsafe extern void* DecodePointer(void* Ptr);

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern void* _encoded_null();

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    public static unsafe extern void* EncodePointer(void* Ptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [STAThread]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe uint wmainCRTStartup();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe ATL.CStringT* CreateString(ATL.CStringT* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe ATL.CSimpleStringT* CreateBuffer(ATL.CSimpleStringT* p0, ATL.IAtlStringMgr* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe void DestroyBuffer(ATL.CSimpleStringT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe void DestroyString(ATL.CStringT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe char* GetBufferText(ATL.CSimpleStringT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe char* GetCommandLineW();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe int AfxWinInit(HINSTANCE__* p0, HINSTANCE__* p1, char* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe void DestroyApp(CWinApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe CWinApp* CreateApp(CWinApp* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe void* _getFiberPtrId();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern void __security_init_cookie();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern void _cexit();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Sets up NetResUtil.AssemblyResolver in three steps (global cache initialized with a null
    /// argument, then local cache, then the resolve handler) before any BAML work, and returns the
    /// pointer it was given unchanged.
    /// </summary>
    static unsafe CBamlParser* CreateParser(CBamlParser * t)
    {
        NetResUtil.AssemblyResolver.InitGlobalCache((string[])null);
        NetResUtil.AssemblyResolver.LoadLocalCache();
        NetResUtil.AssemblyResolver.InstallHandler();
        return t;
    }

    /// <summary>
    /// Nothing is undone here, so the resolver setup from CreateParser stays in place.
    /// </summary>
    static unsafe void DestroyParser(CBamlParser * t)
    {
    }

    /// <summary>
    /// Lists every localizable resource of a BAML stream as WpfLocEntry records, copying the key
    /// parts (Uid, ClassName, PropertyName) and the value fields of each dictionary item.
    /// </summary>
    static WpfLocEntry[] ExtractEntries(Stream stream)
    {
        BamlLocalizationDictionaryEnumerator enumerator;
        WpfLocEntry item;
        // The reflection-based resolver decides the localizability of each element and property;
        // it is built with a null constructor argument.
        BamlLocalizabilityResolver bamlLocalizabilityResolver = new BamlLocalizabilityByReflection(null);
        enumerator = new BamlLocalizer(stream, bamlLocalizabilityResolver).ExtractResources().GetEnumerator();

        ArrayList list = new ArrayList();
        // Guarding the do-while with a first MoveNext gives one entry per resource, and a BAML
        // with no resources adds nothing.
        if (enumerator.MoveNext())
        {
            do
            {
                item = new WpfLocEntry();
                item.Uid = enumerator.Key.Uid;
                item.ClassName = enumerator.Key.ClassName;
                item.PropertyName = enumerator.Key.PropertyName;
                item.Content = enumerator.Value.Content;
                item.Comments = enumerator.Value.Comments;
                // Category is stored as its integer value; ApplyEntries never reads it back.
                item.Category = (int)enumerator.Value.Category;
                item.Readable = enumerator.Value.Readable;
                item.Modifiable = enumerator.Value.Modifiable;
                list.Add(item);
            } while (enumerator.MoveNext());
        }
        // The caller's stream is closed here, so it cannot be reused afterwards.
        stream.Close();

        // For example, three resources give a three-element array, and none gives an empty array
        // rather than null.
        return list.ToArray(typeof(WpfLocEntry)) as WpfLocEntry[];
    }

    static unsafe void ExtractEntries(CBamlParser * t, char* srcBamlFile, char* tmpFile)
    {
        // Opens the source read-only, and the stream overload closes it once extraction finishes.
        WpfLocEntry[] list = ExtractEntries(System.IO.File.Open(new string(srcBamlFile), System.IO.FileMode.Open, System.IO.FileAccess.Read));
        
        WpfLocEntry.Save(new String(tmpFile), list);
    }

    /// <summary>
    /// Rebuilds a localization dictionary from the entries and lets BamlLocalizer write an updated
    /// copy of the source. Only Content and Comments are carried over; Category, Readable and
    /// Modifiable are ignored.
    /// </summary>
    static void ApplyEntries(Stream outBaml, Stream srcBaml, WpfLocEntry[] list)
    {
        int i;
        BamlLocalizableResource bamlLocalizableResource;
        WpfLocEntry loc;
        BamlLocalizationDictionary customDict;
        BamlLocalizableResourceKey bamlLocalizableResourceKey;
        BamlLocalizabilityResolver bamlLocalizabilityResolver = new BamlLocalizabilityByReflection(null);
        BamlLocalizer localizer = new BamlLocalizer(srcBaml, bamlLocalizabilityResolver);
        customDict = new BamlLocalizationDictionary();
        i = 0;
        // The guard means an empty list gives an empty dictionary and the loop body never runs.
        if (i < list.Length)
        {
            do
            {
                loc = list[i];
                // The key is rebuilt from the same three parts that ExtractEntries records, so
                // entries saved from a source file line up with that source's resources.
                bamlLocalizableResourceKey = new BamlLocalizableResourceKey(loc.Uid, loc.ClassName, loc.PropertyName);
                bamlLocalizableResource = new BamlLocalizableResource();
                bamlLocalizableResource.Content = list[i].Content;
                bamlLocalizableResource.Comments = list[i].Comments;
                customDict.Add(bamlLocalizableResourceKey, bamlLocalizableResource);
                i = i + 1;
            } while (i < list.Length);
        }

        // UpdateBaml reads srcBaml and writes the result to outBaml; neither stream is closed
        // here, because the caller owns both.
        localizer.UpdateBaml(outBaml, customDict);
    }
    
    /// <summary>
    /// Loads the entries before opening any file. FileMode.Create creates the destination or
    /// truncates an existing one, and the destination is closed before the source.
    /// </summary>
    static unsafe void ApplyEntries(CBamlParser * t, char* srcBamlFile, char* dstBamlFile, char* tmpFile)
    {
        Stream fs;
        Stream srcBaml;
        WpfLocEntry[] list = WpfLocEntry.Load(new String(tmpFile));

        srcBaml = System.IO.File.Open(new String(srcBamlFile), FileMode.Open, FileAccess.Read);

        fs = System.IO.File.Open(new String(dstBamlFile), FileMode.Create);
        ApplyEntries(fs, srcBaml, list);
        fs.Close();
        srcBaml.Close();
    }

    static unsafe void RegisterExitHandler()
    {
        // Adds DestroyAppAtExit to the managed exit list that _initatexit_m sets up.
        _atexit_m(&DestroyAppAtExit);
    }

    static bool CanInitialize()
    {
        // uint.MaxValue marks a reason that was never set. Unset dllmain reason gives true; a set
        // vcclrit reason gives true; otherwise the result is true unless the dllmain reason is 0
        // or 1. For example, dllmain reason 1 with vcclrit unset gives false.
        byte v0 = __native_dllmain_reason == uint.MaxValue ? (byte)0 : (byte)1;
        if (v0 == 0)
            return true;
        byte v3 = __native_vcclrit_reason == uint.MaxValue ? (byte)0 : (byte)1;
        if (v3 != 0)
            return true;
        return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
    }

    static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        // Carries both the failure that stopped loading and the one raised while cleaning up after
        // it.
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    static void AddUninitializeHandler(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [SecuritySafeCritical]
    static unsafe int KeepAliveCallback(void* cookie)
    {
        // The cookie is ignored, and 0 is always returned.
        GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    static bool NeedsInitialization()
    {
        // && binds tighter than ||, so this is true when per-process setup is pending, or when
        // native setup is pending and native startup is still __uninitialized.
        return HasPerProcess() && !perProcessInitialized || (HasNative() && !nativeInitialized) && __native_startup_state == __enative_startup_state.__uninitialized;
    }

    static bool NeedsUninitialization()
    {
        // Teardown is needed only if the default domain was entered.
        return defaultDomainEntered;
    }

    static void ResetModuleInitialized()
    {
        moduleInitialized = 0;
    }

    static void ResetUnloadStarted()
    {
        unloadStarted = 0;
    }

    static void ResetDefaultDomainFlag()
    {
        isDefaultDomain = false;
    }

    static void ResetVtableState()
    {
        vtableState = Progress.State.Uninitialized;
    }

    static void ResetProcessState()
    {
        processState = Progress.State.Uninitialized;
    }

    static void ResetDomainState()
    {
        domainState = Progress.State.Uninitialized;
    }

    static void ResetNativeState()
    {
        nativeState = Progress.State.Uninitialized;
    }

    [SecurityCritical]
    static unsafe void InitializeDefaultDomain(LanguageSupport* t)
    {
        // The message is set before the work, so a failure inside DoInitializeDefaultDomain is
        // reported with this stage's text.
        SetMessage((MessageRoot*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");

        DoInitializeDefaultDomain();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe void InitializeUnloadHandler(LanguageSupport* t)
    {
        SetMessage((MessageRoot*)t, "The C++ module failed to load during registration for the unload events.\n");

        // Once registered, OnDomainUnload runs when ModuleUninitializer raises its event.
        AddUninitializeHandler(new EventHandler(OnDomainUnload));
    }

    [SecurityCritical]
    static void RunExitCallbacks()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        // Runs the exit callbacks before clearing the flags. Native CRT shutdown through _cexit
        // happens only when nativeInitializedByConstructor is set, and the native startup state is
        // then reset so it can start again. The cookie is unused, and the return is always 0.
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

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [PrePrepareMethod]
    static void OnDomainUnload(object source, EventArgs arguments)
    {
        if (moduleInitialized == 0)
            return;

        // Interlocked.Exchange lets only the first caller through, even when unload events race.
        if (Interlocked.Exchange(ref unloadStarted, 1) == 0)
        {
            // The count is decremented before callbacks run; only the call that brings it to zero
            // tears down the default domain.
            bool zero = Interlocked.Decrement(ref initializedDomainCount) == 0;

            RunExitCallbacks();

            if (zero)
                UninitializeDefaultDomainIfEntered();
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    static unsafe void Cleanup(LanguageSupport* t, Exception innerException)
    {
        try
        {
            // Same teardown as OnDomainUnload, but without the unloadStarted guard, because it
            // runs only after a failed Initialize.
            bool zero = Interlocked.Decrement(ref initializedDomainCount) == 0;

            RunExitCallbacks();

            if (zero)
                UninitializeDefaultDomainIfEntered();
        }
        catch (Exception exception)
        {
            // A cleanup failure is rethrown together with the original error; a non-Exception
            // throw is passed as null.
            ThrowNestedModuleLoadException(innerException, exception);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [SecurityCritical]
    static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport * t)
    {
        // Allocates the message slot; DestroyLanguageSupport must free it.
        AllocMessageHandle((MessageRoot*)t);
        return t;
    }

    [SecurityCritical]
    static unsafe void DestroyLanguageSupport(LanguageSupport* t)
    {
        FreeMessageHandle((MessageRoot*)t);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe void Initialize(LanguageSupport* t)
    {
        // flag records whether initializedDomainCount was incremented, so Cleanup undoes the
        // increment only if it happened.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetMessage((MessageRoot*)t, "The C++ module failed to load.\n");

            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and flag sit in a finally block of a constrained region, so an
            // asynchronous abort cannot separate them.
            try { }
            finally
            {
                Interlocked.Increment(ref initializedDomainCount);
                flag = true;
            }

            // Each stage replaces the message with its own text before it runs, so whatever text
            // is current when an exception arrives describes the failing stage.
            InitializeStages(t);
        }
        catch (Exception exception1)
        {
            if (flag)
                Cleanup(t, exception1);

            // The load exception carries the last stage message, with the original error as inner
            // exception.
            ThrowModuleLoadException(GetMessage((MessageRoot*)t), exception1);
        }
        catch
        {
            if (flag)
                Cleanup(t, null);

            ThrowModuleLoadException(GetMessage((MessageRoot*)t), null);
        }
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    static unsafe MessageRoot* AllocMessageHandle(MessageRoot* t)
    {
        // Creates a handle with a null target and writes its IntPtr into the first 8 bytes at t.
        // SetMessage, GetMessage and FreeMessageHandle all read that same slot.
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *((long*)t) = (long)handle;
        return t;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe void FreeMessageHandle(MessageRoot* t)
    {
        IntPtr handle;
        GCHandle gcHandle;

        // After freeing, the slot is zeroed, so a stale handle value cannot be read again.
        handle = new IntPtr(*((long*)t));
        gcHandle = (GCHandle)handle;
        gcHandle.Free();
        *((long*)t) = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe MessageRoot* SetMessage(MessageRoot* t, string ErrorMessage)
    {
        IntPtr handle;
        GCHandle gcHandle;

        handle = new IntPtr(*((long*)t));
        gcHandle = (GCHandle)handle;
        // Replacing the target leaves the previous string to the garbage collector; the handle
        // itself is kept.
        gcHandle.Target = ErrorMessage;
        return t;
    }

    [SecuritySafeCritical]
    static unsafe String GetMessage(MessageRoot* t)
    {
        IntPtr handle;
        GCHandle gcHandle;

        handle = new IntPtr(*((long*)t));
        gcHandle = (GCHandle)handle;
        return (String)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe ValueType GetLock()
    {
        // Returns the GCHandle boxed as ValueType, or null when no lock handle exists.
        if (lockHandle != null)
        {
            IntPtr handle = new IntPtr(lockHandle);
            return (ValueType)GCHandle.FromIntPtr(handle);
        }

        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe void SetLock(object value)
    {
        // lockHandle is cleared before AllocLockHandle stores the new handle.
        lockHandle = null;
        AllocLockHandle(value);
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    static bool IsLockInitialized()
    {
        return GetLockObject() != null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    static void AddLockRef()
    {
        // The lock is created lazily by the first caller, and the count restarts at 0, so that
        // caller ends up holding count 1.
        if (!IsLockInitialized())
        {
            SetLock(new object());
            lockRefCount = 0;
        }

        lockRefCount = lockRefCount + 1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    static void ReleaseLockRef()
    {
        lockRefCount = lockRefCount - 1;
        // When the count reaches zero the handle is freed, and the next AddLockRef creates a fresh
        // lock object.
        if (lockRefCount == 0)
            FreeLockHandle();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    static void EnterLock()
    {
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    static bool TryEnterLock()
    {
        // Returns false without blocking when no lock exists; otherwise it waits on Monitor.Enter
        // and returns true.
        bool flag = false;
        if (IsLockInitialized())
        {
            EnterLock();
            flag = true;
        }

        return flag;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static bool TryExitLock()
    {
        // Returns false without touching any monitor when no lock exists.
        bool flag = false;
        if (IsLockInitialized())
        {
            ExitLock();
            flag = true;
        }
        return flag;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static bool InitializeLock()
    {
        // Adds a reference, creating the lock if needed, and then reports whether a lock object
        // exists.
        AddLockRef();
        return IsLockInitialized();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static void ReleaseLock()
    {
        ReleaseLockRef();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe int _initatexit_m()
    {
        bool flag = true;
        int result = 0;

        // Returns 1 only when the lock exists; 0 means no exit list was created.
        if (InitializeLock() == flag)
        {
            // At 8 bytes per function pointer, the 256-byte block holds the 32 entries recorded in
            // __exit_list_size. Begin and end start equal, which marks the list as empty.
            IntPtr allocatedPointer = Marshal.AllocHGlobal(0x100);
            __onexitbegin_m = (delegate*<void>*)EncodePointer((void*)allocatedPointer);
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 0x20;
            result = 1;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe int _initatexit_app_domain()
    {
        bool appDomainHasBeenUnloaded = true;

        if (InitializeLock() == appDomainHasBeenUnloaded)
        {
            IntPtr allocatedPointer = Marshal.AllocHGlobal(0x100);
            __onexitbegin_app_domain = (delegate*<void>*)(EncodePointer(allocatedPointer.ToPointer()));
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 0x20;
        }

        // Returns 1 whether or not the lock, and so the list, was set up.
        return 1;
    }

    [DebuggerStepThrough]
    static ModuleHandle GetModuleHandle()
    {
        // This is the module that contains ThisModule, which is where ResolveMethod looks tokens
        // up.
        return typeof(ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        RuntimeMethodHandle runtimeMethodHandle;
        ModuleHandle module = GetModuleHandle();

        runtimeMethodHandle = module.ResolveMethodHandle((int)methodToken);
        functionPointer = runtimeMethodHandle.GetFunctionPointer();

        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
