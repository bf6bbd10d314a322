/*
 * Shop button that asks for confirmation before a purchase. When the item is affordable and not
 * owned, the click disables btnUp and shows a yes/no panel, and only Yes calls OnPressed.
 * Otherwise the click calls OnPressed at once. Yes and No both close the panel and enable btnUp
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BayPUCredit : ShopMenuItem
{
    public GameObject menuVariant; 
    public Button btnOk; 
    public Button btnNo;
    public Button btnUp;

    void Start()
    {
        menuVariant.SetActive(false);
        // Listeners are added only for buttons assigned in the inspector.
        if (btnUp) { btnUp.onClick.AddListener(OnClick); }
        if (btnNo) { btnNo.onClick.AddListener(OffVariant); }
        if (btnOk) { btnOk.onClick.AddListener(OnYes); }
    }
    public void OffVariant(){
        btnUp.interactable = true;
        menuVariant.SetActive(false);
    }
    public void OnYes() {
        OnPressed();
        btnUp.interactable = true;
        menuVariant.SetActive(false);
    }
    public void OnClick()
    {
        if (item.CanAfford() && !item.IsOwned)
        {
            btnUp.interactable = false;
            menuVariant.SetActive(true);
        }
        else {
            OnPressed();
        }
    }

    void Update()
    {

    }
}
