/*
 * Moves this object back and forth between two target transforms at a fixed speed. Any body that
 * touches it becomes its child, so it is carried along until contact ends.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    private bool move;
    public Transform target1;
    public Transform target2;
    public float speed;

    void Start()
    {
        move = true;
    }

    void Update()
    {
        // MoveTowards lands exactly on the target once it is within one step, so the exact
        // equality check below does reach true.
        if (move == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, target1.position, speed * Time.deltaTime);

            if (transform.position == target1.position)
            {
                move = false;
            }
        }

        // A separate if, not an else, so on the frame target1 is reached the platform already
        // starts moving back toward target2. A speed of 0 means it never moves.
        if (move == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, target2.position, speed * Time.deltaTime);

            if (transform.position == target2.position)
            {
                move = true;
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Reparenting makes the touching object follow the platform's movement. On exit the parent
        // is set to null, which puts the object at the scene root whatever its parent was before.
        coll.transform.parent = transform;
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        coll.transform.parent = null;
    }
}
