/*
 * On any collision, plays the DamagePlane sound and spawns one Sparks copy per contact point, all
 * at this object's position.
 */
using UnityEngine;

public class TriggerPlane : MonoBehaviour
{
    public Transform Sparks;


    void Update()
    {

      
    }
   


    void OnCollisionEnter(Collision collision)
    {
        SoundManager.PlaySfx("DamagePlane");
       
        foreach (ContactPoint contact in collision.contacts)
        {
            Instantiate(Sparks, transform.position, Quaternion.identity);
        }
    }
}
