/*
 * Holds fixed settings as compile-time string constants: package identifiers, ad unit identifiers
 * split by QA or live build and by platform, analytics and mediation app keys, a content host and
 * a share link base. Nothing here chooses between QA and live or between platforms, so callers
 * pick the matching constant.
 */
using UnityEngine;

namespace Core.Utils
{
    /// <summary>
    /// Because these are const, each value is compiled into the code that reads it, so changing one
    /// needs those callers rebuilt.
    /// </summary>
    public static class EmbededCoreConfig
    {
        public const string IOS_PACKAGE_NAME = "com.ellavio.spillz";
        public const string QA_ADMOB_AD_UNIT_BANNER_ANDROID = "YOUR_QA_BANNER_ANDROID_AD_UNIT_ID";
        public const string ITUNES_APP_ID = "YOUR_ITUNES_APP_ID";
        public const string CLOUDFRONT_URL = "cdn.spillz.example";
        /// <summary>
        /// Android and iOS package names are separate constants despite equal values, so either can
        /// change alone.
        /// </summary>
        public const string ANDROID_PACKAGE_NAME = "com.ellavio.spillz";
        public const string QA_ADMOB_AD_UNIT_INTERSTITIAL_IOS = "YOUR_QA_INTERSTITIAL_IOS_AD_UNIT_ID";
        public const string LIVE_ADMOB_AD_UNIT_REWARD_ANDROID = "YOUR_LIVE_REWARD_ANDROID_AD_UNIT_ID";
        public const string SUPERSONIC_APP_KEY_ANDROID = "YOUR_SUPERSONIC_APP_KEY_ANDROID";
        public const string QA_ADMOB_AD_UNIT_REWARD_ANDROID = "YOUR_QA_REWARD_ANDROID_AD_UNIT_ID";
        public const string QA_ADMOB_AD_UNIT_INTERSTITIAL_ANDROID = "YOUR_QA_INTERSTITIAL_ANDROID_AD_UNIT_ID";
        public const string QA_ADMOB_AD_UNIT_REWARD_IOS = "YOUR_QA_REWARD_IOS_AD_UNIT_ID";
        public const string LIVE_ADMOB_AD_UNIT_REWARD_IOS = "YOUR_LIVE_REWARD_IOS_AD_UNIT_ID";
        public const string SUPERSONIC_APP_KEY_AMAZON = "";
        public const string LIVE_ADMOB_AD_UNIT_BANNER_IOS = "YOUR_LIVE_BANNER_IOS_AD_UNIT_ID";
        public const string LIVE_ADMOB_AD_UNIT_BANNER_ANDROID = "YOUR_LIVE_BANNER_ANDROID_AD_UNIT_ID";
        public const string LIVE_ADMOB_AD_UNIT_INTERSTITIAL_IOS = "YOUR_LIVE_INTERSTITIAL_IOS_AD_UNIT_ID";
        /// <summary>
        /// Unlike the content host, this value carries a scheme and trailing slash, so a path can
        /// be appended directly.
        /// </summary>
        public const string NATIVE_SHARE_LINK = "http://gallery.spillz.example/";
        public const string QA_ADMOB_AD_UNIT_BANNER_IOS = "YOUR_QA_BANNER_IOS_AD_UNIT_ID";
        public const string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";
        public const string LIVE_ADMOB_AD_UNIT_INTERSTITIAL_ANDROID = "YOUR_LIVE_INTERSTITIAL_ANDROID_AD_UNIT_ID";
        public const string SUPERSONIC_APP_KEY_IOS = "YOUR_SUPERSONIC_APP_KEY_IOS";
    }
}
