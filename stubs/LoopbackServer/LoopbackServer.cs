// Shared plumbing of the HTTP server stand-ins (AdServer, FirmwareServer, ScanUploadServer,
// VinDecodeServer), which stand in for outside servers that can't be had here: an HttpListener on
// 127.0.0.1 only that hands each request to the stand-in's Handle, and the Main they share.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace FenleBex.StandIns
{
    public abstract class LoopbackServer
    {
        private HttpListener listener;

        /// <summary>This server's base URL, once started.</summary>
        protected string BaseUrl { get; private set; }

        /// <summary>Starts listening on 127.0.0.1 (port 0 picks a free one); returns the base URL.</summary>
        public string Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUrl = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            HttpListener running = listener;
            Task.Run(() => Serve(running));
            return BaseUrl;
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
        }

        private void Serve(HttpListener running)
        {
            while (running.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = running.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Task.Run(() => HandleOrFail(context));
            }
        }

        private void HandleOrFail(HttpListenerContext context)
        {
            try
            {
                Handle(context);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[" + GetType().Assembly.GetName().Name + "] " + e.Message);
                try { ReplyFailure(context, e.Message); } catch (Exception) { }
            }
        }

        /// <summary>The path given, else the environment variable's value, else fallback; made absolute.</summary>
        protected static string PathSetting(string given, string variable, string fallback)
        {
            string path = string.IsNullOrEmpty(given) ? Environment.GetEnvironmentVariable(variable) : given;
            return Path.GetFullPath(string.IsNullOrEmpty(path) ? fallback : path);
        }

        /// <summary>A file or folder shipped beside the stand-in's assembly.</summary>
        protected string BesideAssembly(string name)
        {
            return Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), name);
        }

        /// <summary>Answers one request.</summary>
        protected abstract void Handle(HttpListenerContext context);

        /// <summary>The 500 answer when Handle throws; plain text unless the stand-in answers otherwise.</summary>
        protected virtual void ReplyFailure(HttpListenerContext context, string message)
        {
            Reply(context, 500, "text/plain", message);
        }

        /// <summary>{"status": state, "message": message} as JSON.</summary>
        protected static void ReplyStatus(HttpListenerContext context, int status, string state, string message)
        {
            JsonObject body = new JsonObject { ["status"] = state, ["message"] = message };
            Reply(context, status, "application/json", body.ToJsonString());
        }

        protected static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            Reply(context, status, contentType, Encoding.UTF8.GetBytes(text));
        }

        protected static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Main of a stand-in, "[port] [argument]": a number is the port, anything else is given to create.
        /// Port default: the portVariable environment variable, else defaultPort. Prints
        /// "&lt;name&gt; on &lt;base URL&gt; &lt;describe(server)&gt;" and runs until stdin closes or Ctrl-C.
        /// </summary>
        public static int Run<T>(string[] args, string portVariable, int defaultPort, Func<string, T> create, Func<T, string> describe)
            where T : LoopbackServer
        {
            string portText = args.FirstOrDefault(a => a.All(char.IsDigit)) ?? Environment.GetEnvironmentVariable(portVariable);
            string argument = args.FirstOrDefault(a => !a.All(char.IsDigit));
            int port = string.IsNullOrEmpty(portText) ? defaultPort : int.Parse(portText);

            T server = create(argument);
            Console.WriteLine($"{server.GetType().Assembly.GetName().Name} on {server.Start(port)} {describe(server)}");
            RunUntilStdinClosesOrCtrlC();
            server.Stop();
            return 0;
        }

        private static void RunUntilStdinClosesOrCtrlC()
        {
            ManualResetEventSlim done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
            done.Wait();
        }
    }
}
