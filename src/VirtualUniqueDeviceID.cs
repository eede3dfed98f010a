using UnityEngine;

/// <summary>
/// This device's id: made once at random and kept in PlayerPrefs. A tourist logs in with it.
/// </summary>
public static class VirtualUniqueDeviceID
{
    const string KEY = "VirtualUniqueDeviceID";

    public static string ID
    {
        get
        {
            string id = PlayerPrefs.GetString(KEY, string.Empty);
            if (string.IsNullOrEmpty(id))
            {
                id = System.Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString(KEY, id);
                PlayerPrefs.Save();
            }
            return id;
        }
    }
}
