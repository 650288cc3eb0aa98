using UnityEngine;
using System.Collections;

/// <summary>
/// The finish view: shown with its effect when the car reaches the goal.
/// </summary>
public class FinishCameraHandler : MonoBehaviour
{
	public GameObject finishView;
	public ParticleSystem effect;

	public IEnumerator PlayEffectAnimation ()
	{
		finishView.SetActive(true);
		effect.Play();
		yield return new WaitForSeconds(3f);
		effect.Stop();
	}
}
