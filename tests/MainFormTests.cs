/*
 * Drives MainForm through its controls the way a user would. ShowForm shows the form and
 * optionally sets a file. Find looks up a control by its designer name anywhere in the control
 * tree. Execute types SQL into the memo and clicks the execute button, returning the exception the
 * click raised instead of throwing it. The tests expect the sample database under data/ to hold
 * one table, Users, with three rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;

// Mono の Windows Forms は複数のスレッドから同時には使えないので、テストは 1 つずつ動かす.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MdbExecute.Tests
{
    public class MainFormTests
    {
        internal static MainForm ShowForm(string mdbFile)
        {
            MainForm form = new MainForm();
            form.Show();
            if (mdbFile != null)
                form.MdbFile = mdbFile;
            return form;
        }

        internal static T Find<T>(MainForm form, string name) where T : Control
        {
            // Index 0 throws if no control has that name, so a renamed designer field makes the
            // test fail here.
            return (T)form.Controls.Find(name, true)[0];
        }

        static Exception Execute(MainForm form, string sql)
        {
            Find<MemoEdit>(form, "memoEdit1").Text = sql;
            return Record.Exception(() => Find<SimpleButton>(form, "simpleButtonExecute").PerformClick());
        }

        [Fact]
        public void OpeningAFileListsItsTables()
        {
            using (MainForm form = ShowForm("data/node-adodb.mdb"))
            {
                TreeListEx tree = Find<TreeListEx>(form, "treeListEx1");
                // Node 0 is the file root, named by the file name alone, without the data/ folder.
                Assert.Equal("node-adodb.mdb", tree.Nodes[0].GetValue("Name"));
                Assert.Equal("Users", Assert.Single(tree.Nodes[0].Nodes).GetValue("Name"));
            }
        }

        [Fact]
        public void ExecuteShowsTheRows()
        {
            using (MainForm form = ShowForm("data/node-adodb.mdb"))
            {
                Assert.Null(Execute(form, "SELECT * FROM Users"));
                DataTable result = (DataTable)Find<GridControl>(form, "gridControl1").DataSource;
                Assert.Equal(3, result.Rows.Count);
                Assert.Equal("Angela", result.Rows[1]["UserName"]);
                Assert.Equal("张三", result.Rows[2]["UserName"]);
            }
        }

        [Fact]
        public void ExecuteWithoutAFileOrSqlIsAWarning()
        {
            using (MainForm form = ShowForm(null))
            {
                // Index 8 is the ninth character, where warning codes carry W. This first call is
                // made before any file is set.
                Assert.Equal('W', Execute(form, "SELECT * FROM Users").Message[8]);
                form.MdbFile = "data/node-adodb.mdb";
                Assert.Equal('W', Execute(form, " ").Message[8]);
                // A query on a missing table fails inside the provider, and the test expects that
                // message not to carry the warning marker.
                Assert.NotEqual('W', Execute(form, "SELECT * FROM Nothing").Message[8]);
            }
        }
    }
}
