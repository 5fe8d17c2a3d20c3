using UnityEngine;

/// <summary>
/// Handlers of the career and free drive buttons in the paint shop; PaintShopScript.Play reads
/// freeMode.
/// </summary>
public class ModeSelection : MonoBehaviour
{
	public static bool freeMode;
	public SoundManager sound;

	public void CareerMode()
	{
		this.sound.playClickSound();
		freeMode = false;
	}

	public void FreeMode()
	{
		this.sound.playClickSound();
		freeMode = true;
		// Level 11 is the free drive that LevelManager sets up.
		PlayerPrefs.SetInt("LevelNo", 11);
	}
}
