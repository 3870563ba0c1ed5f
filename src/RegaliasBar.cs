/*
 * Shows one star for each regalia the player holds, using the first three children of this object
 * as the stars.
 */
using UnityEngine;

public class RegaliasBar : MonoBehaviour
{
    //Панель статистики

    private Character character;
    private Transform[] stars = new Transform[3]; //Звезды статистики

    private void Start()
    {
        character = FindObjectOfType<Character>();
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = transform.GetChild(i);
        }
    }

    public void Refresh() //Перемещение регалий в статистику
    {
        for (int i = 0; i < stars.Length; i++)
        {
            // For example, Regalias of 2 turns stars 0 and 1 on and star 2 off; any value of 3 or
            // more lights all three.
            if (i < character.Regalias) { stars[i].gameObject.SetActive(true); } //Если регалия есть, то обновляем
            else { stars[i].gameObject.SetActive(false); }
        }
    }
}
