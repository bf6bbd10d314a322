/*
 * Shop item for a ship model. Activating it stores its itemID under the single ActiveSkin key, so
 * at most one skin is active. Apply swaps the player's model only for the skin whose ID matches
 * that key.
 */
using UnityEngine;

public class ShipSkin : ShopItem
{
    [Tooltip("The player ship model prefab to use")]
    public GameObject modelPrefab;

    public override void OnActivated()
    {
        SetAsActiveSkin();
    }

    public override void Apply()
    {
        if (IsActiveSkin())
        {
            GameManager.Player.SetShipModel(modelPrefab);
        }
    }

    public bool IsActiveSkin()
    {
        return PlayerPrefs.GetString("ActiveSkin", string.Empty) == itemID;
    }

    void SetAsActiveSkin()
    {
        PlayerPrefs.SetString("ActiveSkin", itemID);
    }
}
