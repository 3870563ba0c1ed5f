/*
 * Moves a projectile each frame and destroys it after two seconds, or when it touches a Unit that
 * is not its parent, a Block or a DestructibleBlock.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    [SerializeField] GameObject parent;

    [SerializeField] float speed = 10;

    [SerializeField] Vector3 direction;

    public Sprite bullet1;
    public Sprite bullet2;
    public Sprite bullet3;
    public Sprite bulletEnemy;

    SpriteRenderer sprite;

    //----------------
    public string bulletType;
    /// <summary>
    /// The renderer is cached in Awake, which runs during instantiation, so the Color setter works
    /// right after the bullet is spawned.
    /// </summary>
    void Awake()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
    }
    
    //----------------
    public void SpriteBullet1()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = bullet1;
    }
    public void SpriteBullet2()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = bullet2;
    }
    public void SpriteBullet3()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = bullet3;
    }

    public void SpriteBulletEnemy()
    {
        gameObject.GetComponentInChildren<SpriteRenderer>().sprite = bulletEnemy;
    }
    //----------------

    void Start()
    {
        Destroy(gameObject, 2);
    }

    void Update()
    {
        // MoveTowards caps the step at speed times deltaTime: with speed 10 and a 0.02 s frame, a
        // direction of length 1 moves the bullet 0.2 units, or 10 units per second.
        transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
        // Bullets of type "top" or "down" also drift vertically at 3 units per second, which gives
        // them an angled path.
        if (bulletType == "top")
        {
            transform.Translate(Vector3.up * Time.deltaTime * 3);
        }
        if (bulletType == "down")
        {
            transform.Translate(Vector3.down * Time.deltaTime * 3);
        }
        

    }

    public GameObject Parent
    {
        get
        {
            return parent;
        }
        set
        {
            parent = value;
        }
    }
    public Vector3 Direction
    {
        set
        {
            direction = value;
        }
    }

    public Color Color
    {
        set
        {
            sprite.color = value;
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Skipping the parent keeps a bullet from being destroyed by the unit that fired it.
        Unit unit = collider.GetComponent<Unit>();
        if (unit && unit.gameObject != parent)
        {
            Destroy(gameObject);
        }

        Block block = collider.GetComponent<Block>();
        if (block)
        {
            Destroy(gameObject);
        }
        DestructibleBlock destructibleBlock = collider.GetComponent<DestructibleBlock>();
        if (destructibleBlock)
        {
            Destroy(gameObject);
        }
    }
}
