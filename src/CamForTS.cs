/*
 * Eases the attached camera toward one of the Truck_CamPos anchors each frame. At_FirstTruck picks
 * the anchor by index, and the P key returns to the first one.
 */
using UnityEngine;

public class CamForTS : MonoBehaviour
{
    public GameObject[] Truck_CamPos;
    GameObject camPos;
    bool Is_Sart;
    public static CamForTS Instance=null;
    public static int clickCount;

    void Awake()
    {
         
    }

    void Start ()
    {
        Instance = this;
        camPos = Truck_CamPos[0];
    }
    
    // Update is called once per frame
    void Update ()
    {
        HandCamera();
        if (Input.GetKeyDown(KeyCode.P))
        {
                camPos = Truck_CamPos[0];
        }
   }

    public void At_FirstTruck(int pos)
    {
        Is_Sart = true;
        camPos = Truck_CamPos[pos];
       
    }

    void HandCamera()
    {
        // A factor of Time.deltaTime*2 covers about 3.3% of the remaining gap per frame at 60 fps,
        // so the camera keeps closing on the anchor, offset +0.5 on x, without quite landing on
        // it.
        transform.position = Vector3.Lerp(transform.position , new Vector3(camPos.transform.position.x+0.5f, camPos.transform.position.y, camPos.transform.position.z), Time.deltaTime * 2);
        transform.rotation = Quaternion.Lerp(transform.rotation , camPos.transform.rotation, Time.deltaTime * 2);
    }
}
