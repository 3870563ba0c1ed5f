/*
 * Reverses any FlyingMonster entering this 2D trigger; other units pass through unaffected.
 */
using UnityEngine;

public class FishTrigger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collider)
    {
        var unit = collider.GetComponent<Unit>();
        if (unit && unit is FlyingMonster)
        {
            unit.Direction();
        }
    }
}
