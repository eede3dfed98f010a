// Stand-in for the ad SDK manager: no ad network. No ad is available unless a test or the host sets ReadyAds.
using System;

public class AdSDKManager
{
    public static readonly AdSDKManager Inst = new AdSDKManager();

    public int ReadyAds;

    public void CheckHasAd(Action onHasAd, Action onNoAd)
    {
        Action callback = ReadyAds > 0 ? onHasAd : onNoAd;
        if (callback != null)
            callback();
    }

    // Without an ad nothing happens.
    public void ShowAd(Enum scene, Action onFinished)
    {
        if (ReadyAds <= 0)
            return;
        ReadyAds--;
        if (onFinished != null)
            onFinished();
    }
}
