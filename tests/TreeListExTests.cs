/*
 * Checks that TreeListEx sizes each row from its node's Height. One test uses the tree MainForm
 * builds from the sample file; the other binds a raw DataTable whose height is not a number.
 */
using System;
using System.Data;
using Xunit;

namespace MdbExecute.Tests
{
    public class TreeListExTests
    {
        [Fact]
        public void NodesTakeTheirHeightFromHight()
        {
            using (MainForm form = MainFormTests.ShowForm("data/node-adodb.mdb"))
            {
                TreeListEx tree = MainFormTests.Find<TreeListEx>(form, "treeListEx1");
                Assert.IsType<TreeListNodeEx>(tree.Nodes[0]);
                TreeListNodeEx table = Assert.IsType<TreeListNodeEx>(tree.Nodes[0].Nodes[0]);
                // Item 1 is the Users table node and item 0 the file root; both start at 20.
                Assert.Equal(20, tree.GetItemHeight(1));
                table.Height = 4;
                // The asserts expect a height of 4 to be refused, keeping 20, and a height of 30
                // to be kept, remeasuring item 1 only.
                Assert.Equal(20, table.Height);
                table.Height = 30;
                Assert.Equal(30, tree.GetItemHeight(1));
                Assert.Equal(20, tree.GetItemHeight(0));
            }
        }

        [Fact]
        public void AHightThatIsNotAnIntegerStopsNodeCreation()
        {
            DataTable data = new DataTable();
            data.Columns.Add("ID");
            data.Columns.Add("ParentID");
            data.Columns.Add("Hight");
            // Hight holds text that is not an integer, so binding is expected to throw
            // FormatException.
            data.Rows.Add("0", "", "high");
            using (TreeListEx tree = new TreeListEx { KeyFieldName = "ID", ParentFieldName = "ParentID" })
            {
                Assert.Throws<FormatException>(() => tree.DataSource = data);
            }
        }
    }
}
