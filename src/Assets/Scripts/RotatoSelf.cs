using UnityEngine;

public class RotatoSelf : MonoBehaviour
{
    public float _rotateSpeed = 5;

    // Update is called once per frame
    void Update()
    {
        // The angle is degrees per frame, not per second, so the turning rate follows the frame
        // rate.
        transform.Rotate(transform.forward,_rotateSpeed);
    }
}
