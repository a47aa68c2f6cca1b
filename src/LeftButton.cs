using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A hold button: isDown from pointer down to pointer up. RotateObjects reads it every frame.
/// </summary>
public class LeftButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool isDown;

    public void OnPointerDown(PointerEventData eventData)
    {
        isDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDown = false;
    }
}
