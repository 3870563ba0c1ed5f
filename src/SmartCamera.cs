/*
 * The main camera's script. SmartCameraTrigger hands it a level's bounds sprite; the limits of the
 * camera's centre are that sprite's box shrunk by half the view's height and width. Each
 * LateUpdate the camera moves to the active Character's x and y, clamped to the limits, keeping
 * its own z. The Character is looked up once, and again only after it is gone. Until a trigger
 * sets limits, the camera follows without clamping.
 */
using UnityEngine;

public class SmartCamera : MonoBehaviour
{
    private static bool limited; //Границы заданы
    private static Vector2 minPosition, maxPosition;
    private Character character;

    private void Awake()
    {
        limited = false; //Новая сцена без границ
    }

    public static void CalculateBounds(SpriteRenderer bounds)
    {
        Camera camera = Camera.main;
        float height = camera.orthographicSize;
        float width = height * camera.aspect;

        minPosition = new Vector2(bounds.bounds.min.x + width, bounds.bounds.min.y + height);
        maxPosition = new Vector2(bounds.bounds.max.x - width, bounds.bounds.max.y - height);
        limited = true;
    }

    private void LateUpdate()
    {
        if (!character) { character = FindObjectOfType<Character>(); }
        if (!character) { return; }

        Vector3 position = character.transform.position;
        if (limited)
        {
            position.x = Mathf.Clamp(position.x, minPosition.x, maxPosition.x);
            position.y = Mathf.Clamp(position.y, minPosition.y, maxPosition.y);
        }
        position.z = transform.position.z;
        transform.position = position;
    }
}
