// Stand-in for the Unity engine (UnityEngine): cameras. Nothing is rendered; a camera maps between world
// space and screen pixels over the whole screen (Screen.width x Screen.height), orthographic by default.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> _cameras = new List<Camera>();
        public Camera() { _cameras.Add(this); }

        // The first live, enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                _cameras.RemoveAll(c => c == null);
                foreach (Camera c in _cameras) if (c.enabled && c.gameObject != null && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }
        public static Camera[] allCameras { get { _cameras.RemoveAll(c => c == null); return _cameras.FindAll(c => c.enabled).ToArray(); } }

        /// <summary>
        /// A new camera starts orthographic in this stub. In Unity a new camera starts with a
        /// perspective projection.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;  // half the view height in world units
        public float fieldOfView { get; set; } = 60f;      // vertical, degrees (perspective)
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = Color.black;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;

        Vector3 Position => transform != null ? transform.position : Vector3.zero;
        Quaternion Rotation => transform != null ? transform.rotation : Quaternion.identity;
        // World units per pixel at distance z in front of the camera.
        float UnitsPerPixel(float z) => orthographic
            ? 2f * orthographicSize / Math.Max(1, pixelHeight)
            : 2f * z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) / Math.Max(1, pixelHeight);

        // Screen pixel (x, y) and distance z in front of the camera -> world point.
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float u = UnitsPerPixel(s.z);
            var local = new Vector3((s.x - pixelWidth / 2f) * u, (s.y - pixelHeight / 2f) * u, s.z);
            return Position + Rotation * local;
        }
        // World point -> screen pixel (x, y) and distance z in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(Rotation) * (p - Position);
            float u = UnitsPerPixel(local.z);
            if (Math.Abs(u) < 1e-12f) return new Vector3(pixelWidth / 2f, pixelHeight / 2f, local.z);
            return new Vector3(local.x / u + pixelWidth / 2f, local.y / u + pixelHeight / 2f, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z));
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 s = WorldToScreenPoint(p);
            return new Vector3(s.x / Math.Max(1, pixelWidth), s.y / Math.Max(1, pixelHeight), s.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Math.Max(1, pixelWidth), s.y / Math.Max(1, pixelHeight), s.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
            Vector3 dir = orthographic ? Rotation * Vector3.forward : near - Position;
            return new Ray(near, dir);
        }
    }
}
