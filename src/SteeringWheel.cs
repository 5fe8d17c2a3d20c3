using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen steering wheel. Dragging turns it up to maximumSteeringAngle either way, and
/// letting go brings it back to the centre. CarController reads it when the steering pref is 1.
/// </summary>
public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	public float maximumSteeringAngle = 200f;
	public float wheelReleasedSpeed = 300f;
	float wheelAngle;
	float wheelPrevAngle;
	bool wheelBeingHeld;

	void Update()
	{
		if (!wheelBeingHeld)
		{
			wheelAngle = Mathf.MoveTowards(wheelAngle, 0f, wheelReleasedSpeed * Time.deltaTime);
		}
		transform.localRotation = Quaternion.Euler(0f, 0f, -wheelAngle);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		wheelBeingHeld = true;
		wheelPrevAngle = PointerAngle(eventData.position);
	}

	public void OnDrag(PointerEventData eventData)
	{
		// Screen angles grow counter-clockwise, so a clockwise drag turns the wheel right.
		float angle = PointerAngle(eventData.position);
		wheelAngle = Mathf.Clamp(wheelAngle + Mathf.DeltaAngle(angle, wheelPrevAngle), -maximumSteeringAngle, maximumSteeringAngle);
		wheelPrevAngle = angle;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		OnDrag(eventData);
		wheelBeingHeld = false;
	}

	float PointerAngle(Vector2 position)
	{
		Vector2 centre = transform.position;
		return Mathf.Atan2(position.y - centre.y, position.x - centre.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The wheel's angle over its maximum, from -1 to 1, right positive.
	/// </summary>
	public float GetClampedValue()
	{
		return wheelAngle / maximumSteeringAngle;
	}
}
