using UnityEngine;

public class Coin : MonoBehaviour
{
	// VARIABLES
	private GameObject audioObject;

	// FUNCTIONS
	private void Start()
	{
		// поиск аудиообьекта
		audioObject = GameObject.FindWithTag("MainCamera");
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		// ищем компонент 
		Character component = collider.GetComponent<Character>();

		if (component)
		{
			// количество монет +1
			component.coins++;

			// вызываем публичную переменную и запускаем серийный метод
			audioObject.gameObject.GetComponent<AudioScript>().CoinAudio();
			Destroy(gameObject);
		}
	}
}
