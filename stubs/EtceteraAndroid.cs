// Stand-in for the e-mail plug-in: it prints the e-mail that the phone's composer would open with.
public class EtceteraAndroid {

	public static void showEmailComposer(string p_to, string p_subject, string p_body, bool p_isHTML) {
		UnityEngine.Engine.Print("e-mail composer: to " + p_to + ", subject \"" + p_subject + "\", body \"" + p_body + "\"");
	}
}
