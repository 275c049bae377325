using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick: a drag sets the position from the pointer's offset to the stick, divided by
/// radius and clamped to length 1; a release centres it.
/// </summary>
public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler {
    public float radius = 50f;
    private Vector2 position = Vector2.zero;

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 offset = eventData.position - new Vector2(transform.position.x, transform.position.y);
        position = Vector2.ClampMagnitude(offset / radius, 1f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        position = Vector2.zero;
    }

    public Vector2 GetPosition()
    {
        return position;
    }
}
