using UnityEngine;

/// <summary>
/// Holds the three-score achievement flag that testGPGSmenu reads.
/// </summary>
public class ThreeScore : MonoBehaviour
{
    public int thescore;
}
