// Stand-in for the Chartboost ad service (ChartboostSDK): no ad network is reached; an interstitial
// only prints that an ad would show.
using UnityEngine;

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Engine.Print("[ad] an interstitial ad would show at " + location);
    }
}
