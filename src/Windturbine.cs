using UnityEngine;

public class Windturbine : MonoBehaviour
{

    public float speed = 80.0f;

    private float angle;

    private float phase;

    void Start()
    {
        // Random start angle, 0 to 360 degrees.
        phase = Random.value * 360;
        angle = 0 + phase;
    }

    void Update()
    {
        // Wrapping at 360 keeps the angle small, so it stays precise in long runs.
        angle = (angle + Time.deltaTime * speed) % 360;
        transform.localEulerAngles = new Vector3(0, 0, angle);
    }

}
