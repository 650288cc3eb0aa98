using UnityEngine;

/// <summary>
/// The level carousel's index: a horizontal drag longer than minSwipe steps it by one, a drag to
/// the left to the next level.
/// </summary>
public class SwipeControl : MonoBehaviour
{
	public int currentValue;
	public int maxValue;
	public float minSwipe = 50f;

	private bool isDragging;
	private Vector3 mStartPos;

	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			isDragging = true;
			mStartPos = Input.mousePosition;
		}
		if(isDragging && Input.GetMouseButtonUp(0))
		{
			isDragging = false;
			float dx = Input.mousePosition.x - mStartPos.x;
			if(Mathf.Abs(dx) > minSwipe)
				currentValue = Mathf.Clamp(currentValue + (dx < 0 ? 1 : -1), 0, maxValue);
		}
	}
}
