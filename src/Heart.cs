/*
 * A pickup that adds one life to a Character touching its trigger, plays the heart sound and
 * removes itself; other colliders are ignored.
 */
using UnityEngine;

public class Heart : MonoBehaviour
{
    private GameObject audioObject;

    private void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera");
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        var character = collider.GetComponent<Character>();
        if (character)
        {
            character.Lives++;
            audioObject.gameObject.GetComponent<AudioScript>().HeartAudio();
            Destroy(gameObject);
        }
    }
}
