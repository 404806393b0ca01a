// Stand-in for Mono.Android's Android.Net: Uri and the connectivity service. The device has one
// Wi-Fi network, connected and with internet (the servers it talks to run on this machine).
using System;

namespace Android.Net
{
    /// <summary>A URI such as content://authority/path.</summary>
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);

        /// <summary>The decoded path, e.g. the file path of a FileProvider URI.</summary>
        public abstract string Path { get; }

        sealed class StringUri : Uri
        {
            readonly string text;

            public StringUri(string text)
            {
                this.text = text;
            }

            public override string Path
            {
                get
                {
                    var rest = text;
                    var scheme = rest.IndexOf("://", StringComparison.Ordinal);
                    if (scheme >= 0)
                    {
                        rest = rest.Substring(scheme + 3);
                        var slash = rest.IndexOf('/');
                        rest = slash >= 0 ? rest.Substring(slash) : string.Empty;
                    }
                    var end = rest.IndexOfAny(new[] { '?', '#' });
                    return System.Uri.UnescapeDataString(end >= 0 ? rest.Substring(0, end) : rest);
                }
            }

            public override string ToString() => text;
        }
    }

    public enum NetCapability
    {
        Internet = 12,
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    /// <summary>A network the device is on.</summary>
    public class Network : Java.Lang.Object
    {
    }

    /// <summary>What a network offers.</summary>
    public class NetworkCapabilities : Java.Lang.Object
    {
        public bool HasCapability(NetCapability capability) => capability == NetCapability.Internet;
    }

    /// <summary>The state of a network.</summary>
    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsAvailable => true;

        public bool IsConnected => true;

        public ConnectivityType Type => ConnectivityType.Wifi;
    }

    /// <summary>The connectivity service.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        readonly Network wifi = new Network();
        readonly NetworkInfo wifiInfo = new NetworkInfo();

        public NetworkInfo ActiveNetworkInfo => wifiInfo;

        public Network[] GetAllNetworks() => new[] { wifi };

        public NetworkInfo[] GetAllNetworkInfo() => new[] { wifiInfo };

        public NetworkCapabilities GetNetworkCapabilities(Network network) => network == wifi ? new NetworkCapabilities() : null;

        public NetworkInfo GetNetworkInfo(Network network) => network == wifi ? wifiInfo : null;
    }
}
