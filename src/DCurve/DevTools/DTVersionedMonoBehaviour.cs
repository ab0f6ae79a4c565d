 using UnityEngine;

namespace DCurve.DevTools
{	
	/// <summary>
	/// A base class for behaviours that require versioning
	/// </summary>
	public class DTVersionedMonoBehaviour : MonoBehaviour
	{
		/// <summary>
		/// The version
		/// </summary>
	    [SerializeField, HideInInspector]
        string m_Version;
	    string mNewVersion;

	    public string Version { get { return m_Version; } }

	    protected void CheckForVersionUpgrade()
	    {
	    }
	    /// <summary>
	    /// The default does nothing and returns true.
	    /// </summary>
	    protected virtual bool UpgradeVersion(string oldVersion, string newVersion)
	    {
	        return true;
	    }	     	    
    
	}
}
