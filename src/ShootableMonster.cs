/*
 * A monster that fires a tinted Bullet prefab, loaded from Resources, at a fixed interval to the
 * left or right. Its Awake and Start replace the base versions without calling them.
 */
using UnityEngine;

public class ShootableMonster : Monster
{
    private Bullet bullet;
    [SerializeField]
    private float rate = 2f; //Задержка между выстрелами

    [SerializeField]
    private Color bulletCollor = Color.white;

    public bool left = true;

    protected override void Awake()
    {
        bullet = Resources.Load<Bullet>("Bullet");
    }

    protected override void Start()
    {
        // The first shot comes after rate seconds, then one more every rate seconds. The call is
        // made by method name, so renaming Shoot would stop the shots.
        InvokeRepeating("Shoot", rate, rate); //Выстрел снаряда
    }

    void Shoot()
    {
        Vector3 position = transform.position; //Положение снаряда
        position.y += 0.5f;

        var newBullet = Instantiate(bullet, position, bullet.transform.rotation);
        newBullet.Parent = gameObject;
        if (left) { newBullet.Direction = -newBullet.transform.right; }
        else newBullet.Direction = newBullet.transform.right;

        newBullet.Color = bulletCollor; //инициализируем свойство Color маркера перед выпуском
        newBullet.SpriteBulletEnemy();
    }
}
