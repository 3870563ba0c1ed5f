/*
 * Base class for creatures: damage kills by default, and the water and movement hooks do nothing
 * unless a subclass overrides them.
 */
using UnityEngine;

public class Unit : MonoBehaviour
{
    private Explosion explosion;

    public virtual void ReciveDamage()
    {
        Die();
    }
    public virtual void Warp()
    {
    }

	public virtual void InWater()
	{
	}

	public virtual void Swim()
	{
	}

	public virtual void SwimOff()
	{
	}

	public virtual void Direction()
	{
	}

    protected virtual void Die()
    {
        // Loaded on every death, then spawned half a unit above the origin before the unit is
        // destroyed.
        explosion = Resources.Load<Explosion>("Explosion");

        Vector3 position = transform.position; //Положение
        position.y += 0.5f;

        Instantiate(explosion, position, explosion.transform.rotation);
        Destroy(gameObject);
    }
}
