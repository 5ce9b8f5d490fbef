/*
 * A single instance, created when the class is first initialized, subscribes to DomainUnload and
 * ProcessExit. It keeps a stack of EventHandlers and runs them newest first when either event
 * fires.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CrtImplementationDetails
{
    /// <summary>
    /// Runs the module's unload handlers, last added first, when the domain unloads or the
    /// process exits.
    /// </summary>
    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
        private readonly Stack<EventHandler> Handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            EventHandler handler = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (Handlers)
            {
                // The handler is prepared when it is added, so that it is ready to run during
                // unload.
                RuntimeHelpers.PrepareDelegate(handler);
                Handlers.Push(handler);
            }
        }

        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (Handlers)
            {
                // Each handler is popped before it runs, so the stack ends empty. If both events
                // fire, the second finds nothing left and no handler runs twice.
                while (Handlers.Count > 0)
                    Handlers.Pop()(source, arguments);
            }
        }
    }
}
