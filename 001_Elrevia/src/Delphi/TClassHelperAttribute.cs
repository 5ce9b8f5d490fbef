/*
 * TClassHelperAttribute names the type a helper class extends, and optionally an interface.
 * TObjectHelper is such a helper for object and holds the shared logic that the other classes here
 * forward to. Its static methods take the instance or class reference as Self, while its instance
 * methods act on FInstance, inherited from TClassHelperBase, which must be set first. Dispatch
 * walks the runtime type chain, caches a MethodTable for each type in Units.System.MethodMaps, and
 * invokes the first matching handler or else the most derived DefaultHandler. Several steps call
 * hooks in Units.System when those hooks are set.
 */
namespace Elrevia.Delphi {
    [TUnitName("Elrevia.Delphi.System")]
    [System.AttributeUsageAttribute(System.AttributeTargets.Class)]
    public class TClassHelperAttribute : System.Attribute {
        private System.Type FHelperFor;
        /// <summary>
        /// Null when the single-argument constructor is used.
        /// </summary>
        private System.Type FHelperIntf;

        public TClassHelperAttribute(System.Type AHelperFor) {
            FHelperFor = AHelperFor;
            FHelperIntf = null;
        }

        public TClassHelperAttribute(System.Type AHelperFor, System.Type AHelperIntf) {
            FHelperFor = AHelperFor;
            FHelperIntf = AHelperIntf;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Type HelperFor {
            get {
                System.Type result = FHelperFor;
                return result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Type HelperIntf {
            get {
                System.Type result = FHelperIntf;
                return result;
            }
        }

        static TClassHelperAttribute() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class ClassHelperAttributeMeta : ClassReference {
            public static TClassHelperAttribute.ClassHelperAttributeMeta Instance;

            public ClassHelperAttributeMeta() {
                FInstanceTypeHandle = typeof(TClassHelperAttribute).TypeHandle;
            }

            static ClassHelperAttributeMeta() {
                Instance = new TClassHelperAttribute.ClassHelperAttributeMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClassHelperAttribute).TypeHandle);
            }

            public virtual object CreateInstance(System.Type AHelperFor) {
                object result = new TClassHelperAttribute(AHelperFor);
                return result;
            }

            public virtual object CreateInstance(System.Type AHelperFor, System.Type AHelperIntf) {
                object result = new TClassHelperAttribute(AHelperFor, AHelperIntf);
                return result;
            }
        }
    }

    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [TUnitName("Elrevia.Delphi.System")]
    [TClassHelper(typeof(object))]
    public class TObjectHelper : TClassHelperBase {
        [TMethodAttribute(32u)]
        public static void Free(object Self) {
            // Objects that are null or not IDisposable are left alone. For the others the order is
            // BeforeFree on an IFreeNotify, then the VCLFreeNotify hook, then Dispose, so both
            // callbacks see the object before it is disposed.
            if (Self != null && Self is System.IDisposable) {
                IFreeNotify notify = Self as IFreeNotify;
                if (notify != null) {
                    notify.BeforeFree();
                }
                if (Elrevia.Delphi.Units.System.VCLFreeNotify != null) {
                    Elrevia.Delphi.Units.System.VCLFreeNotify.Invoke(Self);
                }
                ((System.IDisposable)Self).Dispose();
            }
        }

        [TMethodAttribute(32u)]
        public static ClassReference ClassType(object Self) {
            // Self is turned into a class reference, its instance type is read through ClassInfo,
            // and that type's handle is turned back into a class reference by
            // Units.System.ClassTypeInfo.
            ClassReference result = Elrevia.Delphi.Units.System.ClassTypeInfo(ClassInfo(Elrevia.Delphi.Units.System.ClassTypeInfo(Self)).TypeHandle);
            return result;
        }

        [TMethodAttribute(36u)]
        public static string ClassName(ClassReference Self) {
            System.Type type = Self.InstanceType();
            string name = type.Name;
            // With traditional names on, object, Guid and ClassReference get "TObject", "TGUID"
            // and "TClass"; other types keep Type.Name. For example, typeof(System.Guid) yields
            // "TGUID" rather than "Guid".
            if (Elrevia.Delphi.Units.System.TraditionalClassNames) {
                if (type.Equals(typeof(object))) {
                    name = "TObject";
                } else if (type.Equals(typeof(System.Guid))) {
                    name = "TGUID";
                } else if (type.Equals(typeof(ClassReference))) {
                    name = "TClass";
                }
                // The hook receives the type and the name chosen so far, and its return value
                // replaces that name. It runs only in traditional-name mode.
                if (Elrevia.Delphi.Units.System.VCLGetClassName != null) {
                    name = Elrevia.Delphi.Units.System.VCLGetClassName.Invoke(type, name);
                }
            }
            return name;
        }

