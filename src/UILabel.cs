using UnityEngine;

/// <summary>
/// A text label: font names a font loaded through the localization manager.
/// </summary>
public class UILabel : UIControl {

	private string m_font;

	public string font {
		get { return m_font; }
		set {
			m_font = value;
			guiText.font = Game.GetLocalizationManager().getFont(value);
		}
	}

	public Color fontColor {
		get { return guiText.material.color; }
		set { guiText.material.color = value; }
	}

	public override string Value {
		get { return guiText.text; }
		set { guiText.text = value; }
	}
}
