using System;
using UnityEngine;

public class GameStats
{
    /// <summary>
    /// Levels run from 1 to 5. Points stop being added once level 5 is reached.
    /// </summary>
    const int MAX_LVL = 5;

    static volatile GameStats s_instance;
    
    bool m_isLevelUp = false;
    int m_checkAnim = -1;
    /// <summary>
    /// Matches the PlayerPrefs default, which keeps the level at 1 on first run.
    /// </summary>
    int m_intimacyPts = Constants.MIN_POINTS;

    public static GameStats GetInstance()
    {
        s_instance = (s_instance == null) ? new GameStats() : s_instance;
        return s_instance;
    }
	
	public int checkAnim
	{
		get { return m_checkAnim; }
	}
	public int intimacyPts
	{
		get { return m_intimacyPts; }
	}
    
    public void LoadStats()
    {
        m_intimacyPts = PlayerPrefs.GetInt("IntimacyPts", Constants.MIN_POINTS);
    }

    /// <summary>
    /// At max level no points are added, but the value is still saved.
    /// IntimacyBarController.instance is not null-checked here.
    /// </summary>
    public void AddIntimacyPts(int p_points)
    {
        int oldPosLevel = GetCurrentLevel();

        // check if level is on the max level
        if (oldPosLevel < MAX_LVL)
        {
            m_intimacyPts += p_points;

            // Set Length
            IntimacyBarController.instance.SetLength(m_intimacyPts);
            if (ParticlesSystem.s_instance != null)
            {
                ParticlesSystem.s_instance.PlaySequence();
            }

            // if current level is greater than old level, its to level up
            if (oldPosLevel > 0 && GetCurrentLevel() > oldPosLevel)
            {
                m_isLevelUp = true;

                // increase heart
                if (HeartGroup.s_instance != null)
                {
                    HeartGroup.s_instance.SetHeartLevel(GetCurrentLevel());
                }


                if (UIController.instance != null)
                {
                    UIController.instance.DisplayMessage(m_isLevelUp, GetRelationshipStatus());
                }
            }
        }

        PlayerPrefs.SetInt("IntimacyPts", m_intimacyPts);
        PlayerPrefs.Save();
    }

    /**
    * Discription: Decrease Intimacy Points
    * Parameters: p_points
    * Return: NA 
    */
    public void DecreaseIntimacyPts(int p_points)
    {
        int oldPosLevel = GetCurrentLevel(); // Current level number before doing calculations

        // If p_points exceeds the balance, nothing is deducted at all. The bar update and the save
        // still happen.
        if (m_intimacyPts >= p_points) // This is to make the intimacyPts never less than 0
        {
            m_intimacyPts -= p_points;

            // Only drops from level 2 or above are announced, so a drop from 1 to 0 is not.
            if (oldPosLevel > 1 && oldPosLevel > GetCurrentLevel())
            {
                m_isLevelUp = false;

                // m_checkAnim is -1 before any deduction, DO_DISGUST after a level drop, and DO_SAD
                // after any other deduction.
                m_checkAnim = Constants.DO_DISGUST;

                // decrease heart
                if (HeartGroup.s_instance != null)
                {
                    HeartGroup.s_instance.SetHeartLevel(GetCurrentLevel());
                }


                if (UIController.instance != null)
                {
                    UIController.instance.DisplayMessage(m_isLevelUp, GetRelationshipStatus());
                }
            }
            else
            {
                m_checkAnim = Constants.DO_SAD;
            }
        }

        // Set Length
        IntimacyBarController.instance.SetLength(m_intimacyPts);

        PlayerPrefs.SetInt("IntimacyPts", m_intimacyPts);
        PlayerPrefs.Save();
    }

    /**
    * Discription: Get Current Level
    * Input: None
    * Return: Int 
    */
    public int GetCurrentLevel()
    {
        float a = 0.9090909f;                       // Constant value determined by developers. (Constant part of formula)
        float P = m_intimacyPts;                    // Convert intimacyPts from int to float
        // L = P^(10/11) / 75, rounded up. That gives about level 1 for 1 to 115 points, level 2
        // from 116, level 3 from 248, level 4 from 387 and level 5 from 531. 0 points gives level
        // 0.
        float L = Mathf.Pow(P, a) / 75.0f;          // Formula to calculate level. 
        int levelNum = Mathf.CeilToInt(L);          // return an integer that represents a level. Rounding up the reading (0.1 will become 1, 1.2 will become 2)

        return levelNum;
    }
	
    /**
    * Return the gf's state by levels
    */ 
    public string GetRelationshipStatus()
    {
        string status = string.Empty;

        int levelNumber = GetCurrentLevel();
        
        switch (levelNumber)
        {
            case 1:
                status = Constants.STRANGERS;
                break;

            case 2:
                status = Constants.ACQUAINTANCE;
                break;

            case 3:
                status = Constants.FRIENDS;
                break;

            case 4:
                status = Constants.SWEETHEARTS;
                break;

            case 5:
                status = Constants.LOVERS;
                break;

            // Level 0, or any level above 5, is shown as Strangers.
            default:
                status = Constants.STRANGERS;
                break;

        }

        return status;
    }
}
