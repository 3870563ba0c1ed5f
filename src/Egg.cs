/*
 * Runs the egg-opening reward scene: each click whose ray hits a 3D collider raises inputNumber by
 * one, and every frame Picture runs the step matching the current value. Steps 2 to 8 swap the egg
 * sprite and play a sound. Step 9 starts the Open animation and reveals the surprise toy. Step 10
 * and above plays the collect animation, saves progress and returns to scene 0 after
 * endLevelTimer. Awake picks the toy in advance from the total stars across twenty levels, and all
 * sounds go through the AudioScript on the MainCamera-tagged object found in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Egg : MonoBehaviour
{
    /// <summary>
    /// Shown in order by steps 2 to 8: egg01 appears when inputNumber reaches 2 and egg07 when it
    /// reaches 8.
    /// </summary>
    public Sprite egg01, egg02, egg03, egg04, egg05, egg06, egg07;
    public GameObject surpriseSprite;
    /// <summary>
    /// The surprise is drawn from this pool. With 25 to 29 stars the index can reach 10, so the
    /// pool needs at least 11 entries; from 30 stars on, any entry can be picked.
    /// </summary>
    public Sprite[] toys;
    /// <summary>
    /// Starts at 1 and grows by one per hit click with no upper bound; Picture treats every value
    /// from 10 up as the final step.
    /// </summary>
    public int inputNumber = 1;
    public Animator animatorSurprise;

    private SpriteRenderer sprite;
    private Animator animator;
    private GameObject audioObject;

    public GameObject music;

    /// <summary>
    /// One flag per step, cleared when that step runs, so each step fires once even though its
    /// inputNumber value stays the same over many frames.
    /// </summary>
    private bool isWork02 = true, isWork03 = true, isWork04 = true, isWork05 = true;
    private bool isWork06 = true, isWork07 = true, isWork08 = true, isWork09 = true;
    private bool isWork10 = true;

    /// <summary>
    /// 1-based number of the chosen toy (randomIndex + 1), saved under LastToy.
    /// </summary>
    private int surpriseNumber;
    /// <summary>
    /// Seconds to wait before loading scene 0; it only counts down while inputNumber is 10 or more.
    /// </summary>
    private float endLevelTimer = 1f;
    public int starsCollect;
    public int randomIndex;

    public enum CharState
    {
        Idle,
        Open,
        Extinction
    }

    /// <summary>
    /// Mirrors the Animator integer parameter "State", so assigning it drives the animator's
    /// transitions.
    /// </summary>
    private CharState State
    {
        get { return (CharState)animator.GetInteger("State"); }
        set { animator.SetInteger("State", (int)value); }
    }

    private void Awake()
    {
        // Total stars over the twenty LevelStars keys; a key that was never saved reads as 0.
        starsCollect = PlayerPrefs.GetInt("LevelStars01") + PlayerPrefs.GetInt("LevelStars02") + PlayerPrefs.GetInt("LevelStars03") +
            PlayerPrefs.GetInt("LevelStars04") + PlayerPrefs.GetInt("LevelStars05") + PlayerPrefs.GetInt("LevelStars06") +
            PlayerPrefs.GetInt("LevelStars07") + PlayerPrefs.GetInt("LevelStars08") + PlayerPrefs.GetInt("LevelStars09") +
            PlayerPrefs.GetInt("LevelStars10") + PlayerPrefs.GetInt("LevelStars11") + PlayerPrefs.GetInt("LevelStars12") +
            PlayerPrefs.GetInt("LevelStars13") + PlayerPrefs.GetInt("LevelStars14") + PlayerPrefs.GetInt("LevelStars15") +
            PlayerPrefs.GetInt("LevelStars16") + PlayerPrefs.GetInt("LevelStars17") + PlayerPrefs.GetInt("LevelStars18") +
            PlayerPrefs.GetInt("LevelStars19") + PlayerPrefs.GetInt("LevelStars20");

        animator = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        State = CharState.Idle;

        // Each later test overwrites the earlier draw, so only the highest threshold met counts,
        // and the upper bound of the integer Random.Range is exclusive. For example, with 13 stars
        // the draw from the >= 9 test is replaced by Random.Range(0, 8), giving an index from 0 to
        // 7.
        if (starsCollect <= 8)
        {
            randomIndex = Random.Range(0, 6);
        }
        if (starsCollect >= 9)
        {
            randomIndex = Random.Range(0, 7);
        }
        if (starsCollect >= 12)
        {
            randomIndex = Random.Range(0, 8);
        }
        if (starsCollect >= 15)
        {
            randomIndex = Random.Range(0, 9);
        }
        if (starsCollect >= 20)
        {
            randomIndex = Random.Range(0, 10);
        }
        if (starsCollect >= 25)
        {
            randomIndex = Random.Range(0, 11);
        }
        if (starsCollect >= 30)
        {
            randomIndex = Random.Range(0, toys.Length);
        }

        // The toy is fixed here, before any click; step 9 only reveals it through the scale
        // trigger.
        surpriseSprite.GetComponent<SpriteRenderer>().sprite = toys[randomIndex];
        PanelsScript.levelsEnter = true;
        surpriseNumber = randomIndex + 1;
        PanelsScript.surpriseCollect = false;
    }

    private void Start()
    {
        // Every step's sound goes through this object, so the MainCamera-tagged object must carry
        // an AudioScript.
        audioObject = GameObject.FindWithTag("MainCamera");
    }

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only clicks whose ray hits a 3D collider within 100 units count, because
            // Physics.Raycast ignores 2D colliders.
            if (Physics.Raycast(ray, out hit, 100))
            {
                print("Swap");
                inputNumber++;
            }
        }
        // Runs every frame. Because inputNumber rises by at most one per frame and Picture sees
        // the new value in that same frame, no step is skipped.
        Picture();
    }

    private void Picture()
    {
        if (inputNumber == 2 && isWork02)
        {
            Input02();
        }
        if (inputNumber == 3 && isWork03)
        {
            Input03();
        }
        if (inputNumber == 4 && isWork04)
        {
            Input04();
        }
        if (inputNumber == 5 && isWork05)
        {
            Input05();
        }
        if (inputNumber == 6 && isWork06)
        {
            Input06();
        }
        if (inputNumber == 7 && isWork07)
        {
            Input07();
        }
        if (inputNumber == 8 && isWork08)
        {
            Input08();
        }
        if (inputNumber == 9 && isWork09)
        {
            Input09();
        }
        // Uses >= so that clicks after the last step still keep the countdown running instead of
        // stopping it.
        if (inputNumber >= 10)
        {
            if (isWork10)
            {
                Input10();
            }

            endLevelTimer -= Time.deltaTime;
            if (endLevelTimer <= 0f)
            {
                SceneManager.LoadScene(0);
            }
        }
    }

    private void Input02()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = egg01; // Egg01
        // The first step silences the background music before the fanfare plays.
        music.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().FanfareAudio();
        isWork02 = false;
    }

    private void Input03()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = egg02; // Egg02
        audioObject.gameObject.GetComponent<AudioScript>().FoilAudio();
        isWork03 = false;
    }

    private void Input04()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = egg03; // Egg03
        audioObject.gameObject.GetComponent<AudioScript>().FoilAudio();
        isWork04 = false;
    }

    private void Input05()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = egg04; // Egg04
        audioObject.gameObject.GetComponent<AudioScript>().FoilAudio();
        isWork05 = false;
    }

    private void Input06()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = egg05; // Egg05
        // Steps 6 to 8 switch to the eating sound while the sprite sequence continues.
        audioObject.gameObject.GetComponent<AudioScript>().EatingAudio();
        isWork06 = false;
    }

    private void Input07()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = egg06; // Egg06
        audioObject.gameObject.GetComponent<AudioScript>().EatingAudio();
        isWork07 = false;
    }

    private void Input08()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = egg07; // Egg07
        audioObject.gameObject.GetComponent<AudioScript>().EatingAudio();
        isWork08 = false;
    }

    private void Input09()
    {
        // The Open animation and the toy's scale trigger start together.
        State = CharState.Open; // Animation Open
        audioObject.gameObject.GetComponent<AudioScript>().SurpriseAudio();
        animatorSurprise.SetTrigger("scale");
        isWork09 = false;
    }

    private void Input10()
    {
        State = CharState.Extinction; // Animation Extinction
        audioObject.gameObject.GetComponent<AudioScript>().CollectAudio();
        animatorSurprise.SetTrigger("collect");

        // Unlocks the next level only when this scene is the highest unlocked one, so replaying an
        // earlier level leaves progress unchanged; the new count is persisted under UnlockedLevel.
        if (SceneManager.GetActiveScene().buildIndex == LevelManager.countUnlockedLevel)
        {
            LevelManager.countUnlockedLevel++;
            PlayerPrefs.SetInt("UnlockedLevel", LevelManager.countUnlockedLevel);
            PlayerPrefs.Save();
            Debug.Log("Save UnlockedLevel");
        }

        // Records which toy was won and tells PanelsScript that the surprise was collected.
        PlayerPrefs.SetInt("LastToy", surpriseNumber);
        PlayerPrefs.Save();
        PanelsScript.surpriseCollect = true;
        Debug.Log("YOU WIN!!!");
        isWork10 = false;

        // Sent once per win, since isWork10 keeps Input10 from running again.
        AppMetrica.Instance.ReportEvent("Open eggs");
    }
}
