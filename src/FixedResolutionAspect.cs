/*
 * On screens narrower than about 16:9, sets the CanvasScaler to match width and calls the hand
 * status callback a tenth of a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixedResolutionAspect : MonoBehaviour
{
    void Awake()
    {
        // For example, 1440x1080 gives 1.33, which is below 1.77, so width matching is used;
        // 1920x1080 gives 1.78 and leaves the scaler unchanged.
        float resolutionAspect = (float)Screen.width / Screen.height;

        //超过 640*360 越大越好.
        if (resolutionAspect < 1.77f)
        {
            CanvasScaler canvasScaler = GetComponent<CanvasScaler>();
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = 0f;
                Invoke("DelayRefreshHandStatusChanged", 0.1f);

                if (Debugger.IsNormalLevel)
                {
                    Debugger.Log("CanvasScaler.matchWidthOrHeight = " + canvasScaler.matchWidthOrHeight);
                }
            }
        }
    }

    private void DelayRefreshHandStatusChanged()
    {
        if (GameSettings.Inst != null && GameSettings.Inst.OnHandStatusChanged != null)
        {
            GameSettings.Inst.OnHandStatusChanged();
        }
    }
}
