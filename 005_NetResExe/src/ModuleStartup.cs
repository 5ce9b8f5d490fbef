using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using CrtImplementationDetails;

/// <summary>
/// The start-up state and exit lists of the module that Module1's start-up code works on: the
/// default-domain flags, the process exit list (_m) beside the domain one, and the module lock.
/// </summary>
internal unsafe partial class Module1
{
    internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

    // The loader reasons seen by native DllMain code; uint.MaxValue until one is recorded.
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;

    // Default domain: per-process part done, entered, native part done, native part done by this
    // module's constructor; initializedDomainCount counts the domains that initialized the module.
    internal static bool perProcessInitialized;
    internal static bool defaultDomainEntered;
    internal static bool nativeInitialized;
    internal static bool nativeInitializedByConstructor;
    internal static int initializedDomainCount;

    // The process exit list: capacity in slots, encoded begin and end.
    internal static ulong __exit_list_size;
    internal static delegate*<void>* __onexitbegin_m;
    internal static delegate*<void>* __onexitend_m;

    // The program's application object, built by the native start-up through CreateApp.
    [FixedAddressValueType]
    internal static CWinApp theApp;

    // Destroys the application object at process exit (registered by RegisterExitHandler).
    static void DestroyAppAtExit()
    {
        fixed (CWinApp* app = &theApp)
            DestroyApp(app);
    }

    // The module has per-process work (its exit list) and native work (the application object).
    static bool HasPerProcess() => true;

    static bool HasNative() => true;

    [SecurityCritical]
    static void InitializeStages(LanguageSupport* t)
    {
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        if (isDefaultDomain)
            InitializeDefaultDomain(t);
        domainState = Progress.State.Started;
        _initatexit_app_domain();
        domainState = Progress.State.Completed;
        InitializeUnloadHandler(t);
        moduleInitialized = 1;
    }

    [SecurityCritical]
    static void DoInitializeDefaultDomain()
    {
        defaultDomainEntered = true;
        if (!NeedsInitialization())
            return;
        if (HasPerProcess() && !perProcessInitialized)
        {
            processState = Progress.State.Started;
            _initatexit_m();
            perProcessInitialized = true;
            processState = Progress.State.Completed;
        }

        if (HasNative() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized)
        {
            nativeState = Progress.State.Completed;
            __native_startup_state = __enative_startup_state.__initialized;
            nativeInitialized = true;
            nativeInitializedByConstructor = true;
        }
    }

    [SecurityCritical]
    static void UninitializeDefaultDomainIfEntered()
    {
        if (NeedsUninitialization())
            UninitializeDefaultDomain(null);
    }

    static void AllocLockHandle(object value)
    {
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    static object GetLockObject()
    {
        return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
    }

    static void FreeLockHandle()
    {
        if (lockHandle == null)
            return;
        GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
        lockHandle = null;
    }

    [SecurityCritical]
    static int _atexit_m(delegate*<void> func)
    {
        return AddExitCallback(func, ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size);
    }

    [SecurityCritical]
    static void _exit_callback()
    {
        RunExitList(ref __onexitbegin_m, ref __onexitend_m);
        ReleaseLock();
    }

    [SecurityCritical]
    static void _app_exit_callback()
    {
        RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
        ReleaseLock();
    }

    // Appends an encoded callback, doubling the list when full. -1 when the list was never set up.
    static int AddExitCallback(delegate*<void> func, ref delegate*<void>* begin, ref delegate*<void>* end, ref ulong size)
    {
        if (begin == null || !TryEnterLock())
            return -1;
        try
        {
            delegate*<void>* first = (delegate*<void>*)DecodePointer(begin);
            delegate*<void>* last = (delegate*<void>*)DecodePointer(end);
            ulong used = (ulong)(last - first);
            if (used >= size)
            {
                size *= 2;
                first = (delegate*<void>*)Marshal.ReAllocHGlobal((IntPtr)first, (IntPtr)(long)(size * (ulong)sizeof(void*))).ToPointer();
                last = first + used;
            }

            *last++ = (delegate*<void>)EncodePointer(func);
            begin = (delegate*<void>*)EncodePointer(first);
            end = (delegate*<void>*)EncodePointer(last);
            return 0;
        }
        finally
        {
            TryExitLock();
        }
    }

    // Calls the callbacks last registered first, then frees the list.
    static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
    {
        if (begin == null)
            return;
        delegate*<void>* first = (delegate*<void>*)DecodePointer(begin);
        delegate*<void>* last = (delegate*<void>*)DecodePointer(end);
        while (--last >= first)
        {
            delegate*<void> func = (delegate*<void>)DecodePointer(*last);
            if (func != null)
                func();
        }

        Marshal.FreeHGlobal((IntPtr)first);
        begin = null;
        end = null;
    }
}
