/*
 * Lets the user pick an Access .mdb file, shows its tables as a two-level tree, and runs the SQL
 * typed in the memo box against that file, showing the rows in the grid. Setting MdbFile reads the
 * table list over a short-lived connection, binds the tree, and only then stores the path. A file
 * that fails to open therefore leaves the previous file in place. Each execute click opens its own
 * connection to the stored path.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;

namespace MdbExecute
{
    public partial class MainForm : XtraForm
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ツリーの行の高さ(ピクセル).
        /// </summary>
        const int nodeHeight = 20;

        /// <summary>
        /// Stays null until MdbFile has been set successfully; the execute handler checks it to
        /// raise the first warning.
        /// </summary>
        string mdbFile;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 対象の mdb ファイル. 設定するとファイルを開き、テーブル一覧をツリーに表示する.
        /// </summary>
        public string MdbFile
        {
            get { return mdbFile; }
            set
            {
                logger.Info("mdbファイル:" + value);
                DataTable tables;
                // The connection is disposed right after the schema read, so none stays open while
                // the tree is built.
                using (OleDbConnection connection = OpenConnection(value))
                {
                    // The restrictions are catalog, schema, table name and table type. The three
                    // nulls match anything, and "TABLE" keeps user tables only, leaving out system
                    // tables and views.
                    tables = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                }
                //ルートがファイル、子がテーブル.
                DataTable tree = new DataTable();
                tree.Columns.Add("ID", typeof(int));
                tree.Columns.Add("ParentID", typeof(int));
                tree.Columns.Add("Name");
                tree.Columns.Add("Hight", typeof(int));
                // The root row has ID 0 and ParentID -1, which matches no row's ID, so it becomes
                // the top node.
                tree.Rows.Add(0, -1, Path.GetFileName(value), nodeHeight);
                foreach (DataRow row in tables.Rows)
                {
                    // IDs come from the current row count, so they stay unique and follow the
                    // root. For example, tables Users and Orders become rows (1, 0, Users) and (2,
                    // 0, Orders).
                    tree.Rows.Add(tree.Rows.Count, 0, row["TABLE_NAME"], nodeHeight);
                }
                treeListEx1.DataSource = tree;
                // The path is stored only after the tree is bound, so an exception above leaves
                // the old value.
                mdbFile = value;
                // The title becomes the product name, a dash, and the file name without its
                // folder.
                Text = ProductName + " - " + Path.GetFileName(value);
            }
        }

        static OleDbConnection OpenConnection(string file)
        {
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            // Opening here makes an unreadable file fail before any caller uses the connection.
            connection.Open();
            return connection;
        }

        private void simpleButtonOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Access データベース (*.mdb)|*.mdb";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Assigning the property loads the file at once; cancelling the dialog keeps
                    // the current file.
                    MdbFile = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// 入力された SQL をそのまま実行し、結果をグリッドに表示する.
        /// </summary>
        private void simpleButtonExecute_Click(object sender, EventArgs e)
        {
            //警告はメッセージの 9 文字目を W にする.
            if (mdbFile == null)
                throw new Exception("MDBE0001W mdbファイルが開かれていません。");
            string sql = memoEdit1.Text;
            // Text that is only whitespace counts as empty and gives the second warning.
            if (sql.Trim().Length == 0)
                throw new Exception("MDBE0002W SQLが入力されていません。");
            logger.Info("SQL実行:" + sql);
            DataTable result = new DataTable();
            using (OleDbConnection connection = OpenConnection(mdbFile))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connection))
            {
                adapter.Fill(result);
            }
            // The grid is rebound only after Fill succeeds, so a failing query leaves the previous
            // result on screen.
            gridControl1.DataSource = result;
            logger.Info("取得件数:" + result.Rows.Count);
        }
    }
}
