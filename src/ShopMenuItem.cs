/*
 * Shows one ShopItem's price or Owned and handles a press: an owned item is activated, an
 * affordable one is bought and then activated, otherwise the invalid sound plays; after any press
 * every ShopMenuItem in the scene refreshes its text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's entry for one ShopItem: shows its price or "Owned", and buys or activates it.
/// </summary>
public class ShopMenuItem : MonoBehaviour
{
    public ShopItem item;
    public Text statusText;
    public int achivget;

    protected virtual void Awake()
    {
        if (item == null)
        {
            // Without an inspector item, the ShopItem on the same object is used.
            item = GetComponent<ShopItem>();
        }
    }

    void OnEnable()
    {
        UpdateStatus();
    }

    public virtual void UpdateStatus()
    {
        statusText.text = item.IsOwned ? "Owned" : item.price.ToString();
    }

    public void OnPressed()
    {
        if (item.IsOwned)
        {
            item.OnActivated();
        }
        else if (item.CanAfford())
        {
            item.Buy();
            achivget = 1;
            item.OnActivated();
        }
        else
        {
            SoundManager.PlaySfx("ButtonInvalid");
        }
        foreach (ShopMenuItem menuItem in FindObjectsOfType<ShopMenuItem>())
        {
            menuItem.UpdateStatus();
        }
    }
}
