/// <summary>
/// Gathers the app's fixed identity and service settings as constants: product name, bundle id and
/// version strings, store and privacy links, and app and unit ids for ads, analytics and social
/// services, with a separate block of ids meant for testing. LinkRateUs is joined at compile time
/// from the store details address and BundleId, so changing BundleId changes the rate link too.
/// Production and test ids sit side by side and nothing here picks between them, so callers must
/// choose a set. BundleVersion and BundleVersionCode are strings, not numbers.
/// </summary>
public class ProductInfo {

    private const string CompanyName = "ElroDor";

    public const string ProductName = "Highway Multiple Crazy: Car Racing";
    public const string BundleId = "com.elrodor.freefun.highwayracing.crazy.car";
    public const string BundleVersion = "1.0.0";
    public const string BundleVersionCode = "2";

    // Web Links to Others Games
    public const string LinkMoreGames = "https://play.google.com/store/apps/developer?id=ElroDor%20Action%20Free%20Fun%20Games&hl=en";

    // Link to Rate Us App
    public const string LinkRateUs = "https://play.google.com/store/apps/details?id=" + BundleId + "";

    // Link to Privacy Policy
    public const string LinkPrivacyPolicy = "https://privacy.example/policy";

    // Google Analytics Platform
    public const string GoogleAnalyticsAndroidTrackingId = "YOUR_GOOGLE_ANALYTICS_TRACKING_ID";

    // Facebook Id App
    public const string FacebookAppId = "YOUR_FACEBOOK_APP_ID";

    // Admob - Production Ids
    public const string AdmobAppId = "YOUR_ADMOB_APP_ID";
    public const string AdmobBannerId = "YOUR_ADMOB_BANNER_ID";
    public const string AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
    public const string AdmobRewardedVideoId = "YOUR_ADMOB_REWARDED_VIDEO_ID";
    public const string AdmobNativeAdvancedId = "";
    public const string AdmobNativeExpressSmallTemplateId = "";
    public const string AdmobNativeExpressLargeTemplateId = "";

    // Heyzap Id
    public const string HeyzapPublisherId = "YOUR_HEYZAP_PUBLISHER_ID";

    // Unity Id
    public const string UnityId = "YOUR_UNITY_ADS_GAME_ID";

    // => ADVERT
    public const string Advert1 = "https://play.google.com/store/apps/details?id=com.dralavex.ModernForceWarShootingAction";
    public const string Advert2 = "https://play.google.com/store/apps/details?id=com.dralavex.elite.frontline.commando.assassin.shooter";

    // Admob - Testing Ids
    public const string AdmobAppIdTest = "ca-app-pub-3940256099942544~3347511713";
    public const string AdmobBannerIdTest = "ca-app-pub-3940256099942544/6300978111";
    public const string AdmobInterstitialIdTest = "ca-app-pub-3940256099942544/1033173712";
    public const string AdmobRewardedVideoIdTest = "ca-app-pub-3940256099942544/5224354917";
    public const string AdmobNativeAdvancedIdTest = "ca-app-pub-3940256099942544/2247696110";
    public const string AdmobNativeExpressSmallTemplateIdTest = "ca-app-pub-3940256099942544/2793859312";
    public const string AdmobNativeExpressLargeTemplateIdTest = "ca-app-pub-3940256099942544/2177258514";
    // Heyzap Id
    public const string HeyzapPublisherIdTest = "YOUR_HEYZAP_PUBLISHER_ID_TEST";
    // Unity Id - Test
    public const string UnityIdTest = "YOUR_UNITY_ADS_GAME_ID_TEST";
}
