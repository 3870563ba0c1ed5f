/*
 * Walks a monster along one axis and reverses it at obstacles. Each frame, Move probes a small
 * circle ahead of the monster. It reverses direction when anything there is not a character or a
 * pickup, then steps forward and flips the sprite to face the way it moves.
 */
using System.Linq;
using UnityEngine;

public class MoveableMonster : Monster
{
    [SerializeField] private float speed = 2f;
    private Vector3 direction;
    private SpriteRenderer sprite;

    /// <summary>
    /// Overrides the base Awake to cache the sprite renderer found on this object or its children.
    /// </summary>
    protected override void Awake()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
    }

    // Use this for initialization
    protected override void Start()
    {
        //Старт.Выставляет начальное движение монстра
        direction = transform.right;
    }
    protected override void Update()
    {
        Move();
    }

    /// <summary>
    /// Example: at (0,0) moving right with direction (1,0,0), the probe is a circle of radius 0.1
    /// at (0.5,0.5). Moving left, it sits at (-0.5,0.5).
    /// </summary>
    private void Move()
    {
        //Проверка. Вдруг монстр зашел за препятствия.
        Collider2D[] collider = Physics2D.OverlapCircleAll(transform.position + transform.up * 0.5f + transform.right * direction.x * 0.5f, 0.1f);
        //Проверка для тех, кто зашел за препятствия.
        if (collider.Length > 0)
        {
            // Turning happens only when no collider in the probe has a Character, Coin, Star or
            // Diamond. One such collider in the overlap is enough to keep the monster going
            // straight.
            if (collider.All(x => !x.GetComponent<Character>()))
            {
                if (collider.All(x => !x.GetComponent<Coin>()))
                {
                    if (collider.All(x => !x.GetComponent<Star>()))
                    {
                        if (collider.All(x => !x.GetComponent<Diamond>()))
                        {
                            // Negating the whole vector also moves the probe to the other side on
                            // the next frame.
                            direction *= -1.0f;
                        }
                    }
                }
            }
        }
        //Если обычный случай движения
        transform.position = Vector3.MoveTowards(transform.position,
            transform.position + direction, speed * Time.deltaTime);

        // The step before this line moves toward a point one unit ahead by at most speed times
        // deltaTime. For example, speed 2 at 0.016 s per frame moves 0.032 units.
        sprite.flipX = direction.x < 0;
    }
}
