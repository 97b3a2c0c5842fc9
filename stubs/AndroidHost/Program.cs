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
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static int busy;

        /// <summary>Launches the activity that the manifest in <paramref name="folder"/> names as MAIN/LAUNCHER.</summary>
        public static Android.App.Activity Start(string folder)
        {
            var manifest = XDocument.Load(Path.Combine(folder, "Properties", "AndroidManifest.xml"));
            bool Has(XElement filter, string element, string name) => filter.Elements(element).Any(e => (string)e.Attribute(android + "name") == name);
            var name = (string)manifest.Descendants("activity").First(a => a.Elements("intent-filter").Any(f =>
                Has(f, "action", "android.intent.action.MAIN") && Has(f, "category", "android.intent.category.LAUNCHER"))).Attribute(android + "name");
            if (name.StartsWith("."))
                name = (string)manifest.Root.Attribute("package") + name;
            var type = Assembly.Load(new AssemblyName("FenleBex.Droid")).GetType(name, true);
            // Android gives the app its own documents folder (MyDocuments: the outbox, the report images); here one
            // inside the app's data folder, where .NET finds it through XDG_DOCUMENTS_DIR.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateDirectory(Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "Documents")).FullName);
            var activity = (Android.App.Activity)Activator.CreateInstance(type);
            activity.PerformCreate(null);
            return activity;
        }

        public static int Main(string[] args) => Run(() => Start(AppContext.BaseDirectory));

        // Starts the app on the "main" (UI) thread, then shows the screen and passes on commands until quit.
        internal static int Run(Action start)
        {
            var output = new WatchedWriter(Console.Out);
            Console.SetOut(output);
            var input = new SharedInput(Console.In, output, Console.IsInputRedirected);
            DialogConsole.In = input;
            new Thread(() =>
            {
                foreach (var action in work.GetConsumingEnumerable())
                {
                    try { action(); }
                    catch (Exception e) { Console.Out.WriteLine("[host] " + (e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message); }
                    Interlocked.Decrement(ref busy);
                }
            }) { Name = "main", IsBackground = true }.Start();
            var screen = new Screen();
            OnMain(start);
            while (true)
            {
                // Wait until the app is quiet: no dialog waits for its answer, the main thread is idle, no loading
                // mask is up and nothing was printed for 300 ms; without a dialog waiting, 5 s at most (30 s under a
                // loading mask, which takes no touches on a phone either).
                for (var since = DateTime.UtcNow; ; Thread.Sleep(50))
                {
                    var now = DateTime.UtcNow;
                    if (input.DialogsWaiting > 0)
                        since = now;
                    else if ((Volatile.Read(ref busy) == 0 && !output.Loading && now - output.LastWrite > TimeSpan.FromMilliseconds(300))
                        || now - since > TimeSpan.FromSeconds(output.Loading ? 30 : 5))
                        break;
                }
                if (screen.Quit)
                    break;
                OnMain(() => Console.Out.Write(screen.Render() + "> "));
                var line = input.ReadCommand()?.Trim();
                if (line == null || line == "quit")
                    break;
                if (line.Length > 0)
                    Post(() => screen.Do(line));
            }
            Console.Out.WriteLine();
            return 0;
        }

        static void Post(Action action) { Interlocked.Increment(ref busy); work.Add(action); }

        static void OnMain(Action action)
        {
            using var done = new ManualResetEventSlim();
            Post(() => { try { action(); } finally { done.Set(); } });
            done.Wait();
        }
    }

    /// <summary>Standard output that remembers when it was last written to and whether a loading mask is up.</summary>
    sealed class WatchedWriter : TextWriter
    {
        readonly TextWriter inner;
        long last = DateTime.UtcNow.Ticks;

        public volatile bool Loading;
        public WatchedWriter(TextWriter inner) { this.inner = inner; }
        public DateTime LastWrite => new DateTime(Interlocked.Read(ref last), DateTimeKind.Utc);
        public override Encoding Encoding => inner.Encoding;
        public override void Write(char value) { lock (inner) inner.Write(value); Touch(); }
        public override void Write(string value) { lock (inner) { inner.Write(value); inner.Flush(); } Touch(); }

        public override void WriteLine(string value)
        {
            Write(value + Environment.NewLine);
            if (value != null && value.StartsWith("[LOADING] "))
                Loading = value != "[LOADING] done";
        }

        public void Touch() => Interlocked.Exchange(ref last, DateTime.UtcNow.Ticks);
    }

    /// <summary>
    /// The one reader of standard input. Dialogs read through ReadLine (DialogConsole.In) and come first;
    /// the host takes a command line only while no dialog waits. Piped lines are echoed.
    /// </summary>
    sealed class SharedInput : TextReader
    {
        readonly object gate = new object();
        readonly Queue<string> lines = new Queue<string>();
        readonly WatchedWriter output;
        readonly bool echo;
        bool ended;
        int dialogs;

        public SharedInput(TextReader source, WatchedWriter output, bool echo)
        {
            (this.output, this.echo) = (output, echo);
            new Thread(() =>
            {
                string line;
                while ((line = source.ReadLine()) != null)
                    lock (gate) { lines.Enqueue(line); Monitor.PulseAll(gate); }
                lock (gate) { ended = true; Monitor.PulseAll(gate); }
            }) { Name = "stdin", IsBackground = true }.Start();
        }

        public int DialogsWaiting { get { lock (gate) return dialogs; } }

        public override string ReadLine()
        {
            lock (gate)
            {
                dialogs++;
                Monitor.PulseAll(gate);
                while (lines.Count == 0 && !ended)
                    Monitor.Wait(gate);
                dialogs--;
                Monitor.PulseAll(gate);
                return Take();
            }
        }

        /// <summary>The next command line; "" when a dialog was answered meanwhile (show the screen again).</summary>
        public string ReadCommand()
        {
            lock (gate)
            {
                var answered = false;
                for (; dialogs > 0 || (lines.Count == 0 && !ended); Monitor.Wait(gate))
                    answered |= dialogs > 0;
                return answered ? "" : Take();
            }
        }

        string Take()
        {
            var line = lines.Count > 0 ? lines.Dequeue() : null;
            if (line != null && echo)
                output.WriteLine(line);
            output.Touch();
            return line;
        }
    }
}