        [TMethodAttribute(36u)]
        public static bool ClassNameIs(ClassReference Self, [System.Runtime.InteropServices.In] string Name) {
            // The comparison ignores case, so "tobject" matches "TObject".
            bool result = string.Compare(ClassName(Self), Name, true) == 0;
            return result;
        }

        [TMethodAttribute(36u)]
        public static ClassReference ClassParent(ClassReference Self) {
            ClassReference result = Self.ClassParent();
            return result;
        }

        [TMethodAttribute(36u)]
        public static System.Type ClassInfo(ClassReference Self) {
            System.Type result = Self.InstanceType();
            return result;
        }

        [TMethodAttribute(36u)]
        public static bool InheritsFrom(ClassReference Self, ClassReference AClass) {
            // Null on either side gives false. A class inherits from itself, because
            // IsAssignableFrom is true for equal types, and interfaces that Self implements also
            // count.
            bool result = false;
            if (Self != null && AClass != null) {
                System.Type selfType = ClassInfo(Self);
                System.Type otherType = ClassInfo(AClass);
                result = otherType.IsAssignableFrom(selfType);
            }
            return result;
        }

        [TMethodAttribute(36u)]
        public static System.Reflection.MemberInfo MethodAddress(ClassReference Self, [System.Runtime.InteropServices.In] string AName) {
            System.Reflection.MemberInfo result;
            // The proxy hook gets the first say; reflection runs only when no hook is set or the
            // hook reports false.
            if (Elrevia.Delphi.Units.System.ProxySystemSupport == null || !Elrevia.Delphi.Units.System.ProxySystemSupport.GetMethodAddress(Self, AName, out result)) {
                if ((AName?.Length ?? 0) > 0) {
                    // Finds public and non-public instance methods, including inherited public and
                    // protected ones. An overloaded name makes GetMethod throw
                    // AmbiguousMatchException.
                    result = Self.InstanceType().GetMethod(AName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod);
                } else {
                    // Null or empty names return null without touching reflection.
                    result = null;
                }
            }
            return result;
        }

        [TMethodAttribute(36u)]
        public static string MethodName(ClassReference Self, System.Reflection.MemberInfo ACode) {
            string result;
            // && binds tighter than ||, so the last test rejects ACode only when its declaring
            // type is neither Self's type nor assignable from it. Any rejection yields an empty
            // string. For example, a method declared on a base class of Self's type returns its
            // name, while one declared on an unrelated class returns "".
            if (ACode == null || Elrevia.Delphi.Units.System.DynStringCmp(ACode.Name, "") == 0 || ACode.DeclaringType == null || !ACode.DeclaringType.Equals(ClassInfo(Self)) && !ACode.DeclaringType.IsAssignableFrom(ClassInfo(Self))) {
                result = "";
            } else {
                result = ACode.Name;
            }
            return result;
        }

        [TMethodAttribute(32u)]
        public static object FieldAddress(object Self, [System.Runtime.InteropServices.In] string AName) {
            object result;
            if ((AName?.Length ?? 0) > 0) {
                // GetField with no binding flags finds public fields only and returns a FieldInfo
                // or null. Self must not be null.
                result = Self.GetType().GetField(AName);
            } else {
                result = null;
            }
            return result;
        }

