// The managed side of the C++ module start-up (the CRT's implementation details) that this part's
// start-up code calls: the load exceptions, the unload handler list and the progress states.

namespace CrtImplementationDetails
{
	internal struct LanguageSupport { }

	internal static class ThisModule { }

	namespace Progress
	{
		internal enum State { Uninitialized }
	}

	internal class ModuleLoadException : System.Exception
	{
		internal ModuleLoadException(string message) : base(message) { }

		internal ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) { }
	}

	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		internal readonly System.Exception NestedException;

		internal ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}
	}

	/// <summary>
	/// Runs the handlers added by AddUninitializeHandler once, last added first, when the domain unloads or the process exits.
	/// </summary>
	internal class ModuleUninitializer
	{
		internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		private readonly System.Collections.Stack FHandlers = new System.Collections.Stack();

		private ModuleUninitializer()
		{
			System.AppDomain.CurrentDomain.DomainUnload += Uninitialize;
			System.AppDomain.CurrentDomain.ProcessExit += Uninitialize;
		}

		internal void AddHandler(System.EventHandler handler)
		{
			lock (FHandlers)
				FHandlers.Push(handler);
		}

		private void Uninitialize(object source, System.EventArgs arguments)
		{
			lock (FHandlers)
				while (FHandlers.Count > 0)
					((System.EventHandler)FHandlers.Pop())(source, arguments);
		}
	}
}

internal enum __enative_startup_state { __uninitialized }

internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;

	internal static uint __native_vcclrit_reason = uint.MaxValue;

	internal static __enative_startup_state __native_startup_state;

	// Default-domain state: per-process initializers ran, the module was entered, native initializers
	// ran and were started from the class constructor; initializedDomainCount counts the loaded domains.
	internal static bool perProcessInitialized;

	internal static bool defaultDomainEntered;

	internal static bool nativeInitialized;

	internal static int initializedDomainCount;

	internal static bool nativeInitializedByConstructor;

	// The process exit list: slot capacity, then the encoded begin and end pointers.
	internal static uint __exit_list_size;

	internal static unsafe delegate*<void>* __onexitbegin_m;

	internal static unsafe delegate*<void>* __onexitend_m;

	// Whether initializers of each kind exist is read from the native initializer tables.
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern bool akk();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern bool akl();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void ako();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void alc(CrtImplementationDetails.LanguageSupport* _ls);

	/// <summary>
	/// Runs after the last domain unloads: the default domain is uninitialized once if it was entered.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe void UninitializeDefaultDomainIfEntered()
	{
		if (NeedsUninitialization())
		{
			UninitializeDefaultDomain(null);
		}
	}

	[System.Security.SecurityCritical]
	internal static unsafe void _app_exit_callback()
	{
		if (__exit_list_size_app_domain != 0)
		{
			RunExitList(__onexitbegin_app_domain, __onexitend_app_domain);
			__onexitbegin_app_domain = __onexitend_app_domain = null;
			__exit_list_size_app_domain = 0;
		}
	}

	[System.Security.SecurityCritical]
	internal static unsafe void _exit_callback()
	{
		if (__exit_list_size != 0)
		{
			RunExitList(__onexitbegin_m, __onexitend_m);
			__onexitbegin_m = __onexitend_m = null;
			__exit_list_size = 0;
		}
	}

	/// <summary>
	/// Calls the functions _atexit_helper stored, last first, each once; then frees the list and
	/// drops the lock reference its _initatexit took.
	/// </summary>
	private static unsafe void RunExitList(delegate*<void>* begin, delegate*<void>* end)
	{
		begin = (delegate*<void>*)DecodePointer(begin);
		end = (delegate*<void>*)DecodePointer(end);
		try
		{
			while ((nint)end > (nint)begin)
			{
				end = (delegate*<void>*)((nint)end - 4);
				delegate*<void> func = (delegate*<void>)*(int*)end;
				*(int*)end = 0;
				if (func != null)
				{
					func();
				}
			}
		}
		finally
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(begin));
			ReleaseLock();
		}
	}

	/// <summary>
	/// Stores the lock object; SetLock has cleared lockHandle before, so the object gets a new handle.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe void SetLockObject(object value)
	{
		System.ValueType handle = GetLock();
		if (handle == null)
		{
			lockHandle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
		}
		else
		{
			System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)handle;
			gCHandle.Target = value;
		}
	}

	[System.Security.SecurityCritical]
	internal static object GetLockObject()
	{
		System.ValueType handle = GetLock();
		return handle == null ? null : ((System.Runtime.InteropServices.GCHandle)handle).Target;
	}

	[System.Security.SecurityCritical]
	internal static unsafe void FreeLockHandle()
	{
		System.ValueType handle = GetLock();
		if (handle != null)
		{
			((System.Runtime.InteropServices.GCHandle)handle).Free();
			lockHandle = null;
		}
	}
}
