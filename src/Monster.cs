/*
 * Base for enemies that react in OnTriggerEnter2D. The tag is cached once in Awake. Start and
 * Update are empty virtual hooks for subclasses to override.
 */
using UnityEngine;

public class Monster : Unit
{
    private string enemyTag;

    protected virtual void Awake()
    {
        enemyTag = gameObject.tag;
    }

    // Use this for initialization
    protected virtual void Start()
    {
    }

    // Update is called once per frame
    protected virtual void Update()
    {
    }

    protected virtual void OnTriggerEnter2D(Collider2D collider)
    {
        Bullet bullet = collider.gameObject.GetComponent<Bullet>();
        // A bullet whose Parent is this object is ignored, so a monster is never hit by its own
        // shots.
        if (bullet && bullet.Parent != gameObject)
        {
            ReciveDamage();
        }

        Character hero = collider.GetComponent<Character>();
        if (hero)
        {
            // The three checks are independent, so a single trigger contact can lead to more than
            // one ReciveDamage call on this monster.
            if (hero.superArm == false)
            {
                hero.ReciveDamage();
                if (enemyTag == "ExplosionEnemy")
                {
                    ReciveDamage();
                }
            }
            // With superArm true, only the monster takes damage. With superArm false, the hero
            // takes damage, and a monster tagged "ExplosionEnemy" is damaged as well.
            if (hero.superArm == true)
            {
                ReciveDamage();
            }
        }

        DieCollider dieCollider = collider.gameObject.GetComponent<DieCollider>();

        if (dieCollider)
        {
            ReciveDamage();
        }


    }

}