        [TMethodAttribute(32u)]
        public static void Dispatch(object Self, ref object Message) {
            object message = Message;
            int messageId = Elrevia.Delphi.Units.System.GetMessageID(message);
            object[] args = new object[1];
            System.Reflection.MethodInfo defaultHandler = null;
            // Walks from the runtime type up through each base type to object, so a handler on a
            // derived class takes precedence over one on its base.
            for (System.Type type = Self.GetType(); type != null; type = type.BaseType) {
                // The shared cache is created lazily on the first dispatch.
                if (Elrevia.Delphi.Units.System.MethodMaps == null) {
                    Elrevia.Delphi.Units.System.MethodMaps = new System.Collections.Hashtable();
                }
                MethodTable table = (MethodTable)Elrevia.Delphi.Units.System.MethodMaps[type.TypeHandle];
                // Each type's table is built once and reused by every later dispatch on that type
                // or its subclasses.
                if (table == null) {
                    table = new MethodTable(type);
                    Elrevia.Delphi.Units.System.MethodMaps[type.TypeHandle] = table;
                }
                System.Reflection.MethodInfo handler = table[messageId];
                if (handler != null) {
                    System.Type parameterType = handler.GetParameters()[0].ParameterType;
                    // A ref or out parameter is reported as a by-ref type, and its element type is
                    // what the message must match.
                    if (parameterType.IsByRef) {
                        parameterType = parameterType.GetElementType();
                    }
                    bool converted = false;
                    // A message that is already of the parameter's type is passed as it is.
                    // Otherwise Convert.ChangeType attempts a conversion with invariant
                    // formatting, which throws for types that do not support it.
                    if (parameterType.IsInstanceOfType(message)) {
                        args[0] = message;
                    } else {
                        converted = true;
                        args[0] = System.Convert.ChangeType(message, parameterType, System.Globalization.NumberFormatInfo.InvariantInfo);
                    }
                    try {
                        // A ref handler writes its result back into args[0], which is how its
                        // changes reach the caller's Message below.
                        handler.Invoke(Self, args);
                    } catch (System.Exception ex) {
                        Elrevia.Delphi.Units.System.ExceptObject = ex;
                        System.Exception inner = ex;
                        // TargetInvocationException wrappers from Invoke are peeled off so callers
                        // see the handler's own exception. ExceptObject keeps the exception as it was
                        // caught.
                        while (inner is System.Reflection.TargetInvocationException && inner.InnerException != null) {
                            inner = inner.InnerException;
                        }
                        throw inner;
                    }
                    // When the message was converted, args[0] holds the converted type, so the
                    // caller's Message is left unchanged.
                    if (!converted) {
                        Message = args[0];
                    }
                    // Once a handler is found, dispatch ends; no base handler and no
                    // DefaultHandler runs after it.
                    return;
                }
                // Keeps the first DefaultHandler met on the way up, which is the most derived one.
                // Example: with Derived : Base, both declaring DefaultHandler and neither handling
                // the ID, Derived's version is the one called.
                if (defaultHandler == null) {
                    defaultHandler = table.Default;
                }
            }
            if (defaultHandler != null) {
                // The default handler receives the message unconverted, and its result is always
                // written back to Message.
                args[0] = message;
                try {
                    defaultHandler.Invoke(Self, args);
                } catch (System.Exception ex) {
                    Elrevia.Delphi.Units.System.ExceptObject = ex;
                    System.Exception inner = ex;
                    while (inner is System.Reflection.TargetInvocationException && inner.InnerException != null) {
                        inner = inner.InnerException;
                    }
                    throw inner;
                }
                Message = args[0];
            }
        }

        public TObjectHelper() {
        }

        /// <summary>
        /// Instance form of Dispatch acting on FInstance, which must be assigned before the call.
        /// </summary>
        [TMethodAttribute(129u)]
        public void DispatchMessage(ref object Message) {
            Dispatch(FInstance, ref Message);
        }

        [TMethodAttribute(129u)]
        public object FieldAddressOf([System.Runtime.InteropServices.In] string AName) {
            object result = FieldAddress(FInstance, AName);
            return result;
        }

        [TMethodAttribute(129u)]
        public ClassReference ClassTypeOf() {
            ClassReference result = ClassType(FInstance);
            return result;
        }

        [TMethodAttribute(129u)]
        public void FreeInstance() {
            Free(FInstance);
        }
    }

    [TUnitName("Elrevia.Delphi.System")]
    public class TClassHelperBase {
        /// <summary>
        /// Target object for the helper's instance methods, which pass it on as Self.
        /// </summary>
        public object FInstance;

        static TClassHelperBase() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        public TClassHelperBase() {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class ClassHelperBaseMeta : ClassReference {
            public static TClassHelperBase.ClassHelperBaseMeta Instance;

            public ClassHelperBaseMeta() {
                FInstanceTypeHandle = typeof(TClassHelperBase).TypeHandle;
            }

            static ClassHelperBaseMeta() {
                Instance = new TClassHelperBase.ClassHelperBaseMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClassHelperBase).TypeHandle);
            }

            public virtual object CreateInstance() {
                object result = new TClassHelperBase();
                return result;
            }
        }
    }
}
