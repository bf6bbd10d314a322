/*
 * Switches a shop screen between three panels so that only one is shown at a time. Start shows the
 * first panel, and each OnClick method activates its own panel and hides the other two.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSlaid : MonoBehaviour
{
    //Данные для смены ui в магазине.....
    public Transform menuOn;

    public Transform menu2Off;

    public Transform menu3Off;

    private void Start()
    {
        menuOn.gameObject.SetActive(true);
        menu2Off.gameObject.SetActive(false);
        menu3Off.gameObject.SetActive(false);
    }


    /// <summary>
    /// Sets the same state as Start, so the first panel can be shown again after another one was
    /// selected.
    /// </summary>
    public void OnClick()
    {
        menuOn.gameObject.SetActive(true);
        menu2Off.gameObject.SetActive(false);
        menu3Off.gameObject.SetActive(false);

    }

    public void OnClick2()
    {
        menuOn.gameObject.SetActive(false);
        menu2Off.gameObject.SetActive(true);
        menu3Off.gameObject.SetActive(false);

    }

    public void OnClick3()
    {
        menuOn.gameObject.SetActive(false);
        menu2Off.gameObject.SetActive(false);
        menu3Off.gameObject.SetActive(true);
    }



}
