/*
 * A power-up pickup that sets the Character's superGun flag, plays the same power-up sound as the
 * arm pickup and removes itself on first touch.
 */
using UnityEngine;

public class SuperGun : MonoBehaviour
{
    private GameObject audioObject; //Object with audio sources

    // Use this for initialization
    void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera"); //Find object covering main camera
    }

    private void OnTriggerEnter2D(Collider2D collider) //Проверяем столкновение 
    {
        var unit = collider.GetComponent<Character>();
        if (unit)
        {
            unit.superGun = true; //активируем супер пушку
            audioObject.gameObject.GetComponent<AudioScript>().SupergunAudio(); //Audio
            Destroy(gameObject);
        }

    }
}
