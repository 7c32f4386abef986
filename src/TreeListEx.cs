/*
 * A tree list in which each row has its own height. It creates every node as TreeListNodeEx and
 * answers each height query from that node's Height.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace MdbExecute
{
    /// <summary>
    /// ノードごとに行の高さを持つツリーリスト. ノードは TreeListNodeEx で作る.
    /// </summary>
    public class TreeListEx : TreeList
    {
        public TreeListEx()
        {
            CalcNodeHeight += TreeListEx_CalcNodeHeight;
        }

        protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner)
        {
            return new TreeListNodeEx(nodeID, owner);
        }

        /// <summary>
        /// 行の高さは TreeListNodeEx.Height.
        /// </summary>
        void TreeListEx_CalcNodeHeight(object sender, CalcNodeHeightEventArgs e)
        {
            // The cast holds because CreateNode only ever makes TreeListNodeEx nodes.
            e.NodeHeight = ((TreeListNodeEx)e.Node).Height;
        }
    }
}
