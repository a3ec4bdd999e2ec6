/*
 * When an object tagged "female" enters this trigger, it plays shrinksound and swaps the female's
 * first child for her second. It also disables her Animator and sets the first five audience
 * children running with their navmshtarget components on. One second later disablenavmash turns
 * navmshtarget off, clears "run" and enables each child's NavMeshAgent.
 */
using UnityEngine;


    public class level1accidentragdollenabling : MonoBehaviour
    {
    public GameObject female;
    public GameObject audience;
    public AudioSource source;
    public AudioClip shrinksound;
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        private void OnTriggerEnter(Collider other)
        {
         if(other.gameObject.tag=="female")
            {
                source.PlayOneShot(shrinksound);
                female.transform.GetChild(0).gameObject.SetActive(false);
                female.transform.GetChild(1).gameObject.SetActive(true);
                female.gameObject.GetComponent<Animator>().enabled = false;

            // The loop assumes audience has at least five children, each with navmshtarget and
            // Animator components. disablenavmash also needs a NavMeshAgent on each one.
            for (int i=0;i<5; i++)
            {
                audience.transform.GetChild(i).gameObject.GetComponent<navmshtarget>().enabled=true;
                audience.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("run", true);
            }

            Invoke("disablenavmash", 1F);

          
            }
        }
        void  disablenavmash()
        {
        for (int i = 0; i < 5; i++)
        {
            audience.transform.GetChild(i).gameObject.GetComponent<navmshtarget>().enabled = false;
            audience.transform.GetChild(i).gameObject.GetComponent<Animator>().SetBool("run", false);
            audience.transform.GetChild(i).gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        }
    }
    }
