/*
 * Builds the level-select screen from saved progress. Start reads the unlocked-level count and up
 * to twenty saved star counts from PlayerPrefs. It then walks the direct children of this object
 * in hierarchy order. Each child at index i below the unlocked count gets the number i+1, the
 * unlocked icon, a working button and the star sprite for its saved count. Every later child gets
 * the locked icon and a disabled button. All of this runs once in Start and is not refreshed
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each direct child must carry an Image and a Button, with a Text as its first child and an Image
/// as its second. GetChild or GetComponent fails on a child missing any of these.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Background sprites set on each level button's own Image; one for levels that can be opened
    /// and one for levels that cannot.
    /// </summary>
    [SerializeField] private Sprite unlockedIcon;
    [SerializeField] private Sprite lockedIcon;
    /// <summary>
    /// Star sprites put on a button's second child. zeroStar is set first on every unlocked button,
    /// so it stays whenever the saved count is missing or is anything other than 1, 2 or 3.
    /// </summary>
    [SerializeField] private Sprite zeroStar;
    [SerializeField] private Sprite oneStar;
    [SerializeField] private Sprite twoStar;
    [SerializeField] private Sprite threeStar;

    /// <summary>
    /// Static, so every LevelManager shares the value and it outlives this object. Start always
    /// overwrites it from PlayerPrefs, or with 1 when no value is saved.
    /// </summary>
    public static int countUnlockedLevel = 1;
    /// <summary>
    /// Saved star counts for levels 1 to 20. Each stays at the int default of 0 when its
    /// PlayerPrefs key is absent, which shows as zero stars.
    /// </summary>
    private int levelStars01;
    private int levelStars02;
    private int levelStars03;
    private int levelStars04;
    private int levelStars05;
    private int levelStars06;
    private int levelStars07;
    private int levelStars08;
    private int levelStars09;
    private int levelStars10;
    private int levelStars11;
    private int levelStars12;
    private int levelStars13;
    private int levelStars14;
    private int levelStars15;
    private int levelStars16;
    private int levelStars17;
    private int levelStars18;
    private int levelStars19;
    private int levelStars20;

    /// <summary>
    /// The order matters: both the unlocked count and the star counts must be loaded before the
    /// loop below reads them.
    /// </summary>
    private void Start()
    {
        //Загрузка UnlockedLevel
        if (PlayerPrefs.HasKey("UnlockedLevel"))
        {
            // Any stored int is used as is. A value of 0 or below locks every button, and a value
            // at or above the child count unlocks them all.
            countUnlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            // Falling back to 1 keeps the first button open on a fresh save, even if the static
            // field held a higher value earlier in the run.
            countUnlockedLevel = 1;
        }
        // Logged in both branches, including when the default was used.
        Debug.Log("Load UnlockedLevel");

        //Звезды
        if (PlayerPrefs.HasKey("LevelStars01")) //LevelStars01
        {
            // Keys follow the two-digit pattern "LevelStars01" to "LevelStars20", one per level
            // number. Each key is read only if it exists, so a missing key leaves that field at 0.
            levelStars01 = PlayerPrefs.GetInt("LevelStars01");
        }
        if (PlayerPrefs.HasKey("LevelStars02")) //LevelStars02
        {
            levelStars02 = PlayerPrefs.GetInt("LevelStars02");
        }
        if (PlayerPrefs.HasKey("LevelStars03")) //LevelStars03
        {
            levelStars03 = PlayerPrefs.GetInt("LevelStars03");
        }
        if (PlayerPrefs.HasKey("LevelStars04")) //LevelStars04
        {
            levelStars04 = PlayerPrefs.GetInt("LevelStars04");
        }
        if (PlayerPrefs.HasKey("LevelStars05")) //LevelStars05
        {
            levelStars05 = PlayerPrefs.GetInt("LevelStars05");
        }
        if (PlayerPrefs.HasKey("LevelStars06")) //LevelStars06
        {
            levelStars06 = PlayerPrefs.GetInt("LevelStars06");
        }
        if (PlayerPrefs.HasKey("LevelStars07")) //LevelStars07
        {
            levelStars07 = PlayerPrefs.GetInt("LevelStars07");
        }
        if (PlayerPrefs.HasKey("LevelStars08")) //LevelStars08
        {
            levelStars08 = PlayerPrefs.GetInt("LevelStars08");
        }
        if (PlayerPrefs.HasKey("LevelStars09")) //LevelStars09
        {
            levelStars09 = PlayerPrefs.GetInt("LevelStars09");
        }
        if (PlayerPrefs.HasKey("LevelStars10")) //LevelStars10
        {
            levelStars10 = PlayerPrefs.GetInt("LevelStars10");
        }
        if (PlayerPrefs.HasKey("LevelStars11")) //LevelStars11
        {
            levelStars11 = PlayerPrefs.GetInt("LevelStars11");
        }
        if (PlayerPrefs.HasKey("LevelStars12")) //LevelStars12
        {
            levelStars12 = PlayerPrefs.GetInt("LevelStars12");
        }
        if (PlayerPrefs.HasKey("LevelStars13")) //LevelStars13
        {
            levelStars13 = PlayerPrefs.GetInt("LevelStars13");
        }
        if (PlayerPrefs.HasKey("LevelStars14")) //LevelStars14
        {
            levelStars14 = PlayerPrefs.GetInt("LevelStars14");
        }
        if (PlayerPrefs.HasKey("LevelStars15")) //LevelStars15
        {
            levelStars15 = PlayerPrefs.GetInt("LevelStars15");
        }
        if (PlayerPrefs.HasKey("LevelStars16")) //LevelStars16
        {
            levelStars16 = PlayerPrefs.GetInt("LevelStars16");
        }
        if (PlayerPrefs.HasKey("LevelStars17")) //LevelStars17
        {
            levelStars17 = PlayerPrefs.GetInt("LevelStars17");
        }
        if (PlayerPrefs.HasKey("LevelStars18")) //LevelStars18
        {
            levelStars18 = PlayerPrefs.GetInt("LevelStars18");
        }
        if (PlayerPrefs.HasKey("LevelStars19")) //LevelStars19
        {
            levelStars19 = PlayerPrefs.GetInt("LevelStars19");
        }
        if (PlayerPrefs.HasKey("LevelStars20")) //LevelStars20
        {
            // No keys beyond "LevelStars20" are read, so unlocked buttons past the twentieth can
            // only ever show zeroStar.
            levelStars20 = PlayerPrefs.GetInt("LevelStars20");
        }



        // Index i is the 0-based child position and stands for level i+1. The whole mapping
        // therefore depends on the child order in the hierarchy.
        for (int i = 0; i < transform.childCount; i++)
        {
            // Example: with a saved unlocked count of 3 and five children, children 0, 1 and 2
            // become levels "1", "2" and "3" and are clickable. Children 3 and 4 fall to the
            // locked branch.
            if (i < countUnlockedLevel)
            {
                int result = i + 1;
                // The child's GameObject name and its label both become the 1-based level number
                // as text, so child 0 is named and labelled "1".
                transform.GetChild(i).gameObject.name = result.ToString();
                transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = result.ToString(); //цифра уровня
                // Resetting to zeroStar before the per-level checks means a count of 0, a negative
                // count or one above 3 all show no stars.
                transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = zeroStar; //звезда
                transform.GetChild(i).GetComponent<Image>().sprite = unlockedIcon;
                // Set explicitly because a button may have been left non-interactable in the
                // scene.
                transform.GetChild(i).GetComponent<Button>().interactable = true;

                // Each of the twenty branches below pairs one child index with its own star field.
                // At most one branch matches a given i, and within it at most one of the three
                // value checks is true.
                if (i == 0) //level01
                {
                    // Only the exact values 1, 2 and 3 swap the sprite. For any other value the
                    // zeroStar set above remains.
                    if (levelStars01 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars01 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars01 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                // Example: if "LevelStars02" was saved as 2, child 1 first gets zeroStar and is
                // then switched here to twoStar.
                if (i == 1) //level02
                {
                    if (levelStars02 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars02 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars02 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 2) //level03
                {
                    if (levelStars03 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars03 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars03 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 3) //level04
                {
                    if (levelStars04 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars04 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars04 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 4) //level05
                {
                    if (levelStars05 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars05 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars05 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 5) //level06
                {
                    if (levelStars06 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars06 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars06 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 6) //level07
                {
                    if (levelStars07 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars07 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars07 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 7) //level08
                {
                    if (levelStars08 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars08 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars08 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 8) //level09
                {
                    if (levelStars09 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars09 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars09 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                // Index 9 is the tenth child and reads levelStars10, the field with key
                // "LevelStars10"; the two-digit numbering follows i+1.
                if (i == 9) //level10
                {
                    if (levelStars10 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars10 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars10 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 10) //level11
                {
                    if (levelStars11 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars11 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars11 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 11) //level12
                {
                    if (levelStars12 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars12 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars12 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 12) //level13
                {
                    if (levelStars13 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars13 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars13 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 13) //level14
                {
                    if (levelStars14 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars14 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars14 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 14) //level15
                {
                    if (levelStars15 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars15 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars15 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 15) //level16
                {
                    if (levelStars16 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars16 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars16 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 16) //level17
                {
                    if (levelStars17 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars17 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars17 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 17) //level18
                {
                    if (levelStars18 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars18 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars18 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                if (i == 18) //level19
                {
                    if (levelStars19 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars19 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars19 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
                // The final branch. An unlocked child at index 20 or later matches none of the
                // branches and keeps zeroStar.
                if (i == 19) //level20
                {
                    if (levelStars20 == 1)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = oneStar;
                    }
                    if (levelStars20 == 2)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = twoStar;
                    }
                    if (levelStars20 == 3)
                    {
                        transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().sprite = threeStar;
                    }
                }
            }
            else
            {
                // Locked children keep whatever name, label and star image they had in the scene;
                // only the background and clickability change.
                transform.GetChild(i).GetComponent<Image>().sprite = lockedIcon;
                transform.GetChild(i).GetComponent<Button>().interactable = false;
            }
        }
    }
}
