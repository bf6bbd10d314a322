/*
 * Base class for level sections: subclasses supply block-row generation, completion checks and
 * reset. Start caches the PowerupSpawner on the same object for the PowerupSpawner property, which
 * stays null until Start has run.
 */
using UnityEngine;

public abstract class LevelSection : MonoBehaviour {

    protected PowerupSpawner powerupSpawner;

    public PowerupSpawner PowerupSpawner {
        get { return powerupSpawner; }
    }

    //  must override in every sub-class
    public abstract void StartNewBlockRow(float zPos);
    public abstract GameObject GenerateBlock(float xPos, float zPos);
    public abstract bool IsCompleted();
    public abstract void Reset();

    void Start() {
        powerupSpawner = GetComponent<PowerupSpawner>();
    }
}
