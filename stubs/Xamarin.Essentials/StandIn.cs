// Stands in for the device behind Xamarin.Essentials: where its files live and how a picked file is chosen.
// The host sets DataFolder (or the environment variable GARMEDOR_DEVICE_DIR) and may replace AskFilePath;
// by default the data folder is ~/.garmedor/device and a file path is read from the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class StandIn
    {
        public static string DataFolder { get; set; } = Environment.GetEnvironmentVariable("GARMEDOR_DEVICE_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".garmedor", "device");

        /// <summary>
        /// Asks for the path of a file to pick (the argument says what for); null or empty cancels.
        /// </summary>
        public static Func<string, Task<string>> AskFilePath { get; set; } = what =>
        {
            Console.WriteLine($"[device] path of the {what} to pick (empty to cancel):");
            return Task.FromResult(Console.ReadLine());
        };

        internal static string Folder(string name)
        {
            var folder = Path.Combine(DataFolder, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static void Print(string what) => Console.WriteLine("[device] " + what);
    }

    /// <summary>
    /// A string dictionary kept in a JSON file of the data folder, written on every change.
    /// </summary>
    internal class KeyValueFile
    {
        private readonly string name;
        private readonly object gate = new object();

        public KeyValueFile(string name) => this.name = name;

        private string FilePath => Path.Combine(StandIn.Folder(""), name);

        private Dictionary<string, string> Read() => File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        public string Get(string key)
        {
            lock (gate)
                return Read().TryGetValue(key, out var value) ? value : null;
        }

        public void Set(string key, string value)
        {
            lock (gate)
            {
                var values = Read();
                values[key] = value;
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }

        public bool Remove(string key)
        {
            lock (gate)
            {
                var values = Read();
                var removed = values.Remove(key);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
                return removed;
            }
        }
    }
}
