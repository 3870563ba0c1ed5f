/*
 * Keeps the collection of eleven toys up to date and shows it in the surprises panel. Awake loads
 * each saved toy counter, adds one to the toy named by the "LastToy" key, clears that key and
 * saves everything, so each set value is counted only once. Start then walks this object's
 * children in order, with child 0 standing for Toy01 up to child 10 for Toy11. It tints each owned
 * toy and writes its count when the player has more than one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurprisesManager : MonoBehaviour
{
    /// <summary>
    /// Tint given to the image of each toy the player owns at least once.
    /// </summary>
    public Color illumination;

    private int toy01;
    private int toy02;
    private int toy03;
    private int toy04;
    private int toy05;
    private int toy06;
    private int toy07;
    private int toy08;
    private int toy09;
    private int toy10;
    private int toy11;
    /// <summary>
    /// Number of the last collected toy, from 1 to 11; 0 or any other value adds nothing.
    /// </summary>
    private int lastToy;

    /// <summary>
    /// Runs before Start, so the counters are final by the time Start draws the panel; keys that
    /// were never saved leave their counters at 0.
    /// </summary>
    private void Awake()
    {
        //Получаем сохранения игрока
        if (PlayerPrefs.HasKey("Toy01")) { toy01 = PlayerPrefs.GetInt("Toy01"); }
        if (PlayerPrefs.HasKey("Toy02")) { toy02 = PlayerPrefs.GetInt("Toy02"); }
        if (PlayerPrefs.HasKey("Toy03")) { toy03 = PlayerPrefs.GetInt("Toy03"); }
        if (PlayerPrefs.HasKey("Toy04")) { toy04 = PlayerPrefs.GetInt("Toy04"); }
        if (PlayerPrefs.HasKey("Toy05")) { toy05 = PlayerPrefs.GetInt("Toy05"); }
        if (PlayerPrefs.HasKey("Toy06")) { toy06 = PlayerPrefs.GetInt("Toy06"); }
        if (PlayerPrefs.HasKey("Toy07")) { toy07 = PlayerPrefs.GetInt("Toy07"); }
        if (PlayerPrefs.HasKey("Toy08")) { toy08 = PlayerPrefs.GetInt("Toy08"); }
        if (PlayerPrefs.HasKey("Toy09")) { toy09 = PlayerPrefs.GetInt("Toy09"); }
        if (PlayerPrefs.HasKey("Toy10")) { toy10 = PlayerPrefs.GetInt("Toy10"); }
        if (PlayerPrefs.HasKey("Toy11")) { toy11 = PlayerPrefs.GetInt("Toy11"); }
        if (PlayerPrefs.HasKey("LastToy")) { lastToy = PlayerPrefs.GetInt("LastToy"); }

        //Если в эту игру играли, то значения растут
        if (lastToy == 1) { toy01 += 1; }
        if (lastToy == 2) { toy02 += 1; }
        if (lastToy == 3) { toy03 += 1; }
        if (lastToy == 4) { toy04 += 1; }
        if (lastToy == 5) { toy05 += 1; }
        if (lastToy == 6) { toy06 += 1; }
        if (lastToy == 7) { toy07 += 1; }
        if (lastToy == 8) { toy08 += 1; }
        if (lastToy == 9) { toy09 += 1; }
        if (lastToy == 10) { toy10 += 1; }
        if (lastToy == 11) { toy11 += 1; }

        // Clearing the key stops the same toy from being counted again on the next load of this
        // scene. For example, LastToy 3 with Toy03 saved as 1 makes toy03 equal 2, which is
        // written back below.
        PlayerPrefs.SetInt("LastToy", 0); //Если не играли, то считывается это значение

        // All eleven counters are written back, even when none of them changed.
        PlayerPrefs.SetInt("Toy01", toy01); //Сохраняем в prefs
        PlayerPrefs.SetInt("Toy02", toy02);
        PlayerPrefs.SetInt("Toy03", toy03);
        PlayerPrefs.SetInt("Toy04", toy04);
        PlayerPrefs.SetInt("Toy05", toy05);
        PlayerPrefs.SetInt("Toy06", toy06);
        PlayerPrefs.SetInt("Toy07", toy07);
        PlayerPrefs.SetInt("Toy08", toy08);
        PlayerPrefs.SetInt("Toy09", toy09);
        PlayerPrefs.SetInt("Toy10", toy10);
        PlayerPrefs.SetInt("Toy11", toy11);

        // Flushes both the counters and the cleared LastToy key to disk in one save.
        PlayerPrefs.Save(); //Save

    }

    // Use this for initialization
    void Start()
    {
        //Active toys in menu
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each branch ties one child index to one counter; children past index 10 are left
            // unchanged.
            if (i == 0)
            {
                // The child's first child holds the count Text; with a count of 1 it keeps its
                // existing text. For example, toy01 of 3 writes "3" and tints the toy, toy01 of 1
                // only tints it, and toy01 of 0 leaves the child as it is.
                if (toy01 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy01.ToString(); }
                if (toy01 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 1)
            {
                if (toy02 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy02.ToString(); }
                if (toy02 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 2)
            {
                if (toy03 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy03.ToString(); }
                if (toy03 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 3)
            {
                if (toy04 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy04.ToString(); }
                if (toy04 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 4)
            {
                if (toy05 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy05.ToString(); }
                if (toy05 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 5)
            {
                if (toy06 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy06.ToString(); }
                if (toy06 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 6)
            {
                if (toy07 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy07.ToString(); }
                if (toy07 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 7)
            {
                if (toy08 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy08.ToString(); }
                if (toy08 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 8)
            {
                if (toy09 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy09.ToString(); }
                if (toy09 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 9)
            {
                if (toy10 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy10.ToString(); }
                if (toy10 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
            if (i == 10)
            {
                if (toy11 > 1) { transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = toy11.ToString(); }
                if (toy11 > 0) { transform.GetChild(i).GetComponent<Image>().color = illumination; }
            }
        }
    }
}
