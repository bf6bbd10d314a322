using UnityEngine;

/// <summary>
/// The ship: flies forward along z at speed meters a second until it crashes, steers sideways by
/// the control mode, counts the power-ups it touches, and takes its speed from the saved ship at
/// Start.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public enum MobileInputMode
    {
        Touch,
        Accelerometer
    }

    public MobileInputMode inputMode;
    public int playerControl;
    [Tooltip("Meters a second")]
    public float speed = 20f;
    [Tooltip("Sideways meters a second: under a full tilt, or while a finger is down")]
    public float sideSpeed = 10f;
    [Tooltip("The speed of ships 1 to 7")]
    public float[] shipSpeeds = new float[7];
    public int colected;
    [Tooltip("The ship model, a child of this object")]
    public Transform model;
    public bool isCrashed;

    private float startSpeed;

    public float SpeedMultiplier
    {
        get { return speed / startSpeed; }
    }

    void Start()
    {
        int ship = PlayerPrefs.GetInt("shipProp");
        if (ship >= 1 && ship <= shipSpeeds.Length)
        {
            speed = shipSpeeds[ship - 1];
        }
        startSpeed = speed;
        colected = PlayerPrefs.GetInt("colected");
    }

    void Update()
    {
        if (!isCrashed)
        {
            transform.position += Vector3.forward * speed * Time.deltaTime;
            if (inputMode == MobileInputMode.Accelerometer)
            {
                transform.position += Vector3.right * sideSpeed * Input.acceleration.x * Time.deltaTime;
            }
            else if (Input.touchCount > 0)
            {
                // A touch on the left half of the screen steers left, elsewhere right.
                float side = Input.GetTouch(0).position.x < Screen.width / 2 ? -1f : 1f;
                transform.position += Vector3.right * side * sideSpeed * Time.deltaTime;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!isCrashed)
        {
            isCrashed = true;
            GameManager.OnPlayerCrashed();
        }
    }

    /// <summary>
    /// Power-ups are the trigger colliders on the way.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        colected++;
        PlayerPrefs.SetInt("colected", colected);
        Destroy(other.gameObject);
    }

    public void SetShipModel(GameObject prefab)
    {
        if (model)
        {
            Destroy(model.gameObject);
        }
        model = Instantiate(prefab, transform).transform;
    }

    public static void ShipProp1Go()
    {
        PlayerPrefs.SetInt("shipProp", 1);
    }

    public static void ShipProp2Go()
    {
        PlayerPrefs.SetInt("shipProp", 2);
    }

    public static void ShipProp3Go()
    {
        PlayerPrefs.SetInt("shipProp", 3);
    }

    public static void ShipProp4Go()
    {
        PlayerPrefs.SetInt("shipProp", 4);
    }

    public static void ShipProp5Go()
    {
        PlayerPrefs.SetInt("shipProp", 5);
    }

    public static void ShipProp6Go()
    {
        PlayerPrefs.SetInt("shipProp", 6);
    }

    public static void ShipProp7Go()
    {
        PlayerPrefs.SetInt("shipProp", 7);
    }
}
