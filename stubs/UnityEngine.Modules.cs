// Stand-ins for the Unity engine's modules that the scripts use: UI, AI (navigation),
// SceneManagement, Playables (timelines) and Purchasing. Only the members that are called.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		float fill = 1;
		public Color color = Color.white;

		/// <summary>
		/// Clamped to 0..1, as in Unity.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
		}
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Toggle : Behaviour {
		public bool isOn;
	}
}

namespace UnityEngine.AI
{
	/// <summary>
	/// No navmesh here: while enabled, the agent moves its object straight at its destination.
	/// </summary>
	public class NavMeshAgent : MonoBehaviour {
		public Vector3 destination;
		public float speed = 3.5f;

		void Update () {
			Vector3 d = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = d.magnitude <= step ? destination : transform.position + d * (step / d.magnitude);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager {
		/// <summary>
		/// Takes effect at the start of the next frame.
		/// </summary>
		public static void LoadScene (string sceneName) {
			Engine.next = sceneName;
		}
	}
}

namespace UnityEngine.Playables
{
	/// <summary>
	/// Plays a timeline; there is nothing to draw here, so Play does nothing more.
	/// </summary>
	public class PlayableDirector : Behaviour {
		public void Play () {
		}
	}
}

// levelselection only imports this namespace.
namespace UnityEngine.Purchasing
{
}
