/*
 * Runs a gun that has a magazine (CurAmmoCount of MaxAmmoCount) and a stock of cartridges, where
 * each reload uses up one cartridge and refills the magazine. Update counts down the reload, shot
 * and muzzle-flash timers and refreshes the two labels. Shoot and Reloading act only once those
 * timers have run out, and the Bay methods spend GameManager.TotalCredits. Start loads ammo,
 * magazine size, cartridges and purchase counters from PlayerPrefs, and purchases and the starter
 * grant write them back. While the saved grant flag is unset and both ammo values are zero, Update
 * grants five rounds and a five-round magazine.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;



public class Shooting : MonoBehaviour
{

    /// <summary>
    /// Applied in a single AddForce call in the default force mode, so the resulting bullet speed
    /// also depends on the bullet Rigidbody's mass.
    /// </summary>
    public int BulletForce = 5000;
    
    public Transform bullet;
    public Transform MuzzleFlash;


    /// <summary>
    /// Start overwrites all three from PlayerPrefs, where a missing key reads as 0, so these
    /// initial values do not carry into play.
    /// </summary>
    public int CurAmmoCount = 0;
    public int MaxAmmoCount = 0;
    public int CurCatrige = 9;


    //таймеры
    public float ReloadTimer = 5f;
    /// <summary>
    /// Copied into ReloadTimer on each reload. ReloadTimer's own starting 5 s blocks both shooting
    /// and reloading right after the scene starts.
    /// </summary>
    public float relTimer = 2f;

    public float ShotTimer = 5f;
    /// <summary>
    /// Copied into ShotTimer after each shot, giving the minimum gap between shots; ShotTimer
    /// starts at 5 s, so the first shot waits that long.
    /// </summary>
    public float BulletTimer = 2f;

    //Звуки
    public AudioClip Fire;
    public AudioClip Reload;

    //цена
    private float MuzzleFlashLifetime;
    /// <summary>
    /// Credit prices: one round, the five magazine tiers in order, and one cartridge.
    /// </summary>
    public int creditAmmo =500;

   public int creditMaxAmmo = 1000;
   public int creditMaxAmmo2 = 2500;
   public int creditMaxAmmo3 = 5000;
   public int creditMaxAmmo4 = 10000;
   public int creditMaxAmmo5 = 15000;

    public int creditCatrige = 1000;



 


    public Text ammmo;
    public Text catrigge;
  

    /// <summary>
    /// Gates the starter grant in Update; Start sets it true only when the saved giveAmmoAndCatrige
    /// is 0, so any other saved value leaves it false.
    /// </summary>
    private bool iswork = false;

    /// <summary>
    /// Purchase counters, loaded in Start and saved when they change; BayMaxAmmo1 also recomputes
    /// clickButton from MaxAmmoCount.
    /// </summary>
    public int clickButton = 0;
    public int giveAmmoAndCatrige = 0;
    public int clickButtonBayAmmo = 0;
    public int clickButtonBayCatrige = 0;

    void Start() //Код выполняется перед первым кадром
    {
        giveAmmoAndCatrige = PlayerPrefs.GetInt("giveAmmoAndCatrige");

        if (giveAmmoAndCatrige == 0)
        {
           
            iswork = true;

        }
		else if (giveAmmoAndCatrige == 1)
		{
            iswork = false;
           
        }


        // MuzzleFlashLifetime starts at 0, so the first Update turns the flash off again.
        MuzzleFlash.gameObject.SetActive(true);

        CurAmmoCount = PlayerPrefs.GetInt("CurAmmoCount");
        CurCatrige = PlayerPrefs.GetInt("CurCatrige");
        MaxAmmoCount = PlayerPrefs.GetInt("MaxAmmoCount");


 




        clickButton = PlayerPrefs.GetInt("clickButton");

        clickButtonBayAmmo = PlayerPrefs.GetInt("clickButtonBayAmmo");
        clickButtonBayCatrige = PlayerPrefs.GetInt("clickButtonBayCatrige");
    }

   


    public float duration1 = 2f;
    public float fadeTime1 = 0.4f;
    public float duration2 = 5f;
    public float fadeTime2 = 0.4f;
    void Update() //Код выполняется перед каждым кадром
    {

   
        
          

            //Таймер
            if (ReloadTimer > 0)
        {
            ReloadTimer -= Time.deltaTime;
        }

        if (ShotTimer > 0)
        {
            ShotTimer -= Time.deltaTime;
        }

        if (MuzzleFlashLifetime > 0)
        {
            MuzzleFlashLifetime -= Time.deltaTime;
        }

        // Checked after the decrement, so the flash hides on the same frame its 0.1 s runs out.
        if (MuzzleFlashLifetime <= 0)
        {
            MuzzleFlash.gameObject.SetActive(false);
        }


        // Rewritten every frame, e.g. "Ammo:3/5" and "Catrige:2".
        ammmo.text = "Ammo:" + CurAmmoCount + "/" + MaxAmmoCount;
        catrigge.text = "Catrige:" + CurCatrige;
    

        // Requires both counts to be zero. After the grant, MaxAmmoCount is 5 and nothing here
        // lowers it, so the grant does not repeat in this session.
        if (CurAmmoCount == 0 && iswork == true && MaxAmmoCount == 0 )
        {

            CurAmmoCount += 5;
            PlayerPrefs.SetInt("CurAmmoCount", CurAmmoCount);

            MaxAmmoCount += 5;
            PlayerPrefs.SetInt("MaxAmmoCount", MaxAmmoCount);
            // Saves the flag as 1, so the next Start leaves iswork false and the grant is skipped
            // from then on.
            doWork();
        }

    }

    public void doWork()
	{
        iswork = true;


        giveAmmoAndCatrige = 1;
        PlayerPrefs.SetInt("giveAmmoAndCatrige", 1);

    }



    public void Reloading()
    {
        //создание перезарядки
        if (CurCatrige > 0 & ReloadTimer <= 0)
        {
            // Any rounds left in the magazine are replaced rather than added to: with 2 of 5
            // loaded and 3 cartridges, the result is 5 of 5 and 2 cartridges. These counts are
            // saved only when a later purchase writes them.
            ReloadTimer = relTimer;
            CurCatrige -= 1;
            CurAmmoCount = MaxAmmoCount;

            GetComponent<AudioSource>().PlayOneShot(Reload);
        }

    }

    public void Shoot()
    {
        //Создание пули

        if (CurAmmoCount > 0 & ReloadTimer <= 0 & ShotTimer <= 0)
        {
            ShotTimer = BulletTimer;
            // The spawn point is looked up by the scene object name BulletSpawnPoint on every
            // shot, while the push uses this object's forward axis.
            Transform PrefabBullet = Instantiate(bullet, GameObject.Find("BulletSpawnPoint").transform.position, Quaternion.identity);
            PrefabBullet.GetComponent<Rigidbody>().AddForce(transform.forward * BulletForce);
            CurAmmoCount -= 1;


            GetComponent<AudioSource>().PlayOneShot(Fire);
            
            MuzzleFlash.gameObject.SetActive(true);
            // Update hides the flash once these 0.1 s have counted down.
            MuzzleFlashLifetime = 0.1f;
        }
    }
    public void BayAmmo()
	{
        // Buys one round only while the magazine has room and the credits cover the price; 3 of 5
        // with 600 credits gives 4 of 5 and 100 credits.
        if (CurAmmoCount < MaxAmmoCount && GameManager.TotalCredits >= creditAmmo)
        {
            CurAmmoCount += 1;
            PlayerPrefs.SetInt("CurAmmoCount", CurAmmoCount);
            GameManager.TotalCredits -= creditAmmo;

            clickButtonBayAmmo = clickButtonBayAmmo + 1;
            PlayerPrefs.SetInt("clickButtonBayAmmo", clickButtonBayAmmo);
        }
    }
    /// <summary>
    /// Tiered magazine upgrade. The counter is set from the magazine (MaxAmmoCount - 4) and saved
    /// before the checks. Tier n applies only when clickButton == n and MaxAmmoCount == 4 + n, so
    /// at most one tier matches per call.
    /// With the defaults the size goes from 5 to 10 for 1000, 2500, 5000, 10000 and 15000 credits.
    /// </summary>
    public void BayMaxAmmo1()
	{
        clickButton = MaxAmmoCount - 4;
        PlayerPrefs.SetInt("clickButton", clickButton);


        // If the credits fall short, MaxAmmoCount stays the same, so the next call recomputes the
        // same tier.
        if (clickButton == 1 && GameManager.TotalCredits >= creditMaxAmmo && MaxAmmoCount == 5)
        {
            MaxAmmoCount += 1 ;
            GameManager.TotalCredits -= creditMaxAmmo;
            PlayerPrefs.SetInt("MaxAmmoCount", MaxAmmoCount); 
        }
         if (clickButton == 2 && GameManager.TotalCredits >= creditMaxAmmo2 && MaxAmmoCount == 6)
         {
            MaxAmmoCount += 1;
            GameManager.TotalCredits -= creditMaxAmmo2;
            PlayerPrefs.SetInt("MaxAmmoCount", MaxAmmoCount);
        }
        if (clickButton == 3 && GameManager.TotalCredits >= creditMaxAmmo3 && MaxAmmoCount == 7)
        {
            MaxAmmoCount += 1;
            GameManager.TotalCredits -= creditMaxAmmo3;
            PlayerPrefs.SetInt("MaxAmmoCount", MaxAmmoCount);
        }
        if (clickButton == 4 && GameManager.TotalCredits >= creditMaxAmmo4 && MaxAmmoCount == 8)
        {
            MaxAmmoCount += 1;
            GameManager.TotalCredits -= creditMaxAmmo4;
            PlayerPrefs.SetInt("MaxAmmoCount", MaxAmmoCount);
        }
        if (clickButton == 5 && GameManager.TotalCredits >= creditMaxAmmo5 && MaxAmmoCount == 9)
        {
            MaxAmmoCount += 1;
            GameManager.TotalCredits -= creditMaxAmmo5;
            PlayerPrefs.SetInt("MaxAmmoCount", MaxAmmoCount);
        }




        // The value saved above is the uncapped one: at a magazine of 10, clickButton is saved as
        // 6 and the field is then set to 5. Each call recomputes it at the top anyway.
        if (clickButton >= 5)
		{
            clickButton = 5;
		}

  
    }
	public void BayCatrige()
	{
        // Unlike BayAmmo there is no upper limit; each call with enough credits adds one
        // cartridge.
        if (GameManager.TotalCredits >= creditCatrige)
        {
            CurCatrige += 1;
            PlayerPrefs.SetInt("CurCatrige", CurCatrige);
            GameManager.TotalCredits -= creditCatrige;

            clickButtonBayCatrige = clickButtonBayCatrige + 1;
            PlayerPrefs.SetInt("clickButtonBayCatrige", clickButtonBayCatrige);
        }
    }



   


}
