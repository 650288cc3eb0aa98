/*
 * Shifts the content 403 units left for each unlocked level past the first; for example, 3 levels
 * gives -1386.
 */
using UnityEngine;

public class LsContentPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.localPosition=new Vector3(-580+(PlayerPrefs.GetInt("UnlockedLevels")-1)*(-403),transform.localPosition.y,transform.localPosition.z);
	}
}
