// Stand-in for the Android system on a phone: it reads the app's manifest, launches the launcher activity
// (calls its OnCreate) and draws the app's screens, here as text on the console, passing the user's taps,
// typing and the back key from standard input. It decides nothing for the app.
//   tap <n|text>  type <n|field> <text>  back  show  quit   (end of input = quit)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Acr.UserDialogs;

namespace AndroidHost
{
    public static class Program
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        /// <summary>Launches the activity the manifest in <paramref name="folder"/> names as MAIN/LAUNCHER.</summary>
        public static Android.App.Activity Start(string folder)
        {
            var manifest = XDocument.Load(Path.Combine(folder, "Properties", "AndroidManifest.xml"));
            var name = manifest.Descendants("activity").First(a => a.Elements("intent-filter").Any(f =>
                f.Elements("action").Any(e => (string)e.Attribute(android + "name") == "android.intent.action.MAIN") &&
                f.Elements("category").Any(e => (string)e.Attribute(android + "name") == "android.intent.category.LAUNCHER")))
                .Attribute(android + "name").Value;
            var package = (string)manifest.Root.Attribute("package");
            if (name.StartsWith("."))
                name = package + name;
            var type = Assembly.Load(new AssemblyName("FenleBex.Droid")).GetType(name, true);
            var activity = (Android.App.Activity)Activator.CreateInstance(type);
            activity.PerformCreate(null);
            return activity;
        }

        public static int Main(string[] args) => Run(() => Start(AppContext.BaseDirectory));

        // Starts the app on the main thread, then shows the screen and passes on commands until quit.
        internal static int Run(Action start)
        {
            var output = new WatchedWriter(Console.Out);
            Console.SetOut(output);
            var input = new SharedInput(Console.In, Console.IsInputRedirected ? output : null);
            DialogConsole.In = input;
            DialogConsole.Out = Console.Out;
            var main = new MainThread();
            var screen = new Screen();
            main.Run(start);
            while (!screen.Quit)
            {
                WaitQuiet(input, output, main);
                if (screen.Quit)
                    break;
                main.Run(() => Console.Out.Write(screen.Render()));
                Console.Out.Write("> ");
                var line = input.ReadCommand();
                if (line == null)
                    break;
                line = line.Trim();
                if (line == "quit")
                    break;
                if (line.Length > 0)
                    main.Post(() => screen.Do(line));
            }
            Console.Out.WriteLine();
            return 0;
        }

        // The app is quiet when no dialog waits for an answer, the main thread is idle and nothing has been
        // printed for 300 ms; without a dialog waiting, the wait ends after 5 s in any case.
        static void WaitQuiet(SharedInput input, WatchedWriter output, MainThread main)
        {
            var since = DateTime.UtcNow;
            while (true)
            {
                Thread.Sleep(50);
                var now = DateTime.UtcNow;
                if (input.DialogsWaiting > 0)
                    since = now;
                else if ((main.Idle && now - output.LastWrite > TimeSpan.FromMilliseconds(300) && now - input.LastRead > TimeSpan.FromMilliseconds(300)) || now - since > TimeSpan.FromSeconds(5))
                    return;
            }
        }
    }

    /// <summary>A dedicated "main" (UI) thread running the host's work items in turn.</summary>
    sealed class MainThread
    {
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        int busy;

        public MainThread()
        {
            new Thread(() =>
            {
                foreach (var action in work.GetConsumingEnumerable())
                {
                    try { action(); }
                    catch (Exception e) { Console.Out.WriteLine("[host] " + (e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message); }
                    Interlocked.Decrement(ref busy);
                }
            }) { Name = "main", IsBackground = true }.Start();
        }

        public bool Idle => Volatile.Read(ref busy) == 0;

        public void Post(Action action)
        {
            Interlocked.Increment(ref busy);
            work.Add(action);
        }

        public void Run(Action action)
        {
            using (var done = new ManualResetEventSlim())
            {
                Post(() => { try { action(); } finally { done.Set(); } });
                done.Wait();
            }
        }
    }

    /// <summary>Standard output that remembers when it was last written to.</summary>
    sealed class WatchedWriter : TextWriter
    {
        readonly TextWriter inner;
        long last = DateTime.UtcNow.Ticks;

        public WatchedWriter(TextWriter inner) { this.inner = inner; }

        public DateTime LastWrite => new DateTime(Interlocked.Read(ref last), DateTimeKind.Utc);

        public override Encoding Encoding => inner.Encoding;

        public override void Write(char value) { lock (inner) inner.Write(value); Touch(); }

        public override void Write(string value) { lock (inner) { inner.Write(value); inner.Flush(); } Touch(); }

        public override void WriteLine(string value) { lock (inner) { inner.WriteLine(value); inner.Flush(); } Touch(); }

        public override void Flush() { lock (inner) inner.Flush(); }

        void Touch() => Interlocked.Exchange(ref last, DateTime.UtcNow.Ticks);
    }

    /// <summary>
    /// The one reader of standard input. Dialogs read through ReadLine (DialogConsole.In) and come first;
    /// the host takes a command line only while no dialog waits. Piped lines are echoed.
    /// </summary>
    sealed class SharedInput : TextReader
    {
        readonly object gate = new object();
        readonly Queue<string> lines = new Queue<string>();
        readonly TextWriter echo;
        bool ended;
        int dialogs;
        long lastRead;

        public SharedInput(TextReader source, TextWriter echo)
        {
            this.echo = echo;
            new Thread(() =>
            {
                string line;
                while ((line = source.ReadLine()) != null)
                    lock (gate) { lines.Enqueue(line); Monitor.PulseAll(gate); }
                lock (gate) { ended = true; Monitor.PulseAll(gate); }
            }) { Name = "stdin", IsBackground = true }.Start();
        }

        public int DialogsWaiting { get { lock (gate) return dialogs; } }

        public DateTime LastRead => new DateTime(Interlocked.Read(ref lastRead), DateTimeKind.Utc);

        public override string ReadLine()
        {
            lock (gate)
            {
                dialogs++;
                Monitor.PulseAll(gate);
                try
                {
                    while (lines.Count == 0 && !ended)
                        Monitor.Wait(gate);
                    return Take();
                }
                finally
                {
                    dialogs--;
                    Interlocked.Exchange(ref lastRead, DateTime.UtcNow.Ticks);
                    Monitor.PulseAll(gate);
                }
            }
        }

        /// <summary>The next command line; "" when a dialog was answered meanwhile (show the screen again).</summary>
        public string ReadCommand()
        {
            lock (gate)
            {
                var answered = false;
                while (dialogs > 0 || (lines.Count == 0 && !ended))
                {
                    answered |= dialogs > 0;
                    Monitor.Wait(gate);
                }
                return answered ? "" : Take();
            }
        }

        string Take()
        {
            var line = lines.Count > 0 ? lines.Dequeue() : null;
            if (line != null)
                echo?.WriteLine(line);
            return line;
        }
    }
}
