using UnityEngine;

/// <summary>
/// A button: Display is the texture shown; normalState and hitState are its two looks.
/// </summary>
public class UIButton : UIControl {

	private Texture m_display;

	public Texture normalState;
	public Texture hitState;

	public Texture Display {
		get { return m_display; }
		set {
			m_display = value;
			renderer.material.SetTexture("_MainTex", value);
		}
	}
}
