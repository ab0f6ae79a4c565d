using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Holds activation flags keyed by string; keys, values and listenerValues are parallel lists, so
/// index i in each describes the same key.
/// </summary>
public class UINode : MonoBehaviour
{
	public string UIName;

	/// <summary>
	/// 存储键
	/// </summary>
	[HideInInspector, SerializeField]
	public List<string> keys;

	/// <summary>
	/// 存储值
	/// </summary>
	[HideInInspector, SerializeField]
	public List<bool> values;

	/// <summary>
	/// 监听值 字符串表现
	/// </summary>
	[HideInInspector, SerializeField]
	public List<string> listenerValues;

	public UINode[] depObjs;

	void Start()
	{

	}

	void Update()
	{

	}

	/// <summary>
	/// 检查是否激活
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public bool GetValue(string key, out bool value)
	{
		value = false;
		// Returns true when the key exists, even if its flag is false; value stays false when the
		// key is missing.
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i] == key)
			{
				value = values[i];
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 这个node 是否启用
	/// </summary>
	/// <returns></returns>
	public bool GetValueIsSelect()
	{
		// True if any key is active; an empty list gives false.
		foreach (var item in values)
		{
			if(item)
			{
				return item;
			}
		}
		return false;
	}

	/// <summary>
	/// 设置激活值 true 为激活 false 为不激活
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public void SetValue(string key, bool value)
	{
		// Updates in place when the key exists, otherwise appends a new entry to keys, values
		// and listenerValues.
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i] == key)
			{
				values[i] = value;
				return;
			}
		}
		keys.Add(key);
		values.Add(value);
		while (listenerValues.Count < keys.Count)
		{
			listenerValues.Add(string.Empty);
		}
	}

	/// <summary>
	/// 移除类型
	/// </summary>
	/// <param name="key"></param>
	/// <param name="value"></param>
	public void RemoveKeyValue(string key, bool value)
	{
		// Only the first match is removed; the value argument is not used.
		int r = -1;
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i] == key)
			{
				r = i;
				break;
			}
		}
		if (r != -1)
		{
			keys.RemoveAt(r);
			values.RemoveAt(r);
			if (r < listenerValues.Count)
			{
				listenerValues.RemoveAt(r);
			}
		}
	}

	/// <summary>
	/// 检查 是否有当前类型
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public bool HasType(Type type)
	{
		for (int i = 0; i < keys.Count; i++)
		{
			// Keys for types are stored by FullName, so callers must use the same full name when
			// setting them.
			if (keys[i] == type.FullName)
			{
				return values[i];
			}
		}

		return false;
	}
	#region 监听 激活类型
	/// <summary>
	/// 获取监听值 key=类型 listenner=监听描述 返回
	/// </summary>
	/// <param name="key">激活类型</param>
	/// <param name="listener">监听类型</param>
	/// <param name="value">监听值</param>
	/// <returns></returns>
	public bool GetListenerValue(string key, string listener, out bool value)
	{
		value = false;
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i] == key)
			{
				// Listeners are stored as one '+'-joined string, such as "+a+b"; splitting yields
				// an empty first item, which never matches a non-empty listener.
				string[] listenerValue = listenerValues[i].Split('+');
				foreach (var item in listenerValue)
				{
					if (item == listener)
					{
						value = true;
					}
				}
				// Returns true whenever the key exists; value alone tells whether the listener is
				// present.
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 设置监听值 key=类型 listener=监听描述 value=监听值
	/// </summary>
	/// <param name="key"></param>
	/// <param name="listener"></param>
	/// <param name="value"></param>
	/// <returns></returns>
	public bool SetListenerValue(string key, string listener, bool value)
	{
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i] == key)
			{
				if (value)
				{
					string[] listenerValue = listenerValues[i].Split('+');
					foreach (var item in listenerValue)
					{
						if (item == listener)
						{
							// A listener already present is not added twice.
							return true;
						}
					}
					// Appending to an empty entry gives "+x"; this leading '+' matches the format
					// produced by removal.
					listenerValues[i] = listenerValues[i] + "+" + listener;
				}
				else
				{
					string[] listenerValue = listenerValues[i].Split('+');
					string create = string.Empty;
					foreach (var item in listenerValue)
					{
						// Rebuilding also drops empty items, so repeated removals never pile up
						// separators.
						if (item != listener && item != string.Empty)
						{
							create += "+" + item;
						}
					}
					listenerValues[i] = create;
				}

				return true;
			}
		}

		return false;
	}

	public List<string> GetListenerList(int index)
	{
		List<string> r = new List<string>();

		// index refers to listenerValues directly and must be in range.
		string[] listenerValue = listenerValues[index].Split('+');
		foreach (var item in listenerValue)
		{
			if (item != string.Empty)
			{
				r.Add(item);
			}
		}


		return r;
	}
	#endregion
}
