// Stand-in for the Android SDK adapter (channel sign-in, analytics, country code, advertising id, store SKU details).
// Plain: no device, store or SDK behind it. No SKU details unless a test sets SkuPrices.
using System;
using System.Collections.Generic;
using System.Globalization;

public class AndroidSDKAdapter
{
    public static readonly AndroidSDKAdapter Instance = new AndroidSDKAdapter();

    // Channel sign-in result, set by the host; empty when no channel account is signed in.
    public static int PlatformID;
    public static string OpenID = string.Empty;
    public static string OpenKey = string.Empty;

    public static Action<string> OnCountryCodeResult;
    public static Action<string> OnAdvertisingIDResult;

    public static string CountryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
    public static string AdvertisingID = Guid.NewGuid().ToString();
    // Store prices by SKU key; empty, so nothing is priced unless a test's own call sets one.
    public static readonly Dictionary<string, string> SkuPrices = new Dictionary<string, string>();

    public void Initialize()
    {
    }

    public void TrackEvent(string eventId)
    {
    }

    public void GetCountryCode()
    {
        if (OnCountryCodeResult != null)
            OnCountryCodeResult(CountryCode);
    }

    public void GetAdvertisingID()
    {
        if (OnAdvertisingIDResult != null)
            OnAdvertisingIDResult(AdvertisingID);
    }

    // skus: keys joined by ':'; answers "key=price:" for each key the store prices.
    public void GetSkuDetails(string skus, Action<string> onResult)
    {
        string result = string.Empty;
        foreach (string key in skus.Split(':', StringSplitOptions.RemoveEmptyEntries))
        {
            string price;
            if (SkuPrices.TryGetValue(key, out price))
                result += key + "=" + price + ":";
        }
        if (onResult != null)
            onResult(result);
    }
}
