/// <summary>
/// Values of Constants.S_SPEAKING.
/// </summary>
public class EnumSpeaking {

	public const int NOT_SPEAKING = 0;
	public const int SPEAKING = 1;
}
