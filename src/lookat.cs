using UnityEngine;
using UnityEngine.SceneManagement;
public class lookat : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{



	}

	public GameObject target;
	// Update is called once per frame
	void Update () {
		

		transform.LookAt (target.transform);

	}
}
