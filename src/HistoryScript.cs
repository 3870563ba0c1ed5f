/*
 * Switches between two story panels and, within them, among a fixed set of slides: eight in set A
 * and seven in set B. Every public method activates one object of its group, deactivates the rest
 * of that group, and then plays the select sound through the AudioScript on the MainCamera-tagged
 * object. The groups are independent: slide methods never touch the other set or the history
 * panels, and history methods never touch slides, so reopening a panel shows whichever slide was
 * last chosen there.
 */
using UnityEngine;

public class HistoryScript : MonoBehaviour
{
    /// <summary>
    /// The two top-level panels; History1 and History2 keep exactly one of them active.
    /// </summary>
    public GameObject history1;
    public GameObject history2;

    /// <summary>
    /// Set A, eight slides; each SlideA method leaves exactly one of them active.
    /// </summary>
    public GameObject slideA1;
    public GameObject slideA2;
    public GameObject slideA3;
    public GameObject slideA4;
    public GameObject slideA5;
    public GameObject slideA6;
    public GameObject slideA7;
    public GameObject slideA8;

    /// <summary>
    /// Set B, seven slides, handled the same way by the SlideB methods.
    /// </summary>
    public GameObject slideB1;
    public GameObject slideB2;
    public GameObject slideB3;
    public GameObject slideB4;
    public GameObject slideB5;
    public GameObject slideB6;
    public GameObject slideB7;

    /// <summary>
    /// Found in Awake, so it is ready before any method below can run; each of them needs an
    /// AudioScript on the MainCamera-tagged object.
    /// </summary>
    private GameObject audioObject;

    private void Awake()
    {
        audioObject = GameObject.FindWithTag("MainCamera");
    }

    /// <summary>
    /// Shows the first panel and hides the second; the slides inside keep their state.
    /// </summary>
    public void History1()
    {
        history1.SetActive(true);
        history2.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// The mirror of History1: the second panel becomes visible and the first is hidden.
    /// </summary>
    public void History2()
    {
        history1.SetActive(false);
        history2.SetActive(true);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Shows the first slide of set A; set B is left unchanged.
    /// </summary>
    public void SlideA1()
    {
        slideA1.SetActive(true);
        slideA2.SetActive(false);
        slideA3.SetActive(false);
        slideA4.SetActive(false);
        slideA5.SetActive(false);
        slideA6.SetActive(false);
        slideA7.SetActive(false);
        slideA8.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the second A slide stays visible.
    /// </summary>
    public void SlideA2()
    {
        slideA1.SetActive(false);
        slideA2.SetActive(true);
        slideA3.SetActive(false);
        slideA4.SetActive(false);
        slideA5.SetActive(false);
        slideA6.SetActive(false);
        slideA7.SetActive(false);
        slideA8.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the third A slide stays visible.
    /// </summary>
    public void SlideA3()
    {
        slideA1.SetActive(false);
        slideA2.SetActive(false);
        slideA3.SetActive(true);
        slideA4.SetActive(false);
        slideA5.SetActive(false);
        slideA6.SetActive(false);
        slideA7.SetActive(false);
        slideA8.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the fourth A slide stays visible.
    /// </summary>
    public void SlideA4()
    {
        slideA1.SetActive(false);
        slideA2.SetActive(false);
        slideA3.SetActive(false);
        slideA4.SetActive(true);
        slideA5.SetActive(false);
        slideA6.SetActive(false);
        slideA7.SetActive(false);
        slideA8.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the fifth A slide stays visible.
    /// </summary>
    public void SlideA5()
    {
        slideA1.SetActive(false);
        slideA2.SetActive(false);
        slideA3.SetActive(false);
        slideA4.SetActive(false);
        slideA5.SetActive(true);
        slideA6.SetActive(false);
        slideA7.SetActive(false);
        slideA8.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the sixth A slide stays visible.
    /// </summary>
    public void SlideA6()
    {
        slideA1.SetActive(false);
        slideA2.SetActive(false);
        slideA3.SetActive(false);
        slideA4.SetActive(false);
        slideA5.SetActive(false);
        slideA6.SetActive(true);
        slideA7.SetActive(false);
        slideA8.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the seventh A slide stays visible.
    /// </summary>
    public void SlideA7()
    {
        slideA1.SetActive(false);
        slideA2.SetActive(false);
        slideA3.SetActive(false);
        slideA4.SetActive(false);
        slideA5.SetActive(false);
        slideA6.SetActive(false);
        slideA7.SetActive(true);
        slideA8.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// The last A slide; no method wraps around to the first.
    /// </summary>
    public void SlideA8()
    {
        slideA1.SetActive(false);
        slideA2.SetActive(false);
        slideA3.SetActive(false);
        slideA4.SetActive(false);
        slideA5.SetActive(false);
        slideA6.SetActive(false);
        slideA7.SetActive(false);
        slideA8.SetActive(true);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Shows the first slide of set B; set A is left unchanged.
    /// </summary>
    public void SlideB1()
    {
        slideB1.SetActive(true);
        slideB2.SetActive(false);
        slideB3.SetActive(false);
        slideB4.SetActive(false);
        slideB5.SetActive(false);
        slideB6.SetActive(false);
        slideB7.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the second B slide stays visible.
    /// </summary>
    public void SlideB2()
    {
        slideB1.SetActive(false);
        slideB2.SetActive(true);
        slideB3.SetActive(false);
        slideB4.SetActive(false);
        slideB5.SetActive(false);
        slideB6.SetActive(false);
        slideB7.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the third B slide stays visible.
    /// </summary>
    public void SlideB3()
    {
        slideB1.SetActive(false);
        slideB2.SetActive(false);
        slideB3.SetActive(true);
        slideB4.SetActive(false);
        slideB5.SetActive(false);
        slideB6.SetActive(false);
        slideB7.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the fourth B slide stays visible.
    /// </summary>
    public void SlideB4()
    {
        slideB1.SetActive(false);
        slideB2.SetActive(false);
        slideB3.SetActive(false);
        slideB4.SetActive(true);
        slideB5.SetActive(false);
        slideB6.SetActive(false);
        slideB7.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the fifth B slide stays visible.
    /// </summary>
    public void SlideB5()
    {
        slideB1.SetActive(false);
        slideB2.SetActive(false);
        slideB3.SetActive(false);
        slideB4.SetActive(false);
        slideB5.SetActive(true);
        slideB6.SetActive(false);
        slideB7.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// Only the sixth B slide stays visible.
    /// </summary>
    public void SlideB6()
    {
        slideB1.SetActive(false);
        slideB2.SetActive(false);
        slideB3.SetActive(false);
        slideB4.SetActive(false);
        slideB5.SetActive(false);
        slideB6.SetActive(true);
        slideB7.SetActive(false);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }

    /// <summary>
    /// The last B slide, one fewer than set A has.
    /// </summary>
    public void SlideB7()
    {
        slideB1.SetActive(false);
        slideB2.SetActive(false);
        slideB3.SetActive(false);
        slideB4.SetActive(false);
        slideB5.SetActive(false);
        slideB6.SetActive(false);
        slideB7.SetActive(true);
        audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
    }
}
