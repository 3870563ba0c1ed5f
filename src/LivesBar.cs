/*
 * Shows or hides up to five heart children to match the Lives value of the first Character found
 * in the scene.
 */
using UnityEngine;

public class LivesBar : MonoBehaviour
{
    private Character character;
    private Transform[] hearts = new Transform[5];

    // Use this for initialization
    void Start()
    {
        character = FindObjectOfType<Character>();

        for (int i = 0; i < hearts.Length; i++)
        {
            // Needs at least five children; GetChild throws otherwise. Refresh works only after
            // Start has filled this array.
            hearts[i] = transform.GetChild(i);
        }
    }

    public void Refresh()
    {
        for (int i = 0; i < hearts.Length; i++)
        {
            // Example: with Lives at 3, hearts 0 to 2 are shown and 3 and 4 are hidden. Lives of 0
            // or less hides all five, and above 5 shows all five.
            if (i < character.Lives)
            {
                hearts[i].gameObject.SetActive(true);
            }
            else
            {
                hearts[i].gameObject.SetActive(false);
            }
        }
    }
}
