/*
 * A star pickup: when the Character touches it, it adds one regalia, plays the star sound and
 * destroys itself so it can be collected only once.
 */
using UnityEngine;

public class Star : MonoBehaviour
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
            unit.Regalias++; //Получили регалию в статистику
            audioObject.gameObject.GetComponent<AudioScript>().StarAudio(); //Audio
            Destroy(gameObject);
        }
    }
}
