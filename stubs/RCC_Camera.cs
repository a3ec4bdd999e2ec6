// Stand-in for the car camera of the outside vehicle package that the game drives with; only the
// member that the scripts set: the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {

	public Transform playerCar;
}
