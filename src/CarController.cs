using UnityEngine;

/// <summary>
/// Drives the car from the pedals that the scene's gGame reads, pushing its Rigidbody along z, the
/// track's axis.
/// </summary>
public class CarController : MonoBehaviour {

    // The throttle: 1 forward, -1 back, 0 at rest; gGame sets the engine pitch from it.
    public float motor;

    private gGame game;
    private Rigidbody body;

    void Start()
    {
        game = GameObject.Find("Camera").GetComponent<gGame>();
        body = GetComponent<Rigidbody>();
    }

    void Update()
    {
        motor = game.m_rpedal - game.m_lpedal;
        // gGame's moveUp is the forward push and moveDown the backward one.
        if (motor > 0)
        {
            body.AddForce(new Vector3(0, 0, motor * game.moveUp));
        }
        else if (motor < 0)
        {
            body.AddForce(new Vector3(0, 0, motor * game.moveDown));
        }
    }
}
