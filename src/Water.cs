/*
 * Drives swimming: a Character gets InWater when it enters the water, Swim on each physics step
 * while inside, and SwimOff when it leaves. Any Bubble inside is switched on, and switched off
 * when it leaves.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collider)
	{
		var unit = collider.GetComponent<Unit>();
		if (unit && unit is Character)
		{
			unit.InWater();
		}

		var bubble = collider.GetComponent<Bubble>();
		if (bubble)
		{
			bubble.SwitchOn();
		}
    }

    private void OnTriggerStay2D (Collider2D collider)
	{
        var unit = collider.GetComponent<Unit>();
        if (unit && unit is Character)
        {
            unit.Swim();
        }

		var bubble = collider.GetComponent<Bubble>();
		if (bubble)
		{
			bubble.SwitchOn();
		}
    }

	private void OnTriggerExit2D (Collider2D collider)
	{
		var unit = collider.GetComponent<Unit>();
		if (unit && unit is Character)
		{
			unit.SwimOff();
		}

		var bubble = collider.GetComponent<Bubble>();
		if (bubble)
		{
			bubble.SwitchOff();
		}
	}
}
