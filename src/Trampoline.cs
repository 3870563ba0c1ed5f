/*
 * When the Character enters this trigger, plays the trampoline sound and calls Warp; the base Unit
 * version of Warp does nothing, so the effect comes from the Character's override.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
    private GameObject audioObject; //Object with audio sources
    // Use this for initialization
    void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera"); //Find object covering main camera
    }

    private void OnTriggerEnter2D(Collider2D collider) //Проверяем столкновение 
    {
        var unit = collider.GetComponent<Unit>();
        if (unit && unit is Character)
        {
            audioObject.gameObject.GetComponent<AudioScript>().TrampolineAudio(); //Audio
            unit.Warp();
        }

    }
}
