// Stand-in for Unity's UnityEngine.UI.Graphic: colour, material and the raycast test of a UI element.
// Nothing is drawn: the dirty calls do nothing.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic : UIBehaviour
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        public bool raycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }

        /// <summary>Fades the drawn alpha; nothing is drawn here.</summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }

        protected virtual void OnFillVBO(List<UIVertex> vbo) { }

        /// <summary>False when a raycast filter on this object or a parent rejects the point.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                foreach (var filter in t.GetComponents<ICanvasRaycastFilter>())
                {
                    if (filter is Behaviour b && !b.isActiveAndEnabled)
                    {
                        continue;
                    }
                    if (!filter.IsRaycastLocationValid(sp, eventCamera))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
