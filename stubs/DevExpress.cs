// DevExpress の代用品. DevExpress はどのパッケージ登録所にも無いため、このプログラムが呼ぶメンバーだけを
// 用意して Windows Forms に引き渡す. スキンは描画の機能なので、代用品では何もしない.
using System.Windows.Forms;

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();

        /// <summary>
        /// The skin name is ignored in this stub, whereas DevExpress applies the named skin to
        /// controls that use the default look and feel.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
        }
    }
}

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
    }

    public class MemoEdit : TextBox
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Both;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AllowUserToAddRows = false;
        }
    }
}
