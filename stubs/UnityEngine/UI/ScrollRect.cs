// Stand-in for Unity's UnityEngine.UI.ScrollRect: drags move the content inside the viewport, with
// elastic or clamped bounds and inertia in LateUpdate; onValueChanged reports the normalized position.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public RectTransform viewport;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 velocity;

        Vector2 m_PointerStartLocalCursor;
        Vector2 m_ContentStartPosition;
        /// <summary>
        /// Unity clears this flag and the velocity in OnDisable. This stub has no OnDisable, so
        /// disabling the component mid-drag resets nothing.
        /// </summary>
        bool m_Dragging;
        Vector2 m_PrevPosition;
        Bounds m_ViewBounds;
        Bounds m_ContentBounds;

        protected RectTransform viewRect
        {
            get { return viewport != null ? viewport : (RectTransform)transform; }
        }

        bool LocalCursor(PointerEventData eventData, out Vector2 local)
        {
            return RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out local);
        }

        /// <summary>
        /// Unity also zeroes velocity when a drag may begin (OnInitializePotentialDrag). This stub
        /// has no such handler, so leftover inertia is only blended toward the drag speed by
        /// LateUpdate.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null)
            {
                return;
            }
            UpdateBounds();
            LocalCursor(eventData, out m_PointerStartLocalCursor);
            m_ContentStartPosition = content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 local;
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || !LocalCursor(eventData, out local))
            {
                return;
            }
            UpdateBounds();
            var position = m_ContentStartPosition + (local - m_PointerStartLocalCursor);
            var offset = CalculateOffset(position - content.anchoredPosition);
            position += offset;
            if (movementType == MovementType.Elastic)
            {
                if (offset.x != 0)
                {
                    position.x -= RubberDelta(offset.x, m_ViewBounds.size.x);
                }
                if (offset.y != 0)
                {
                    position.y -= RubberDelta(offset.y, m_ViewBounds.size.y);
                }
            }
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                m_Dragging = false;
            }
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!horizontal)
            {
                position.x = content.anchoredPosition.x;
            }
            if (!vertical)
            {
                position.y = content.anchoredPosition.y;
            }
            if (position != content.anchoredPosition)
            {
                content.anchoredPosition = position;
                UpdateBounds();
            }
        }

        protected virtual void LateUpdate()
        {
            if (content == null)
            {
                return;
            }
            float deltaTime = Time.unscaledDeltaTime;
            UpdateBounds();
            var offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || velocity != Vector2.zero))
            {
                var position = content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (movementType == MovementType.Elastic && offset[axis] != 0)
                    {
                        // Springs back to the bound within about elasticity seconds.
                        float step = deltaTime >= elasticity ? 1f : deltaTime / Mathf.Max(elasticity, 0.0001f);
                        // Unity eases back with Mathf.SmoothDamp. This stub moves a straight share
                        // of the offset instead: with deltaTime 0.02 and elasticity 0.1, step is
                        // 0.2, so a fifth of the remaining gap closes each frame.
                        position[axis] += offset[axis] * step;
                        velocity[axis] = step >= 1f ? 0 : offset[axis] / Mathf.Max(elasticity, 0.0001f);
                    }
                    else if (inertia)
                    {
                        velocity[axis] *= Mathf.Pow(decelerationRate, deltaTime);
                        if (Mathf.Abs(velocity[axis]) < 1)
                        {
                            velocity[axis] = 0;
                        }
                        position[axis] += velocity[axis] * deltaTime;
                    }
                    else
                    {
                        velocity[axis] = 0;
                    }
                }
                if (movementType == MovementType.Clamped)
                {
                    position += CalculateOffset(position - content.anchoredPosition);
                }
                SetContentAnchoredPosition(position);
            }
            if (m_Dragging && inertia && deltaTime > 0)
            {
                var newVelocity = (content.anchoredPosition - m_PrevPosition) / deltaTime;
                velocity = Vector2.Lerp(velocity, newVelocity, deltaTime * 10);
            }
            // Unity also fires onValueChanged when the view or content bounds change; this stub
            // fires it only when the content's anchored position moves.
            if (content.anchoredPosition != m_PrevPosition)
            {
                onValueChanged.Invoke(normalizedPosition);
                m_PrevPosition = content.anchoredPosition;
            }
        }

        /// <summary>
        /// Read-only in this stub, whereas Unity's normalizedPosition also has a setter that
        /// scrolls the content.
        /// </summary>
        public Vector2 normalizedPosition
        {
            get
            {
                UpdateBounds();
                return new Vector2(Normalized(0), Normalized(1));
            }
        }

        float Normalized(int axis)
        {
            float hidden = m_ContentBounds.size[axis] - m_ViewBounds.size[axis];
            if (hidden <= 0)
            {
                return m_ViewBounds.min[axis] > m_ContentBounds.min[axis] ? 1 : 0;
            }
            return (m_ViewBounds.min[axis] - m_ContentBounds.min[axis]) / hidden;
        }

        static float RubberDelta(float overStretching, float viewSize)
        {
            return (1 - 1 / (Mathf.Abs(overStretching) * 0.55f / viewSize + 1)) * viewSize * Mathf.Sign(overStretching);
        }

        /// <summary>Content and view rects in the view's local space; a content smaller than the view
        /// grows to the view's size around its pivot.</summary>
        protected void UpdateBounds()
        {
            var view = viewRect.rect;
            m_ViewBounds = new Bounds(view.center, view.size);
            if (content == null)
            {
                m_ContentBounds = new Bounds();
                return;
            }
            var r = content.rect;
            var a = viewRect.InverseTransformPoint(content.TransformPoint(new Vector3(r.xMin, r.yMin, 0)));
            var b = viewRect.InverseTransformPoint(content.TransformPoint(new Vector3(r.xMax, r.yMax, 0)));
            var bounds = new Bounds(a, Vector3.zero);
            bounds.Encapsulate(b);
            var size = bounds.size;
            var center = bounds.center;
            var excess = m_ViewBounds.size - size;
            for (int axis = 0; axis < 2; axis++)
            {
                if (excess[axis] > 0)
                {
                    center[axis] -= excess[axis] * (content.pivot[axis] - 0.5f);
                    size[axis] = m_ViewBounds.size[axis];
                }
            }
            m_ContentBounds = new Bounds(center, size);
        }

        Vector2 CalculateOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (movementType == MovementType.Unrestricted)
            {
                return offset;
            }
            Vector2 min = (Vector2)m_ContentBounds.min + delta;
            Vector2 max = (Vector2)m_ContentBounds.max + delta;
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 ? !horizontal : !vertical)
                {
                    continue;
                }
                if (min[axis] > m_ViewBounds.min[axis])
                {
                    offset[axis] = m_ViewBounds.min[axis] - min[axis];
                }
                else if (max[axis] < m_ViewBounds.max[axis])
                {
                    offset[axis] = m_ViewBounds.max[axis] - max[axis];
                }
            }
            return offset;
        }
    }
}
