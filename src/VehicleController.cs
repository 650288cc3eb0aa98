/*
 * Retunes the player car and its follow camera as the car passes named trigger volumes, and ends
 * the level through InGameUIHandler on finish, fail or stop conditions. Start finds the camera
 * script and the RCC car controller, then, after a 0.01 s delay, places the car at the current
 * LevelManager checkpoint. OnTriggerEnter matches collider names in a fixed else-if order and
 * applies the first match only; it then checks the Finish tag separately. A jump-entry trigger
 * starts an airtime counter, Update adds to it each frame, and a later collision stops it. The
 * handlers share the global StaticVariables.mGameState, and setting it to None stops any further
 * level-end calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;



public class VehicleController : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the CameraSmoothFollow on the object tagged GameCamera, when such an
    /// object exists; otherwise the inspector value stays.
    /// </summary>
    public CameraSmoothFollow _camScript;
    private RCC_CarControllerV3 _scr;
    public int iVehicleNo;
    /// <summary>
    /// The trigger handlers read indices 0 to 6. Index 0 is ramp entry, 1 is ramp exit and the
    /// circle, 2 is the jump, 3, 4 and 6 are the CameraGoAway triggers, and 5 is the vertical ramp.
    /// A level that uses the 350 trigger needs at least seven entries.
    /// </summary>
    public CameraValues[] _cameraVal;
    public Transform _carOpenPos;
    public GameObject _carDOOR;

    public GameObject obj_CollisionEffect;
    public GameObject topCharacters;

    /// <summary>
    /// Set by the speed-raising triggers; jump entry reads it to scale the engine back down once
    /// and then clears it.
    /// </summary>
    bool isSpeedChanged = false;
    bool isCheckForDamage = false;
    /// <summary>
    /// Armed by jump entry. The next collision that does not end airtime plays the arrow-hit sound
    /// once and clears the flag.
    /// </summary>
    bool CheckForCollisionSounds = false;
    /// <summary>
    /// Looked up by the FinishCam tag on the first finish contact and reused after that.
    /// </summary>
    FinishCameraHandler script_finishCam = null;
    [HideInInspector]
    public float damageVal = 0.0f;

    // Use this for initialization
    void Start()
    {

		if (GameObject.FindGameObjectWithTag("GameCamera") != null)
		{
			_camScript = GameObject.FindGameObjectWithTag("GameCamera").GetComponent<CameraSmoothFollow>();
		}
		_scr = GetComponent<RCC_CarControllerV3>();

        if (topCharacters)
        {
            // Top characters are shown only on levels 2 and 5; every other level hides them.
            if (StaticVariables.iCurrentLevel == 2 || StaticVariables.iCurrentLevel == 5)
            {
                topCharacters.SetActive(true);
            }
            else
            {
                topCharacters.SetActive(false);
            }
        }
        // Invoke finds the method by its name string, so renaming InstantiateCar requires changing
        // this string too.
        Invoke("InstantiateCar", 0.01f);
    }

    void InstantiateCar()
    {

        if (LevelManager._instance)
        {
            // The checkpoint is indexed by the static LevelManager.currentCheckPoint. Its local
            // position and world rotation are copied onto this car.
            transform.localPosition = LevelManager._instance.checkPoints[LevelManager.currentCheckPoint].transform.localPosition;
            transform.eulerAngles = LevelManager._instance.checkPoints[LevelManager.currentCheckPoint].transform.eulerAngles;
        }
    }

    void UpdateNosValue()
    {

    }

    /// <summary>
    /// Names are matched by substring, so "RampEntryCamera_2" still matches. A name that contains
    /// two keys takes the earlier branch.
    /// </summary>
    void OnTriggerEnter(Collider _col)
    {

        if (_col.name.Contains("RampEntryCamera"))
        {
            // Ramp entry places the camera 1 unit farther and 2 units higher than entry 0, and
            // caps speed at 250.
            _camScript.UpdateCameraDistanceVal(_cameraVal[0]._fDistance + 1f);
            _camScript.UpdateCameraHeightVal(_cameraVal[0]._fHeight + 2f);
            isCheckForDamage = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 250f;
        }
        else if (_col.name.Contains("RampExitCamera"))
        {
            _camScript.UpdateCameraDistanceVal(_cameraVal[1]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[1]._fHeight);
            isSpeedChanged = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 300f;

            // The doubling is relative to the current values. For example, min RPM 1000 becomes
            // 2000, and a second pass makes it 4000.
            GetComponent<RCC_CarControllerV3>().minEngineRPM = GetComponent<RCC_CarControllerV3>().minEngineRPM * 2f;
            GetComponent<RCC_CarControllerV3>().maxEngineRPM = GetComponent<RCC_CarControllerV3>().maxEngineRPM * 2f;
            GetComponent<RCC_CarControllerV3>().engineTorque = GetComponent<RCC_CarControllerV3>().engineTorque * 2f;
        }
        else if (_col.name.Contains("CircelEntry"))
        {

            _camScript.UpdateCameraDistanceVal(_cameraVal[1]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[1]._fHeight);
            isSpeedChanged = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 500f;
            GetComponent<RCC_CarControllerV3>().minEngineRPM = GetComponent<RCC_CarControllerV3>().minEngineRPM * 2f;
            GetComponent<RCC_CarControllerV3>().maxEngineRPM = GetComponent<RCC_CarControllerV3>().maxEngineRPM * 2f;
            GetComponent<RCC_CarControllerV3>().engineTorque = GetComponent<RCC_CarControllerV3>().engineTorque * 2f;

        }
        else if (_col.name.Contains("CircelExit"))
        {

            _camScript.ChangeModeOfCamera(CameraSmoothFollow.eCameraMode.MoveCamera, null);
            _camScript.UpdateCameraDistanceVal(_cameraVal[1]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[1]._fHeight);
            isSpeedChanged = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 300f;
            // Halving undoes one CircelEntry doubling. For example, torque 800 returns to 400
            // after an entry and exit pair.
            GetComponent<RCC_CarControllerV3>().minEngineRPM = GetComponent<RCC_CarControllerV3>().minEngineRPM / 2f;
            GetComponent<RCC_CarControllerV3>().maxEngineRPM = GetComponent<RCC_CarControllerV3>().maxEngineRPM / 2f;
            GetComponent<RCC_CarControllerV3>().engineTorque = GetComponent<RCC_CarControllerV3>().engineTorque / 2f;
        }
        else if (_col.name.Contains("JumpEntryCamera"))
        {
            _camScript.UpdateCameraDistanceVal(_cameraVal[2]._fDistance + 10f);
            _camScript.UpdateCameraHeightVal(_cameraVal[2]._fHeight + 5f);
            // The engine is scaled down only while isSpeedChanged is set. RPM is divided by 1.5
            // but torque by 2. After RampExit, max RPM 6000 becomes 12000 and then 8000, while
            // torque 400 becomes 800 and then 400.
            if (isSpeedChanged)
            {
                isSpeedChanged = false;
                GetComponent<RCC_CarControllerV3>().maxspeed = 200f;
                GetComponent<RCC_CarControllerV3>().minEngineRPM = GetComponent<RCC_CarControllerV3>().minEngineRPM / 1.5f;
                GetComponent<RCC_CarControllerV3>().maxEngineRPM = GetComponent<RCC_CarControllerV3>().maxEngineRPM / 1.5f;
                GetComponent<RCC_CarControllerV3>().engineTorque = GetComponent<RCC_CarControllerV3>().engineTorque / 2f;
            }
            CheckForCollisionSounds = true;
            // The airtime count starts here and runs until a collision after more than 0.1 s.
            AirTimeStart();
        }
        else if (_col.name.Contains("JumpExitCamera"))
        {
            _camScript.UpdateCameraDistanceVal(_cameraVal[2]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[2]._fHeight);
        }
        else if (_col.name.Contains("MyChar"))
        {

            Debug.Log("---- Char Triggered");
            InGameUIHandler.Instance.OnTriggerCarEnter(iVehicleNo, gameObject);
        }
        else if (_col.name.Contains("LevelFail") && StaticVariables.mGameState == eGameState.GamePlay)
        {
            // Fail applies only during GamePlay. The state is set to None before the page is
            // shown, so a second fail or finish trigger is ignored.
            if (obj_Fire)
            {
                obj_Fire.SetActive(true);
            }
            StaticVariables.mGameState = eGameState.None;
            StartCoroutine(InGameUIHandler.Instance.ShowLFPage(3.5f));
        }
        else if (_col.GetComponent<SurpriseBox>())
        {
            // Boxes are matched by component, not by name. A box whose name contains one of the
            // earlier keys takes that branch instead.
            _col.GetComponent<SurpriseBox>().CollectBox();
        }
        else if (_col.name.Contains("CameraGoAway_Speed_Max_300"))
        {
            isSpeedChanged = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 300f;
            // These are absolute values, unlike the multipliers above. They replace the engine
            // settings no matter how many earlier doublings or halvings have run.
            GetComponent<RCC_CarControllerV3>().minEngineRPM = 2000f;
            GetComponent<RCC_CarControllerV3>().maxEngineRPM = 10000f;
            GetComponent<RCC_CarControllerV3>().engineTorque = 6000f;
            GetComponent<RCC_CarControllerV3>().brakeTorque = 8000f;

            _camScript.UpdateCameraDistanceVal(_cameraVal[3]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[3]._fHeight);
        }
        else if (_col.name.Contains("CameraGoAway_Speed_Max_400"))
        {
            isSpeedChanged = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 400f;
            GetComponent<RCC_CarControllerV3>().minEngineRPM = 2000f;
            GetComponent<RCC_CarControllerV3>().maxEngineRPM = 10000f;
            GetComponent<RCC_CarControllerV3>().engineTorque = 6000f;
            GetComponent<RCC_CarControllerV3>().brakeTorque = 8000f;

            // The camera goes 2 units farther than entry 4's distance; its height stays as set in
            // entry 4.
            _camScript.UpdateCameraDistanceVal(_cameraVal[4]._fDistance + 2f);
            _camScript.UpdateCameraHeightVal(_cameraVal[4]._fHeight);
        }
        else if (_col.name.Contains("CameraGoAway_Speed_Max_350"))
        {
            isSpeedChanged = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 350f;
            GetComponent<RCC_CarControllerV3>().minEngineRPM = 2000f;
            GetComponent<RCC_CarControllerV3>().maxEngineRPM = 10000f;
            GetComponent<RCC_CarControllerV3>().engineTorque = 6000f;
            GetComponent<RCC_CarControllerV3>().brakeTorque = 8000f;

            _camScript.UpdateCameraDistanceVal(_cameraVal[6]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[6]._fHeight);
        }
        else if (_col.name.Contains("ShowVerticalRamp"))
        {
            // The trigger object is destroyed, so this branch fires once per ramp.
            Destroy(_col.gameObject);

            isSpeedChanged = true;
            GetComponent<RCC_CarControllerV3>().maxspeed = 200f;
            _camScript.UpdateCameraDistanceVal(_cameraVal[5]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[5]._fHeight);
        }
        else if (_col.name.Contains("Boosters_on"))
        {
            BoosterActivated();
        }
        else if (_col.name.Contains("HeliTrigger"))
        {
			// Requires the trigger to be a child of the object that carries HelicopterController.
			_col.transform.parent.gameObject.GetComponent<HelicopterController>().StartMovement();
        }

        // This check runs after the name chain, so a Finish-tagged collider ends the level even
        // when its name also matched a branch above.
        if (_col.gameObject.tag == "Finish" && StaticVariables.mGameState == eGameState.GamePlay)
        {
            Debug.Log("---- Calling LC");
            // A finish trigger without TriggerForFinishCamera always plays the effect. With that
            // component, the effect plays only when bChangeCameraPoint is true.
            if (_col.gameObject.GetComponent<TriggerForFinishCamera>() == null || _col.gameObject.GetComponent<TriggerForFinishCamera>().bChangeCameraPoint)
            {
                if (script_finishCam == null)
                {
                    script_finishCam = GameObject.FindGameObjectWithTag("FinishCam").gameObject.GetComponent<FinishCameraHandler>();
                }
                StartCoroutine(script_finishCam.PlayEffectAnimation());
            }
            StaticVariables.mGameState = eGameState.None;
            StartCoroutine(InGameUIHandler.Instance.ShowLCPage(3.5f));
        }
    }

    /// <summary>
    /// Exit is handled only during vehicle selection, where leaving the character's trigger
    /// notifies the UI.
    /// </summary>
    void OnTriggerExit(Collider _col)
    {

        if (StaticVariables.mGameState != eGameState.VehicleSelection)
        {
            return;
        }

        if (_col.name.Contains("MyChar"))
        {
            InGameUIHandler.Instance.OnTriggerCarExit();
        }
    }

    void OnCollisionEnter(Collision _obj)
    {
        // This push runs before the game-state check, so balls and pins react in any state.
        if (_obj.gameObject.name.Contains("SoccerBall") || _obj.gameObject.name.Contains("BowlingPin"))
        {
            Rigidbody mRig = null;
            if (_obj.gameObject.GetComponent<Rigidbody>() == null)
            {
                mRig = _obj.gameObject.AddComponent<Rigidbody>();
            }
            else
            {
                mRig = _obj.gameObject.GetComponent<Rigidbody>();
            }
            if (mRig)
            {
                // The force is the car's velocity times 100, applied at the first contact point. A
                // velocity of (0,0,20) gives a force of (0,0,2000).
                mRig.AddForceAtPosition(GetComponent<Rigidbody>().velocity * 100, _obj.contacts[0].point);
            }
        }

        if (StaticVariables.mGameState != eGameState.GamePlay)
        {
            return;
        }

        // A finish reached by collision passes 1.5 to ShowLCPage, while the trigger path passes
        // 3.5.
        if (_obj.gameObject.tag == "Finish" && StaticVariables.mGameState == eGameState.GamePlay)
        {
            if (script_finishCam == null)
            {
                script_finishCam = GameObject.FindGameObjectWithTag("FinishCam").gameObject.GetComponent<FinishCameraHandler>();
            }
            StartCoroutine(script_finishCam.PlayEffectAnimation());
            StaticVariables.mGameState = eGameState.None;
            StartCoroutine(InGameUIHandler.Instance.ShowLCPage(1.5f));
        }
        else if (_obj.gameObject.name.Contains("Helicopter") && StaticVariables.mGameState == eGameState.GamePlay)
        {
            if (obj_Fire)
            {
                obj_Fire.SetActive(true);
            }
            // The collision effect is spawned at the first contact point with no rotation.
            Instantiate(obj_CollisionEffect, _obj.contacts[0].point, Quaternion.identity);
            Rigidbody mRig = null;
            if (_obj.gameObject.GetComponent<Rigidbody>() == null)
            {
                mRig = _obj.gameObject.AddComponent<Rigidbody>();
            }
            else
            {
                mRig = _obj.gameObject.GetComponent<Rigidbody>();
            }
            mRig.AddForceAtPosition(GetComponent<Rigidbody>().velocity * 20, _obj.contacts[0].point);
            // The car's velocity is reversed and halved, so (0,0,30) becomes (0,0,-15).
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity * -0.5f;
        }
        else if (_obj.gameObject.name.Contains("Obstacle"))
        {
            GameManager._instance.CheckPlayerHealth();
        }
        else if (_obj.gameObject.name.Contains("SoccerBall") || _obj.gameObject.name.Contains("BowlingPin"))
        {
            if (_obj.gameObject.GetComponent<Rigidbody>() == null)
            {
                Rigidbody mRig = null;
                if (_obj.gameObject.GetComponent<Rigidbody>() == null)
                {
                    mRig = _obj.gameObject.AddComponent<Rigidbody>();
                }

                if (mRig)
                {
                    mRig.AddForceAtPosition(GetComponent<Rigidbody>().velocity * 300, _obj.contacts[0].point);
                }
                Debug.Log("COLLISER");
            }
        }

        // Contacts in the first 0.1 s, such as leaving the ramp, do not end airtime. Because of
        // the else, the arrow-hit sound plays only on a collision that does not end airtime here.
        if (airTime > 0.1f && isStartAirtime)
        {
            isStartAirtime = false;
            InGameUIHandler.Instance.DisableAirTime();
        }
        else if (CheckForCollisionSounds)
        {
            CheckForCollisionSounds = false;
            if (SoundsHandler.Instance)
            {
                SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.ArrowHit);
            }
        }
    }
    /// <summary>
    /// Airtime of the current jump in seconds; each jump counts from 0.
    /// </summary>
    float airTime = 0.0f;
    public void AirTimeStart()
    {
        // Each jump counts its airtime from zero.
        airTime = 0.0f;
        InGameUIHandler.Instance.EnableAirTime();
        isStartAirtime = true;
    }
    bool isStartAirtime = false;
    float timerVal = 0.0f;
    bool isCheckForLevelComplete = false;

    void Update()
    {
        // Airtime and the level-complete check advance only during GamePlay.
        if (StaticVariables.mGameState != eGameState.GamePlay)
        {
            return;
        }

        if (isStartAirtime)
        {
            airTime += Time.deltaTime;
            InGameUIHandler.Instance.UpdateAirTime(airTime);
        }

        if (isCheckForLevelComplete)
        {
            timerVal += Time.deltaTime;
            // The level completes once speed falls to 10 or below, or after more than 5 s of
            // checking, whichever comes first.
            if (GetComponent<RCC_CarControllerV3>().speed <= 10f || timerVal > 5f)
            {
                StaticVariables.mGameState = eGameState.None;
                StartCoroutine(InGameUIHandler.Instance.ShowLCPage(3.5f));
            }
        }
    }

    public GameObject obj_Fire;
    public ParticleSystem[] mpart_Booster;
    /// <summary>
    /// Plays every assigned booster particle system and skips empty array slots.
    /// </summary>
    public void BoosterActivated()
    {
        for (int j = 0; j < mpart_Booster.Length; j++)
        {
            if (mpart_Booster[j])
            {
                mpart_Booster[j].Play();
            }
        }
    }

    /// <summary>
    /// Stops only the booster particle systems that are currently playing.
    /// </summary>
    public void BoosterDeactivated()
    {
        for (int j = 0; j < mpart_Booster.Length; j++)
        {
            if (mpart_Booster[j].isPlaying)
            {
                mpart_Booster[j].Stop();
            }
        }
    }
}

/// <summary>
/// Marked serializable so the _cameraVal array can be edited in the inspector. Each entry holds the
/// follow distance and height passed to the camera script.
/// </summary>
[System.Serializable]
public class CameraValues
{

    public float _fDistance;
    public float _fHeight;
}
