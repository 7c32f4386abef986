// System.Data.OleDb の代用品. Mono には OLE DB が無いので、呼ばれるメンバーだけを mdbtools に引き渡す:
// テーブル一覧は mdb-tables、問い合わせは mdb-sql. 標準エラーに書かれたことは例外になる.
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        /// <summary>
        /// A new random Guid is made on each run, unlike the real OleDbSchemaGuid.Tables, which is
        /// a fixed value.
        /// </summary>
        public static readonly Guid Tables = Guid.NewGuid();
    }

    public class OleDbConnection : IDisposable
    {
        readonly string file;

        public OleDbConnection(string connectionString)
        {
            file = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
        }

        // mdb ファイルとして読めるか確かめる.
        public void Open()
        {
            Run("mdb-ver", "", "");
        }

        // mdb-tables が返すのは利用者のテーブル (TABLE) だけ.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // The schema and restrictions are ignored here, and only two columns are built; the
            // real provider filters by them and returns more columns, such as TABLE_CATALOG.
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_NAME");
            table.Columns.Add("TABLE_TYPE");
            foreach (string name in Run("mdb-tables", "-1", "").Split('\n'))
            {
                if (name.Length > 0)
                    table.Rows.Add(name, "TABLE");
            }
            return table;
        }

        internal string Run(string command, string options, string input)
        {
            ProcessStartInfo info = new ProcessStartInfo(command, options + " \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8,
            };
            using (Process process = Process.Start(info))
            {
                using (StreamWriter writer = new StreamWriter(process.StandardInput.BaseStream, new UTF8Encoding(false)))
                {
                    writer.Write(input);
                }
                Task<string> error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (error.Result.Length > 0)
                    throw new DataException(error.Result.Trim());
                return output;
            }
        }

        public void Dispose()
        {
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        readonly string selectCommandText;

        readonly OleDbConnection selectConnection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.selectCommandText = selectCommandText;
            this.selectConnection = selectConnection;
        }

        // 1 行目が列名、続く行がタブ区切りの値. 最後の改行の後ろは行ではない.
        public int Fill(DataTable dataTable)
        {
            string[] lines = selectConnection.Run("mdb-sql", "-P -F", selectCommandText).TrimStart('\n').Split('\n');
            foreach (string name in lines[0].Split('\t'))
            {
                // Every column is added as a string, while the real adapter types each column from
                // the provider's data.
                dataTable.Columns.Add(name);
            }
            for (int i = 1; i < lines.Length - 1; i++)
            {
                dataTable.Rows.Add(lines[i].Split('\t'));
            }
            return dataTable.Rows.Count;
        }

        public void Dispose()
        {
        }
    }
}
