/*
 * Tints the block's child sprite when a scene object carries an ambient-colour tag; if both tags
 * are present, the second tint overrides the first.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    void Awake()
    {
        if (GameObject.FindGameObjectWithTag("AmbientColor2"))
        {
            GetComponentInChildren<SpriteRenderer>().color = new Color(1, 0.5f, 1);
        }
        if (GameObject.FindGameObjectWithTag("AmbientColor3"))
        {
            GetComponentInChildren<SpriteRenderer>().color = new Color(0.4f, 0.35f, 1);
        }
    }
}
