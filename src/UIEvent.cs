/// <summary>
/// A UI event; a click carries the control's name as the first element of an object array.
/// </summary>
public class UIEvent {

	public string eventId;
	public object param;

	public UIEvent(string p_eventId, object p_param) {
		eventId = p_eventId;
		param = p_param;
	}
}
