using UnityEngine;

/// <summary>
/// Player. The car's component: its driving sets the speed and the turbo that VelocityTurboBar shows.
/// </summary>
public class Player : MonoBehaviour {
	public float speedX;
	
	/// <summary>
	/// The turbo's charge as a percentage, from 0 to 100.
	/// </summary>
	public float stateValueTurbo;
}
