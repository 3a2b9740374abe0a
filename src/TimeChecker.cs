using UnityEngine;
using System;

public class TimeChecker : MonoBehaviour
{
    public const string LAST_OPEN = "last_open";
    private float timeOpen;
	// Use this for initialization
	void Start () 
	{
        // Holds a DateTime file-time value as a string, and "0" means none is saved. Int64.Parse
        // throws on non-numeric text.
        string timeStr = PlayerPrefs.GetString(LAST_OPEN, "0");
        // GirlBase.S_INSTANCE must be set before this Start runs.
        GirlBase gf = GirlBase.S_INSTANCE;
	    long fileTime = Int64.Parse(timeStr);
	    if(fileTime > 1)
	    {
	        DateTime savedTime = DateTime.FromFileTime(fileTime);
	        int result = savedTime.CompareTo(DateTime.Now);

            /*
             * if result return < 0 means compare 
             * the date given from the past and 
             * return 0 means same time (Can only compare to the seconds
             * return > 0 means it is behind
             */

            if (result < 0)
            {

                TimeSpan ts = DateTime.Now - savedTime;
                // Whole hours, truncated, so 1h59m gives 1. Under one hour keeps the relationship
                // state.
                int diff = (int)ts.TotalHours;

                if (diff > 0)
                {

                    // An absence of 8 hours or more makes her angry, and a shorter one makes her
                    // sad.
                    if (diff >= 8)
                    {
                        gf.SetState(Constants.ANGRY_STATE);
                    }
                    else
                    {
                        gf.SetState(Constants.SAD_STATE);
                    }

                    // Deducts 1.5 points per hour, truncated, so 3 h costs 4 and 8 h costs 12.
                    // Nothing is deducted if that exceeds her points.
                    int deduct = (int)(diff * 1.5f);
                    GameStats.GetInstance().DecreaseIntimacyPts(deduct);
                }
                else
                {
                    gf.SetState(GameStats.GetInstance().GetRelationshipStatus());
                }
            }
            else
            {
                // A saved time equal to or later than now is treated as no absence.
                gf.SetState(GameStats.GetInstance().GetRelationshipStatus());
            }

	    }
	    else
	    {
	        gf.SetState(GameStats.GetInstance().GetRelationshipStatus());
	    }

	    timeOpen = 300f; // 5 minutes
	}

    void Update()
    {
        timeOpen -= Time.deltaTime;

        // Every 300 s of frame time adds 2 points. The countdown restarts from 300 whenever Start
        // runs.
        if (timeOpen < 0)
        {
            timeOpen = 300f;
            GameStats.GetInstance().AddIntimacyPts(2);
        }
    }
}
