using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Seven-day login bonus kept entirely in PlayerPrefs. Previousvalue is one past the day offset of
/// the last paid day, TotalDays is the day of month the streak is counted from, and DifferentDate is
/// today's offset from it, ValueToAdd counting the days of the months before.
/// </summary>
public class DailyBonusScript1 : MonoBehaviour
{
    public static bool isDailyBonusAvaliable;
    public static int i_DailyBonusClaimedState;
    public int differentDate;
    public int HowManyDays;
    /// <summary>
    /// Taken once when the component is created and in UTC, so days change at UTC midnight rather
    /// than local midnight.
    /// </summary>
    DateTime currentdate = System.DateTime.UtcNow;
    public Text DayilyBonusText;
    public GameObject TodayClaimBtn,Particle,RightMarkObj;
    public GameObject r1, r2, r3, r4, r5, r6,r7;
    public GameObject B2, B3, B4, B5, B6, B7;

    void Awake() {
    }

    void Start ()
    {
      GiveDailyBonus();
      HowManyDays=PlayerPrefs.GetInt("Previousvalue")+1;
    }
    
    // Update is called once per frame
    void Update() {
    }

    void GiveDailyBonus()
    {
        isDailyBonusAvaliable = false;
        int month_num = currentdate.Month;
        // TempForMonth stays 0 until the first bonus is paid, so the month is re-recorded on each
        // start until then.
        if (PlayerPrefs.GetInt("TempForMonth") == 0)
        {
            Debug.Log("FirstMonth");
            PlayerPrefs.SetInt("MonthNumber",month_num);
            PlayerPrefs.SetInt("ValueToAdd",PlayerPrefs.GetInt("Previousvalue"));
            
        }
        if(PlayerPrefs.GetInt("MonthNumber") > month_num)
        {
            Debug.Log("Dec Month");
            PlayerPrefs.SetInt("ValueToAdd", PlayerPrefs.GetInt("Previousvalue") + (PlayerPrefs.GetInt("TotalDays")-1));
            PlayerPrefs.SetInt("MonthNumber",month_num);
    
        }
        if(month_num > PlayerPrefs.GetInt("MonthNumber"))
        {
            Debug.Log("NextMonth");
            PlayerPrefs.SetInt("ValueToAdd", PlayerPrefs.GetInt("Previousvalue") + (PlayerPrefs.GetInt("TotalDays")-1));
            PlayerPrefs.SetInt("MonthNumber", month_num);
        }

        int day_num = currentdate.Day;
        Debug.Log("DayNumber"+day_num);
        // While no paid day is recorded and the last offset was 0, the streak start moves to today's
        // day of month.
        if(PlayerPrefs.GetInt("DifferentDate")==0 && PlayerPrefs.GetInt("Previousvalue")==0)
        {
             Debug.Log("aaaaaaaaaaaaaa");
              PlayerPrefs.SetInt("TotalDays",day_num);
      
        }
        PlayerPrefs.SetInt("DifferentDate", day_num-PlayerPrefs.GetInt("TotalDays")+PlayerPrefs.GetInt("ValueToAdd") );
         Debug.Log("DifferentDate" + PlayerPrefs.GetInt("DifferentDate"));
        
        // Example: the streak started on day 10 and was paid there, so Previousvalue is 1. On
        // day 11 the offset is 1, equal, and CurrentDayCount steps up. On day 13 it is 3, greater,
        // and the count restarts at 1. A second visit on day 10 gives 0, less, and no bonus is
        // paid since the payout cleared CallTheDailyBonus.
        if(PlayerPrefs.GetInt("DifferentDate") == PlayerPrefs.GetInt("Previousvalue"))
        {
            Debug.Log("NotSkippedDay");
            PlayerPrefs.SetInt("CallTheDailyBonus",1);
            PlayerPrefs.SetInt("CurrentDayCount",PlayerPrefs.GetInt("CurrentDayCount")+1);
        }
        else if(PlayerPrefs.GetInt("DifferentDate") > PlayerPrefs.GetInt("Previousvalue"))
        {
            Debug.Log("GoBackToOneAgainSkippedDay");
             PlayerPrefs.SetInt("CurrentDayCount",1);
            PlayerPrefs.SetInt("CallTheDailyBonus",1);
        
        }
        if(PlayerPrefs.GetInt("CallTheDailyBonus")==0)
        {
            Debug.Log("Dont Call The Bonus Page");
        }
        // Coins are added here when the scene starts, not on claim, and the day is recorded with
        // them, so a new start before the claim pays nothing more; the claim button shows the mark.
        if(PlayerPrefs.GetInt("CallTheDailyBonus")==1)
        {
            Debug.Log("Call The Bonus Page");
            isDailyBonusAvaliable = true;
            i_DailyBonusClaimedState = 0;
            
            if(PlayerPrefs.GetInt("CurrentDayCount")==1)
            {
                Debug.Log("Day1");
                PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+100);
                DayilyBonusText.text="100";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-389, 102, 0);
            }
            if(PlayerPrefs.GetInt("CurrentDayCount")==2)
            {
                Debug.Log("Day2");
                PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+200);  
                DayilyBonusText.text="200";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-192, 102, 0);
            }
            if(PlayerPrefs.GetInt("CurrentDayCount")==3)
            {
                Debug.Log("Day3"); 
                PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+300);
                DayilyBonusText.text="300";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(5, 102, 0);
            }
            if(PlayerPrefs.GetInt("CurrentDayCount")==4)
            {
                Debug.Log("Day4"); 
                PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+400);
                DayilyBonusText.text="400";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-392, -166, 0);
            }
            if(PlayerPrefs.GetInt("CurrentDayCount")==5)
            {
                Debug.Log("Day5"); 
                PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+500);
                DayilyBonusText.text="500";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-191, -166, 0);
            }
            if(PlayerPrefs.GetInt("CurrentDayCount")==6)
            {
                Debug.Log("Day6"); 
                PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney")+600);
                DayilyBonusText.text="600";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(7, -166, 0);
            }
            // Day 7 grants car 10 rather than coins, and every day after 7 pays 700.
            if(PlayerPrefs.GetInt("CurrentDayCount")==7)
            {
                Debug.Log("Day7");
                PlayerPrefs.SetString("DinoUnlocked10", "true");
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(288, -52, 0);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") > 7)
            {
                Debug.Log("Day>7");
                PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") + 700);
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(288, -52, 0);
                DayilyBonusText.text = "700";
            }
            PlayerPrefs.SetInt("CanPlayDailyChallenge",1);
            PlayerPrefs.SetInt("Previousvalue",1+PlayerPrefs.GetInt("DifferentDate") );
            PlayerPrefs.SetInt("TempForMonth",1);
            PlayerPrefs.SetInt("CallTheDailyBonus",0);
            Debug.Log("Call The Bonus Page");
        }
        Debug.Log("PReviousValue" + PlayerPrefs.GetInt("Previousvalue"));
        Debug.Log("MonthNumberPlayerPrefs" + PlayerPrefs.GetInt("MonthNumber"));
       
    }

    /// <summary>
    /// Button is the name of the pressed button; only "ClaimBtn" is handled.
    /// </summary>
    public void DailyFunction(String Button)
    {
        if(Button == "ClaimBtn")
        {
            Debug.Log( PlayerPrefs.GetInt("CurrentDayCount"));
            RightMarkObj.gameObject.SetActive(true);
            // Each day ticks its own reward slot and reveals the next day's box.
            if (PlayerPrefs.GetInt("CurrentDayCount") == 1)
            {
                r1.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-399, 83, 0);
                B2.SetActive(true);
                Particle.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") == 2)
            {
                r2.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-195, 83, 0);
                B3.SetActive(true);
                Particle.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") == 3)
            {
                r3.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(2.5f, 83, 0);
                B4.SetActive(true);
                Particle.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") == 4)
            {
                r4.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-398, -182, 0);
                B5.SetActive(true);
                Particle.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") == 5)
            {
                r5.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-195, -182, 0);
                B6.SetActive(true);
                Particle.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") == 6)
            {
                r6.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(1.7f, -182, 0);
                B7.SetActive(true);
                Particle.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") == 7)
            {
                r7.SetActive(true);
                Particle.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(288, -55, 0);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") > 7)
            {
                r1.SetActive(true);
                Particle.SetActive(true);
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(288, -55, 0);
           }
            // The claim is recorded 1.8 s later, after the tick and particle effect appear.
            Invoke("ClaimBtnAction", 1.8f);
        }
    }

    void ClaimBtnAction()
    {
        i_DailyBonusClaimedState = 1;
        
        // Records again what the payout recorded: storing offset+1 makes the next day's offset
        // equal Previousvalue, continuing the streak; clearing CallTheDailyBonus stops a repeat
        // payout on the same day.
        PlayerPrefs.SetInt("Previousvalue",1+PlayerPrefs.GetInt("DifferentDate") );
        PlayerPrefs.SetInt("TempForMonth",1);
        PlayerPrefs.SetInt("CallTheDailyBonus",0);
    }
}
