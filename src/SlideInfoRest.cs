/*
 * Toggles the menu on each click, starting hidden; show holds whether the next click opens it.
 */
using UnityEngine;

public class SlideInfoRest : MonoBehaviour
{
    public Transform menu;
    bool show;
    
    void Start()
    {
        menu.gameObject.SetActive(false);
        show = true;
    }

    public void OnClick()
    {
        if (show)
        {
        menu.gameObject.SetActive(true);
            show = false;
        }
        else {
        menu.gameObject.SetActive(false);
            show = true;
        }
        
    }
}
