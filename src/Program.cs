/*
 * Starts the application as a single instance. It turns on visual styles and the skin, then loads
 * log4net settings from the executable's .config file and exits at once if that file is missing.
 * Next it tries to own a named mutex; only the owner logs startup, registers the error handlers,
 * builds MainForm (taking the first argument as its MdbFile) and runs the message loop, while a
 * second launch shows a message box. Errors reaching the handlers are shown to the user, and only
 * those judged warnings let the application keep running.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using log4net.Config;
using log4net;
using System.Reflection;
using System.IO;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;


namespace MdbExecute
{
    static class Program
    {
          /// <summary>
          /// Created before LoadConfig runs, so its output follows whatever configuration that
          /// method loads.
          /// </summary>
          private static readonly ILog logger =LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); 
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //スキン有効化.
            SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
            //設定ファイルロード.        
            LoadConfig();
            //重複起動チェック.
            Mutex mutex = GetMutex();
            // A zero timeout returns immediately: true means this process now owns the mutex,
            // false means another process holds it.
            if (mutex.WaitOne(0, false))
            {
                logger.Info("■■■■■■■■■■■■■■");
                logger.Info("■起動     ");
                logger.Info("■アプリ名:" + Application.ProductName);
                logger.Info("■Ver     :" + Application.ProductVersion);
                logger.Info("■■■■■■■■■■■■■■");
                //エラハン.
                SetExceptionEventHandler();
                //コントローラ、View生成.
                MainForm view = new MainForm();
                // Only the first argument is used; any further arguments are ignored.
                if (args.Length > 0)
                {
                    view.MdbFile = args[0];
                }
                
                // Blocks until the main form closes or a handled error ends the message loop.
                Application.Run(view);

            }
            else
            {
                //多重起動のときは終了. 
                logger.Info("二重起動済み");
                XtraMessageBox.Show("", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Keeps the mutex reachable until after Application.Run, so the garbage collector
            // cannot collect it while the form runs and let a second instance start.
            GC.KeepAlive( mutex );
            mutex.Close();
            logger.Info("■■■■■■■■■■■■■■");
            logger.Info("■終了");
            logger.Info("■■■■■■■■■■■■■■");
        }

        /// <summary>
        /// アセンブリ出力
        /// </summary>
        static void OutputAssemblyFiles()
        {
            logger.Info("□□□□□□□□□□□□□□");
            // Logs the location of each assembly loaded in the current domain at the moment of the
            // call.
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly asm in assemblies)
            {
                logger.Info("□ " + asm.Location);
            }
            logger.Info("□□□□□□□□□□□□□□");

        }
        /// <summary>
        /// エラーハンドラー登録.
        /// </summary>
        static void SetExceptionEventHandler()
        {
            //Threadで発生したエラー.
            Application.ThreadException += Application_ThreadException;
            //Threadで発生したエラー.
            System.Threading.Thread.GetDomain().UnhandledException += Application_UnhandledException;
        }

        /// <summary>
        /// スレッドハンドル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // UI-thread exceptions and domain-wide unhandled exceptions share one handler.
            HandledException(e.Exception);
        }

        /// <summary>
        /// ハンドル外ハンドル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandledException(e.ExceptionObject as Exception);
        }

        static void HandledException(Exception e)
        {

            //失敗.エラーメッセージ表示   
            XtraMessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The ninth character (index 8) decides severity: a message of at least nine
            // characters with "W" there is only logged as a warning and the application continues.
            if (e.Message.Length > 8 && e.Message.Substring(8, 1).Equals("W"))
            {
                logger.Warn("警告:" + e.Message, e);
                logger.Warn(e.StackTrace);
            }
            else
            {
                // Any other message is logged as an error and the calling thread's message loop is
                // ended with Application.ExitThread.
                logger.Error("エラー:" + e.Message, e);
                logger.Error(e.StackTrace);
                //アプリ終了
                Application.ExitThread();
            }
           
        }
        /// <summary>
        /// 重複起動チェック.
        /// </summary>
        /// <returns></returns>
        static Mutex GetMutex()
        {
            logger.Info("二重起動チェック");
            Mutex mutex;
            OperatingSystem os = Environment.OSVersion;
            // On NT-family systems from major version 5 up, the "Global\" prefix makes the name
            // visible across all sessions, so only one instance runs on the machine; older systems
            // use the bare product name.
            if ((os.Platform == PlatformID.Win32NT) && (os.Version.Major >= 5))
            {

                // Created unowned; ownership is taken only by WaitOne in Main.
                mutex = new Mutex(false,
                    @"Global\" + Application.ProductName);
            }
            else
            {

                mutex = new Mutex(false, Application.ProductName);

            }

            return mutex;
        }

        static void LoadConfig()
        {
            // 自プログラム名の.configファイルをロードする場合

            FileInfo configFileInfo = new FileInfo(String.Format("{0}.config", Application.ExecutablePath));
            // The path is the executable path plus ".config", so app.exe is paired with
            // app.exe.config.
            if (!configFileInfo.Exists)
            {
                string message = string.Format("エラー終了.config ファイル[{0}] が見つかりませんでした。", configFileInfo.FullName);

                // The process exits straight after this dialog, before log4net is configured, so
                // this failure is not logged.
                XtraMessageBox.Show(message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            
                //.configファイルが無い場合はアプリケーションを終了する.
                System.Environment.Exit(32800);
            }

            // log4net用の設定ファイルを読み込みます.
            XmlConfigurator.Configure(LogManager.GetRepository(), configFileInfo);
        
        }

    }
}
