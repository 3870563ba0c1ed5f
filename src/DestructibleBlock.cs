using UnityEngine;

public class DestructibleBlock : MonoBehaviour
{
	// VARIABLES
	private Explosion explosion;
	private Coin coin;
	private Diamond diamond;
	private int randomIndex;

	// FUNCTIONS
	private void Awake()
	{
		// выпадает криссталл(0-1), алмаз(2) или ничего(3-4)
		randomIndex = Random.Range(0, 5);
	}

	protected virtual void OnTriggerEnter2D(Collider2D collider)
	{
		Bullet bullet = collider.gameObject.GetComponent<Bullet>();
		if (bullet && bullet.Parent != gameObject)
		{
			Destruct();
		}
	}

	// определенная функция, разную часть которой можно вынести в отдельные подфункции только через override
	protected virtual void Destruct()
	{
		// загрузка взрыва из GameResource
		explosion = Resources.Load<Explosion>("Explosion");

		Vector3 pos = transform.position; pos.y = pos.y + 0.5f;
		Instantiate(explosion, pos, explosion.transform.rotation);

		// шанс на выпадение монетки
		if (randomIndex <= 1)
		{
			Coin();
		}

		// шанс на выпадение алмаза
		if (randomIndex == 2)
		{
			Diamond();
		}

		Destroy(gameObject);
	}

	// когда сработал, появился криссталл
	private void Coin()
	{
		// загрузка криссталла из GameResource
		coin = Resources.Load<Coin>("Coin");

		Instantiate(coin, transform.position, coin.transform.rotation);
	}

	// когда сработал, появился алмаз
	private void Diamond()
	{
		// загрузка алмаза из GameResource
		diamond = Resources.Load<Diamond>("Diamond");

		Instantiate(diamond, transform.position, diamond.transform.rotation);
	}
}
