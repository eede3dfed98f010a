/*
 * Serializable text asset reference that looks up m_Name's file name in the runtime bundle on each
 * access and falls back to m_Initial.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class DynamicTextAsset : DynamicResources {

    public string m_Name;

    public TextAsset m_Initial;

    public string text
    {
        get
        {
            // If both the bundle lookup and m_Initial give null, reading .text throws; callers can
            // test IsNull first.
            return AsTextAsset.text;
        }
    }

    public static bool IsNull(DynamicTextAsset v)
    {
        if (v == null)
        {
            return true;
        }

        // A wrapper with no resolvable asset also counts as null; this runs a full bundle lookup.
        TextAsset textAsset = v.AsTextAsset;
        if(textAsset==null)
        {
            return true;
        }

        return false;
    }

    public TextAsset AsTextAsset
    {
        get
        {
            if (RuntimeBundle != null)
            {
                string pathStr = Path.GetFileNameWithoutExtension(m_Name);
                TextAsset textAsset = RuntimeBundle.LoadAsset<TextAsset>(pathStr);
                if (textAsset != null)
                {
                    return textAsset;
                }

                return m_Initial;
            }

            return m_Initial;
        }
    }
}
