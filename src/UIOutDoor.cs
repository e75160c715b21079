/*
 * Awake stores the ball's position, which ResetBall restores; instance holds the script that woke
 * last.
 */
using UnityEngine;

public class UIOutDoor : MonoBehaviour
{
    public static UIOutDoor instance;

    public GameObject Ball;

    private Vector3 ballStart;

    private void Awake () {
        instance = this;
        ballStart = Ball.transform.position;
    }

    public void ResetBall () {
        Ball.transform.position = ballStart;
    }
}
