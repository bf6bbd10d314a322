/*
 * Each click adds many to GameManager.TotalCredits; the default 0 adds nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeManey : MonoBehaviour
{
    public int many = 0;
    void Start()
    {
        
    }

   
    void Update()
    {
        
    }
    public void OnClick(){
        GameManager.TotalCredits += many;
    }
}
