/*
 * Builds, for one type, a lookup from message ID to the handler method declared on that type, plus
 * that type's DefaultHandler when it has a suitable one. TObjectHelper.Dispatch creates one table
 * for each type in an object's chain, caches it by type handle, and asks each table for the
 * message ID. The remaining members forward the usual object operations to TObjectHelper.
 */
namespace Elrevia.Delphi {
    internal class MethodTable {
        /// <summary>
        /// Keys are boxed int IDs and values are MethodInfo. The Hashtable indexer returns null for
        /// an absent key, which Dispatch reads as "no handler at this level".
        /// </summary>
        internal System.Collections.Hashtable FMethods;
        /// <summary>
        /// Null when the type declares no public DefaultHandler that takes exactly one parameter.
        /// </summary>
        internal System.Reflection.MethodInfo FDefault;

        internal System.Reflection.MethodInfo GetItems(int Index) {
            System.Reflection.MethodInfo result = (System.Reflection.MethodInfo)FMethods[Index];
            return result;
        }

        public MethodTable(System.Type ClassType) {
            FMethods = new System.Collections.Hashtable();
            // DeclaredOnly keeps inherited handlers out of this table; Dispatch reaches them by
            // building a separate table for each base type. NonPublic lets private handlers be
            // registered.
            System.Reflection.MethodInfo[] methods = ClassType.GetMethods(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            int methodCount = methods != null ? methods.Length : 0;
            for (int methodIndex = 0; methodIndex < methodCount; methodIndex++) {
                System.Reflection.MethodInfo method = methods[methodIndex];
                object[] attributes = method.GetCustomAttributes(typeof(MessageMethodAttribute), false);
                if ((attributes != null ? attributes.Length : 0) > 0) {
                    System.Reflection.ParameterInfo[] parameters = method.GetParameters();
                    // Methods with any other parameter count are skipped silently, because
                    // Dispatch passes exactly one argument.
                    if ((parameters != null ? parameters.Length : 0) == 1) {
                        foreach (object attribute in attributes) {
                            // If two methods carry the same ID, the one that comes later in the
                            // GetMethods array overwrites the earlier one.
                            FMethods[((MessageMethodAttribute)attribute).ID] = method;
                        }
                    }
                }
            }
            // Only public declared instance methods count here, unlike message handlers. GetMethod
            // throws AmbiguousMatchException if the name is overloaded on this type.
            FDefault = ClassType.GetMethod("DefaultHandler", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            if (FDefault != null) {
                System.Reflection.ParameterInfo[] defaultParameters = FDefault.GetParameters();
                // A DefaultHandler with zero parameters or two or more is dropped here rather than
                // failing later at Invoke.
                if ((defaultParameters != null ? defaultParameters.Length : 0) != 1) {
                    FDefault = null;
                }
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Reflection.MethodInfo this[int Index] {
            get {
                System.Reflection.MethodInfo result = GetItems(Index);
                return result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Reflection.MethodInfo Default {
            get {
                System.Reflection.MethodInfo result = FDefault;
                return result;
            }
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(MethodTable.MethodTableMeta Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(MethodTable.MethodTableMeta Self, [System.Runtime.InteropServices.In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MethodTable.MethodTableMeta Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(MethodTable.MethodTableMeta Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(MethodTable.MethodTableMeta Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MethodTable.MethodTableMeta Self, [System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(MethodTable.MethodTableMeta Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Routes through TObjectHelper, which builds MethodTable instances for this object's own
        /// type chain.
        /// </summary>
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static MethodTable() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class MethodTableMeta : ClassReference {
            public static MethodTable.MethodTableMeta Instance;

            public MethodTableMeta() {
                FInstanceTypeHandle = typeof(MethodTable).TypeHandle;
            }

            /// <summary>
            /// Instance is set first, and then MethodTable's static constructor is forced, so
            /// touching the meta class also readies the outer type.
            /// </summary>
            static MethodTableMeta() {
                Instance = new MethodTable.MethodTableMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MethodTable).TypeHandle);
            }

            /// <summary>
            /// Same as calling the constructor with ClassType; the new table is returned as object.
            /// </summary>
            public virtual object CreateInstance(System.Type ClassType) {
                object result = new MethodTable(ClassType);
                return result;
            }
        }
    }
}
