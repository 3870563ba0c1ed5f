/*
 * Runs a three-hero selection menu. Each HeroNN method puts that hero's story into the history
 * text and highlights one of the three tab backgrounds by swapping sprites. It also shows the
 * matching portrait and stores the choice as 1, 2 or 3 under the "Hero" PlayerPrefs key. Start
 * picks one hero at random, so a value is stored even if the player never chooses. The start flag
 * keeps that first automatic pick silent, and later calls play the select sound through the
 * AudioScript on the MainCamera-tagged object that Awake finds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharactersManager : MonoBehaviour
{
	// VARIABLES
	public GameObject textHistory;
	/// <summary>
	/// back1, back2 and back3 pair with Hero01, Hero02 and Hero03 in that order.
	/// </summary>
	public GameObject back1;
	public GameObject back2;
	public GameObject back3;
	public Sprite tabActive;
	public Sprite tab;
	private GameObject audioObject;

	// Портрет персонажа
	public GameObject avatar;
	public Sprite portrait1;
	public Sprite portrait2;
	public Sprite portrait3;

	// рандомная информация при первом запуске игры
	private int randomInt = 1;
	/// <summary>
	/// Stays true only until the first HeroNN call finishes, which is the call Start makes.
	/// </summary>
	private bool start = true;

	private void Awake()
	{
		// поиск аудиообьекта
		audioObject = GameObject.FindWithTag("MainCamera");
	}

	private void Start()
	{
		// The integer overload of Random.Range excludes its upper bound, so the result is 1, 2 or
		// 3, and the >= 3 test below matches only 3.
		randomInt = Random.Range(1, 4);
		if(randomInt == 1)
		{
			Hero01();
		}

		if (randomInt == 2)
		{
			Hero02();
		}

		if (randomInt >= 3)
		{
			Hero03();
		}
	}

	// FUNCTIONS

	// динамика для меню выбора героя
	public void Hero01()
	{
		// The automatic pick from Start makes no sound, while every call after it plays the select
		// sound.
		if (start == false)
		{
			// вызываем публичную переменную и запускаем серийный метод
			audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
		}

		textHistory.GetComponent<Text>().text = "Name: WORFL \nType Hero: Druid \nHomeland: Forest of king's advisers \n\nWorfl since childhood loves birds more than anything, but at the same time he is terribly afraid of them. Any bird more than a small crow raises fear from the druid. But the desire to help animals and make the world better pushes our hero to insane deeds. In the hope of traveling, the hero want to overcome his fear, overcome all obstacles and return home with a couple of flying friends.";
		// Only the chosen tab gets tabActive and the other two get tab, so after any call exactly
		// one tab looks selected.
		back1.GetComponent<Image>().sprite = tabActive;
		back2.GetComponent<Image>().sprite = tab;
		back3.GetComponent<Image>().sprite = tab;
		avatar.GetComponent<Image>().sprite = portrait1;

		// сохранение выбранного героя
		PlayerPrefs.SetInt("Hero", 1);
		// Save writes PlayerPrefs to storage at once, so the choice persists even if the scene
		// changes right after.
		PlayerPrefs.Save();
		Debug.Log("Save Hero 01");
		// Cleared after the sound check, so only the very first call is silent.
		start = false;
	}

	// динамика для меню выбора героя
	public void Hero02()
	{
		if (start == false)
		{
			// вызываем публичную переменную и запускаем серийный метод
			audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
		}

		textHistory.GetComponent<Text>().text = "Name: LOURA \nType Hero: Magician \nHomeland: Blueberry gum town \n\nBlueberry gum town has always been famous for own fruit magic. Only the best from the best of magicians are worthy of wearing a special long purple robe. Loura is one of them, she is so talented that allready in the second grade she already turned herself into blueberries. Other mages constantly poke fun at her and it is very important for her to prove to the whole community that she can more, than turn into a berry.";
		back1.GetComponent<Image>().sprite = tab;
		back2.GetComponent<Image>().sprite = tabActive;
		back3.GetComponent<Image>().sprite = tab;
		avatar.GetComponent<Image>().sprite = portrait2;

		// сохранение выбранного героя
		PlayerPrefs.SetInt("Hero", 2);
		PlayerPrefs.Save();
		Debug.Log("Save Hero 02");
		start = false;
	}

	// динамика для меню выбора героя
	public void Hero03()
	{
		if (start == false)
		{
			// вызываем публичную переменную и запускаем серийный метод
			audioObject.gameObject.GetComponent<AudioScript>().SelectAudio();
		}

		textHistory.GetComponent<Text>().text = "Name: LIRR \nType Hero: Skeleton \nHomeland: Ancient bubble ruins \n\nTapping with their bones and losing a part of them along the way, like Cinderella her shoe, they bravely rush into battle. Lirr is a loser, he loses own bones several times a day. He is always ready to help and throw a couple of his bones in any enemy. It is important for him to prove to the rest of the inhabitants of the kingdom that skeletons are loyal friends, and do not need to be afraid because of appearance.";
		back1.GetComponent<Image>().sprite = tab;
		back2.GetComponent<Image>().sprite = tab;
		back3.GetComponent<Image>().sprite = tabActive;
		avatar.GetComponent<Image>().sprite = portrait3;

		// сохранение выбранного героя
		PlayerPrefs.SetInt("Hero", 3);
		PlayerPrefs.Save();
		Debug.Log("Save Hero 03");
		start = false;
	}

}
