/*
 * Shop entry for a ship skin that asks for confirmation before buying and records which ship is
 * active. Clicking an affordable, unowned item opens menuVariant. Ok completes the press and calls
 * the PlayerControl method picked by num, and No just closes the panel. When a status refresh
 * finds this skin active, num is saved and the linked ShipActiveScreen redraws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skin menu item. This is a MenuItem that is specific for ShipSkin
/// objects and displays different state when current skin is changed or when
/// item is purchased
/// </summary>

public class ShipSkinMenuItem : ShopMenuItem
{
	private ShipSkin skin;
    public int skinget;
    public int numberShip;
    public int num;
    public ShipActiveScreen sas;
    public GameObject menuVariant;
	
	public Button btnOk;
	public Button btnNo;
	public Button btnUp;


	void Start (){
        numberShip = PlayerPrefs.GetInt("numberShip");
		if(numberShip == 0){
            numberShip = 1;
        }
        menuVariant.SetActive(false);
		if (btnUp) {
            btnUp.onClick.AddListener(OnClick);
			
		}
		if (btnNo) {
            btnNo.onClick.AddListener(OffVariant);
			
		}
		if (btnOk) {
            btnOk.onClick.AddListener(OnYes);
			
		}
	}
	
	public void OffVariant(){
        btnUp.interactable = true;
        menuVariant.SetActive(false);
	}
	public void OnYes(){
        OnPressed();
        btnUp.interactable = true;
        menuVariant.SetActive(false);
        // Only nums 1 to 7 have a matching PlayerControl call. Any other num triggers none.
        if(num == 1){
            PlayerControl.ShipProp1Go();
        }
        if(num == 2){
            PlayerControl.ShipProp2Go();
        }
        if(num == 3){
            PlayerControl.ShipProp3Go();
        }
        if(num == 4){
            PlayerControl.ShipProp4Go();
        }
        if(num == 5){
            PlayerControl.ShipProp5Go();
        }
        if(num == 6){
            PlayerControl.ShipProp6Go();
        }
        if(num == 7){
            PlayerControl.ShipProp7Go();
        }
	}
	
	public void OnClick()
	{
		// Owned or unaffordable items skip the confirmation panel and go straight to OnPressed.
		if (item.CanAfford() && !item.IsOwned) {
			btnUp.interactable = false;
            menuVariant.SetActive(true);
		}
		else {
			
			OnPressed();
		}
	}
	
	protected override void Awake() {
		
		base.Awake();
		
		// This is null when item is not a ShipSkin, and UpdateStatus then skips its active-skin
		// branch.
		skin = item as ShipSkin;
	}
	
	public override void UpdateStatus()
	{
		base.UpdateStatus();
		if (skin && skin.IsActiveSkin()) {
			skinget = 1;
			statusText.fontSize = 45;
			statusText.text = "Active";
            numberShip = num;
            PlayerPrefs.SetInt("numberShip", num);
            // Re-arms ShipActiveScreen so that its next Update shows the ship for this num.
            sas.isWork = true;
		}
		
	}
}
