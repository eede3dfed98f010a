// Part of the Unity engine stand-in: assets (TextAsset, Texture2D, Sprite, Font), Resources read from a folder,
// and AssetBundles. A bundle is a zip archive: each entry is an asset named by its path; a .png entry is a Sprite
// (its texture sized from the PNG header), any other entry a TextAsset. AssetBundle.Create makes one from objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public static class Resources
    {
        /// <summary>Where Load looks: Load("Tables/SkinTable") reads Folder/Tables/SkinTable.(any extension).</summary>
        public static string Folder { get; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, name + ".*"))
            {
                Object asset = AssetBundle.FromBytes(file, File.ReadAllBytes(file));
                if (type.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();

        /// <summary>Names are kept lower-case. A GameObject leaves the scene; Instantiate puts copies in it.</summary>
        public static AssetBundle Create(IDictionary<string, Object> assets)
        {
            var bundle = new AssetBundle();
            foreach (var pair in assets)
            {
                if (pair.Value is GameObject prefab)
                    foreach (GameObject go in Object.Collect(prefab)) EngineLoop.s_GameObjects.Remove(go);
                if (string.IsNullOrEmpty(pair.Value.name)) pair.Value.name = Path.GetFileNameWithoutExtension(pair.Key);
                bundle.m_Assets[pair.Key.ToLowerInvariant()] = pair.Value;
            }
            return bundle;
        }

        /// <summary>Null when the data is not a zip archive.</summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            var assets = new Dictionary<string, Object>();
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        var data = new MemoryStream();
                        using (Stream s = entry.Open()) s.CopyTo(data);
                        assets[entry.FullName] = FromBytes(entry.FullName, data.ToArray());
                    }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
            return Create(assets);
        }

        internal static Object FromBytes(string path, byte[] bytes)
        {
            Object asset;
            if (path.EndsWith(".png", StringComparison.OrdinalIgnoreCase) && bytes.Length >= 24)
            {
                var texture = new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20));
                asset = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                asset = new TextAsset(bytes);
            }
            asset.name = Path.GetFileNameWithoutExtension(path);
            return asset;
        }

        static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

        public string[] GetAllAssetNames()
        {
            return new List<string>(m_Assets.Keys).ToArray();
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        // By full asset name, or by file name without folder and extension.
        public Object LoadAsset(string name, Type type)
        {
            foreach (var pair in m_Assets)
                if ((pair.Key == name.ToLowerInvariant() || string.Equals(Path.GetFileNameWithoutExtension(pair.Key), name, StringComparison.OrdinalIgnoreCase))
                    && type.IsInstanceOfType(pair.Value))
                    return pair.Value;
            return null;
        }

        /// <summary>The request is done after the next frame.</summary>
        public AssetBundleRequest LoadAssetAsync(string name)
        {
            return new AssetBundleRequest { asset = LoadAsset(name), m_Frame = EngineLoop.s_Frame };
        }

        // Loaded assets are kept (the project only unloads with false).
        public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal int m_Frame;
        public Object asset { get; internal set; }
        public override bool isDone { get { return EngineLoop.s_Frame > m_Frame; } }
    }
}
