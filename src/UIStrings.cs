/// <summary>
/// Indices of the UI's strings in the strings file.
/// </summary>
public class UIStrings {

	public const int feedback_msg = _ILocalizedResource_Impl.FEEDBACK_MESSAGE;
	public const int exit_msg = _ILocalizedResource_Impl.EXIT_MESSAGE;
}
