using UnityEngine;
using System.Collections;

public class ParticlesSystem : MonoBehaviour {

	public static ParticlesSystem s_instance = null;

	Animation[] m_heartsAnim;

	void Start () {
		//Initialize hearts
		m_heartsAnim = new Animation[15];
		// Expects children hearts1 to hearts15 under "hearts", each with an Animation.
		for (int i=0; i< m_heartsAnim.Length; i++) {
			m_heartsAnim[i] = transform.FindChild("hearts").FindChild("hearts" + (i+1)).animation;
		}

		// Keeps the first instance as the shared one.
		s_instance = s_instance == null ? this : s_instance;
		EnableHearts(false);
	}

	//Enable and disable heart particles
	public void EnableHearts (bool p_enabled) {
		transform.FindChild("hearts").gameObject.SetActiveRecursively(p_enabled);
	}

	//Start Intimacy animation sequence
	public void PlaySequence () {
		EnableHearts (true);
		ShowParticles();
		// Pop-out and throb run first; after 2 s the hearts switch to their moving clips.
		StartCoroutine(Wait());
	}

	//Wait for pop out to complete
	IEnumerator Wait () {
		yield return new WaitForSeconds(2.0f);
		MoveParticles ();
	}

	//Play pop out animation
	public void ShowParticles () {
		for (int i = 0; i < m_heartsAnim.Length; i++) {
			m_heartsAnim[i].Play("hearts_pop" + (i + 1) + "_anim");
		}
		StartCoroutine (ThrobHeart ());
	}
	
	//Particle animation while pop out
	IEnumerator ThrobHeart () {
		// After the pop-out, replays each heart's default clip.
		yield return new WaitForSeconds (1.15f);
		for (int i = 0; i < m_heartsAnim.Length; i++) {
			m_heartsAnim[i].Play(m_heartsAnim[i].clip.name);
		}
	}

	//Play moving animations
	public void MoveParticles () {
		for (int i=0; i<m_heartsAnim.Length; i++) {
			m_heartsAnim[i].Play("hearts" + (i+1) + "_anim");
		}
		StartCoroutine(IntimacyThrob());
	}

	//Intimacy animation
	IEnumerator IntimacyThrob () {
		yield return new WaitForSeconds(2.0f);
		// Plays the intimacy bar animation once the hearts have moved, then hides them.
		Game.GetUIManager().controls["mainpanel/bg_intimacy"].animation.Play();
		EnableHearts(false);
	}

}
