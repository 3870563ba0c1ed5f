/*
 * Shows a hint text while the Character stands in this trigger and plays the select sound on
 * entry. Once the Egg found in the scene reports an inputNumber of 4 or more, Update hides the
 * hint every frame, so any later entry is undone on the next Update.
 */
using UnityEngine;

public class Tip : MonoBehaviour
{
    private GameObject audioObject; //Object with audio sources
    public GameObject tipText;
    private Egg eggScript;

    // Use this for initialization
    void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera"); //Find object covering main camera
        eggScript = FindObjectOfType<Egg>();
    }

    void Update()
    {
        if (eggScript.inputNumber >= 4) { tipText.SetActive(false); }
    }

    private void OnTriggerEnter2D(Collider2D collider) //Проверяем столкновение 
    {
        var unit = collider.GetComponent<Character>();
        if (unit)
        {
            tipText.SetActive(true);
            audioObject.gameObject.GetComponent<AudioScript>().SelectAudio(); //Audio
        }
    }
    private void OnTriggerExit2D(Collider2D collider) //Проверяем столкновение 
    {
        var unit = collider.GetComponent<Character>();
        if (unit)
        {
            tipText.SetActive(false);
        }
    }
}
