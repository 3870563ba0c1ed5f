/*
 * Switches the main menu between its start, characters, levels, surprises and story panels by
 * activating one panel GameObject and hiding the others. Which panel opens first is decided in
 * Start from two static flags that other scenes can set before loading the menu, because static
 * fields keep their values across scene loads. Every switch plays the button sound from the
 * AudioScript on the main camera object, except the first switch made automatically at startup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PanelsScript : MonoBehaviour //Class for menu panels
{
    public GameObject startBar; //Start bar
    public GameObject charactersBar; //Characters bar
    public GameObject levelsBar; //Levels bar
    public GameObject surpriseBar; //Surprises bar
    public GameObject historyBar; //History bar

    /// <summary>
    /// True only until the first panel switch, so the panel opened automatically in Start makes no
    /// click sound.
    /// </summary>
    private bool start = true;
    private GameObject audioObject; //Object with audio sources

    public static bool surpriseCollect;
    public bool startWithSurprisesBar;
    public static bool levelsEnter = false;


    void Awake()
    {
        audioObject = GameObject.FindWithTag("MainCamera"); //Find object covering main camera
    }

    // Use this for initialization
    void Start()
    {
        // The surprises flag takes priority over levelsEnter, and remembering it in
        // startWithSurprisesBar lets the OK button send the player on to the levels panel.
        if (surpriseCollect) { SurpriseMenu(); startWithSurprisesBar = true; }
        else
        {
            if (!levelsEnter) { StartMenu(); }
            if (levelsEnter) { LevelsMenu(); }
        }
    }


    public void StartMenu() //Bar with logo, "Play" button and "Parents zone"
    {
        if (!start) { audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio(); }
        startBar.SetActive(true);
        charactersBar.SetActive(false);
        levelsBar.SetActive(false);
        surpriseBar.SetActive(false);
        historyBar.SetActive(false);
        start = false;
    }

    public void CharactersMenu() //Charachers bar
    {
        if (!start) { audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio(); }
        startBar.SetActive(false);
        charactersBar.SetActive(true);
        levelsBar.SetActive(false);
        surpriseBar.SetActive(false);
        historyBar.SetActive(false);
        start = false;
    }

    public void LevelsMenu() //Bar with level buttons
    {
        if (!start) { audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio(); }
        startBar.SetActive(false);
        charactersBar.SetActive(false);
        levelsBar.SetActive(true);
        surpriseBar.SetActive(false);
        historyBar.SetActive(false);
        start = false;
    }
    public void SurpriseMenu() //Bar with surprises
    {
        if (!start) { audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio(); }
        startBar.SetActive(false);
        charactersBar.SetActive(false);
        levelsBar.SetActive(false);
        surpriseBar.SetActive(true);
        historyBar.SetActive(false);
        start = false;
    }

    /// <summary>
    /// Unlike the other switches, this always plays the sound and hides only the start bar, leaving
    /// the other panels as they are.
    /// </summary>
    public void HistoryMenu() //Bar with story
    {
        audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio(); //Audio
        startBar.SetActive(false);
        historyBar.SetActive(true);
    }

    /// <summary>
    /// For example, if the bar opened at startup because surpriseCollect was set, OK goes to the
    /// levels panel and clears the flag; if the player opened it, OK returns to the start panel.
    /// </summary>
    public void OkButtonInSurprisesBar() //Button OK in surprises bar
    {
        if(startWithSurprisesBar == false) { StartMenu(); }
        if(startWithSurprisesBar == true) { LevelsMenu(); startWithSurprisesBar = false; }
    }
}
