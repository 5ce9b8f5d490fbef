/*
 * Runs the Module1 designer helpers against a real DesignSurface and against native structures
 * laid out by hand in memory. Load places SampleForm on a surface; the selection, key and
 * component tests then work on that loaded host. Blocks such as CFormEditorEx, CControl and
 * std.ByteVector are filled byte by byte: pointer-holding words come from LowMemory so they fit in
 * an int, and managed objects are passed as GCHandle values. Tests run one at a time, because
 * LowMemory's cursor is a static field advanced without locking and one test changes the thread's
 * UI culture.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The part was built for a 32-bit host: it keeps pointers in int fields, so the native blocks that hold
// pointers are laid out below 2 GiB here.
internal static unsafe class LowMemory
{
    [DllImport("libc")]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    /// <summary>
    /// Next free byte of the mapped block. It stays null until the first Alloc maps the block and
    /// afterwards only moves forward, since nothing is freed.
    /// </summary>
    private static byte* FNext;

    public static byte* Alloc(int size)
    {
        if (FNext == null)
        {
            // Asks mmap for 1 MiB with 0x10000000 (256 MiB) as the wanted address; that address is
            // only a hint, so the result is checked next.
            FNext = (byte*)mmap((IntPtr)0x10000000, (UIntPtr)0x100000u, 3, 0x22, -1, IntPtr.Zero);
            // A failed mmap returns -1, which as an unsigned value is far above the limit, so this
            // assert also catches a failed mapping.
            Assert.True((ulong)FNext < 0x80000000UL, "no memory below 2 GiB");
        }

        byte* p = FNext;
        // Sizes round up to a multiple of 16, keeping every block 16-byte aligned: a request of 4
        // moves the cursor 16 bytes, and a request of 4096 moves it exactly 4096.
        FNext += (size + 15) & ~15;
        return p;
    }
}

public unsafe class DesignerTests
{
    public class SampleForm : Form
    {
        public SampleForm()
        {
            // The panel holds the text box, so loading must walk nested controls; the tool strip
            // is there to check a control that stays unsited.
            Panel panel = new Panel { Name = "panel1" };
            panel.Controls.Add(new TextBox { Name = "text1" });
            Controls.Add(new Button { Name = "button1" });
            Controls.Add(panel);
            Controls.Add(new ToolStrip { Name = "strip1" });
        }
    }

    private static IDesignerHost Load(DesignSurface ds, Hashtable created)
    {
        // Fails the test on any load error before the host is taken from the surface's services.
        Module1.LoadDesignSurface(ds, typeof(SampleForm), created);
        Assert.Empty(ds.LoadErrors);
        return (IDesignerHost)ds.GetService(typeof(IDesignerHost));
    }

    [Fact]
    public void LoadDesignSurface_SitesTheFormAndItsChildControls()
    {
        Hashtable created = new Hashtable();
        using DesignSurface ds = new DesignSurface();
        IDesignerHost host = Load(ds, created);
        Assert.IsType<SampleForm>(host.RootComponent);
        // Keys are sorted ordinally so the check does not depend on hash order; strip1 is absent,
        // which matches its null Site below.
        Assert.Equal(new[] { "SampleForm", "button1", "panel1", "text1" }, created.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal));
        Assert.Same(host.Container.Components["text1"], created["text1"]);
        Assert.Null(((Control)host.RootComponent).Controls["strip1"].Site);
    }

    [Fact]
    public void LoadDesignSurface_ReportsARootThatIsNoComponentAndPutsBackTheUICulture()
    {
        CultureInfo before = Thread.CurrentThread.CurrentUICulture;
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
        try
        {
            using DesignSurface ds = new DesignSurface();
            // StringBuilder is not a component, so the load records errors instead of throwing,
            // and the UI culture set before the call is still in place afterwards.
            Module1.LoadDesignSurface(ds, typeof(System.Text.StringBuilder), null);
            Assert.NotEmpty(ds.LoadErrors);
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
        }
        finally
        {
            Thread.CurrentThread.CurrentUICulture = before;
        }
    }

    [Fact]
    public void FormEditorEx_SelectionStateOnTheLoadedSurface()
    {
        using DesignSurface ds = new DesignSurface();
        IDesignerHost host = Load(ds, null);
        ISelectionService ss = (ISelectionService)host.GetService(typeof(ISelectionService));
        // Only offsets 176, 212 and 232 are written: 176 gets a pointer to a low-memory word
        // holding the root's GCHandle, 212 gets the surface's handle, and 232 gets a single byte
        // set to 1.
        byte* editor = stackalloc byte[280];
        int* root = (int*)LowMemory.Alloc(4);
        *root = (int)GCHandle.ToIntPtr(GCHandle.Alloc(host.RootComponent));
        *(int*)(editor + 176) = (int)root;
        *(int*)(editor + 212) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(ds));
        *(editor + 232) = 1;
        CFormEditorEx* fe = (CFormEditorEx*)editor;

        // Expected states: the root alone gives 1, two child controls give 4, and the root mixed
        // with a child gives 0.
        ss.SetSelectedComponents(new[] { host.RootComponent });
        Assert.Equal(1, Module1.FormEditorExGetSelectionState(fe));
        ss.SetSelectedComponents(new[] { host.Container.Components["button1"], host.Container.Components["panel1"] });
        Assert.Equal(4, Module1.FormEditorExGetSelectionState(fe));
        ss.SetSelectedComponents(new[] { host.RootComponent, host.Container.Components["button1"] });
        Assert.Equal(0, Module1.FormEditorExGetSelectionState(fe));

        // Escape is taken on its key-down message (WM_KEYDOWN, VK_ESCAPE, repeat count 1).
        int* msg = stackalloc int[7];
        msg[1] = 256;
        msg[2] = 27;
        msg[3] = 1;
        Assert.Equal(1, Module1.FormEditorExPreTranslateMessage(fe, (tagMSG*)msg));
    }

    [Fact]
    public void CreateDesignerComponent_AddChildControl_SetPropertyValue()
    {
        using DesignSurface ds = new DesignSurface();
        IDesignerHost host = Load(ds, null);
        // A known type name yields a sited Button; an unknown name falls back to a Label, and
        // MenuStrip yields null.
        Button button = (Button)Module1.CreateDesignerComponent(host, "System.Windows.Forms.Button");
        Assert.NotNull(button.Site);
        Assert.IsType<System.Windows.Forms.Label>(Module1.CreateDesignerComponent(host, "No.Such.Control"));
        Assert.Null(Module1.CreateDesignerComponent(host, "System.Windows.Forms.MenuStrip"));

        Module1.AddChildControl(host.RootComponent, button);
        Assert.Same(host.RootComponent, button.Parent);
        // The int 5 and the unknown property name are both ignored without an exception, so Text
        // keeps "OK".
        Module1.SetPropertyValue(button, "Text", "OK");
        Module1.SetPropertyValue(button, "Text", 5);
        Module1.SetPropertyValue(button, "NoSuchProperty", "x");
        Assert.Equal("OK", button.Text);
    }

    [Fact]
    public void ControlProperties_KeepOneValuePerNameAndTellAForm()
    {
        Hashtable props = new Hashtable();
        // The property Hashtable is reached through a GCHandle stored at offset 20; setting Type
        // twice replaces the value and leaves one entry, and ControlIsForm reads that value.
        byte* control = stackalloc byte[28];
        *(int*)(control + 20) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(props));
        Assert.False(Module1.ControlIsForm((CControl*)control));
        Module1.ControlSetProperty((CControl*)control, "Type", "System.Windows.Forms.Button");
        Module1.ControlSetProperty((CControl*)control, "Type", "System.Windows.Forms.Form");
        Assert.True(Module1.ControlIsForm((CControl*)control));
        Assert.Single(props);
    }

    [Theory]
    [InlineData("listBox1.Items[12]", "listBox1.Items", 12)]
    [InlineData("button12", "button", 12)]
    [InlineData("label", "label", 0)]
    public void SplitIndexedName_SeparatesBracketedOrTrailingIndex(string name, string expected, int index)
    {
        // idx starts at -1 so the label case shows that a name with no index sets it to 0 rather
        // than leaving it unchanged.
        int idx = -1;
        Assert.Equal(expected, Module1.SplitIndexedName(name, &idx));
        Assert.Equal(index, idx);
    }

    [Fact]
    public void SaveObjectToData_RoundTripsThroughTheByteVector()
    {
        byte* vector = LowMemory.Alloc(4096);
        // The words at offsets 4, 8 and 12 all point into the same low block: two at 16 bytes past
        // its start, the third 4000 bytes further on.
        int data = (int)vector + 16;
        *(int*)(vector + 4) = data;
        *(int*)(vector + 8) = data;
        *(int*)(vector + 12) = data + 4000;
        Hashtable value = new Hashtable { { "Text", "OK" }, { "Size", new Size(3, 4) } };

        Assert.True(Module1.SaveObjectToData(value, (std.ByteVector*)vector));
        Assert.Equal(new Size(3, 4), ((Hashtable)Module1.LoadObjectFromData((std.ByteVector*)vector))["Size"]);
        // A Button cannot be saved, so SaveObjectToData returns false.
        Assert.False(Module1.SaveObjectToData(new Button(), (std.ByteVector*)vector));
        *(int*)(vector + 8) = data + 20;
        Assert.Null(Module1.LoadObjectFromData((std.ByteVector*)vector));
    }

    [Fact]
    public void EmitPackToArray_WritesTwoByteOpCodesPrefixFirst()
    {
        ModuleBuilder module = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Pack"), AssemblyBuilderAccess.Run).DefineDynamicModule("Pack");
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        // Console.WriteLine(object) supplies a single parameter to pack; 1 and 2 come back as the
        // local indices in the emitted code.
        Module1.EmitPackToArray(writer, module, typeof(Console).GetMethod("WriteLine", new[] { typeof(object) }).GetParameters(), 1, 2);
        writer.Flush();
        byte[] il = stream.ToArray();
        Assert.Equal(36, il.Length);
        Assert.Equal(new byte[] { 0x20, 1, 0, 0, 0, 0x8D }, il.Take(6));
        // After each 0xFE prefix byte comes the second opcode byte and then a 16-bit local index
        // with its low byte first, so index 1 is written as 1, 0.
        Assert.Equal(new byte[] { 0xFE, 0x0E, 1, 0, 0xFE, 0x0E, 2, 0, 0xFE, 0x0C, 1, 0 }, il.Skip(10).Take(12));
        Assert.Equal(0xA4, il[31]);
    }
}
