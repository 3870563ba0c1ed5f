/*
 * Removes this object, along with its collider, the first time the Character enters it.
 */
using UnityEngine;

public class UnblockTrigger : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collider)
    {
        var unit = collider.GetComponent<Character>();
        if (unit)
        {
            Destroy(gameObject);
        }
    }
}
