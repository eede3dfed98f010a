// Stand-in for the Android SDK adapter (channel sign-in, analytics, country code, advertising id, store SKU details).
// Plain: no device, store or SDK behind it. No SKU details.
using System;
using System.Globalization;

public class AndroidSDKAdapter
{
    public static readonly AndroidSDKAdapter Instance = new AndroidSDKAdapter();

    // Channel sign-in result: empty, as no channel account is signed in.
    public static int PlatformID;
    public static string OpenID = string.Empty;
    public static string OpenKey = string.Empty;

    public static Action<string> OnCountryCodeResult;
    public static Action<string> OnAdvertisingIDResult;

    public static string CountryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
    public static string AdvertisingID = Guid.NewGuid().ToString();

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

    // No store: no SKU is priced, so the answer is empty.
    public void GetSkuDetails(string skus, Action<string> onResult)
    {
        if (onResult != null)
            onResult(string.Empty);
    }
}
