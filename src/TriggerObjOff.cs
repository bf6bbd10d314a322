/*
 * Hides both objects at start, then shows or hides them together on section start according to
 * trueFalse.
 */
using UnityEngine;

public class TriggerObjOff : MonoBehaviour
{

    public GameObject obj1;
    public GameObject obj2;
    public bool trueFalse;
    void Start()
    {
        obj1.SetActive(false);
        obj2.SetActive(false);
    }
    public void OnSectionStarted()
    {
        obj1.SetActive(trueFalse);
        obj2.SetActive(trueFalse);
    }
}
