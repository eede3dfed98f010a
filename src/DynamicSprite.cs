/*
 * Serializable sprite reference that, on every read, loads a Sprite named after m_Name's file name
 * from the runtime bundle, falling back to m_Initial when there is no bundle or no match.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class DynamicSprite : DynamicResources {

    public string m_Name;

    public Sprite m_Initial;

    public Sprite sprite
    {
        get
        {
            if (RuntimeBundle != null)
            {
                string pathStr = Path.GetFileNameWithoutExtension(m_Name);
                Sprite s = RuntimeBundle.LoadAsset<Sprite>(pathStr);
                if (s != null)
                {
                    return s;
                }
                return m_Initial;
            }
            return m_Initial;
        }
    }

}
