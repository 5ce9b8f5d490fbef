/*
 * Round-trips components through a memory stream and checks what comes back. A module owns several
 * items whose properties, design info, references and event handler are set, and it is written
 * with WriteComponent. The stream is rewound and read into a fresh module, and the test then
 * inspects the published fields, state flags and Loaded calls. Other tests reload a layout into
 * existing components, register and unregister classes by name, expect Assign to fail between
 * modules, and read a stream naming a class that was never registered.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;
using SystemUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel. This matters because these tests
    /// change shared state through static Classes calls, such as the class registry and the global
    /// component finders.
    /// </summary>
    [Collection("Application")]
    public class StreamingTests
    {
        /// <summary>
        /// Carries one property of each kind the stream must handle: integer, string, enumeration,
        /// set, floating point, 64-bit integer, component reference, string list and event. OnClick
        /// keeps a single handler: add replaces it, and remove clears it whatever handler is
        /// passed.
        /// </summary>
        public class TTestItem : Component
        {
            TNotifyEvent FOnClick;
            public int Count { get; set; }
            public string Caption { get; set; }
            public TSeekOrigin Origin { get; set; }
            public TFilerFlags Flags { get; set; }
            public double Ratio { get; set; }
            public long Big { get; set; }
            public Component Buddy { get; set; }
            /// <summary>
            /// The list has no setter, so reading back must fill the list the component already
            /// holds.
            /// </summary>
            public TStrings Items { get; } = new TStringList();
            public TNotifyEvent get_OnClick() { return FOnClick; }
            public event TNotifyEvent OnClick { add { FOnClick = value; } remove { FOnClick = null; } }
        }

        /// <summary>
        /// Neither class is a field type of TTestModule, so a reader can resolve them only through
        /// the registry. TOtherItem gets registered and TUnknownItem never does.
        /// </summary>
        public class TOtherItem : TTestItem { }
        public class TUnknownItem : TTestItem { }
        public class TRegistered : Component { }
        /// <summary>
        /// Has the same short name as TRegistered, which the duplicate-name test uses.
        /// </summary>
        public class Elsewhere { public class TRegistered : Component { } }

        /// <summary>
        /// Reading binds Item1 and Item2 to the streamed components of those names. LoadedCount
        /// records how many times Loaded runs on the root.
        /// </summary>
        public class TTestModule : TDataModule
        {
            public TTestItem Item1;
            public TTestItem Item2;
            public int LoadedCount;
            public TTestModule() : base(null, 0) { }
            protected override void Loaded() { base.Loaded(); LoadedCount++; }
            public void ItemClick(object Sender) { }
        }

        /// <summary>
        /// Creates the component with its owner first, then names it, so it shows up under that
        /// name among the owner's components.
        /// </summary>
        static T Add<T>(Component Owner, string Name) where T : Component, new()
        {
            T Result = (T)TComponentHelper.Create(new T(), Owner);
            TComponentHelper.set_Name(Result, Name);
            return Result;
        }

        static T Named<T>(T Component, string Name) where T : Component
        {
            TComponentHelper.set_Name(Component, Name);
            return Component;
        }

        /// <summary>
        /// Rewinds to position 0 so the caller reads from the first byte written. Without the Seek,
        /// reading would start at the end of the stream.
        /// </summary>
        static TMemoryStream Write(Component Root)
        {
            TMemoryStream Stream = new TMemoryStream();
            Stream.WriteComponent(Root);
            Stream.Seek(0L, TSeekOrigin.soBeginning);
            return Stream;
        }

        [Fact]
        public void ComponentTreeReadsBackWithPropertiesEventsAndFields()
        {
            var source = new TTestModule();
            TComponentHelper.set_Name(source, "Module1");
            var item1 = Add<TTestItem>(source, "Item1");
            var item2 = Add<TTestItem>(source, "Item2");
            var other = Add<TOtherItem>(source, "Other");
            item1.Count = 300; item1.Caption = "Text"; item1.Origin = TSeekOrigin.soEnd;
            // 1L << 40 is 1099511627776, which is beyond 32 bits, so Big checks that 64-bit values
            // survive.
            item1.Flags = TFilerFlags.ffInherited | TFilerFlags.ffInline; item1.Ratio = 2.5; item1.Big = 1L << 40;
            item1.Buddy = item2; item1.OnClick += source.ItemClick;
            // The non-ASCII character checks string encoding, and -5 checks negative integers.
            item2.Caption = "Zw\u00f6lf"; item2.Count = -5; other.Buddy = source;
            item1.Items.Text = "one\r\n\r\nthree";
            // A reference into another root is written as "Module2.Far" and found through the global finders.
            var module2 = new TTestModule();
            TComponentHelper.set_Name(module2, "Module2");
            var far = Add<TTestItem>(module2, "Far");
            item2.Buddy = far;
            Classes.RegisterFindGlobalComponentProc(Name => Name == "Module2" ? module2 : null);
            // As with item1 below, Left sits in the high 16 bits and Top in the low bits, so (7 <<
            // 16) | 9 means Left 7 and Top 9.
            TComponentHelper.set_DesignInfo(item2, (7 << 16) | 9);
            TComponentHelper.set_DesignInfo(item1, 7 << 16); // Left only: Top is 0, as with no ancestor
            // TOtherItem is no field type of the module, so only the registry knows it.
            Classes.RegisterClass(SystemUnit.ClassTypeInfo(typeof(TOtherItem).TypeHandle));

            var target = new TTestModule();
            Write(source).ReadComponent(target);

            Assert.Equal("Module1", TComponentHelper.get_Name(target));
            // The three components are Item1, Item2 and Other.
            Assert.Equal(3, TComponentHelper.get_ComponentCount(target));
            Assert.Equal(1, target.LoadedCount);
            // After reading finishes, the loading and reading flags must be cleared on the child
            // components.
            Assert.Equal(0, (int)(TComponentHelper.get_ComponentState(target.Item1) & (TComponentState.csLoading | TComponentState.csReading)));
            TTestItem r1 = target.Item1, r2 = target.Item2;
            Assert.Equal(new object[] { 300, "Text", TSeekOrigin.soEnd, TFilerFlags.ffInherited | TFilerFlags.ffInline, 2.5, 1L << 40 },
                new object[] { r1.Count, r1.Caption, r1.Origin, r1.Flags, r1.Ratio, r1.Big });
            Assert.Equal(7 << 16, TComponentHelper.get_DesignInfo(r1));
            Assert.Equal(new object[] { "Zw\u00f6lf", -5, (7 << 16) | 9 }, new object[] { r2.Caption, r2.Count, TComponentHelper.get_DesignInfo(r2) });
            // Reading keeps the empty middle line and adds a line break after the last line.
            Assert.Equal("one\r\n\r\nthree\r\n", r1.Items.Text);
            Assert.Same(r2, r1.Buddy);
            Assert.Same(far, r2.Buddy);
            // The handler is resolved by method name on the root being read into, so it points at
            // target and not at source.
            Assert.Same(target, r1.get_OnClick().Target);
            Assert.Equal("ItemClick", r1.get_OnClick().Method.Name);
            var rOther = TComponentHelper.FindComponent(target, "Other") as TOtherItem;
            Assert.NotNull(rOther);
            Assert.Same(target, rOther.Buddy);
        }

        [Fact]
        public void InheritedReaderReloadsExistingComponents()
        {
            var module = new TTestModule();
            var item = Add<TTestItem>(module, "Item1");
            item.Caption = "Saved";
            TMemoryStream layout = Write(module);
            // Changing the caption after writing shows that the value asserted below came from the
            // stream.
            item.Caption = "Changed";
            // Reloading a layout finds each component by name instead of creating it again.
            var reader = new TAsInheritedReader(layout, 4096);
            reader.ReadRootComponent(module);
            reader.Free();
            Assert.Equal(1, TComponentHelper.get_ComponentCount(module));
            Assert.Same(item, module.Item1);
            Assert.Equal("Saved", item.Caption);
        }

        [Fact]
        public void RegistryFindsClassesByNameUntilUnregistered()
        {
            ClassReference registered = SystemUnit.ClassTypeInfo(typeof(TRegistered).TypeHandle);
            Classes.RegisterClass(registered);
            // Registering the same class a second time is accepted.
            Classes.RegisterClass(registered);
            // Looking up the name in lower case still finds the class, so lookup ignores case.
            Assert.Equal(registered, Classes.FindClass("tregistered"));
            // Another class of the same name cannot take the name.
            Assert.Throws<EFilerError>(() => Classes.RegisterClass(SystemUnit.ClassTypeInfo(typeof(Elsewhere.TRegistered).TypeHandle)));
            Classes.UnRegisterClass(registered);
            // GetClass returns null for an unknown name, while FindClass raises EClassNotFound, as
            // the last test shows.
            Assert.Null(Classes.GetClass("TRegistered"));
        }

        [Fact]
        public void AssignBetweenObjectsThatCannotCopyRaisesConvertError()
        {
            Assert.Throws<EConvertError>(() => TPersistentHelper.Assign(new TTestModule(), new TTestModule()));
            // A null source also raises EConvertError.
            Assert.Throws<EConvertError>(() => TPersistentHelper.Assign(new TTestModule(), null));
        }

        [Fact]
        public void UnknownClassInStreamRaisesClassNotFound()
        {
            var source = new TTestModule();
            Add<TUnknownItem>(source, "Stranger");
            // The reader cannot resolve TUnknownItem, because it is neither registered nor the
            // type of any module field.
            Assert.Throws<EClassNotFound>(() => Write(source).ReadComponent(new TTestModule()));
            Assert.Throws<EClassNotFound>(() => Classes.FindClass("TUnknownItem"));
        }
    }
}
