// Stand-in for Mono.Android's Android.Telephony: the device has no SIM, so its mobile network
// type is Unknown.
namespace Android.Telephony
{
    public enum NetworkType
    {
        Unknown = 0,
        Gprs = 1,
        Edge = 2,
        Umts = 3,
        Cdma = 4,
        Evdo0 = 5,
        EvdoA = 6,
        OneXrtt = 7,
        Hsdpa = 8,
        Hsupa = 9,
        Hspa = 10,
        Iden = 11,
        EvdoB = 12,
        Lte = 13,
        Ehrpd = 14,
        Hspap = 15,
    }

    /// <summary>The telephony service.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public NetworkType NetworkType => NetworkType.Unknown;
    }
}
