/*
 * Turns presses and drags on a UI image into a direction in the X-Z plane and moves the child knob
 * image to match. Start caches the background image and its first child's image, so it must run
 * before any pointer event arrives. A press is handled as a drag, and a release resets both the
 * direction and the knob to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    private Image bgImg;
    private Image joystickImg;

    public Vector3 InputDirection { set; get; }
    public Vector3 InputDirection_ant { set; get; }

    // Start is called before the first frame update
    void Start()
    {
        this.bgImg = GetComponent<Image>();
        this.joystickImg = transform.GetChild(0).GetComponent<Image>();
        this.InputDirection = Vector3.zero;
    }

    public void OnDrag(PointerEventData ped)
    {
        Vector2 pos = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.bgImg.rectTransform, ped.position, ped.pressEventCamera, out pos);
        // Dividing by the rect size turns the point into a fraction of the image, so a point 50
        // units out on a 200-wide image gives 0.25.
        pos.x = (pos.x / this.bgImg.rectTransform.sizeDelta.x);
        pos.y = (pos.y / this.bgImg.rectTransform.sizeDelta.y);

        this.InputDirection = new Vector3(pos.x, 0, pos.y);
        // Past a magnitude of 0.5 the previous direction is kept, so the knob stays at its last
        // point inside that radius instead of following the pointer out.
        this.InputDirection = (this.InputDirection.magnitude > 0.5) ? this.InputDirection_ant : this.InputDirection;
        this.InputDirection_ant = this.InputDirection;
        this.joystickImg.rectTransform.anchoredPosition =
            new Vector3(this.InputDirection.x * this.bgImg.rectTransform.sizeDelta.x, this.InputDirection.z * this.bgImg.rectTransform.sizeDelta.y);
    }

    public void OnPointerDown(PointerEventData ped)
    {
        Debug.Log("OnPointerDown");
        OnDrag(ped);
    }

    public void OnPointerUp(PointerEventData ped)
    {
        Debug.Log("OnPointerUp");
        this.InputDirection = Vector3.zero;
        this.joystickImg.rectTransform.anchoredPosition = Vector3.zero;
    }
}
