/*
 * Vector3 helpers for a signed angle about a normal, rotation around an origin, and dropping z.
 */
using UnityEngine;
namespace DCurve.DevTools.Extensions {
	public static class Vector3Ext {
		public static float AngleSigned(this Vector3 a, Vector3 b, Vector3 normal) {
            // Atan2 keeps the sign and gives -180..180; x to y about normal z gives 90.
            return Mathf.Atan2(Vector3.Dot(normal, Vector3.Cross(a, b)), Vector3.Dot(a, b)) * Mathf.Rad2Deg;
        }
		public static Vector3 RotateAround(this Vector3 point, Vector3 origin, Quaternion rotation) {
			Vector3 p = point - origin;
			p = rotation * p;
			return origin + p;
		}
		public static Vector2 ToVector2(this Vector3 v) { return new Vector2(v.x, v.y); }
	}
}
