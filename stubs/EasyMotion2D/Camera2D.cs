// Stand-in for EasyMotion2D (2D sprite animation for Unity): Camera2D, the 2D view in pixels. Apply() sets an
// orthographic Camera on the same object to show screenHeight world units (one per pixel).
using UnityEngine;

namespace EasyMotion2D
{
    public class Camera2D : MonoBehaviour
    {
        public float screenWidth = 960f;
        public float screenHeight = 640f;
        public bool clipping;

        public void Apply()
        {
            var cam = GetComponent<Camera>();
            if (cam == null) return;
            cam.orthographic = true;
            cam.orthographicSize = screenHeight / 2f;
        }
    }
}
