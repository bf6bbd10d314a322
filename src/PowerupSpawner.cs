using UnityEngine;

/// <summary>
/// Beside a LevelSection: places its power-up on the section's rows at its chance a row.
/// </summary>
public class PowerupSpawner : MonoBehaviour
{
    [Tooltip("The power-up prefab, with a trigger collider")]
    public GameObject powerupPrefab;
    [Tooltip("The chance of a power-up on each row, from 0 to 1")]
    public float chance = 0.2f;
    [Tooltip("The height the power-ups float at")]
    public float height = 1f;

    public void SpawnOnRow(float xPos, float zPos)
    {
        if (Random.value < chance)
        {
            Instantiate(powerupPrefab, new Vector3(xPos, height, zPos), Quaternion.identity);
        }
    }
}
