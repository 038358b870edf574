// Stands in for Xamarin.Essentials' DeviceInfo and Connectivity: this machine as the device, with network
// access while any network interface is up (the server it talks to may be on this machine).
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }

    public readonly struct DevicePlatform
    {
        private readonly string name;

        public DevicePlatform(string name) => this.name = name;

        public override string ToString() => name;
    }

    public static class DeviceInfo
    {
        public static string Manufacturer => "Stand-in";

        public static string Model => Environment.MachineName;

        public static DevicePlatform Platform => new DevicePlatform(RuntimeInformation.OSDescription);

        public static string VersionString => Environment.OSVersion.VersionString;

        public static DeviceType DeviceType => DeviceType.Virtual;
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus != OperationalStatus.Down) ? NetworkAccess.Internet : NetworkAccess.None;
    }
}
