/*
 * Persistent singleton that reads the device location and caches the first successful result, so
 * later requests get it at once. Until then, each request starts the location service and a
 * coroutine. The coroutine waits up to sixty seconds for the service to run. If location is
 * disabled or never reaches Running, the callback is not called.
 */
using UnityEngine;
using System.Collections;


public class GetGPS : MonoBehaviour
{
    [HideInInspector]
    public static GetGPS Inst;

    [HideInInspector]
    public LocationInfo m_LocationInfo;

    private Delegates.ObjectCallback<LocationInfo> m_OnSuccess;

    private bool m_Init;

    void Awake()
    {
        if (Inst != null)
        {
            Destroy(this.gameObject);
            return;
        }

        Inst = this;

        DontDestroyOnLoad(this.gameObject);
    }

    public void GetGpsInfo(Delegates.ObjectCallback<LocationInfo> onSuccess)
    {
        // Each call replaces the stored callback, so a request made while the coroutine still
        // waits is the one that receives the result.
        m_OnSuccess = onSuccess;

        if (m_Init)
        {
            m_OnSuccess(m_LocationInfo);
            return;
        }

        if(!Input.location.isEnabledByUser)
        {
            return;
        }

        Input.location.Start(10, 10);
        StartCoroutine(StartGPS());
    }

    public void StopGPS()
    {
        Input.location.Stop();
    }

    private IEnumerator StartGPS()
    {
        int maxWait = 60;
        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
        {
            yield return new WaitForSeconds(1);
            maxWait--;
        }

        if (Input.location.status == LocationServiceStatus.Running)
        {
            m_OnSuccess(Input.location.lastData);
            m_LocationInfo = Input.location.lastData;
            m_Init = true;
        }
    }

}
