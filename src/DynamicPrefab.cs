/*
 * Serializable prefab reference that prefers the prefab cached from the runtime bundle and falls
 * back to the inspector-assigned m_Initial.
 */
using UnityEngine;

[System.Serializable]
public class DynamicPrefab : DynamicResources {

    public string m_Name;

    public GameObject m_Initial;

    public GameObject gameObject
    {
        get
        {
            if (RuntimeBundle != null)
            {
                GameObject go = null;
                // m_Name is lowercased and must equal a key stored by Initialize exactly; a
                // missing or null entry falls back to m_Initial.
                m_PrefabDis.TryGetValue(m_Name.ToLower(), out go);
                if(go != null)
                {
                    return go;
                }

                return m_Initial;
            }

            return m_Initial;
        }
    }

    public T As<T>() where T : Component
    {
        GameObject go = this.gameObject;
        if (go == null)
        {
            return null;
        }

        return go.GetComponent<T>();
    }
}
