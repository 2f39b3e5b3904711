// Stand-in for the live channel: the ASP.NET SignalR 2 protocol as Microsoft.AspNet.SignalR.Client
// 2.4.2 speaks it (negotiate, connect, start, send, poll, ping, abort, reconnect) over the
// serverSentEvents and longPolling transports. sendTo(Message1) and the push path route a message
// to the connection whose client name (c in the query string) or connection id equals T, as
// receiveMessage; every routed message is printed.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace SdKp.StubServer
{
    public class Hub
    {
        private class Connection
        {
            public string Id, Name;
            public readonly BlockingCollection<JObject> Queue = new BlockingCollection<JObject>();
            public int MessageId;
        }

        private readonly ConcurrentDictionary<string, Connection> connections = new ConcurrentDictionary<string, Connection>();

        /// <summary>
        /// Every message routed, as printed.
        /// </summary>
        public readonly ConcurrentQueue<string> Routed = new ConcurrentQueue<string>();

        public void Handle(HttpListenerContext context, string action)
        {
            var query = context.Request.QueryString;
            Connection connection = null;
            string token = query["connectionToken"];
            if (token != null && !connections.TryGetValue(token, out connection) && action != "abort")
            {
                context.Response.StatusCode = 403;
                context.Response.Close();
                return;
            }
            switch (action)
            {
                case "negotiate":
                    var id = Guid.NewGuid().ToString();
                    connections[id] = new Connection { Id = id, Name = query["c"] };
                    Json(context, new
                    {
                        Url = "/signalr", ConnectionToken = id, ConnectionId = id, KeepAliveTimeout = (double?)null, DisconnectTimeout = 30.0,
                        ConnectionTimeout = 110.0, TryWebSockets = false, ProtocolVersion = "1.5", TransportConnectTimeout = 5.0, LongPollDelay = 0.0
                    });
                    return;
                case "start":
                    Json(context, new { Response = "started" });
                    return;
                case "ping":
                    Json(context, new { Response = "pong" });
                    return;
                case "abort":
                    // The connection's open event stream ends at once, as the client waits for it.
                    if (token != null && connections.TryRemove(token, out connection)) connection.Queue.Add(DropMarker);
                    context.Response.Close();
                    return;
                case "send":
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    var call = JObject.Parse(StubServer.ParseForm(body)["data"]);
                    if (string.Equals((string)call["M"], "sendTo", StringComparison.OrdinalIgnoreCase))
                        Route((JObject)call["A"][0]);
                    Json(context, new { I = (string)call["I"] });
                    return;
                case "connect":
                case "reconnect":
                case "poll":
                    if (query["transport"] == "serverSentEvents")
                        EventStream(context, connection);
                    else
                        Poll(context, connection, action == "connect");
                    return;
            }
            context.Response.StatusCode = 404;
            context.Response.Close();
        }

        /// <summary>
        /// Sends message to every connection whose client name or id equals its T; returns how many.
        /// </summary>
        public int Route(JObject message)
        {
            string target = (string)message["T"];
            var targets = connections.Values.Where(x => x.Name == target || x.Id == target).ToList();
            string line = $"[route] {message["C"]} -> {target} ({targets.Count}) {message["R"]}: {message["M"]}";
            Console.WriteLine(line);
            Routed.Enqueue(line);
            foreach (var connection in targets)
                connection.Queue.Add(new JObject { ["H"] = "Chat1Hub", ["M"] = "receiveMessage", ["A"] = new JArray(message) });
            return targets.Count;
        }

        private static readonly JObject DropMarker = new JObject();

        /// <summary>
        /// Ends every open event stream, as a dropped network would; clients reconnect to the same
        /// connection and get what was routed meanwhile.
        /// </summary>
        public void Drop()
        {
            foreach (var connection in connections.Values)
                connection.Queue.Add(DropMarker);
        }

        private volatile bool closed;

        /// <summary>
        /// Ends every stream for good, when the server stops.
        /// </summary>
        public void Close()
        {
            closed = true;
            Drop();
        }

        private static void Json(HttpListenerContext context, object value)
        {
            StubServer.Write(context, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), "application/json; charset=utf-8");
        }

        private static string Batch(Connection connection, IEnumerable<JObject> messages, bool init)
        {
            var reply = new JObject { ["C"] = "d-" + Interlocked.Increment(ref connection.MessageId), ["M"] = new JArray(messages) };
            if (init) reply["S"] = 1;
            return reply.ToString(Formatting.None);
        }

        /// <summary>
        /// serverSentEvents: the response stays open and each message batch is one data event; an
        /// empty event every ten seconds finds a dropped client.
        /// </summary>
        private void EventStream(HttpListenerContext context, Connection connection)
        {
            var response = context.Response;
            response.ContentType = "text/event-stream";
            response.SendChunked = true;
            var output = response.OutputStream;
            void Send(string data)
            {
                byte[] bytes = Encoding.UTF8.GetBytes("data: " + data + "\n\n");
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
            }
            try
            {
                Send("initialized");
                Send(Batch(connection, new JObject[0], true));
                while (!closed && connections.ContainsKey(connection.Id))
                {
                    if (connection.Queue.TryTake(out JObject message, 10000))
                    {
                        if (message == DropMarker) break;
                        Send(Batch(connection, new[] { message }, false));
                    }
                    else
                        Send("{}");
                }
            }
            catch (Exception)
            {
                // The client went away; a reconnect opens a new stream for the same connection.
            }
            finally
            {
                try { response.Close(); } catch { }
            }
        }

        /// <summary>
        /// longPolling: connect answers at once, a poll waits up to five seconds for messages.
        /// </summary>
        private void Poll(HttpListenerContext context, Connection connection, bool init)
        {
            var messages = new List<JObject>();
            if (!init && connection.Queue.TryTake(out JObject first, 5000))
            {
                messages.Add(first);
                while (connection.Queue.TryTake(out JObject more)) messages.Add(more);
                messages.Remove(DropMarker);
            }
            StubServer.Write(context, Encoding.UTF8.GetBytes(Batch(connection, messages, init)), "application/json; charset=utf-8");
        }
    }
}
