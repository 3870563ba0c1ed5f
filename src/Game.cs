/*
 * Debug shortcuts: E counts as a win and Q as a loss, and both return to scene 0. A win raises
 * LevelManager.countUnlockedLevel only when the current scene is the highest unlocked one, and
 * writes nothing to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour
{
    void Update()
    {
        //Win                   unlock next level
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (SceneManager.GetActiveScene().buildIndex == LevelManager.countUnlockedLevel)
            {
                LevelManager.countUnlockedLevel++;
            }
            Debug.Log("YOU WIN!!!");
            SceneManager.LoadScene(0);
        }

        //Lose                  reset level
        if (Input.GetKeyDown(KeyCode.Q))
        {
            Debug.Log("YOU LOSE :(");
            SceneManager.LoadScene(0);
        }
    }
}
