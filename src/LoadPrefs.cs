/*
 * Polls the keyboard each frame. L loads three PlayerPrefs values into the public fields, using 0,
 * 0 and an empty string when a key is absent. X wipes all stored prefs.
 */
using UnityEngine;

public class LoadPrefs : MonoBehaviour
{
    public int maximDrariro;
    public float sayansk;
    public string frukt;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            if (PlayerPrefs.HasKey("MaximDrariro"))
            {
                maximDrariro = PlayerPrefs.GetInt("MaximDrariro");
            }
            else
            {
                maximDrariro = 0;
            }

            if (PlayerPrefs.HasKey("Sayansk"))
            {
                sayansk = PlayerPrefs.GetFloat("Sayansk");
            }
            else
            {
                sayansk = 0;
            }

            if (PlayerPrefs.HasKey("Frukt"))
            {
                frukt = PlayerPrefs.GetString("Frukt");
            }
            else
            {
                frukt = "";
            }

            Debug.Log("Load");
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            // DeleteAll removes every key, including "UnlockedLevel", the "LevelStars" keys and
            // "Hero" read by other scripts. Save then writes that removal to storage straight
            // away.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            Debug.Log("Delete");
        }
    }
}
