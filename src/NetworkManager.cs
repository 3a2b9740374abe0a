/// <summary>
/// Shared access to the network services; the ad manager is the only one.
/// </summary>
public class NetworkManager {

	private static NetworkManager s_instance = null;

	private AdManager m_adManager = new AdManager();

	public static NetworkManager GetInstance() {
		s_instance = (s_instance == null) ? new NetworkManager() : s_instance;
		return s_instance;
	}

	public AdManager GetAdManager() {
		return m_adManager;
	}
}
