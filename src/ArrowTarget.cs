/*
 * Turns this object each frame to face a target shared by every ArrowTarget, which falls back to
 * the first child of the current level's Parking object. SetTarget replaces it, and on level 11
 * the object hides itself.
 */
using UnityEngine;

public class ArrowTarget : MonoBehaviour
{
	public GameObject levelManager;
	private GameObject parkings;
	private static GameObject target = null;
	private bool flag;

	private void Start()
	{
		// LevelNo counts from 1, so level 1 reads child 0 of the level manager.
		this.parkings = this.levelManager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).FindChild("Parking").gameObject;
		if (PlayerPrefs.GetInt("LevelNo") == 11)
		{
			base.gameObject.SetActive(false);
		}
	}

	private void Update()
	{
		if (target != null && target.activeSelf)
		{
			base.transform.LookAt(target.transform);
		}
		else if (this.parkings.transform.childCount > 0)
		{
			target = this.parkings.transform.GetChild(0).gameObject;
		}
		if (PlayerPrefs.GetInt("LevelNo") == 11)
		{
			base.gameObject.SetActive(false);
		}
	}

	public static void SetTarget(GameObject newTarget)
	{
		target = newTarget;
	}
}
