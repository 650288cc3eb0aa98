using UnityEngine;

/// <summary>
/// Turns its object about Y by speed degrees a second.
/// </summary>
public class RotateObject : MonoBehaviour
{
	public float speed = 20f;

	void Update ()
	{
		transform.Rotate(0f, speed * Time.deltaTime, 0f);
	}
}
