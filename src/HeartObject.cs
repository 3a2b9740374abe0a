using UnityEngine;

/// <summary>
/// The first live instance wins; its own GameObject is the heart target.
/// </summary>
public class HeartObject : MonoBehaviour{

	private static HeartObject s_instance = null;
	
	void Awake(){
		s_instance = (s_instance != null) ? s_instance : this;
	}
	
	public static HeartObject GetInstance(){
		return s_instance;
	}
	
	public GameObject GetTargetHeartObject(){
		return gameObject;
	}
}
