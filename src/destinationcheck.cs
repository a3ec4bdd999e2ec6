/*
 * Ends levels for the object it sits on. Hitting anything tagged "obstacle" fails the level, and
 * staying inside a "destination" trigger fills a progress image until it is full. The level number
 * read in Start picks which ending runs. Each ending adds one to the saved "heartsvalue" count.
 * Levels 1, 8 and 9 call levelcomplete1 at once, while levels 2 to 7 start timed Invoke chains
 * that toggle UI, audio, a full-screen fade image and cutscene children before levelcomplete1
 * unlocks the next level and pauses the game. Levels 3 and 5 wait partway for a UI button wired to
 * Onwaterclick or OnRescueClick.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class destinationcheck : MonoBehaviour
{

    /// <summary>
    /// Scratch copy of the saved "heartsvalue" count, reloaded from PlayerPrefs right before each
    /// increment so it always matches the stored value.
    /// </summary>
    private int heartsvalue;
    public Image fillimg;
    public GameObject parkimg;
    /// <summary>
    /// Set once in Start; every branch in OnTriggerStay and the unlock check in levelcomplete1
    /// compare against it.
    /// </summary>
    private int levelvalue;
    public GameObject rateusdialog;
    public GameObject levelfaildialog;
    public GameObject levelcomplete;
    public GameObject level2anim;
  
    public GameObject carui;
    public GameObject minimap;
    public AudioClip finesound;

    [Header("Level 3 Objects")]
    public GameObject level3ending;
    public GameObject waterspray;
    public GameObject waterpat;
    public GameObject fadeimg;
    public GameObject waterbutton;
    public GameObject fireparticle;
    public GameObject smokeparticle;

    [Header("Level 4 Objects")]
    public GameObject level4anim;
    public AudioSource source;
    public AudioClip beepsound;

    [Header("Level 5 Objects")]
    public GameObject rescuebutton;
    public GameObject destinationcubes;
    public GameObject level5anim;
    public AudioClip taketowardshospital;
    /// <summary>
    /// Level 5 pass counter: 1 while the first destination is filling, 2 after the rescue button
    /// has appeared, so the next full fill runs the ending.
    /// </summary>
    private int levelcheckvalue=1;

    [Header("Level 6 Objects")]
    public GameObject level6anim;
    public GameObject lookatCam;
    public GameObject lookatCampositions;
    public GameObject ragdollcivillian;

    [Header("Level 7 Objects")]
    public GameObject level7anim;
    // Start is called before the first frame update
    void Start()
    {
        
        // Level 10 reuses level 3's destination and fire ending, so from here on it is handled as
        // level 3; only disableparticle reads the stored 10, to end with the rate-us dialog.
        levelvalue = PlayerPrefs.GetInt("levelvalue", 1);
        if (levelvalue == 10)
        {
            levelvalue = 3;
        }
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    /// <summary>
    /// Final step shared by every ending. It is reached directly for levels 1, 8 and 9 and by name
    /// through Invoke from the other chains, so renaming it (or any Invoke target here) breaks
    /// those calls without a compile error.
    /// </summary>
    void levelcomplete1()
    {
        fadeout();
        parkimg.SetActive(false);
        carui.SetActive(true);
       
        
        // The unlock only advances when the finished level is the highest one unlocked: saved 4 on
        // level 4 becomes 5, while replaying level 2 leaves 4. A missing key reads as 0.
        int unlockcheck = PlayerPrefs.GetInt("unlock");
        if (unlockcheck == levelvalue)
        {
            unlockcheck ++;
            PlayerPrefs.SetInt("unlock", unlockcheck);
            
        }
        levelcomplete.SetActive(true);
        // A zero timeScale stops physics as well, so OnTriggerStay stops firing. Any pending
        // Invoke also waits until time resumes.
        Time.timeScale = 0;
    }
    private void OnCollisionEnter(Collision other)
    {
        // Any collision with an "obstacle"-tagged object fails the level at once, whatever level
        // is running.
        if (other.gameObject.tag =="obstacle")
        {
            Time.timeScale = 0;
            levelfaildialog.SetActive(true);
        }
    }
    //------------------------destination----------------------------------
    private void OnTriggerStay(Collider other)
    {
        // Called every physics step while inside the trigger. The fill grows by 0.01 per step and
        // Image clamps fillAmount to 0..1, so after about 100 steps (about two seconds at a 0.02 s
        // fixed step) it equals exactly 1 and the current level's ending fires.
        if (other.gameObject.tag == "destination")
        {
            print("run");
            
            if (levelvalue == 1)
            {
                print("run");
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;

                // The fill stays at 1 while the car remains inside, so each ending must stop
                // further stays. Here levelcomplete1 does it by setting timeScale to 0.
                if (fillimg.fillAmount == 1)
                {
                    //level1 end
                     source.clip = null;
                    // Every ending loads the saved heart count, adds one and saves it, so a stored
                    // 4 becomes 5.
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    levelcomplete1();
                }


            }

            if (levelvalue == 2)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
                 
                if (fillimg.fillAmount == 1)
                {
                    //level2 end
                   
                    source.clip = null;
                    level2endinganim();
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    // Deactivating the destination ends the trigger contact, so the fill, stuck at
                    // 1, cannot rerun this ending on the next step.
                    other.gameObject.SetActive(false);
                }


            }
            if (levelvalue == 3)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
               
                if (fillimg.fillAmount == 1)
                {
                    //level3 end
                    source.clip = null;
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    other.gameObject.SetActive(false);
                    // The fade image shown here is hidden again by the fadeout at the start of
                    // level3endinganim one second later.
                    fadein();
                    Invoke("level3endinganim",1f);
                }


            }

            if (levelvalue == 4)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
               
                if (fillimg.fillAmount == 1)
                {
                    source.clip = null;
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    other.gameObject.SetActive(false);
                    fadein();
                    Invoke("level4endinganim", 1f);
                }


            }
            if (levelvalue == 5)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
               
                if (fillimg.fillAmount == 1)

                {
                    source.clip = null;
                    // On the first full fill only the rescue step runs. The else branch runs the
                    // real ending on a later fill.
                    if (levelcheckvalue == 1)
                    {
                        // Resetting to 0 forces a second full fill of about 100 steps. Without it
                        // the very next step would read 1 again and jump to the ending.
                        fillimg.fillAmount = 0f;
                        parkimg.SetActive(false);
                        // Each pass destroys whatever is currently the first child of
                        // destinationcubes' fifth child. After the first one is gone, the second
                        // pass takes the child that followed it.
                        Destroy(destinationcubes.transform.GetChild(4).transform.GetChild(0).gameObject);
                        rescuebutton.SetActive(true);
                        levelcheckvalue++;

                    }
                    else
                    {
                        parkimg.SetActive(false);
                        carui.SetActive(false);
                        minimap.SetActive(false);
                        Destroy(destinationcubes.transform.GetChild(4).transform.GetChild(0).gameObject);
                        //level5ending
                        int heartscheck = 0;
                        if (heartscheck == 0)
                        {
                            heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                            heartsvalue += 1;
                            PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                            heartscheck++;
                        }
                        // Overlay at 1 s, then level5ending at 2 s hides it and shows the final
                        // scene.
                        Invoke("level5ending", 2f);
                        Invoke("fadein", 1f);
                    }



                }


            }

            if (levelvalue == 6)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
               
                if (fillimg.fillAmount == 1)
                {
                    source.clip = null;
                    fadein();
                    Invoke("fadein",1f);
                    // Level 6 timeline from this step: overlay at 0 and 1 s, first scene at 2 s,
                    // enablesit at 6 s, overlay at 7 s, second scene at 8 s, overlay at 13 s,
                    // levelcomplete1 at 14 s.
                    Invoke("level6endinganim1", 2f);
                    ragdollcivillian.gameObject.SetActive(false);
                    destinationcubes.SetActive(false);
                    //level6 ending
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    fillimg.gameObject.SetActive(false);
                }


            }
            if (levelvalue == 7)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
                
                if (fillimg.fillAmount == 1)
                {
                    source.clip = null;
                    // Level 7 timeline: overlay at 1 s, beep scene at 2 s, overlay at 10 s, second
                    // scene at 11 s, levelcomplete1 at 18 s.
                    Invoke("level7endinganim", 2f);
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    Invoke("fadein", 1f);
                    other.gameObject.SetActive(false);
                }


            }
            if (levelvalue == 8)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
               
                if (fillimg.fillAmount == 1)
                {
                    //level8 ending
                    source.clip = null;
                    levelcomplete1();
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    Time.timeScale = 0;


                }


            }
            if (levelvalue == 9)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;
                
                if (fillimg.fillAmount == 1)
                {
                    
                    source.clip = null;
                    levelcomplete1();
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    Time.timeScale = 0;


                }


            }
            if (levelvalue == 10)
            {
                parkimg.SetActive(true);
                fillimg.fillAmount += 0.01f;

                if (fillimg.fillAmount == 1)
                {
                   
                    source.clip = null;
                    rateusdialog.SetActive(true);
                    int heartscheck = 0;
                    if (heartscheck == 0)
                    {
                        heartsvalue = PlayerPrefs.GetInt("heartsvalue", 0);
                        heartsvalue += 1;
                        PlayerPrefs.SetInt("heartsvalue", heartsvalue);
                        heartscheck++;
                    }
                    Time.timeScale = 0;


                }


            }
        }

    }
    /// <summary>
    /// First level 7 scene: hides driving UI, plays beepsound through the shared source and shows
    /// level7anim's first child. The overlay comes up one second before level7endinganim2 swaps
    /// scenes.
    /// </summary>
    void level7endinganim()
    {
        fadeout();
        carui.SetActive(false);
        parkimg.SetActive(false);
        minimap.SetActive(false);
        source.clip = beepsound;
        source.Play();
        level7anim.transform.GetChild(0).gameObject.SetActive(true);
        Invoke("fadein", 8f);
        Invoke("level7endinganim2",9f);
    }
    void level7endinganim2()
    {
        // Clears the beep clip before playing finesound as a one-shot on the same source.
        source.clip = null;
        fadeout();
        source.PlayOneShot(finesound);
        level7anim.transform.GetChild(0).gameObject.SetActive(false);
        level7anim.transform.GetChild(1).gameObject.SetActive(true);
        Invoke("levelcomplete1", 7f);


    }


    /// <summary>
    /// Moves lookatCam to the fifth child of lookatCampositions and points its lookat target at the
    /// first child of level6anim's first scene.
    /// </summary>
    void level6endinganim1()
    {
        fadeout();
        
        carui.SetActive(false);
        lookatCam.SetActive(true);
        lookatCam.transform.position = lookatCampositions.transform.GetChild(4).gameObject.transform.position;
        lookatCam.transform.GetComponent<lookat>().target = level6anim.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject;
        level6anim.transform.GetChild(0).gameObject.SetActive(true);
        Invoke("enablesit", 4f);
       
        
    }
    void enablesit()
    {
        // The "sit" bool is set four seconds after the scene appears. The overlay follows a second
        // later and the scene change a second after that.
        level6anim.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("sit", true);
        Invoke("level6endinganim2", 2f);
        Invoke("fadein",1f);
    }

    /// <summary>
    /// Swaps to level6anim's second child and repositions the camera onto the sixth position,
    /// aiming at that child's first child.
    /// </summary>
    void level6endinganim2()
    {
        fadeout();
        level6anim.transform.GetChild(0).gameObject.SetActive(false);
        level6anim.transform.GetChild(1).gameObject.SetActive(true);
        lookatCam.transform.position = lookatCampositions.transform.GetChild(5).gameObject.transform.position;
        lookatCam.transform.GetComponent<lookat>().target = level6anim.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject;

        Invoke("levelcomplete1", 6f);
        Invoke("fadein",5f);
    }
    /// <summary>
    /// Hooked to the level 5 rescue button. It covers the screen at 4 s and hands control back at 5
    /// s.
    /// </summary>
    public void OnRescueClick()
    {
        Invoke("enablecontrol", 5f);
        Invoke("fadein", 4f);
    }

    /// <summary>
    /// Hides the overlay, plays taketowardshospital, restores the car UI, hides level5anim's second
    /// child and reactivates this GameObject for the drive to the second destination.
    /// </summary>
    void enablecontrol()
    {
        fadeout();
        source.PlayOneShot(taketowardshospital);
        carui.SetActive(true);
        level5anim.transform.GetChild(1).gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

 

    /// <summary>
    /// Shows level5anim's third child with finesound, then completes the level seven seconds later.
    /// </summary>
    void level5ending()
    {
        fadeout();
        level5anim.transform.GetChild(2).gameObject.SetActive(true);
        source.clip = null;
        source.PlayOneShot(finesound);
        Invoke("levelcomplete1", 7f);
    }

    /// <summary>
    /// fadein shows the full-screen image and fadeout hides it. The chains mostly schedule fadein
    /// about a second before the call that swaps scenes and runs fadeout, so the swap happens under
    /// the image.
    /// </summary>
    void fadein()
    {
        fadeimg.SetActive(true);
    }
    void fadeout()
    {
        fadeimg.SetActive(false);
    }
    /// <summary>
    /// Level 4: beep scene (second child) at once, overlay at 6 s, then level4endinganim1 at 7 s
    /// swaps to the third child and completes the level 7 s after that.
    /// </summary>
    void level4endinganim()
    {
        fadeout();
        source.clip = beepsound;
        source.Play();
        minimap.SetActive(false);
        carui.SetActive(false);
        parkimg.SetActive(false);
        level4anim.transform.GetChild(1).gameObject.SetActive(true);
        Invoke("level4endinganim1", 7f);
        Invoke("fadein", 6f);
    }
    void level4endinganim1()
    {
        source.clip = null;
        source.PlayOneShot(finesound);
        fadeout();
        level4anim.transform.GetChild(1).gameObject.SetActive(false);
        level4anim.transform.GetChild(2).gameObject.SetActive(true);
        Invoke("levelcomplete1", 7f);
    }
    /// <summary>
    /// Level 3 ending: deactivates this object along with the map and driving UI and shows
    /// level3ending. After 6 s enablewaterbutton swaps its first child's children and shows the
    /// water button.
    /// </summary>
    void level3endinganim()
    {
        fadeout();
        this.gameObject.SetActive(false);
        minimap.SetActive(false);
        carui.SetActive(false);
        parkimg.SetActive(false);
        level3ending.SetActive(true);
        Invoke("enablewaterbutton",6f);
    }
    void enablewaterbutton()
    {
        level3ending.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
        level3ending.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(true);
        waterbutton.SetActive(true);
    }
    /// <summary>
    /// Hooked to the water button. It hides the button and starts the spray step 1.7 s later.
    /// </summary>
    public void Onwaterclick()
    {
        waterbutton.SetActive(false);
        Invoke("enabledwaterbelow",1.7f);
    }
    void enabledwaterbelow()
    {
        // waterpat shows now. Three seconds later disableparticle swaps fire for smoke.
        Invoke("disableparticle", 3f);
        waterpat.SetActive(true);
    }
    void disableparticle()
    {
        fireparticle.SetActive(false);
        smokeparticle.SetActive(true);
        // Reads the stored level rather than levelvalue, because Start has already turned 10 into
        // 3.
        if (PlayerPrefs.GetInt("levelvalue", 1) != 10)
        {
            Invoke("levelcomplete1", 3);
        }
        else
        {
            rateusdialog.SetActive(true);
        }
    }

    /// <summary>
    /// Level 2 ending has no fade: it hides the UI, plays finesound, shows level2anim's third child
    /// and completes the level after 7 s.
    /// </summary>
    void level2endinganim()
    {
        
        carui.SetActive(false);
        parkimg.SetActive(false);
        minimap.SetActive(false);
        source.PlayOneShot(finesound);
        level2anim.transform.GetChild(2).gameObject.SetActive(true);
        
        Invoke("levelcomplete1", 7f);
    }
    /// <summary>
    /// Shows the same third child of level2anim that level2endinganim shows.
    /// </summary>
    void simenscanneranim()
    {
        level2anim.transform.GetChild(2).gameObject.SetActive(true);
    }
    //------------------------destination----------------------------------
    private void OnTriggerExit(Collider other)
    {
        // Leaving the destination throws away partial progress, so the fill must start over. For
        // level 5 this also holds between its two passes.
        if (other.gameObject.tag == "destination")
        {

            fillimg.fillAmount = 0;
            parkimg.SetActive(false);
        }
    }
}
