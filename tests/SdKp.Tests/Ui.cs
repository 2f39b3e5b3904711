using RALSAFEN.SdKp.Client;
using RALSAFEN.SdKp.Client.Library;
using SdKp.StubServer;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SdKp.Tests
{
    /// <summary>
    /// One UI thread for all tests, the stand-in server on the tests' own loopback port, and the
    /// texts of every message box, which are closed as they open.
    /// </summary>
    public static class Ui
    {
        public static readonly StubServer.StubServer Server;
        public static readonly ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();
        public static readonly Type ProgramType = typeof(IconForm).Assembly.GetType("RALSAFEN.SdKp.Client.Program");
        private static Control invoker;
        private static Thread thread;
        private static volatile bool stopping;
        private static int loops;

        public static int Loops => loops;

        /// <summary>
        /// After the program's exit ended the message loop, waits until the loop runs again.
        /// </summary>
        public static void WaitForRestart(int before)
        {
            for (var end = DateTime.Now.AddSeconds(15); loops <= before && DateTime.Now < end; Thread.Sleep(100)) { }
        }
        private static readonly ManualResetEvent ready = new ManualResetEvent(false);
        private static readonly object _lock = new object();

        static Ui()
        {
            // Every tray keeps its live channel open on pool threads; the pool must not make the
            // next tray's store check wait for a thread.
            ThreadPool.SetMinThreads(200, 200);
            Server = new StubServer.StubServer(new Uri(System.Configuration.ConfigurationManager.AppSettings["HttpServerUrl"]).Port, "1.0.0");
            Server.Start();
            // What Program.Main makes before the tray starts; a second start signals it.
            ProgramType.GetField("ProgramStarted").SetValue(null, new EventWaitHandle(false, EventResetMode.AutoReset));
            // When the tests end, the UI loop and the server stop, so the test host can unload them.
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                stopping = true;
                try
                {
                    invoker?.Invoke(new Action(() =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => !x.InvokeRequired).ToList()) form.Dispose();
                        Application.ExitThread();
                    }));
                }
                catch { }
                Server.Stop();
            };
        }

        /// <summary>
        /// Starts the UI thread once. An exit of the program ends its message loop; the loop then
        /// starts again on the same thread, as the next start of the program would.
        /// </summary>
        private static void Ensure()
        {
            lock (_lock)
            {
                if (thread == null)
                {
                    thread = new Thread(() =>
                    {
                        // An exception in a handler is kept as a message instead of Mono's error dialog.
                        Application.ThreadException += (s, e) => Messages.Enqueue(e.Exception.ToString());
                        while (!stopping)
                        {
                            var control = new Control();
                            control.CreateControl();
                            var timer = new System.Windows.Forms.Timer { Interval = 100 };
                            timer.Tick += (s, e) => CloseMessageBoxes();
                            timer.Start();
                            invoker = control;
                            Interlocked.Increment(ref loops);
                            ready.Set();
                            Application.Run();
                            ready.Reset();
                            timer.Dispose();
                        }
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }
            ready.WaitOne();
        }

        private static void CloseMessageBoxes()
        {
            // Forms of a UI thread that an exit ended stay listed; only this thread's are closed.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => !x.InvokeRequired).ToList())
            {
                if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                {
                    Messages.Enqueue((string)Field(form, "msgbox_text"));
                    form.Close();
                }
            }
        }

        public static T Run<T>(Func<T> func)
        {
            Ensure();
            return (T)invoker.Invoke(func);
        }

        public static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        /// <summary>
        /// Starts the action on the UI thread without waiting, for one that opens a modal dialog.
        /// </summary>
        public static void Post(Action action)
        {
            Ensure();
            invoker.BeginInvoke(action);
        }

        /// <summary>
        /// Polls the condition on the UI thread until it holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(100))
            {
                if (Run(condition)) return true;
            }
            return false;
        }

        public static bool MessageShown(string part, int ms = 15000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(100))
            {
                if (Messages.Any(x => x != null && x.Contains(part))) return true;
            }
            return false;
        }

        public static object Field(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        public static T F<T>(object target, string name) => (T)Field(target, name);


        /// <summary>
        /// Plays the server's side: a Message1 to the client, as the stand-in's push path routes it.
        /// </summary>
        public static void Push(string target, string route, string body)
        {
            using (var client = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                client.UploadString(Server.BaseUrl + "push", Newtonsoft.Json.JsonConvert.SerializeObject(new { I = "srv", T = target, C = "buyer", R = route, M = body }));
            }
        }

        /// <summary>
        /// Saves the store's column settings on the server, as the settings window does.
        /// </summary>
        public static void SaveColumns(object config)
        {
            RALSAFEN.SdKp.Client.Api.WebApi.Post(RALSAFEN.SdKp.Client.Api.WebApi.HttpServerUrl + "wxapi/setconfig",
                new System.Collections.Generic.Dictionary<string, string> { { "config", Newtonsoft.Json.JsonConvert.SerializeObject(config) } });
        }

        public static string Get(string path)
        {
            using (var client = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                return client.DownloadString(Server.BaseUrl + path);
            }
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).First();
        }

        /// <summary>
        /// A fresh registered store, kept in the config as registration keeps it.
        /// </summary>
        public static int Register(string bcode = "661234567890-0-11")
        {
            BStores.SaveSetting("storeid", "");
            BStores.SaveSetting("bcode", "");
            new BStores().Regist(new System.Collections.Generic.Dictionary<string, string>
            {
                { "name", "测试门店" }, { "taxpayerno", "91310000MA1K000009" }, { "bcode", bcode }
            });
            return new BStores().Storeid();
        }

        /// <summary>
        /// The tray window of a registered store, started as Program starts it, once its store check
        /// has opened the pending list.
        /// </summary>
        public static IconForm Tray()
        {
            Register();
            while (Messages.TryDequeue(out _)) { }
            var tray = Run(() => { var f = new IconForm(); f.Show(); return f; });
            // The sound sits in the start folder, which for tests is this folder, not the test host's.
            F<System.Media.SoundPlayer>(tray.invoiceList, "player").SoundLocation = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "msg.wav");
            WaitFor(() => tray.invoiceList.Visible && tray.invoiceList.iconForm != null && (bool)Field(tray.invoiceList, "chatClient1Connected"));
            return tray;
        }
    }
}
