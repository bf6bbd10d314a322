using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: an empty stand-in world and PlayerPrefs in a fresh temporary folder.
/// </summary>
public abstract class Scene : IDisposable
{
    private readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Scene()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Directory.CreateDirectory(dataPath);
        World.Clear();
    }

    public void Dispose()
    {
        World.Clear();
        Directory.Delete(dataPath, true);
    }

    /// <summary>Runs frames of 0.1 s for the given seconds.</summary>
    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += 0.1f)
        {
            World.Step(0.1f);
        }
    }

    /// <summary>A restart: the scene is gone, the saved prefs are read again.</summary>
    protected static void Restart()
    {
        World.Clear();
    }

    protected static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }
}

/// <summary>
/// The objects most scenes hold, built as the scene file would.
/// </summary>
public abstract class GameScene : Scene
{
    protected SoundManager sound;
    protected GameManager game;
    protected PlayerControl ship;
    protected RecordHUD recordHUD;

    /// <summary>A SoundManager with the game's named clips.</summary>
    protected SoundManager AddSound()
    {
        GameObject go = new GameObject("SoundManager");
        go.AddComponent<AudioSource>();
        sound = go.AddComponent<SoundManager>();
        sound.clips = new[] { new AudioClip("ButtonPress"), new AudioClip("ButtonInvalid"), new AudioClip("Bay"), new AudioClip("Mis_complate"), new AudioClip("DamagePlane") };
        return sound;
    }

    /// <summary>The names of the sounds played so far.</summary>
    protected string[] Played()
    {
        return sound.GetComponent<AudioSource>().played.ConvertAll(c => c.name).ToArray();
    }

    /// <summary>A GameManager with the ship (a box collider, two meters up), an info text, the record HUD and the revive screen.</summary>
    protected GameManager AddGame(params ShopItem[] shopItems)
    {
        if (sound == null)
        {
            AddSound();
        }
        ship = Add<PlayerControl>("Ship");
        ship.transform.position = new Vector3(0, 2, 0);
        ship.gameObject.AddComponent<BoxCollider>();
        ship.shipSpeeds = new float[] { 20, 25, 30, 35, 40, 45, 50 };

        GameObject hud = new GameObject("RecordHUD");
        hud.AddComponent<CanvasGroup>();
        new GameObject("RecordMeters").AddComponent<UnityEngine.UI.Text>().transform.SetParent(hud.transform);
        new GameObject("RecordMetersHard").AddComponent<UnityEngine.UI.Text>().transform.SetParent(hud.transform);
        recordHUD = hud.AddComponent<RecordHUD>();

        game = Add<GameManager>("GameManager");
        game.player = ship;
        game.recordHUD = recordHUD;
        game.infoText = Add<UnityEngine.UI.Text>("Info");
        game.renaissanceMenu = new GameObject("RenaissanceMenu");
        game.shopItems = shopItems;
        return game;
    }
}
