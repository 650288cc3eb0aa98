/*
 * Falls back to the Text component on this object when no count label was assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateMoregamesCount : MonoBehaviour
{

	public Text _CountText;


    void OnEnable()
    {
        if (_CountText == null)
        {
            _CountText = GetComponent<Text>();
        }           
    }
}
