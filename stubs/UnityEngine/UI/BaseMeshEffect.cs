// Stand-in for Unity's UnityEngine.UI.BaseMeshEffect: a component that changes its Graphic's vertices.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract partial class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
