/*
 * Makes a pickup that gets one of seven inspector colors at random on Start. When a Character
 * enters its trigger, it adds five coins to that character, plays the coin sound through the
 * AudioScript on the MainCamera-tagged object, and destroys itself.
 */
using UnityEngine;

public class Diamond : MonoBehaviour
{
	// VARIABLES
	private GameObject audioObject;

	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;
	public Color color5;
	public Color color6;
	public Color color7;
	private int randomIndex;

	// FUNCTIONS
	private void Start()
	{
		// поиск аудиообьекта
		audioObject = GameObject.FindWithTag("MainCamera");

		// рандомный цвет алмаза
		randomIndex = Random.Range(1, 8);

		// Random.Range(1, 8) gives 1 to 7, so each value selects exactly one color, and the >= 7
		// test below matches only 7.
		if (randomIndex == 1)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = color1;
		}

		if (randomIndex == 2)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = color2;
		}

		if (randomIndex == 3)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = color3;
		}

		if (randomIndex == 4)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = color4;
		}

		if (randomIndex == 5)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = color5;
		}

		if (randomIndex == 6)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = color6;
		}

		if (randomIndex >= 7)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = color7;
		}
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		// ищем компонент 
		Character component = collider.GetComponent<Character>();

		// Colliders without a Character component are ignored, and the diamond stays in the scene.
		if (component)
		{
			// количество монет +5
			component.coins++;
			// Five increments add five coins in total, so a character with 3 coins ends with 8.
			component.coins++;
			component.coins++;
			component.coins++;
			component.coins++;

			// вызываем публичную переменную и запускаем серийный метод
			audioObject.gameObject.GetComponent<AudioScript>().CoinAudio();
			Destroy(gameObject);
		}
	}
}
