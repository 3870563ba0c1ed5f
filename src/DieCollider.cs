/*
 * Empty marker component, and Character calls Die when its trigger touches an object that carries
 * it.
 */
using UnityEngine;

public class DieCollider : MonoBehaviour
{
}
