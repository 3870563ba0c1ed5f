/*
 * Calls ReciveDamage on a Character or MoveableMonster that enters this trigger; other units are
 * ignored.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {


    void OnTriggerEnter2D(Collider2D collider)
    {
        Unit unit = collider.GetComponent<Unit>();

        if (unit && unit is Character)
        {
            unit.ReciveDamage();
        }

        if (unit && unit is MoveableMonster)
        {
            unit.ReciveDamage();
        }
    }
}
