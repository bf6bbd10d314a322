/*
 * When applied as a shop item, hands its factor, 2 by default, to GameManager.SetCreditMultiplier.
 */
using UnityEngine;

public class CreditMultiplier : ShopItem
{
    [Tooltip("The factor to increase the value of collected credits by")]
    public float creditMultiplier = 2.0f;

    public override void Apply()
    {
        GameManager.SetCreditMultiplier(creditMultiplier);
    }
}
