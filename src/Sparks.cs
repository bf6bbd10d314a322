using UnityEngine;

public class Sparks : MonoBehaviour
{
    private float AliveTime;
    private float LifeTime = 0.3f;



    void Update()
    {

       

        // AliveTime counts up from 0. The object is destroyed 0.3 s after spawning.
        AliveTime += Time.deltaTime;

        if (AliveTime > LifeTime)
        {
            Destroy(gameObject);
        }
    }
}
