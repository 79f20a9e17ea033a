/*
 * Stand-in for the joystick package's Joystick and VariableJoystick (outside code that can't be had
 * here), written from their callers. The input is the pointer's offset from the background's centre
 * over the background's radius (half its size), at most length 1; release sets it to zero. Anchored
 * positions are screen pixels less the joystick's own anchored position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour
{
    public RectTransform background;
    Vector2 input = Vector2.zero;

    public float Horizontal => input.x;
    public float Vertical => input.y;
    public Vector2 Direction => new Vector2(Horizontal, Vertical);

    protected virtual void Start()
    {
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>The host moves the stick with this while the pointer is down.</summary>
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        input = (ScreenPointToAnchoredPosition(eventData.position) - background.anchoredPosition) / radius;
        HandleInput(input.magnitude, input.normalized, radius, null);
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > 1)
        {
            input = normalised;
        }
    }

    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPoint)
    {
        return screenPoint - ((RectTransform)transform).anchoredPosition;
    }
}

public class VariableJoystick : Joystick
{
}
