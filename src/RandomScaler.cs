/*
 * On start, gives the object a random local scale and a random rotation, drawing each axis on its
 * own between the matching min and max vector components.
 */
using UnityEngine;

public class RandomScaler : MonoBehaviour
{
    [Tooltip("The minimum scale value to use for this object")]
    public Vector3 minScale = Vector3.one;
    [Tooltip("The maximum scale value to use for this object")]
    public Vector3 maxScale = Vector3.one;
    [Tooltip("The minimum scale value to use for this object")]
    public Vector3 minAngle = Vector3.one;
    [Tooltip("The maximum scale value to use for this object")]
    public Vector3 maxAngle = Vector3.one;


    // Use this for initialization
    void Start()
    {
        Vector3 randScale = new Vector3();
        // Each axis takes its own Random.value, so proportions are not kept; with min 1 and max 2
        // on every axis, the result could be (1.9, 1.1, 1.5).
        randScale.x = Mathf.Lerp(minScale.x, maxScale.x, Random.value);
        randScale.y = Mathf.Lerp(minScale.y, maxScale.y, Random.value);
        randScale.z = Mathf.Lerp(minScale.z, maxScale.z, Random.value);
        transform.localScale = randScale;


        Vector3 randAngle = new Vector3();
        // LerpAngle interpolates along the shorter arc, so min 350 and max 10 give angles near 0
        // rather than sweeping through 180.
        randAngle.x = Mathf.LerpAngle(minAngle.x, maxAngle.x, Random.value);
        randAngle.y = Mathf.LerpAngle(minAngle.y, maxAngle.y, Random.value);
        randAngle.z = Mathf.LerpAngle(minAngle.z, maxAngle.z, Random.value);
        transform.eulerAngles = randAngle;
    }



}
