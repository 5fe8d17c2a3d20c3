/*
 * Handles the rate-us dialog: ILikeIt opens the rating link through AGameUtils, and Dismise hides
 * the dialog and loads build index 0.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public static void rateUsLink()
    {
        AGameUtils.rateUsLink();
    }

    public void ILikeIt()
    {
        rateUsLink();
        Debug.Log("i like it ");
    }

    public void Dismise()
    {
        rateusdialoge.SetActive(false);
        Application.LoadLevel(0);
        Debug.Log("Dismmise");
    }

    public static string PACKAGE_NAME;
    public GameObject rateusdialoge;
}
