using UnityEngine;
using UnityEngine.SceneManagement;

// Наследуемся от Unit чтобы не дублировать часть кода
public class Character : Unit
{
	// VARIABLES

	// Параметры жизни
	[SerializeField]
	private int lives = 5;
	private LivesBar livesBar;

	[SerializeField]
	private int regalias;
	private RegaliasBar regaliasBar;

	// Определяем земля под ногами или нет
	private bool isGrounded = false;

	// Y.N. вода
	private bool isWater = false;

	// Шаблон пули
	private Bullet bullet;

	// Шаблон зоны смерти
	private DieCollider fall;

	// Скорость и сила прыжка
	[SerializeField]
	private float speed = 3.0f, jumpForce = 15.0f;

	// Количество монет
	public int coins;

	// Кинематика
	private Rigidbody2D rb;

	// Анимации
	private Animator animator;

	// Спрайт
	private SpriteRenderer sprite;

	// Передаем в функцию ввод с кнопки
	public int directionInput;

	private Egg eggScript;

	// Y.N. непоказываем имя игрока + прыжок в воде
	private bool isWork = true;
	private bool waterJumpButton;
	private float jumpTimer;
	private bool jumpCan;

	// Тэг какой персонаж используется
	private string hero;

	// Выстрел
	private bool reloading = true;
	private float jumpAnimationTimer = 1.0f;
	private bool stopShoot;
	private float shootTimer;
	private bool damage = true;
	private float damageTimer;

	// Супер возможности
	private Bubble bubble;
	private float bubbleTimer;
	public bool superGun;
	public bool superArm;
	private float superArmTimer = 30f;
	private Arm arm;

	// Аудио обьект
	private GameObject audioObject;

	// PUBLIC

	// Состояние жизни
	public int Lives
	{
		get
		{
			return lives;
		}

		set
		{
			if (value <= 5)
			{
				lives = value;
			}

			livesBar.Refresh();
		}
	}

	// Количество энергетиков
	public int Regalias
	{
		get
		{
			return regalias;
		}

		set
		{
			regalias = value;

			regaliasBar.Refresh();
		}
	}

	// Состояние персонажа 
	private CharState State
	{
		get
		{
			return (CharState)animator.GetInteger("State");
		}

		set
		{
			animator.SetInteger("State", (int)value);
		}
	}

	// FUNCTIONS
	private void Awake()
	{
		// поиск файлов в сцене
		livesBar = FindObjectOfType<LivesBar>();
		regaliasBar = FindObjectOfType<RegaliasBar>();

		// поиск комопнентов компонентов на префабе
		rb = GetComponent<Rigidbody2D>();
		animator = GetComponent<Animator>();
		sprite = GetComponentInChildren<SpriteRenderer>();

		// Подгрузка Resources
		bullet = Resources.Load<Bullet>("Bullet");
		hero = gameObject.tag;
		bubble = Resources.Load<Bubble>("Bubble");
		arm = Resources.Load<Arm>("Arm");
	}

	private void Start()
	{
		audioObject = GameObject.FindWithTag("MainCamera");

		// Подгружаем сохраненные монеты
		if (PlayerPrefs.HasKey("Coins"))
		{
			coins = PlayerPrefs.GetInt("Coins");
			Debug.Log("Load");
		}
	}

	private void FixedUpdate()
	{
		CheckGround();
	}

	private void Update()
	{
		// прыжок в воде
		if (waterJumpButton)
		{
			WaterJumpAnimation();
		}
		else if (isGrounded)
		{
			State = CharState.Idle;
		}

		if (jumpCan)
		{
			JumpIfTime();
		}

		// сброс таймера выстрелов
		jumpTimer -= Time.deltaTime;
		if (stopShoot)
		{
			shootTimer -= Time.deltaTime;
			if (shootTimer <= 0f)
			{
				stopShoot = false;
			}
		}

		// сброс таймера получения урона
		if (damage)
		{
			damageTimer -= Time.deltaTime;
			if (damageTimer <= 0f)
			{
				gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
				damage = false;
			}
		}

		// логика таймера пузыря
		if (isWater == true)
		{
			bubbleTimer -= Time.deltaTime;
			if (bubbleTimer <= 0f)
			{
				Vector3 pos = transform.position;
				pos.y = pos.y + 1f;
				Instantiate(bubble, pos, bubble.transform.rotation);
				bubbleTimer = 2f;
			}
		}

		// выстрелы
		if (reloading == false)
		{
			ShootInternal();
			if (superGun == true)
			{
				ShootInternalTop();
				ShootInternalDown();
			}
		}

		// супер рука
		if (superArm == true)
		{
			SuperArmVisual();
			speed = 6f;
			superArmTimer -= Time.deltaTime;
			if (superArmTimer <= 1.5f)
			{
				SuperArmFalse();
			}

			if (superArmTimer <= 0f)
			{
				superArm = false;
				superArmTimer = 30f;
			}
		}

		// передвижение
		if (Input.GetButton("Horizontal"))
		{
			Run();
		}

		// прыжки
		if (Input.GetButtonDown("Jump"))
		{
			Jump();
		}

		// передвижение на мобралку
		if (directionInput != 0)
		{
			MobileRun();
		}

		EndOfLives();

		// сохранение
		if (isWork == true)
		{
			Save();
		}
	}

