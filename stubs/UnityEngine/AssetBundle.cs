// Stand-in for the Unity engine (UnityEngine): AssetBundle. A bundle here is a zip archive of asset files,
// read as Resources reads them (see Resources.cs); Load(name) matches an entry by its path or its file
// name without extension (no case), mainAsset is the entry named "main.*" or else the first one.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        readonly List<KeyValuePair<string, byte[]>> _entries = new List<KeyValuePair<string, byte[]>>();
        readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        AssetBundle() { }

        // null (with an error logged) when the bytes are not a bundle.
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
        {
            try
            {
                var ab = new AssetBundle { name = "AssetBundle" };
                using (var zip = new ZipArchive(new MemoryStream(binary ?? new byte[0]), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries.Where(e => e.Length > 0 || e.Name != ""))
                    {
                        var ms = new MemoryStream();
                        using (var s = e.Open()) s.CopyTo(ms);
                        ab._entries.Add(new KeyValuePair<string, byte[]>(e.FullName.Replace('\\', '/'), ms.ToArray()));
                    }
                return ab;
            }
            catch (InvalidDataException) { Debug.LogError("The asset bundle can't be loaded: not a bundle."); return null; }
        }

        public Object mainAsset
        {
            get
            {
                var e = _entries.FirstOrDefault(x => Stem(Path.GetFileName(x.Key)) == "main");
                return e.Key != null ? Read(e, typeof(Object)) : _entries.Count > 0 ? Read(_entries[0], typeof(Object)) : null;
            }
        }

        public Object Load(string name) => Load(name, typeof(Object));
        public Object Load(string name, Type type)
        {
            if (_destroyed || name == null) return null;
            foreach (var e in _entries) if (Matches(e.Key, name)) { var o = Read(e, type); if (o != null) return o; }
            return null;
        }

        // Frees the bundle; with true, also destroys the assets loaded from it.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in _loaded.Values) PlayerLoop.DestroyNow(o);
            _loaded.Clear();
            _entries.Clear();
            _destroyed = true;
        }

        Object Read(KeyValuePair<string, byte[]> e, Type type)
        {
            if (!_loaded.TryGetValue(e.Key, out var o) || o == null) _loaded[e.Key] = o = AssetReader.Read(Path.GetFileName(e.Key), e.Value);
            return AssetReader.As(o, type);
        }

        static string Stem(string path) { int slash = path.LastIndexOf('/'); int dot = path.IndexOf('.', slash + 1); return (dot < 0 ? path : path.Substring(0, dot)).ToLowerInvariant(); }
        static bool Matches(string entry, string name)
        {
            name = name.Replace('\\', '/').ToLowerInvariant();
            return Stem(entry) == Stem(name) || Stem(Path.GetFileName(entry)) == name;
        }
    }
}
