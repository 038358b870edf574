// Stands in for Xamarin.Essentials' file objects (FileBase, FileResult, ReadOnlyFile, ShareFile, EmailAttachment)
// and its pickers (FilePicker, MediaPicker): a picked file is a path that the host gives (StandIn.AskFilePath).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public abstract class FileBase
    {
        protected FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class EmailAttachment : FileBase
    {
        public EmailAttachment(string fullPath) : base(fullPath)
        {
        }
    }

    public static class FilePicker
    {
        public static async Task<FileResult> PickAsync() => (await PickAsync("file")).FirstOrDefault();

        public static async Task<IEnumerable<FileResult>> PickMultipleAsync()
        {
            var files = await PickAsync("files (separated by ';')");
            return files.Count == 0 ? null : files;
        }

        internal static async Task<List<FileResult>> PickAsync(string what)
        {
            var answer = await StandIn.AskFilePath(what);
            return (answer ?? string.Empty).Split(';').Select(p => p.Trim()).Where(p => p.Length > 0).Select(p => new FileResult(Path.GetFullPath(p))).ToList();
        }
    }

    public static class MediaPicker
    {
        public static bool IsCaptureSupported => true;

        public static async Task<FileResult> CapturePhotoAsync() => (await FilePicker.PickAsync("photo taken")).FirstOrDefault();

        public static async Task<FileResult> PickPhotoAsync() => (await FilePicker.PickAsync("photo")).FirstOrDefault();
    }
}
