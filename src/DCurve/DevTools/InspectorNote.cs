using UnityEngine;

namespace DCurve.DevTools
{
    /// <summary>
    /// Adds a note section in inspector
    /// </summary>
	public class InspectorNote : MonoBehaviour {
        /// <summary>
        /// The text box grows from 5 to 20 lines. It is serialized so the note is saved with the
        /// object.
        /// </summary>
        [TextArea(5,20), SerializeField] string m_Note;
	}
}
