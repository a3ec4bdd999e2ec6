using UnityEngine;


    /// <summary>
    /// Keeps the first instance alive across scene loads. Any later copy, such as one in a reloaded
    /// scene, destroys itself so only one remains.
    /// </summary>
    public class donotdestroyonload : MonoBehaviour
    {
       public static donotdestroyonload instance = null;
    void Awake()
    {
        if (instance == null)
        {
            instance = this.gameObject.GetComponent<donotdestroyonload>();
            DontDestroyOnLoad(this.gameObject);
        }
        else if (this != instance)
        {
            print("Occur");
            Destroy(this.gameObject);


        }

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
