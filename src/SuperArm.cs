/*
 * A power-up pickup that sets the Character's superArm flag, plays the power-up sound and destroys
 * itself so it triggers only once.
 */
using UnityEngine;

public class SuperArm : MonoBehaviour
{
    private GameObject audioObject; //Object with audio sources

    void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera"); //Find object covering main camera
    }

    private void OnTriggerEnter2D(Collider2D collider) //Проверяем столкновение 
    {
        var unit = collider.GetComponent<Character>();
        if (unit)
        {
            unit.superArm = true; //активируем супер руку
            audioObject.gameObject.GetComponent<AudioScript>().SupergunAudio(); //Audio
            Destroy(gameObject);
        }

    }
}
