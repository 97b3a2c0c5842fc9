// Stand-in for Xamarin.Essentials.Launcher and Browser: off-device nothing can open a link or a file, so
// each request is printed to stdout as one line "OPEN <uri or file path>".
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            Open(uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(OpenFileRequest request)
        {
            Open(request.File.FullPath);
            return Task.CompletedTask;
        }

        public static Task<bool> TryOpenAsync(string uri) => TryOpenAsync(new Uri(uri));

        /// <summary>
        /// Always reports success; the library gives false when nothing can open the uri.
        /// </summary>
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            Open(uri);
            return Task.FromResult(true);
        }

        static void Open(Uri uri) => Open((uri ?? throw new ArgumentNullException(nameof(uri))).ToString());

        static void Open(string what) => Console.Out.WriteLine("OPEN " + what);
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => Launcher.OpenAsync(uri);

        public static Task OpenAsync(Uri uri) => Launcher.OpenAsync(uri);
    }

    public class OpenFileRequest
    {
        public OpenFileRequest()
        {
        }

        public OpenFileRequest(string title, ReadOnlyFile file)
        {
            Title = title;
            File = file;
        }

        public string Title { get; set; }

        public ReadOnlyFile File { get; set; }
    }

    public abstract class FileBase
    {
        protected FileBase(string fullPath)
        {
            if (fullPath == null)
                throw new ArgumentNullException(nameof(fullPath));
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(System.IO.File.OpenRead(FullPath));
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }
}
