using UnityEngine;

/// <summary>
/// Something the shop sells once, for price credits; owning it is saved under itemID.
/// </summary>
public abstract class ShopItem : MonoBehaviour
{
    public string itemID;
    public int price;

    public bool IsOwned
    {
        get { return PlayerPrefs.GetInt(itemID) == 1; }
    }

    public bool CanAfford()
    {
        return GameManager.TotalCredits >= price;
    }

    public void Buy()
    {
        GameManager.TotalCredits -= price;
        PlayerPrefs.SetInt(itemID, 1);
    }

    /// <summary>
    /// Called when the player picks the owned item in the shop.
    /// </summary>
    public virtual void OnActivated()
    {
    }

    /// <summary>
    /// Called at the start of a run for an owned item.
    /// </summary>
    public virtual void Apply()
    {
    }
}
