/*
 * Shows a random toy sprite and sets the "scale" animator trigger once the object has been tapped
 * three times.
 */
using UnityEngine;

public class Scale : MonoBehaviour
{
    public Sprite[] toysSprites;
    private int taps; //Нажатия по экрану
    private Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();

        // The int overload of Random.Range excludes its maximum, so any index of toysSprites can
        // be chosen.
        int random = Random.Range(0, toysSprites.Length);
        GetComponent<SpriteRenderer>().sprite = toysSprites[random];
    }

    private void OnMouseDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            taps += 1;
            Debug.Log("Tap " + taps);
        }
    }

    private void Update()
    {
        // taps is never reset, so from the third tap onward the trigger is set again every frame.
        if (taps >= 3)
        {
            anim.SetTrigger("scale");
        }
    }
}
