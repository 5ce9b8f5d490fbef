// Native types of the host that managed code only passes through pointers; their layout is not needed here.
internal struct CBamlParser { }
internal struct CWinApp { }
internal struct HINSTANCE__ { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _EXCEPTION_POINTERS { }

namespace ATL
{
    internal struct CStringT { }
    internal struct CSimpleStringT { }
    internal struct IAtlStringMgr { }
}

// gcroot<String^>: one GCHandle slot holding the load-failure message.
internal struct MessageRoot { }

namespace CrtImplementationDetails
{
    internal struct LanguageSupport { }
    internal struct ThisModule { }

    internal struct Progress
    {
        internal enum State { Uninitialized, Started, Completed }
    }
}
