/*
 * Shows the hero chosen in the Hero preference and ends the level when a hero object is gone.
 * Awake activates one of the three heroes. Update watches all three references; once any is
 * missing, it stops the music, plays the lose sound once, then returns to scene 0 after dieTimer
 * runs out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroesScript : MonoBehaviour
{
    public GameObject hero01;
    public GameObject hero02;
    public GameObject hero03;
    public GameObject music;

    public int heroNumber;
    private GameObject audioObject;

    private float dieTimer = 3.5f;
    private bool isWork = true;

    private void Awake()
    {
        // Falls back to hero 1 when no choice has been saved; a stored value outside 1 to 3
        // activates none of them.
        if (PlayerPrefs.HasKey("Hero"))
        {
            heroNumber = PlayerPrefs.GetInt("Hero");
        }
        else
        {
            heroNumber = 1;
        }

        if (heroNumber == 1)
        {
            Hero01();
        }
        if (heroNumber == 2)
        {
            Hero02();
        }
        if (heroNumber == 3)
        {
            Hero03();
        }
    }

    private void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera");
    }

    private void Update()
    {
        // Deactivated heroes still exist, so this only fires when a hero object has been destroyed
        // or was never assigned.
        if (!hero01)
        {
            // isWork is shared by all three blocks, so the lose sound plays once even if several
            // heroes are missing. Each missing hero also subtracts deltaTime, which shortens the
            // wait.
            if (isWork)
            {
                music.SetActive(false);
                audioObject.gameObject.GetComponent<AudioScript>().LoseAudio();
            }
            isWork = false;
            dieTimer -= Time.deltaTime;
            if (dieTimer <= 0f)
            {
                Lose();
            }
        }

        if (!hero02)
        {
            if (isWork)
            {
                music.SetActive(false);
                audioObject.gameObject.GetComponent<AudioScript>().LoseAudio();
            }
            isWork = false;
            dieTimer -= Time.deltaTime;
            if (dieTimer <= 0f)
            {
                Lose();
            }
        }

        if (!hero03)
        {
            if (isWork)
            {
                music.SetActive(false);
                audioObject.gameObject.GetComponent<AudioScript>().LoseAudio();
            }
            isWork = false;
            dieTimer -= Time.deltaTime;
            if (dieTimer <= 0f)
            {
                Lose();
            }
        }
    }

    /// <summary>
    /// Each of these keeps exactly one hero active, so all three fields must be assigned before
    /// Awake runs.
    /// </summary>
    public void Hero01()
    {
        hero01.SetActive(true);
        hero02.SetActive(false);
        hero03.SetActive(false);
    }

    public void Hero02()
    {
        hero01.SetActive(false);
        hero02.SetActive(true);
        hero03.SetActive(false);
    }
    public void Hero03()
    {
        hero01.SetActive(false);
        hero02.SetActive(false);
        hero03.SetActive(true);
    }


    private void Lose()
    {
        Debug.Log("YOU LOSE :(");
        SceneManager.LoadScene(0);
    }
}
