/*
 * Shows the live coin count of the Character in the scene. If no Character exists, it shows the
 * count that was saved under the "Coins" key when the scene loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    private Text text;
    private Character character;
    private int textLoadPrefs; //Сохраняем для выдачи очков, после закрытия сцены

    void Awake()
    {
        character = FindObjectOfType<Character>();
        text = GetComponent<Text>();
        if (PlayerPrefs.HasKey("Coins")) //Проверка на наличие сохранения prefs "Coins".  Значения money будут считываться.
        {
            textLoadPrefs = PlayerPrefs.GetInt("Coins"); //засохраняем из prefs в переменную
            Debug.Log("Load");
        }
    }

    void Update()
    {
        if (character) { text.text = character.coins.ToString(); } //Если мы ещё на сцене характера, то отображаем деньги на счётчике
        // If the key was never saved, textLoadPrefs stays at 0, so 0 is shown.
        if (!character) { text.text = textLoadPrefs.ToString(); } //иначе показываем значение из prefs - сохранения
    }
}
