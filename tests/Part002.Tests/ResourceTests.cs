/*
 * Checks the Module helpers that gather localizable resources: reading every entry of a .resources
 * stream into a Hashtable, merging translations into it, picking the localizable properties of
 * tree nodes and list items, and parsing sizeable types from text. The class is unsafe because
 * Convert hands CreateSizeableType a CString made from a pinned string.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Xunit;

public unsafe class ResourceTests
{
    [Fact]
    public void ReadResourcesReturnsEveryEntryOfAResourcesFile()
    {
        MemoryStream stream = new MemoryStream();
        ResourceWriter writer = new ResourceWriter(stream);
        writer.AddResource("label1.Text", "Hello");
        writer.AddResource("label1.Location", new Point(3, 4));
        writer.AddResource("data", new byte[] { 1, 2 });
        writer.Generate();
        // Generate leaves the stream at its end, so it is rewound before the reader starts.
        stream.Position = 0;

        Hashtable table = Module.ReadResources(new ResourceReader(stream));

        Assert.Equal(3, table.Count);
        Assert.Equal("Hello", table["label1.Text"]);
        Assert.Equal(new Point(3, 4), table["label1.Location"]);
        Assert.Equal(new byte[] { 1, 2 }, table["data"]);
    }

    [Fact]
    public void ComplementTranslationsReplacesOriginalsAndAddsNewKeys()
    {
        Hashtable table = new Hashtable { { "a", "A" }, { "b", "B" } };

        // Keys from the second table overwrite matching keys and add new ones; b, which the second
        // table lacks, stays as it was.
        Module.ComplementTranslations(table, new Hashtable { { "a", "Ä" }, { "c", "C" } });

        Assert.Equal(new Hashtable { { "a", "Ä" }, { "b", "B" }, { "c", "C" } }, table);
    }

    [Fact]
    public void GetObjectPropertiesKeepsOnlyLocalizableProperties()
    {
        TreeNode node = new TreeNode("root") { Name = "n1", ToolTipText = "tip" };
        ListViewItem item = new ListViewItem(new[] { "main", "sub" }) { Name = "i1" };

        Hashtable nodeProps = Module.GetObjectProperties(node);
        Hashtable itemProps = Module.GetObjectProperties(item);

        // Name is not among the kept properties, and the item's keys include no Text even though
        // it has a first column.
        Assert.Equal(new[] { "Nodes", "Text", "ToolTipText" }, Sorted(nodeProps.Keys));
        Assert.Equal("root", nodeProps["Text"]);
        // Nodes is stored as the node's own collection, not a copy.
        Assert.Same(node.Nodes, nodeProps["Nodes"]);
        Assert.Equal(new[] { "SubItems", "ToolTipText" }, Sorted(itemProps.Keys));
    }

    [Fact]
    public void CreateSizeableTypeParsesInvariantTextAndGivesNullOtherwise()
    {
        Assert.Equal(new Point(3, 4), Convert(typeof(Point), "3, 4"));
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        // Under de-DE the decimal separator is a comma, yet "1.5, 2" still reads as 1.5 and 2, so
        // parsing uses the invariant culture.
        try { Assert.Equal(new SizeF(1.5f, 2f), Convert(typeof(SizeF), "1.5, 2")); }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        // Unreadable text and a type that is not a sizeable value both give null instead of
        // throwing.
        Assert.Null(Convert(typeof(Point), "three"));
        Assert.Null(Convert(typeof(Control), "x"));
    }

    [Fact]
    public void IsControlFollowsTheBaseChain()
    {
        Assert.True(Module.IsControl(typeof(Button)));
        Assert.True(Module.IsControl(typeof(Control)));
        Assert.False(Module.IsControl(typeof(TreeNode)));
    }

    [Fact]
    public void MakeResourceItemDropsNullAndPrimitiveValues()
    {
        Assert.True(Module.MakeResourceItem(null, "k", null, 0) == null);
        Assert.True(Module.MakeResourceItem(null, "k", 42, 0) == null);
    }

    static object Convert(System.Type type, string text)
    {
        // A CString is a pointer to its characters.
        fixed (char* chars = text)
        {
            // fixed pins the string for the call; the pointer is copied into str so that its
            // address can serve as the CString.
            char* str = chars;
            return Module.CreateSizeableType(type, (ATL.CStringT*)&str);
        }
    }

    static string[] Sorted(ICollection keys)
    {
        string[] names = new string[keys.Count];
        keys.CopyTo(names, 0);
        System.Array.Sort(names, System.StringComparer.Ordinal);
        return names;
    }
}
