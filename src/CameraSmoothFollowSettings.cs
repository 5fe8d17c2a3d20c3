using UnityEngine;

[System.Serializable]
public class CameraSmoothFollowSettings
{
	// Distance that the camera will hold from the player
    public float distance           = 10.0f;
	
	// Height of the camera above the player
	public float height             = 5.0f;
	
	// Relative height of where the camera will look at above the player
    public float viewHeightRatio    = 0.5f;
	
	// How fast the camera will interpolate to the new position and rotation
	[Space(5)]
	public float heightDamping      = 2.0f;
	public float rotationDamping    = 3.0f;

	// Apply velocity-based impact on the camera
	[Space(5)]
	public bool  followVelocity     = true;
	public float velocityDamping    = 5.0f;
}
