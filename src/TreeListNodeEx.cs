/*
 * A tree-list node that stores its own row height. The height is read from the node's "Hight"
 * column when the node is built. Later changes raise a User1 change notification so the owning
 * tree can react.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace MdbExecute
{
    public class TreeListNodeEx : TreeListNode
    {
        const int minHeight = 5;

        int height;
        
        /// <param name="id"></param>
        /// <param name="owner"></param>
        public TreeListNodeEx(int id, TreeListNodes owner)
            : base(id, owner)
        {
            
            // The value is turned into text and parsed, so the column must hold an integer string
            // or the constructor throws.
            height =int.Parse( GetValue("Hight") + "");
        }

        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                // Unchanged values and values below minHeight are silently ignored without a
                // notification; for example, 3 keeps the old height, while 5 is stored.
                if (Height == value)
                    return;
                if (value < minHeight) return;
                height = value;
                Changed(NodeChangeTypeEnum.User1);
            }
        }
     


    }
}
