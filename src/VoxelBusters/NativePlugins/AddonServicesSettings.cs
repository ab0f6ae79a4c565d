/*
 * Serializable settings type that holds nothing beyond an empty constructor.
 */
using System;

namespace VoxelBusters.NativePlugins
{
	[Serializable]
	public class AddonServicesSettings
	{
		#region Constructors

		public AddonServicesSettings ()
		{}

		#endregion
	}
}
