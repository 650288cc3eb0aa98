using UnityEngine;

/// <summary>
/// On a Finish trigger: whether reaching it switches to the finish camera.
/// </summary>
public class TriggerForFinishCamera : MonoBehaviour
{
	public bool bChangeCameraPoint = true;
}
