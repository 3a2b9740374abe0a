using UnityEngine;

public class IntimacyBarController : MonoBehaviour 
{
	public static IntimacyBarController instance = null;

	private readonly  int m_max = 100;
	private readonly int m_limit = 64;

	void Awake() {
		instance = instance?? this;
	}

	// Use this for initialization
	void Start () {
		if(GameStats.GetInstance()==null){
			SetLength(0);
			return;
		}
		SetLength(GameStats.GetInstance().intimacyPts);
	}

	/// <summary>
	/// Sets the bar length from the intimacy points within the current level.
	/// </summary>
	/// <param name="p_value">Current intimacy points.</param>
	public void SetLength(int p_value)
	{
		int level = GameStats.GetInstance().GetCurrentLevel();
		float percent = 0f;
		int minLevelPts = 0;
		//if the game is already maxed out, the bar is set to full
		if(level == 5)
		{
			percent = m_limit;
		}
		else
		{
			if(level > 1)
			{
				minLevelPts = (int) Mathf.Pow ((level-1)*75, 1.1f);
			}
			// The share of the current level's points already earned.
			float progress = (p_value - minLevelPts)/(Mathf.Pow(level*75, 1.1f)-minLevelPts);
			// A 0/0 result gives NaN and leaves percent at 0.
			if(!float.IsNaN(progress))
			{
				percent = m_limit * progress;
			}
		}

		// Offset 5 keeps the bar slightly visible; empty is cutoff 0.05 and full is 0.69.
		transform.renderer.material.SetFloat ("_Cutoff", Mathf.InverseLerp(0, m_max, 5+percent));
	}

	void OnDestroy() {
		instance = null;
	}
		
}
