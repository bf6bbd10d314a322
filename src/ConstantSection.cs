/*
 * A level section that places the block prefab at each requested position and counts rows,
 * finishing after length rows unless marked infinite.
 */
using UnityEngine;

public class ConstantSection : LevelSection
{
    [Tooltip("Whether this section should repeat forever (in which case ignore the length parameter)")]
    public bool isInfinite;
    [Tooltip("How many rows to generate in this section")]
    public int length = 3;
    [Tooltip("The block prefab to use")]
    public GameObject block;

    private int rowCount;


    public override void StartNewBlockRow(float zPos)
    {
        rowCount++;
    }

    public override GameObject GenerateBlock(float xPos, float zPos)
    {
        Vector3 pos = new Vector3(xPos, 0, zPos);

        return Instantiate(block, pos, Quaternion.identity);
    }

    public override bool IsCompleted()
    {
        // Infinite sections never finish; otherwise, with length 3, the third StartNewBlockRow
        // call makes this true, and Reset zeroes the count so it starts over.
        return !isInfinite && rowCount >= length;
    }

    public override void Reset()
    {
        rowCount = 0;
    }
}
