using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the controls by "group/name" and their groups by name; a group is the control's parent
/// object. The click of a frame is handed to every caller in that frame.
/// </summary>
public class UIManager : MonoBehaviour {

	public Dictionary<string, UIControl> controls = new Dictionary<string, UIControl>();
	public Dictionary<string, UIGroup> groups = new Dictionary<string, UIGroup>();

	private UIEvent m_event = null;
	private int m_eventFrame = -1;

	public void AddControl(UIControl p_control) {
		GameObject group = p_control.transform.parent.gameObject;
		controls[group.name + "/" + p_control.name] = p_control;
		groups[group.name] = new UIGroup(group);
	}

	// A control leaves with its scene, and its group with it.
	public void RemoveControl(UIControl p_control) {
		string group = p_control.transform.parent.name;
		controls.Remove(group + "/" + p_control.name);
		groups.Remove(group);
	}

	public void enableGroup(string p_group, bool p_enable) {
		groups[p_group].enabled = p_enable;
	}

	public void enableAllGroups(bool p_enable) {
		foreach (UIGroup group in groups.Values) {
			group.enabled = p_enable;
		}
	}

	public void Click(string p_controlName) {
		m_event = new UIEvent("click", new object[] { p_controlName });
		m_eventFrame = Time.frameCount;
	}

	public UIEvent getEvent() {
		return (m_eventFrame == Time.frameCount) ? m_event : null;
	}
}

/// <summary>
/// A group of controls: enabled shows or hides its object.
/// </summary>
public class UIGroup {

	private GameObject m_object;

	public UIGroup(GameObject p_object) {
		m_object = p_object;
	}

	public bool enabled {
		get { return m_object.activeSelf; }
		set { m_object.SetActive(value); }
	}
}
