using UnityEngine;

/// <summary>
/// A control on a child of its group's object; it registers itself with the UI manager, and a tap on
/// it while visible and enabled is a click.
/// </summary>
public class UIControl : MonoBehaviour {

	private bool m_visible = true;
	private string m_value;

	public bool visible {
		get { return m_visible; }
		set {
			m_visible = value;
			if (renderer != null) {
				renderer.enabled = value;
			}
			if (guiText != null) {
				guiText.enabled = value;
			}
		}
	}

	public virtual string Value {
		get { return m_value; }
		set { m_value = value; }
	}

	void Awake() {
		Game.GetUIManager().AddControl(this);
	}

	void OnDestroy() {
		Game.GetUIManager().RemoveControl(this);
	}

	void OnMouseUpAsButton() {
		if (m_visible && enabled) {
			Game.GetUIManager().Click(name);
		}
	}
}
