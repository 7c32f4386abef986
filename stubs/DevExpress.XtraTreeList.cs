// DevExpress.XtraTreeList の代用品. 呼ばれるメンバーだけを持ち、ListBox (DrawMode.OwnerDrawVariable) に
// 引き渡す: 項目 1 つがノード 1 つ、階層の深さだけ字下げし、高さは CalcNodeHeight で問い合わせる.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum NodeChangeTypeEnum
    {
        /// <summary>
        /// Only User1 exists in this stub, while the DevExpress enum has many more kinds of change.
        /// </summary>
        User1
    }

    public class CalcNodeHeightEventArgs : EventArgs
    {
        public TreeListNode Node { get; internal set; }

        public int NodeHeight { get; set; }
    }

    public class TreeList : ListBox
    {
        DataTable data;

        public TreeList()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            Nodes = new TreeListNodes(this, null);
        }

        public event EventHandler<CalcNodeHeightEventArgs> CalcNodeHeight;

        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        public TreeListNodes Nodes { get; private set; }

        /// <summary>
        /// DataTable の 1 行が 1 ノード. 親の値がどのキーにも当たらない行が最上位.
        /// </summary>
        public new object DataSource
        {
            // There is no getter in this stub, unlike DevExpress, where DataSource can be read
            // back.
            set
            {
                // Only a DataTable is accepted, and the cast throws for anything else, whereas the
                // DevExpress TreeList also binds other lists such as a DataView.
                data = (DataTable)value;
                HashSet<object> keys = new HashSet<object>();
                foreach (DataRow row in data.Rows)
                {
                    keys.Add(row[KeyFieldName]);
                }
                Nodes.Clear();
                Items.Clear();
                AddNodes(Nodes, row => !keys.Contains(row[ParentFieldName]));
            }
        }

        internal DataRow GetRow(int id)
        {
            return data.Rows[id];
        }

        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner)
        {
            return new TreeListNode(nodeID, owner);
        }

        void AddNodes(TreeListNodes owner, Predicate<DataRow> isChild)
        {
            for (int id = 0; id < data.Rows.Count; id++)
            {
                if (isChild(data.Rows[id]))
                {
                    object key = data.Rows[id][KeyFieldName];
                    TreeListNode node = CreateNode(id, owner);
                    owner.Add(node);
                    Items.Add(node);
                    AddNodes(node.Nodes, row => Equals(row[ParentFieldName], key));
                }
            }
        }

        /// <summary>
        /// ノードの項目を作り直し、高さを問い合わせ直す.
        /// </summary>
        internal void RefreshNode(TreeListNode node)
        {
            RefreshItem(Items.IndexOf(node));
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            CalcNodeHeightEventArgs args = new CalcNodeHeightEventArgs { Node = (TreeListNode)Items[e.Index], NodeHeight = e.ItemHeight };
            if (CalcNodeHeight != null)
                CalcNodeHeight(this, args);
            e.ItemHeight = args.NodeHeight;
        }

        /// <summary>
        /// キーでも親でもない最初の列の値を描く.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            TreeListNode node = (TreeListNode)Items[e.Index];
            foreach (DataColumn column in data.Columns)
            {
                if (column.ColumnName != KeyFieldName && column.ColumnName != ParentFieldName)
                {
                    Rectangle bounds = new Rectangle(e.Bounds.X + node.Level * 16, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, node.GetValue(column.ColumnName) + "", e.Font, bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
                    break;
                }
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : List<TreeListNode>
    {
        internal readonly TreeList TreeList;

        internal readonly TreeListNode ParentNode;

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }
    }

    public class TreeListNode
    {
        readonly int id;

        readonly TreeListNodes owner;

        public TreeListNode(int id, TreeListNodes owner)
        {
            this.id = id;
            this.owner = owner;
            Nodes = new TreeListNodes(owner.TreeList, this);
        }

        public TreeListNodes Nodes { get; private set; }

        internal int Level
        {
            get { return owner.ParentNode == null ? 0 : owner.ParentNode.Level + 1; }
        }

        public object GetValue(object column)
        {
            return owner.TreeList.GetRow(id)[column.ToString()];
        }

        protected void Changed(NodeChangeTypeEnum changeType)
        {
            owner.TreeList.RefreshNode(this);
        }
    }
}
