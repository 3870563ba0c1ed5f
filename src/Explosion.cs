/*
 * A short-lived effect: on Start it plays the explosion sound through the MainCamera-tagged
 * AudioScript and destroys its own object 0.2 seconds later.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    private SpriteRenderer sprite;
    private GameObject audioObject;

    private void Awake()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
    }

    private void Start()
    {
        audioObject = GameObject.FindWithTag("MainCamera");
        audioObject.gameObject.GetComponent<AudioScript>().ExplosionAudio();
        Destroy(gameObject, 0.2f);
    }
}
