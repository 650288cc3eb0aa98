// Stand-in for the RCC asset's touch controls: shows the steering wheel or the pedal buttons as the saved control mode says.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
	public GameObject steeringWheel;
	public GameObject pedalButtons;

	public void ControlsSet ()
	{
		bool steering = StaticVariables.mControlState == eCONTROLS.Steering;
		steeringWheel.SetActive (steering);
		pedalButtons.SetActive (!steering);
	}

	public void ChangeControls ()
	{
		StaticVariables.mControlState = StaticVariables.mControlState == eCONTROLS.Steering ? eCONTROLS.Button : eCONTROLS.Steering;
		ControlsSet ();
	}
}
