// A plain stand-in for Unity's scene loading, with only the members the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> buildList = new Dictionary<string, Action>();
    public static string activeScene;

    public static void LoadScene(string name)
    {
        Action setup = buildList[name];
        PlayerLoop.scene.Clear();
        activeScene = name;
        setup();
    }
}
