/*
 * Serializable pairing of a runtime platform with a string value. With a private constructor and
 * private setters, other code gets instances through the IOS, Android and Amazon factories, while
 * Unity fills the two serialized fields directly.
 */
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	[Serializable]
	public class PlatformValue
	{
		#region Properties

		[SerializeField]
		private eRuntimePlatform				m_platform;
		public eRuntimePlatform Platform
		{
			get 
			{
				return m_platform;
			}
			
			private set
			{
				m_platform				= value;
			}
		}

		[SerializeField]
		private string							m_value;
		public string Value
		{
			get 
			{
				return m_value;
			}
			
			private set
			{
				m_value					= value;
			}
		}

		#endregion

		#region Constructors
		
		private PlatformValue ()
		{}

		#endregion

		#region Public Static Methods
		
		/// <summary>
		/// These object initializers can use the private setters because they run inside the class
		/// itself.
		/// </summary>
		public static PlatformValue IOS(string _identifier)
		{
			return new PlatformValue()
			{
				Platform				= eRuntimePlatform.IOS,
				Value					= _identifier
			};
		}

		public static PlatformValue Android(string _identifier)
		{
			return new PlatformValue()
			{
				Platform				= eRuntimePlatform.ANDROID,
				Value					= _identifier
			};
		}

		public static PlatformValue Amazon(string _identifier)
		{
			return new PlatformValue ()
			{
				Platform				= eRuntimePlatform.AMAZON,
				Value					= _identifier
			};
		}

		#endregion
	}
}
