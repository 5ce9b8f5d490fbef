/*
 * Tests the tree view's node collection and its link to the native window: nodes are added,
 * selected and deleted, and the tree is compared before and after its window is made again.
 * Outline walks the nodes in display order with GetNext and puts one dash per level before each
 * text. The whole tree reads as one string, such as "Fruit;-Apple;".
 */
using System;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
    public class TreeViewTests
    {
        private static TTreeView Tree()
        {
            TWinControl parent = new TWinControl(null);
            parent.SetBounds(0, 0, 300, 200);
            TTreeView tree = new TTreeView(null);
            tree.Parent = parent;
            return tree;
        }

        private static string Outline(TTreeView tree)
        {
            string result = "";
            // GetNext goes depth first, so a node's children come before its next sibling.
            for (TTreeNode node = tree.Items.GetFirstNode(); node != null; node = node.GetNext())
                result += new string('-', node.Level) + node.Text + ";";
            return result;
        }

        [Fact]
        public void NodesAddedUnderAParentAreSelectedInTheWindow()
        {
            TTreeView tree = Tree();
            TTreeNode fruit = tree.Items.Add(null, "Fruit");
            tree.Items.AddChild(fruit, "Apple");
            TTreeNode pear = tree.Items.AddChild(fruit, "Pear");
            // Add with a node adds at that node's level, so Vegetables becomes a second root
            // rather than a child.
            TTreeNode vegetables = tree.Items.Add(fruit, "Vegetables");
            TTreeNode changed = null;
            tree.OnChange += (sender, node) => changed = node;

            Assert.Equal("Fruit;-Apple;-Pear;Vegetables;", Outline(tree));
            Assert.Equal(4, tree.Items.Count);
            Assert.Same(fruit, pear.Parent);
            Assert.Same(pear, fruit[1]);
            Assert.Same(vegetables, tree.Items[3]);
            // AbsoluteIndex counts the nodes before it in display order: Fruit is 0, Apple 1 and
            // Pear 2.
            Assert.Equal(2, pear.AbsoluteIndex);

            // The window selects the node, expands its parent and tells the tree view.
            pear.Selected = true;
            Assert.Same(pear, tree.Selected);
            Assert.Same(pear, changed);
            Assert.True(fruit.Expanded);

            // A new window (for another border) gets the nodes, expanded state and selection back.
            tree.BorderStyle = TBorderStyle.bsNone;
            Assert.Equal("Fruit;-Apple;-Pear;Vegetables;", Outline(tree));
            Assert.True(tree.Items[0].Expanded);
            // Selected must name the third node in display order after the rebuild.
            pear = tree.Selected;
            Assert.Same(tree.Items[2], pear);

            tree.Items[1].Delete();
            Assert.Equal("Fruit;-Pear;Vegetables;", Outline(tree));
            // With Apple gone, Pear moves up to absolute index 1.
            Assert.Equal(1, pear.AbsoluteIndex);
            tree.Items.Clear();
            Assert.Equal(0, tree.Items.Count);
            Assert.Null(tree.Items.GetFirstNode());
            // Freeing the tree view frees its nodes with its window.
            tree.Items.Add(null, "Nuts");
            tree.Free();
        }
    }
}
