/*
 * Gives any object a text dump produced by DTObjectDump, starting at 0.
 */
using DCurve.DevTools;
using UnityEngine;

namespace DCurve.DevTools.Extensions {
	public static class ObjectExt {
		public static string ToDumpString(this object o) { return new DTObjectDump(o, 0).ToString(); }
	}
}
