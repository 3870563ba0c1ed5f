/*
 * A flying enemy that patrols horizontally, turning around at obstacles and whenever Direction is
 * called.
 */
using UnityEngine;
using System.Linq;

public class FlyingMonster : Monster
{
    private Vector3 direction;
    private SpriteRenderer sprite;
    [SerializeField] private float speed = 2f;

    protected override void Awake()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
    }

    protected override void Start()
    {
        direction = transform.right;
    }

    protected override void Update()
    {
        Move();
    }

    private void Move()
    {
        // Probes a circle of radius 0.1 placed half a unit up and half a unit ahead. It turns back
        // only if something is there and none of the hits is a Character, Coin, Star, Diamond or
        // Water, so those never block it.
        Collider2D[] collider2Ds = Physics2D.OverlapCircleAll(transform.position + transform.up * 0.5f + transform.right * direction.x * 0.5f, 0.1f);
        if (collider2Ds.Length > 0)
        {
            if (collider2Ds.All(x => !x.GetComponent<Character>()))
                if (collider2Ds.All(x => !x.GetComponent<Coin>()))
                    if (collider2Ds.All(x => !x.GetComponent<Star>()))
                        if (collider2Ds.All(x => !x.GetComponent<Diamond>()))
                            if (collider2Ds.All(x => !x.GetComponent<Water>()))
                            {
                                direction *= -1f;
                            }
        }

        // direction stays unit length because it comes from transform.right and is only ever
        // negated, so each step is speed * deltaTime: 2 units per second by default.
        transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, speed * Time.deltaTime);
        // Faces left while moving toward negative x.
        sprite.flipX = direction.x < 0f;
    }

    public override void Direction()
    {
        direction *= -1;
    }
}
