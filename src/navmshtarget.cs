using UnityEngine;
using UnityEngine.AI;
public class navmshtarget : MonoBehaviour {

	public GameObject target;

	NavMeshAgent nav;


	// Use this for initialization
	void Start () {
	
		nav = GetComponent<NavMeshAgent> ();

	}
	
	// Update is called once per frame
	void Update () {

		// Reassigned every frame so the agent keeps chasing a moving target.
		nav.destination = target.transform.position;
	}
}
