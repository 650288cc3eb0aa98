using UnityEngine;

/// <summary>
/// Flies the helicopter through its path points once StartMovement is called, stopping at the last.
/// </summary>
public class HelicopterController : MonoBehaviour
{
	public Transform[] path;
	public float speed = 10f;

	private bool isMoving;
	private int mPointIndex;

	public void StartMovement ()
	{
		isMoving = true;
	}

	void Update ()
	{
		if(!isMoving)
			return;
		transform.position = Vector3.MoveTowards(transform.position, path[mPointIndex].position, speed * Time.deltaTime);
		if(transform.position == path[mPointIndex].position)
		{
			if(mPointIndex == path.Length - 1)
				isMoving = false;
			else
				mPointIndex++;
		}
	}
}
