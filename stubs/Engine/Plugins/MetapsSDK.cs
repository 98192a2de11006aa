// Stand-in for the Metaps offer-wall SDK (the calls the game makes): a device with no offer wall; it keeps its settings and offers nothing.
using UnityEngine;

namespace MetapsSDK
{
    public class MetapsSettings
    {
        public readonly string accountId;
        public readonly string appId;
        public readonly string appSecret;
        public readonly bool isTest;

        public MetapsSettings(string accountId, string appId, string appSecret, bool isTest)
        {
            this.accountId = accountId;
            this.appId = appId;
            this.appSecret = appSecret;
            this.isTest = isTest;
        }
    }

    public static class Metaps
    {
        static MetapsSettings settings;

        public static void Initialize(MetapsSettings settings)
        {
            Metaps.settings = settings;
        }

        /// <summary>No offers are served here.</summary>
        public static bool OfferEnabled
        {
            get { return false; }
        }

        public static void LaunchOfferWall(string userId, string scenario)
        {
            Debug.Log("Metaps: no offer wall on this device (" + scenario + ")");
        }
    }
}
