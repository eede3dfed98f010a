/*
 * Loads assets from an optional runtime AssetBundle first and from Resources second. Initialize
 * must run as a coroutine; it sets the bundle and caches each prefab in it under its asset name.
 * The Load overloads look up the bundle by bare file name. They use Resources.Load with the full
 * path only when the bundle misses and checkResources is true. UnInitialize unloads the bundle and
 * clears the cache, after which loads go to Resources. Subclasses read RuntimeBundle and
 * m_PrefabDis directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using Object = UnityEngine.Object;

public class DynamicResources
{
    /// <summary>
    /// Null until Initialize runs and again after UnInitialize; every lookup tests it first.
    /// </summary>
    protected static AssetBundle RuntimeBundle;

    public static Dictionary<string, GameObject> m_PrefabDis = new Dictionary<string, GameObject>();

    public static Object Load(string path, bool checkResources=true)
    {
        if (RuntimeBundle != null)
        {
            // For example, path "UI/Icons/coin" becomes "coin" for the bundle, while Resources
            // still gets "UI/Icons/coin".
            string nameStr = Path.GetFileNameWithoutExtension(path);
            Object go = RuntimeBundle.LoadAsset(nameStr);
            if (go != null)
            {
                return go;
            }
        }

        if (checkResources)
        {
            return Resources.Load(path);
        }
        else
        {
            return null;
        }
    }

    public static T Load<T>(string path, bool checkResources = true) where T : Object
    {
        if (RuntimeBundle != null)
        {
            string nameStr = Path.GetFileNameWithoutExtension(path);

            T go = RuntimeBundle.LoadAsset<T>(nameStr);
            if (go != null)
            {
                return go;
            }
        }

        if (checkResources)
        {
            return Resources.Load<T>(path);
        }
        else
        {
            return null;
        }
    }

    public static Object Load(string path, Type type, bool checkResources = true)
    {
        if (RuntimeBundle != null)
        {
            string nameStr = Path.GetFileNameWithoutExtension(path);

            Object go = RuntimeBundle.LoadAsset(nameStr, type);
            if (go != null)
            {
                return go;
            }
        }

        if (checkResources)
        {
            return Resources.Load(path, type);
        }
        else
        {
            return null;
        }
    }

    public static IEnumerator Initialize(AssetBundle bundle)
    {
        RuntimeBundle = bundle;

        foreach (string nameStr in bundle.GetAllAssetNames())
        {
            if (nameStr.Contains(".prefab"))
            {
                AssetBundleRequest abr = bundle.LoadAssetAsync(nameStr);
                while (!abr.isDone)
                {
                    // Yields each frame until the asynchronous request reports it is done.
                    yield return Yielders.EndOfFrame;
                }
                GameObject assetObj = abr.asset as GameObject;
                // Initializing again with a bundle that has the same names overwrites the cached
                // entries instead of throwing on a duplicate key.
                if (m_PrefabDis.ContainsKey(nameStr)) m_PrefabDis[nameStr] = assetObj;
                else
                    m_PrefabDis.Add(nameStr, assetObj);
            }
        }

        yield return true;
    }

    public static void UnInitialize()
    {
        if (RuntimeBundle != null)
        {
            RuntimeBundle.Unload(false);
            m_PrefabDis.Clear();
            RuntimeBundle = null;
        }
    }
}
