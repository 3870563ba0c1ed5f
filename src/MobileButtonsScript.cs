/*
 * Reads the chosen hero number from the "Hero" PlayerPrefs key and turns on only the button group
 * for that hero. Each MobileButtons method activates one group and deactivates the other two.
 */
using UnityEngine;

public class MobileButtonsScript : MonoBehaviour
{
    public GameObject hero01Buttons;
    public GameObject hero02Buttons;
    public GameObject hero03Buttons;
    public int heroNumber;

    void Start()
    {
        if (PlayerPrefs.HasKey("Hero"))
        {
            heroNumber = PlayerPrefs.GetInt("Hero");
        }
        else
        {
            // Defaulting to 1 shows the first hero's buttons on a fresh save. A stored value other
            // than 1, 2 or 3 matches no branch, so all three groups keep their scene state.
            heroNumber = 1;
        }

        if (heroNumber == 1)
        {
            MobileButtons01();
        }

        if (heroNumber == 2)
        {
            MobileButtons02();
        }

        if (heroNumber == 3)
        {
            MobileButtons03();
        }
    }

    /// <summary>
    /// All three group references must be assigned, since each method touches every one of them.
    /// </summary>
    public void MobileButtons01()
    {
        hero01Buttons.SetActive(true);
        hero02Buttons.SetActive(false);
        hero03Buttons.SetActive(false);
    }

    public void MobileButtons02()
    {
        hero01Buttons.SetActive(false);
        hero02Buttons.SetActive(true);
        hero03Buttons.SetActive(false);
    }

    public void MobileButtons03()
    {
        hero01Buttons.SetActive(false);
        hero02Buttons.SetActive(false);
        hero03Buttons.SetActive(true);
    }
}
