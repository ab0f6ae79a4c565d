/*
 * Picks the entry that belongs to the platform the app is running on from an array of platform
 * values.
 */
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public class PlatformValueHelper
	{
		#region Public Static Methods
		
		public static PlatformValue GetCurrentPlatformValue (PlatformValue[] _array)
		{
			if (_array == null)
			{
				return null;
			}

			var _platform			= GetRuntimePlatform ();

			// Among duplicates for one platform the first one wins, and when none matches
			// Array.Find returns null.
			return Array.Find (_array, delegate (PlatformValue _entry) 
			                              {
			                                   return _entry.Platform == _platform;
			                              });
		}

		#endregion

		#region Private Static Methods

		/// <summary>
		/// Only the iPhone and Android players map to a platform. The editor and every other target
		/// give UNKNOWN, so this helper never selects AMAZON entries.
		/// </summary>
		private static eRuntimePlatform GetRuntimePlatform ()
		{
			switch (Application.platform) 
			{
			case RuntimePlatform.IPhonePlayer:
				return eRuntimePlatform.IOS;
				
			case RuntimePlatform.Android:
				return eRuntimePlatform.ANDROID;
			}
			
			return eRuntimePlatform.UNKNOWN;
		}

		#endregion
	}
}
