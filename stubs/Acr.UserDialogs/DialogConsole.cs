// Stand-in for Acr.UserDialogs: the console the text dialogs talk through. A host program or a test sets
// In/Out to its own reader and writer; by default they are Console.In and Console.Out.
using System;
using System.IO;

namespace Acr.UserDialogs
{
    public static class DialogConsole
    {
        static TextReader input;
        static TextWriter output;

        public static TextReader In
        {
            get => input ?? Console.In;
            set => input = value;
        }

        public static TextWriter Out
        {
            get => output ?? Console.Out;
            set => output = value;
        }

        // One dialog at a time owns the console: its question and the line that answers it.
        internal static readonly object Sync = new object();

        internal static void WriteLine(string text)
        {
            lock (Sync)
            {
                Out.WriteLine(text);
                Out.Flush();
            }
        }

        // Prints the question and reads the answering line; null means the input has ended.
        internal static string Ask(string question)
        {
            lock (Sync)
            {
                Out.WriteLine(question);
                Out.Flush();
                return In.ReadLine();
            }
        }
    }
}
