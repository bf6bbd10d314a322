using UnityEngine;

public class Sparks : MonoBehaviour
{
    private float RespawnTime;
    private float LifeTime = 0.3f;



    void Update()
    {

       

        // RespawnTime counts up from 0. The object is destroyed 0.3 s after spawning.
        RespawnTime += Time.deltaTime;

        if (RespawnTime > LifeTime)
        {
            Destroy(gameObject);
        }
    }
}
