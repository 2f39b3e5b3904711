/*
 * Keeps a SignalR hub connection open for this store and routes incoming messages to the invoice
 * list or the icon form. ConnectAsync drops any earlier connection, builds a new one identified by
 * ClientName, registers the receiveMessage handler and blocks until Start finishes. It sets
 * invoiceList.chatClient1Connected only when that start succeeds. When the connection closes or
 * errors, Connection_Check enables a 500 ms timer. Each tick of that timer runs ConnectionReStart
 * on a background thread, which reconnects once the machine reports internet connectivity. The
 * timer is created inside ConnectAsync, so ConnectAsync must run before Connection_Check.
 */
using RALSAFEN.SdKp.Client.Library;
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace RALSAFEN.SdKp.Client
{
    public class ChatClient1
    {
        /// <summary>
        /// Created once by NetTimer and idle until Connection_Check enables it; ConnectionReStart
        /// turns it off again.
        /// </summary>
        private System.Timers.Timer timer;
        private IHubProxy HubProxy { get; set; }
        public HubConnection Connection { get; set; }
        public IconForm iconForm=null;
        public InvoiceList invoiceList = null;
        public BStores bll = null;
        /// <summary>
        /// Also sent as the "c=" query string, and incoming messages are accepted only when their T
        /// field equals this value or the connection id.
        /// </summary>
        string ClientName = "";//当前连接客户信息
        string ServerURI = ConfigurationManager.AppSettings["Chat1ProxyUrl"];
        string HubName = ConfigurationManager.AppSettings["Chat1HubName"];
        /// <summary>
        /// Static, so Connection_Check calls from every instance share this lock and run one at a
        /// time.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChatClient1(IconForm iconForm, InvoiceList invoiceList)
        {
            invoiceList.iconForm = iconForm;
            this.iconForm = iconForm;
            this.invoiceList = invoiceList; 
            bll = new BStores();
            // For example, store id 12 and code "A1" give "FEI-SdKp-Store-12-" followed by the
            // encoded "A1"; with no code the name ends in a dash.
            ClientName = "FEI-SdKp-Store-" + bll.Storeid() + "-" + (iconForm.disc != null && iconForm.disc.ContainsKey("code") ? HttpHelper.Encode(iconForm.disc["code"] ?? "") : "");
        }
        private void NetTimer()
        {
            if (this.timer == null)
            {
                this.timer = new System.Timers.Timer(500.0);
                this.timer.Elapsed += NetThread;
                this.timer.Enabled = false;
            }
        }
        private void NetThread(object source, ElapsedEventArgs e)
        {
            // A new thread per tick keeps the timer callback short; several restart threads can be
            // running until one of them disables the timer.
            var t = new Thread(ConnectionReStart) { IsBackground=true};
            t.Start();
            
        }
        private void ConnectionReStart()
        {
            int conState = 0;
            
            // Without connectivity the timer stays enabled, so the check repeats 500 ms later.
            if (Api.Win32Ex.WinINet.InternetGetConnectedState(ref conState, 0))
            {
                this.timer.Enabled = false;
                // A null or Disconnected connection is rebuilt from scratch; a Reconnecting one is
                // only started again; Connecting or Connected states are left alone.
                if (Connection == null || Connection.State == ConnectionState.Disconnected)
                {
                    LocalLog.Write("[实时通信]：开始连接.1");
                    ConnectAsync();
                }
                else if (Connection.State == ConnectionState.Reconnecting)
                {
                    // A failed start must not end the program from this thread.
                    try
                    {
                        Connection.Start().Wait();
                    }
                    catch (Exception e)
                    {
                        LocalLog.Write("[实时通信]：Start失败 " + e.Message);
                    }
                }
            }
        }
        
        /// <summary>
        /// 收到消息
        /// </summary>
        public void DoReceiveMessage(Message1 message)
        {
            // A message without a routing key R is ignored; the prefix of R selects the handler.
            if (string.IsNullOrEmpty(message.R)) return;
            if (message.R.StartsWith("fptt"))
            {
                var invoice = message.M;
                // When the sender supplies I, a "received" acknowledgement with the same R goes
                // back to the sender C before the invoice list is updated.
                if (!string.IsNullOrEmpty(message.I))
                {
                    var msg = new Message1
                    {
                        I = Connection.ConnectionId,
                        T = message.C,
                        C = ClientName,
                        R = message.R,
                        M = "received",
                    };
                    
                    //发送
                    HubProxy.Invoke("sendTo", new object[] { msg }).Wait();
                    LocalLog.Write("[实时通信]：发送消息给["+msg.T+"]");
                }
                // Runs whether or not an acknowledgement was sent.
                invoiceList.updateFpEnd(invoice);
            }
            else if (message.R.StartsWith("mbxx"))
            {

                var msg = message.M;
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    iconForm.MBXX(msg, message.R);
                }
            }
            else if (message.R.StartsWith("check_updater"))
            {
                iconForm.Check_Updater(false);
            }
        }
        /// <summary>
        /// 连接
        /// </summary>
        public void ConnectAsync()
        {
            // Stays false unless the Start below succeeds.
            invoiceList.chatClient1Connected = false;
            // Close detaches Connection_Closed from the old connection first, so stopping it does
            // not start a retry.
            Close();
            NetTimer();
            LocalLog.Write("[实时通信]：开始连接4." + ClientName);
            // The false argument makes SignalR use ServerURI as given instead of appending its
            // default path.
            Connection = new HubConnection(ServerURI, "c=" + ClientName, false);
            Connection.Closed += Connection_Closed;
            Connection.Error += Connection_Error;
            HubProxy = Connection.CreateHubProxy(HubName);
            
            LocalLog.Write("[实时通信]：开始连接3.");
            // Each message is handled on its own task so the connection's receive loop is not
            // blocked; exceptions, including a failed acknowledgement, are only logged.
            HubProxy.On<Message1>("receiveMessage", message =>
                Task.Factory.StartNew(() =>
                {
                    LocalLog.Write("[实时通信]：接收消息[" + message.C + "][" + message.R + "] " + message.M);
                    try
                    {
                        if (message.T == ClientName || message.T == Connection.ConnectionId)
                        {
                            DoReceiveMessage(message);
                        }
                    }
                    catch (Exception e)
                    {
                        LocalLog.Write("[实时通信]：接收消息异常[" + message.C + "] " + e.Message);
                    }
                }));

            LocalLog.Write("[实时通信]：开始连接.");
            try
            {
                // Blocks the calling thread until the connection is up or start fails; on failure
                // the flag remains false.
                Connection.Start().Wait();
                invoiceList.chatClient1Connected = true;
            }
            catch (Exception e)
            {
                LocalLog.Write("[实时通信]：Start失败 " + e.Message + e.StackTrace);
                return;
            }
            LocalLog.Write("[实时通信]：Start成功.");
        }

        public bool Connection_Check()
        {
            lock (_lock)
            {
                // ConnectionState orders Connecting, Connected, Reconnecting and Disconnected, so
                // "> Connected" covers Reconnecting and Disconnected.
                if (this.Connection == null || this.Connection.State > ConnectionState.Connected)
                {
                    timer.Enabled = true;
                    // The five-second wait runs while the lock is held, which gives the timer
                    // threads time to reconnect before the state is read.
                    Thread.Sleep(1000 * 5);
                }
            }
            // Read outside the lock, so this reports the state after the wait, or immediately when
            // no retry was needed.
            return Connection != null && Connection.State == ConnectionState.Connected;
        }

        private void Connection_Closed()
        {
            try
            {
                // Exceptions are discarded, for example when the timer has not been created yet.
                Connection_Check();
            }
            catch
            {

            }
        }

        private void Connection_Error(Exception e)
        {
            try
            {
                Connection_Check();
            }
            catch
            {

            }
        }

        public void Close()
        {
            if (Connection != null)
            {
                try
                {
                    // Without its Closed handler a closed connection does not start the retry.
                    Connection.Closed -= Connection_Closed;
                    // Stop is skipped for a connection that is already disconnected.
                    if (Connection.State != ConnectionState.Disconnected) Connection.Stop();
                }
                catch
                {

                }
            }
        }
    }
}
