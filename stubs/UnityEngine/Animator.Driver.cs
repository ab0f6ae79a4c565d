// Stand-in for UnityEngine.Animator (Unity engine): as in Unity, every enabled Animator of an active object plays
// on by the frame's deltaTime after the scripts' Update; a hidden "[Animators]" object does it from LateUpdate.
namespace UnityEngine
{
    public partial class Animator
    {
        public Animator()
        {
            if (!EngineHost.s_BuildingAsset) AnimatorDriver.Ensure();
        }
    }

    internal class AnimatorDriver : MonoBehaviour
    {
        static AnimatorDriver s_Driver;

        internal static void Ensure()
        {
            if (s_Driver != null) return;
            var go = new GameObject("[Animators]");
            DontDestroyOnLoad(go);
            s_Driver = go.AddComponent<AnimatorDriver>();
        }

        void LateUpdate()
        {
            foreach (Animator animator in FindObjectsOfType<Animator>())
                if (animator.isActiveAndEnabled) animator.Update(Time.deltaTime);
        }
    }
}
