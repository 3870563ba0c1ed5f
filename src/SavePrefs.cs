/*
 * On Start, writes one sample int, one float and one string entry to PlayerPrefs and saves them to
 * disk.
 */
using UnityEngine;

public class SavePrefs : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("MaximDrariro", 25);
        PlayerPrefs.SetFloat("Sayansk", 1970.0f);
        PlayerPrefs.SetString("Frukt", "Abrikosik");
        PlayerPrefs.Save(); //Сохраняем сохранение

        Debug.Log("Save");
    }
}
