/*
 * Plays one full run on a level with an open ground section and a walls section. The open section
 * always spawns a power-up and sets a message, and the ship flies until it hits a wall. The run
 * checks the section message and the collected count saved to colected. The crash must store the
 * distance as the record, the credits and the total distance, and OnReanimGame must send the ship
 * on past it.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameScene
{
    [Fact]
    public void ShipFliesThroughSectionsCountsPowerupsAndCrashKeepsRecordCreditsAndRevive()
    {
        AddGame();
        GameObject ground = World.Prefab(new GameObject("Ground"));
        ground.AddComponent<BoxCollider>().size = new Vector3(4, 1, 10);
        GameObject wall = World.Prefab(new GameObject("Wall"));
        wall.AddComponent<BoxCollider>().size = new Vector3(4, 6, 1);
        GameObject powerup = World.Prefab(new GameObject("Powerup"));
        BoxCollider trigger = powerup.AddComponent<BoxCollider>();
        trigger.isTrigger = true;

        ConstantSection open = Add<ConstantSection>("Open");
        open.block = ground;
        open.length = 5;
        PowerupSpawner spawner = open.gameObject.AddComponent<PowerupSpawner>();
        spawner.powerupPrefab = powerup;
        spawner.chance = 1f;
        spawner.height = 2f;
        SectionMessage message = open.gameObject.AddComponent<SectionMessage>();
        message.message = "Open";
        ConstantSection walls = Add<ConstantSection>("Walls");
        walls.block = wall;
        walls.length = 1;
        LevelGenerator level = Add<LevelGenerator>("Level");
        level.blockPositions = new float[] { 0f };
        level.sections = new LevelSection[] { open, walls };

        Run(1.5f);
        Assert.Equal("Open", game.infoText.text);
        Assert.True(ship.colected > 0);
        Assert.Equal(ship.colected, PlayerPrefs.GetInt("colected"));
        Run(1.5f);
        Assert.True(ship.isCrashed);
        Assert.True(game.renaissanceMenu.activeSelf);
        float record = GameManager.RecordDistance;
        // The crash comes 50 units along, and record, credits and total distance all equal it to
        // three decimals.
        Assert.Equal(50f, record, 3);
        Assert.Equal(record, GameManager.TotalCredits, 3);
        Assert.Equal(record, PlayerPrefs.GetFloat("totalDistanseAllRace"), 3);

        GameManager.OnReanimGame();
        Run(0.5f);
        Assert.False(game.renaissanceMenu.activeSelf);
        // Half a second after the revive, the ship is more than 5 units past the crash point.
        Assert.True(ship.transform.position.z > record + 5f);
    }
}
