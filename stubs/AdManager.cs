// Stand-in for the ad service's client: it shows no ad; it prints that one was asked for.
public class AdManager {

	public void DisplayAds() {
		UnityEngine.Engine.Print("ad shown");
	}
}