	private void Run()
	{
		Vector3 dir = transform.right * Input.GetAxis("Horizontal");

		transform.position = Vector3.MoveTowards(transform.position, transform.position + dir, speed * Time.deltaTime);

		// поворот спрайта в состояние сальто и в состояние отражения
		sprite.flipX = dir.x < 0.0f;

		// состояние анимаций
		if (isWater == true)
		{
			State = CharState.Swim;
		}
		else if (isGrounded)
		{
			State = CharState.Run;
		}
	}

	// управление передвижением с мобилки
	private void MobileRun()
	{
		Vector3 dir = transform.right * directionInput;

		transform.position = Vector3.MoveTowards(transform.position, transform.position + dir, speed * Time.deltaTime);

		// поворот спрайта в состояние сальто и в состояние отражения
		sprite.flipX = dir.x < 0.0f;

		// состояние анимаций
		if (isWater == true)
		{
			State = CharState.Swim;
		}
		else if (isGrounded)
		{
			State = CharState.Run;
		}
	}

	// передвижение с кнопок на мобилке
	public void MobileButtonRun(int InputAxis)
	{
		directionInput = InputAxis;
	}

	// прыжок
	public void Jump()
	{
		jumpCan = true;
	}

	// реализация таймера перед прыжком
	private void JumpIfTime()
	{
		if (jumpTimer <= 0f)
		{
			if (isWater == true)
			{
				rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
				waterJumpButton = true;
				jumpAnimationTimer = 1.0f;

				// вызываем публичную переменную и запускаем серийный метод
				audioObject.gameObject.GetComponent<AudioScript>().WaterJumpAudio();
			}
			else if (isGrounded)
			{
				rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);

				// вызываем публичную переменную и запускаем серийный метод
				audioObject.gameObject.GetComponent<AudioScript>().JumpAudio();
			}

			jumpCan = false;
			jumpTimer = 0.5f;
		}
	}

	// анимация прыжка в воде
	private void WaterJumpAnimation()
	{
		State = CharState.Jump;

		// отсчитываем таймер анимации прыжка в воде
		jumpAnimationTimer -= Time.deltaTime;
		if (jumpAnimationTimer <= 0f)
		{
			waterJumpButton = false;
		}
	}

	// Стрельба
	public void Shoot()
	{
		if (stopShoot == false)
		{
			reloading = false;
		}
	}

	public void ShootInternal()
	{
		State = CharState.Shoot;

		Vector3 position = transform.position; position.y += 0.5f;
		Bullet newBullet = Instantiate(bullet, position, bullet.transform.rotation);
		newBullet.Parent = gameObject;
		newBullet.Direction = newBullet.transform.right * (sprite.flipX ? -1.0f : 1.0f);

		if (hero == "Player")
		{
			// изменяем спрайт
			newBullet.SpriteBullet1();
		}

		if (hero == "Player2")
		{
			// изменяем спрайт
			newBullet.SpriteBullet2();
		}

		if (hero == "Player3")
		{
			// изменяем спрайт
			newBullet.SpriteBullet3();
		}

		// вызываем публичную переменную и запускаем серийный метод
		audioObject.gameObject.GetComponent<AudioScript>().BulletAudio();

		reloading = true;
		stopShoot = true;
		shootTimer = 0.3f;
	}

	// верхний выстрел
	public void ShootInternalTop()
	{
		State = CharState.Shoot;

		Vector3 position = transform.position; position.y += 0.5f;
		Bullet newBullet = Instantiate(bullet, position, bullet.transform.rotation);
		newBullet.Parent = gameObject;
		newBullet.Direction = newBullet.transform.right * (sprite.flipX ? -1.0f : 1.0f);

		if (hero == "Player")
		{
			newBullet.SpriteBullet1();
		}

		if (hero == "Player2")
		{
			newBullet.SpriteBullet2();
		}

		if (hero == "Player3")
		{
			newBullet.SpriteBullet3();
		}

		newBullet.bulletType = "top";

		// вызываем публичную переменную и запускаем серийный метод
		audioObject.gameObject.GetComponent<AudioScript>().BulletAudio();

		reloading = true;
		stopShoot = true;
		shootTimer = 0.3f;
	}

	// нижний выстрел
	public void ShootInternalDown()
	{
		State = CharState.Shoot;

		Vector3 position = transform.position; position.y += 0.5f;
		Bullet newBullet = Instantiate(bullet, position, bullet.transform.rotation);
		newBullet.Parent = gameObject;
		newBullet.Direction = newBullet.transform.right * (sprite.flipX ? -1.0f : 1.0f);

		if (hero == "Player")
		{
			newBullet.SpriteBullet1();
		}

		if (hero == "Player2")
		{
			newBullet.SpriteBullet2();
		}

		if (hero == "Player3")
		{
			newBullet.SpriteBullet3();
		}

		newBullet.bulletType = "down";

		// вызываем публичную переменную и запускаем серийный метод
		audioObject.gameObject.GetComponent<AudioScript>().BulletAudio();

		reloading = true;
		stopShoot = true;
		shootTimer = 0.3f;
	}

	// параметры получения урона и аниматорные состояния
	public override void ReciveDamage()
	{
		// если неуязвлены суперорружием и не получен урон, то получить урон
		if (superArm == false && damage == false)
		{
			// -1 жизнь
			Lives -= 1;

			rb.velocity = Vector3.zero;
			rb.AddForce(transform.up * 8f, ForceMode2D.Impulse);

			gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.red;

			// вызываем публичную переменную и запускаем серийный метод
			audioObject.gameObject.GetComponent<AudioScript>().DamageAudio();

			// включение таймера урона
			damage = true;
			damageTimer = 0.3f;
		}
	}

	public override void Warp()
	{
		rb.velocity = Vector3.zero;
		rb.AddForce(transform.up * 15f, ForceMode2D.Impulse);
	}

	public override void InWater()
	{
		if (isWater == false)
		{
			// вызываем публичную переменную и запускаем серийный метод
			audioObject.gameObject.GetComponent<AudioScript>().BulbAudio();
		}
	}

	// входит в воду
	public override void Swim()
	{
		rb.drag = 5f;
		rb.gravityScale = 0.5f;
		isWater = true;
	}

	// выходит из воды
	public override void SwimOff()
	{
		rb.drag = 0f;
		rb.gravityScale = 3f;
		isWater = false;
	}

	// находится ли под ногами земля
	private void CheckGround()
	{
		Collider2D[] collider2D = Physics2D.OverlapCircleAll(transform.position, 0.3f);
		isGrounded = collider2D.Length > 1;

		if (isGrounded == false)
			State = CharState.Jump;
	}

	// если колизия была загружена с помощью префаба(пули) и это не мы
	private void OnTriggerEnter2D(Collider2D collider)
	{
		Bullet bullet = collider.gameObject.GetComponent<Bullet>();
		if (bullet && bullet.Parent != gameObject)
		{
			// получить урон
			ReciveDamage();
		}

		// находим колайдер зоны смерти
		DieCollider fall = collider.gameObject.GetComponent<DieCollider>();
		if (fall)
		{
			Die();
			AppMetrica.Instance.ReportEvent("Die");
		}
	}

	// визуал суперруки
	private void SuperArmVisual()
	{
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.cyan;

		Vector3 position = transform.position; position.y += 1.1f;
		Instantiate(arm, position, arm.transform.rotation);
	}

	// выключение супер способности
	private void SuperArmFalse()
	{
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
		speed = 4f;
	}

	// поиск окончания количества жизни
	private void EndOfLives()
	{
		if (lives < 1)
		{
			Die();
			AppMetrica.Instance.ReportEvent("Die");
		}
	}

	// сохранение
	private void Save()
	{
		eggScript = FindObjectOfType<Egg>();

		// если закончена анимация сохранения в плите
		if (eggScript.inputNumber >= 9)
		{
			// сохраняем данные
			PlayerPrefs.SetInt("Coins", coins);

			// сохраняем звезды
			SaveStars();

			// сохраняем все
			PlayerPrefs.Save();

			Debug.Log("Save Character");

			// отключаем возможность сохранить
			isWork = false;
		}
	}

	private void SaveStars()
	{
		// Сохраняем уровень прохождения
		// Сохраняем звезды уровней
		// Сохраняем собранные звезды игроком (счетчик уровня)

		if (SceneManager.GetActiveScene().buildIndex == 1)
		{
			PlayerPrefs.SetInt("LevelStars01", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			PlayerPrefs.SetInt("LevelStars02", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 3)
		{
			PlayerPrefs.SetInt("LevelStars03", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 4)
		{
			PlayerPrefs.SetInt("LevelStars04", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 5)
		{
			PlayerPrefs.SetInt("LevelStars05", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 6)
		{
			PlayerPrefs.SetInt("LevelStars06", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 7)
		{
			PlayerPrefs.SetInt("LevelStars07", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 8)
		{
			PlayerPrefs.SetInt("LevelStars08", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 9)
		{
			PlayerPrefs.SetInt("LevelStars09", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 10)
		{
			PlayerPrefs.SetInt("LevelStars10", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 11)
		{
			PlayerPrefs.SetInt("LevelStars11", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 12)
		{
			PlayerPrefs.SetInt("LevelStars12", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 13)
		{
			PlayerPrefs.SetInt("LevelStars13", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 14)
		{
			PlayerPrefs.SetInt("LevelStars14", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 15)
		{
			PlayerPrefs.SetInt("LevelStars15", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 16)
		{
			PlayerPrefs.SetInt("LevelStars16", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 17)
		{
			PlayerPrefs.SetInt("LevelStars17", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 18)
		{
			PlayerPrefs.SetInt("LevelStars18", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 19)
		{
			PlayerPrefs.SetInt("LevelStars19", Regalias);
		}

		if (SceneManager.GetActiveScene().buildIndex == 20)
		{
			PlayerPrefs.SetInt("LevelStars20", Regalias);
		}
	}
}
