using UnityEngine;

/// <summary>
/// The game camera: stays behind its target by distance and above it by height, easing there with
/// damping, and looks at it.
/// </summary>
public class CameraSmoothFollow : MonoBehaviour
{
	public enum eCameraMode
	{
		MoveCamera
	}

	public Transform target;
	public float distance;
	public float height;
	public float damping = 5f;
	public CameraValues[] cameraPoints;

	private int mPointIndex;

	void LateUpdate ()
	{
		if(!target)
			return;
		Vector3 wantedPos = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wantedPos, damping * Time.deltaTime);
		transform.LookAt(target);
	}

	public void ChangeTarget (Transform _target)
	{
		target = _target;
	}

	public void UpdateCameraDistanceVal (float _val)
	{
		distance = _val;
	}

	public void UpdateCameraHeightVal (float _val)
	{
		height = _val;
	}

	/// <summary>
	/// A null target keeps the current one.
	/// </summary>
	public void ChangeModeOfCamera (eCameraMode _mode, Transform _target)
	{
		if(_target)
			target = _target;
	}

	public void OnCameraButtonChnageCameraPoint ()
	{
		mPointIndex = (mPointIndex + 1) % cameraPoints.Length;
		distance = cameraPoints[mPointIndex]._fDistance;
		height = cameraPoints[mPointIndex]._fHeight;
	}
}
