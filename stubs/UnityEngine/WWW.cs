// Stand-in for the Unity engine (UnityEngine): WWW, a download by URL. file:// (and jar:file://) addresses
// are read at once; http(s) goes through HttpClient in the background, to loopback hosts only (others end
// with an error). A coroutine yielding it resumes once isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        byte[] _bytes = new byte[0];
        string _error;
        volatile bool _done;
        long _received, _total = -1;
        AssetBundle _bundle;

        public string url { get; }
        public bool isDone => _done;
        public float progress => _done ? 1f : _total > 0 ? (float)Interlocked.Read(ref _received) / _total : 0f;
        public string error => _done ? _error : null;
        public byte[] bytes => _done ? _bytes : new byte[0];
        public string text
        {
            get
            {
                var b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public AssetBundle assetBundle => _bundle ??= _done && _error == null ? AssetBundle.CreateFromMemoryImmediate(_bytes) : null;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            string u = url ?? "";
            if (u.StartsWith("jar:")) u = u.Substring(4);
            if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(u.Substring(7));
                try { _bytes = File.ReadAllBytes(path); }
                catch (Exception e) { _error = "Couldn't open file " + path + ": " + e.Message; }
                _done = true;
            }
            else if (Uri.TryCreate(u, UriKind.Absolute, out var uri) && (uri.Scheme == "http" || uri.Scheme == "https"))
            {
                if (uri.IsLoopback) Task.Run(() => Fetch(uri, postData, headers));
                else { _error = "Cannot connect to destination host " + uri.Host + " (only loopback addresses are reachable here)"; _done = true; }
            }
            else { _error = "Unsupported URL: " + url; _done = true; }
        }

        async Task Fetch(Uri uri, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    if (headers != null)
                        foreach (var h in headers)
                            if (!req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value)) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                using (var resp = await Http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, _cancel.Token))
                {
                    _total = resp.Content.Headers.ContentLength ?? -1;
                    var ms = new MemoryStream();
                    using (var s = await resp.Content.ReadAsStreamAsync(_cancel.Token))
                    {
                        var buf = new byte[16384];
                        for (int n; (n = await s.ReadAsync(buf, 0, buf.Length, _cancel.Token)) > 0;) { ms.Write(buf, 0, n); Interlocked.Add(ref _received, n); }
                    }
                    _bytes = ms.ToArray();
                    if (!resp.IsSuccessStatusCode) _error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e) { _error = e is OperationCanceledException && _cancel.IsCancellationRequested ? "Aborted" : e.Message; }
            finally { _done = true; }
        }

        // A clip named after the file in the URL (see AssetReader.AudioFromBytes).
        public AudioClip GetAudioClip(bool threeD) => GetAudioClip(threeD, false);
        /// <summary>
        /// threeD, stream and (through the next overload) audioType are ignored here: the clip is
        /// built from the downloaded bytes alone, whereas Unity applies these settings to the clip
        /// it returns.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream) => _done && _error == null ? AssetReader.AudioFromBytes(Path.GetFileNameWithoutExtension(url.Replace('\\', '/')), _bytes) : null;
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) => GetAudioClip(threeD, stream);

        public void Dispose() => _cancel.Cancel();
    }
}
