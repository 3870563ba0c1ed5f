/*
 * Recalculates the camera's limits from the bounds sprite whenever any collider enters this
 * trigger.
 */
using UnityEngine;

public class SmartCameraTrigger : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer bounds; //Границы камеры в мире

    private void OnTriggerEnter2D(Collider2D other)
    {
        SmartCamera.CalculateBounds(bounds); //Рассчёт камеры, исключаем превышение границ
    }
}
