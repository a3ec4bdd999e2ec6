using UnityEngine;

/// <summary>
/// Spins its object, such as the helicopter blades, by speed degrees a second.
/// </summary>
public class rotationscript : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {
		transform.Rotate (0, speed * Time.deltaTime, 0);
	}
}
