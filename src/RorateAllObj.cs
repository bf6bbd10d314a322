/*
 * Spins the object about its own y axis at speed degrees per second.
 */
using UnityEngine;

public class RorateAllObj : MonoBehaviour
{
    public int speed;
    void Start()
    {
    }

    void Update()
    {
        transform.Rotate(0, speed * Time.deltaTime, 0);
    }
}
