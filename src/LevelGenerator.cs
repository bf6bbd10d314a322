using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps rows of blocks generated viewDistance ahead of the ship, section by section: a completed
/// section hands over to the next (after the last, the first), which is Reset and sent
/// OnSectionStarted. Rows left behind the ship are removed.
/// </summary>
public class LevelGenerator : MonoBehaviour
{
    public LevelSection[] sections;
    [Tooltip("The x of each block in a row")]
    public float[] blockPositions = { -4f, 0f, 4f };
    public float rowLength = 10f;
    public float viewDistance = 100f;

    private int current;
    private float nextRowZ;
    private readonly Queue<GameObject> blocks = new Queue<GameObject>();

    void Start()
    {
        nextRowZ = transform.position.z;
        StartSection(0);
    }

    void Update()
    {
        float shipZ = GameManager.Player.transform.position.z;
        while (nextRowZ < shipZ + viewDistance)
        {
            GenerateRow();
        }
        while (blocks.Count > 0 && blocks.Peek().transform.position.z < shipZ - rowLength)
        {
            Destroy(blocks.Dequeue());
        }
    }

    void StartSection(int index)
    {
        current = index;
        sections[current].Reset();
        sections[current].gameObject.SendMessage("OnSectionStarted", SendMessageOptions.DontRequireReceiver);
    }

    void GenerateRow()
    {
        if (sections[current].IsCompleted())
        {
            StartSection((current + 1) % sections.Length);
        }
        LevelSection section = sections[current];
        section.StartNewBlockRow(nextRowZ);
        foreach (float xPos in blockPositions)
        {
            blocks.Enqueue(section.GenerateBlock(xPos, nextRowZ));
        }
        if (section.PowerupSpawner)
        {
            section.PowerupSpawner.SpawnOnRow(blockPositions[Random.Range(0, blockPositions.Length)], nextRowZ);
        }
        nextRowZ += rowLength;
    }
}
