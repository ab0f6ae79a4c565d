// Stands in for part of the DCurve package: its DevTools object dump.
using System.Collections;
using System.Reflection;
using System.Text;

namespace DCurve.DevTools
{
	/// <summary>
	/// Dumps an object as indented text: its type, then its public fields and properties, one per
	/// line, nested objects one level deeper. Engine objects, values and
	/// objects deeper than MaxDepth are written as themselves.
	/// </summary>
	public class DTObjectDump
	{
		const int MaxDepth = 4;
		readonly object mObject;
		readonly int mIndent;

		public DTObjectDump(object o, int indent)
		{
			mObject = o;
			mIndent = indent;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Dump(sb, mObject, mIndent, 0);
			return sb.ToString();
		}

		static void Dump(StringBuilder sb, object o, int indent, int depth)
		{
			if (o == null)
			{
				sb.Append("null");
				return;
			}
			System.Type t = o.GetType();
			if (t.IsPrimitive || t.IsEnum || o is string || t.IsValueType || (depth > 0 && o is UnityEngine.Object) || depth > MaxDepth)
			{
				sb.Append(o);
				return;
			}
			sb.Append(t.Name);
			if (o is IEnumerable)
			{
				foreach (object item in (IEnumerable)o)
				{
					sb.Append('\n').Append(' ', (indent + 1) * 2);
					Dump(sb, item, indent + 1, depth + 1);
				}
				return;
			}
			foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				object value;
				FieldInfo f = m as FieldInfo;
				PropertyInfo p = m as PropertyInfo;
				if (f != null)
				{
					value = f.GetValue(o);
				}
				else if (p != null && p.CanRead && p.GetIndexParameters().Length == 0)
				{
					try { value = p.GetValue(o, null); }
					catch (TargetInvocationException e) { value = e.InnerException.Message; }
				}
				else
				{
					continue;
				}
				sb.Append('\n').Append(' ', (indent + 1) * 2).Append(m.Name).Append(": ");
				Dump(sb, value, indent + 1, depth + 1);
			}
		}
	}
}
