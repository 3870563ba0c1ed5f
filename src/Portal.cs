/*
 * Loads the final scene when the player enters this trigger, but only if each of the eleven saved
 * toy counters is at least 1. The counters are read from PlayerPrefs once in Awake, so a toy saved
 * after this scene starts is not seen until the scene loads again. The sound object is looked up
 * in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Portal : MonoBehaviour
{
    private GameObject audioObject; //Object with audio sources

    private int toy01;
    private int toy02;
    private int toy03;
    private int toy04;
    private int toy05;
    private int toy06;
    private int toy07;
    private int toy08;
    private int toy09;
    private int toy10;
    private int toy11;

    void Awake()
    {
        // A missing key leaves its counter at 0, which keeps the portal closed.
        if (PlayerPrefs.HasKey("Toy01")) { toy01 = PlayerPrefs.GetInt("Toy01"); }
        if (PlayerPrefs.HasKey("Toy02")) { toy02 = PlayerPrefs.GetInt("Toy02"); }
        if (PlayerPrefs.HasKey("Toy03")) { toy03 = PlayerPrefs.GetInt("Toy03"); }
        if (PlayerPrefs.HasKey("Toy04")) { toy04 = PlayerPrefs.GetInt("Toy04"); }
        if (PlayerPrefs.HasKey("Toy05")) { toy05 = PlayerPrefs.GetInt("Toy05"); }
        if (PlayerPrefs.HasKey("Toy06")) { toy06 = PlayerPrefs.GetInt("Toy06"); }
        if (PlayerPrefs.HasKey("Toy07")) { toy07 = PlayerPrefs.GetInt("Toy07"); }
        if (PlayerPrefs.HasKey("Toy08")) { toy08 = PlayerPrefs.GetInt("Toy08"); }
        if (PlayerPrefs.HasKey("Toy09")) { toy09 = PlayerPrefs.GetInt("Toy09"); }
        if (PlayerPrefs.HasKey("Toy10")) { toy10 = PlayerPrefs.GetInt("Toy10"); }
        if (PlayerPrefs.HasKey("Toy11")) { toy11 = PlayerPrefs.GetInt("Toy11"); }
    }

    private void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera");
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        var unit = collider.GetComponent<Character>();
        // Any other collider, or any single counter at 0, does nothing.
        if (unit && toy01 >= 1 && toy02 >= 1 && toy03 >= 1 && toy04 >= 1 && toy05 >= 1 && toy06 >= 1 && toy07 >= 1 &&
            toy08 >= 1 && toy09 >= 1 && toy10 >= 1 && toy11 >= 1)
        {
            audioObject.gameObject.GetComponent<AudioScript>().CollectAudio();
            SceneManager.LoadScene(21); //Переходим на финальный уровень
        }
    }
}
