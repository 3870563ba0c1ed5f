/*
 * Lists the states a character can be in: idle, run, jump, shoot and swim.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum CharState
{
    Idle,
    Run,
    Jump,
    Shoot,
    Swim
}
