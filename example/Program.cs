// The engine's part: plays the game's scenes as the lines typed on standard input say.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The build list must be filled before LoadScene, which looks the scene name up in it.
Scenes.AddToBuildList();
SceneManager.LoadScene("TitleScreen");
string line;
// Reading stops at the end of input or once Application.quit is set, which the test shows QuitGame
// does.
while (!Application.quit && (line = System.Console.ReadLine()) != null)
{
    // This is looked up again on each line because loading a scene clears the old objects. Outside
    // the title scene it is null, so the three button names fall through to the usage line.
    TitleScreen title = Object.FindAnyObjectByType<TitleScreen>();
    if (title != null && line is "StartGame" or "CreditScreen" or "QuitGame")
    {
        // This calls the public TitleScreen method that has the same name as the typed line.
        typeof(TitleScreen).GetMethod(line).Invoke(title, null);
    }
    else if (line.StartsWith("frames ") && int.TryParse(line[7..], out int frames))
    {
        // line[7..] is the text after "frames ", so "frames 60" runs 60 frames, which is one
        // second at the fixed 1/60 time step.
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
        }
    }
    else if (line.StartsWith("destroy ") && GameObject.Find(line[8..]) is GameObject target)
    {
        // Removal waits for the end of the next frame, so the printout just below still lists the
        // object.
        Object.Destroy(target);
    }
    else
    {
        System.Console.WriteLine("usage: StartGame | CreditScreen | QuitGame | frames N | destroy NAME");
    }

    System.Console.WriteLine("Scene: " + SceneManager.activeScene);
    // Only objects that are active together with all their parents are printed, so a wave not yet
    // spawned is hidden along with its enemies.
    foreach (GameObject obj in PlayerLoop.scene.Where(o => o.activeInHierarchy))
    {
        System.Console.WriteLine($"  {obj.name} ({obj.transform.position.x:F2}, {obj.transform.position.y:F2})");
    }
}

// The game's scenes, laid out as the editor holds them, in Unity's build list.
public static class Scenes
{
    public static void AddToBuildList()
    {
        SceneManager.buildList["TitleScreen"] = () => new GameObject("TitleScreen").AddComponent<TitleScreen>();
        SceneManager.buildList["Creditscreen"] = () => { };
        SceneManager.buildList["EvbelorScene"] = EvbelorScene;
    }

    private static void EvbelorScene()
    {
        GameObject wave1 = new GameObject("Wave1");
        GameObject wave2 = new GameObject("Wave2");
        // Array order is spawn order: wave1 is waves[0] and wave2 is waves[1].
        new GameObject("WaveSpawner").AddComponent<WaveSpawner>().waves = new[] { wave1, wave2 };
        wave1.AddComponent<Wave>();
        wave2.AddComponent<Wave>();
        // Wave2 and its enemies are skipped by Find and by the frame loop until something sets
        // wave2 active.
        wave2.SetActive(false);
        Tank tank = Enemy<Tank>("Tank", wave1, -3, 2, "Engine");
        // The points are added after Enemy has made the engine, so the engine stays the tank's
        // first child, which the tests rely on.
        tank.movToPointPrefab = Child("TankPoint1", tank, -5, 2);
        tank.movToPointPrefab2 = Child("TankPoint2", tank, -1, 2);
        Sprayer sprayer = Enemy<Sprayer>("Sprayer", wave1, 3, -2, "SingleEngine");
        sprayer.movToPointPrefab = Child("SprayerPoint1", sprayer, 1, -1);
        sprayer.movToPointPrefab2 = Child("SprayerPoint2", sprayer, 5, -1);
        sprayer.movToPointPrefab3 = Child("SprayerPoint3", sprayer, 5, -4);
        sprayer.movToPointPrefab4 = Child("SprayerPoint4", sprayer, 1, -4);
        Tank tank2 = Enemy<Tank>("Tank2", wave2, 0, 4, "Engine");
        tank2.movToPointPrefab = Child("Tank2Point1", tank2, -2, 4);
        tank2.movToPointPrefab2 = Child("Tank2Point2", tank2, 2, 4);
    }

    private static T Enemy<T>(string name, GameObject wave, float x, float y, string engine) where T : MonoBehaviour, new()
    {
        GameObject enemy = Child(name, wave.transform, x, y);
        enemy.AddComponent<EnemiesScript>().movSpeed = 2;
        Child(engine, enemy.transform, x, y - 0.5f);
        return enemy.AddComponent<T>();
    }

    private static GameObject Child(string name, Component parent, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        // The parent is set first, so this setter stores the offset from the parent. For example,
        // TankPoint1 at (-5, 2) under the tank at (-3, 2) keeps (-2, 0).
        child.transform.position = new Vector3(x, y, 0);
        return child;
    }
}
