// Stand-in for the Unity engine's Camera: nothing is rendered; screen/world mapping by a plain projection (no engine here).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float farClipPlane { get; set; } = 1000f;

        // Pixels per world unit at the given distance in front of the camera.
        float PixelsPerUnit(float distance) => orthographic
            ? Screen.height / (2f * orthographicSize)
            : Screen.height / (2f * Math.Max(distance, 1e-4f) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad));

        /// <summary>x, y in pixels from the bottom-left; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float ppu = PixelsPerUnit(local.z);
            return new Vector3(local.x * ppu + Screen.width / 2f, local.y * ppu + Screen.height / 2f, local.z);
        }

        /// <summary>The inverse of WorldToScreenPoint (z: distance in front of the camera).</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float ppu = PixelsPerUnit(position.z);
            var local = new Vector3((position.x - Screen.width / 2f) / ppu, (position.y - Screen.height / 2f) / ppu, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
