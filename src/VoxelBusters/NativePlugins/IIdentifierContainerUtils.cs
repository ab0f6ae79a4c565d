/*
 * Extension lookups over arrays of identifier containers. Each search walks the array in order and
 * returns the first entry whose global ID, or whose ID for the running platform, equals the given
 * string. It returns null when nothing matches, and neither the array nor its entries may be null.
 */
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public static class IIdentifierContainerUtils
	{

		#region Public Static Methods

		public static IIdentifierContainer FindObjectWithGlobalID (this IIdentifierContainer[] _collection, string _globalID)
		{
			foreach (IIdentifierContainer _currentEntry in _collection)
			{
				if (string.Equals (_currentEntry.GlobalID, _globalID))
					return _currentEntry;
			}

			return null;
		}

		public static IIdentifierContainer FindObjectWithPlatformID (this IIdentifierContainer[] _collection, string _platformID)
		{
			foreach (IIdentifierContainer _currentEntry in _collection)
			{
				var _currentEntryPlatformID	= _currentEntry.GetCurrentPlatformID ();

				if (string.Equals (_currentEntryPlatformID, _platformID))
					return _currentEntry;
			}

			return null;
		}

		/// <summary>
		/// Returns null when PlatformIDs is null or has no entry for the platform the app is
		/// running on.
		/// </summary>
		public static string GetCurrentPlatformID (this IIdentifierContainer _object)
		{
			PlatformValue _platformValue	= PlatformValueHelper.GetCurrentPlatformValue (_object.PlatformIDs);

			if (_platformValue != null)
				return _platformValue.Value;
			else
			{
				return null;
			}
		}

		#endregion
	}
}
