/*
 * Starts a single-instance Windows Forms client. Main uses a named event as a cross-process
 * marker: the first launch runs the app, and later launches signal that event and quit. Run
 * installs global exception handlers, then chooses the first form from the store id BStores
 * returns: the icon form if a store exists, otherwise the registration form. ProgramException
 * shows UI-thread and AppDomain exceptions in message boxes and silences unobserved task
 * exceptions.
 */
using RALSAFEN.SdKp.Client.Library;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RALSAFEN.SdKp.Client
{
    internal static class Program
    {


        #region code new
        public static System.Threading.EventWaitHandle ProgramStarted;//互斥

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            bool ret;
            // The event is named after the entry assembly's full name, which includes its version,
            // so only launches of the same assembly identity collide.
            string strAppName = System.Reflection.Assembly.GetEntryAssembly().FullName;
            // ret is true only when this call created the event; if another process already holds
            // it, the existing event is opened and ret is false.
            ProgramStarted = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset, strAppName, out ret);

            if (ret)
            {
                //说明互斥体没被占用，可以执行程序了。
                Run();
            }
            else
            {
                // On a second launch, this wakes any thread waiting on the first instance's event;
                // Main then returns without showing a form.
                ProgramStarted.Set();
            }


        }
        #endregion
        //启动
        static void Run()
        {
            ProgramException.ApplicationExceptionEventHandler();
            Application.EnableVisualStyles();
            // This must run before the first window is created, so it precedes any form
            // construction below.
            Application.SetCompatibleTextRenderingDefault(false);

            BStores store = new BStores();
            int storeid = store.Storeid();
            // A positive id means a store is already registered; zero or negative leads to
            // registration.
            if (storeid > 0)
            {
                OpenChatAndInvoice(false);
            }
            else
            {
                Register();//注册
            }
        }


        #region 动作
        public static void Register()
        {

            RegistStore form = new RegistStore();
            Application.Run(form);
        }
        /// <summary>
        /// When opened is false, Application.Run makes the form the main form and blocks until it
        /// closes; when true, the form is shown non-modally inside an already running message loop.
        /// </summary>
        public static void OpenChatAndInvoice(bool opened)
        {
            IconForm form = new IconForm();
            if (!opened)
                Application.Run(form);
            else
                form.Show();
        }


        #endregion

    }



    public class ProgramException
    { /*处理程序异常*/
        public static void ApplicationExceptionEventHandler()
        {
            //Windows Forms程序异常
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ThreadException);
            //非Windows Forms程序异常
            System.AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(UnhandledException);
            //异步线程异常
            TaskScheduler.UnobservedTaskException += new System.EventHandler<UnobservedTaskExceptionEventArgs>(EventHandler_UnobservedTaskException);
        }

        //捕获处理Windows Forms程序异常
        private static void ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            System.Exception ex = e.Exception;
            MessageBox.Show(string.Format("捕获到未处理异常：{0}\r\n异常信息：{1}\r\n异常堆栈：{2}", ex.GetType(), ex.Message, ex.StackTrace));
        }
        //捕获并处理非Windows Forms程序异常
        private static void UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            System.Exception ex = e.ExceptionObject as System.Exception;
            // IsTerminating reports whether the runtime ends the process after this handler
            // returns.
            MessageBox.Show(string.Format("捕获到未处理异常：{0}\r\n异常信息：{1}\r\n异常堆栈：{2}\r\nCLR即将退出：{3}",
                ex.GetType(), ex.Message, ex.StackTrace, e.IsTerminating));
        }

        //捕获处理异步线程异常
        static void EventHandler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            // Marking the exception observed stops it from escalating; nothing is shown or logged.
            e.SetObserved();
        }



    }
}
