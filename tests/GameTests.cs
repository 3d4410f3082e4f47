/*
 * Plays the game through the stubbed engine, stepping frames by hand with PlayerLoop.Frame. The
 * constructor refills the build list and loads the title scene before each test, which clears the
 * objects earlier tests left. The tests check the title buttons, the enemy patrol routes and the
 * order of the waves.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Scenes.AddToBuildList();
        SceneManager.LoadScene("TitleScreen");
    }

    [Fact]
    public void TitleScreenButtonsLoadTheScenesAndQuit()
    {
        TitleScreen title = Object.FindAnyObjectByType<TitleScreen>();
        title.CreditScreen();
        Assert.Equal("Creditscreen", SceneManager.activeScene);
        title.StartGame();
        Assert.NotNull(GameObject.Find("Wave1"));
        title.QuitGame();
        Assert.True(Application.quit);
    }

    [Theory]
    [InlineData("Tank")]
    [InlineData("Sprayer")]
    public void EnemyReachesItsPointsInTurnWithItsEngine(string name)
    {
        SceneManager.LoadScene("EvbelorScene");
        Transform enemy = GameObject.Find(name).transform;
        Transform engine = enemy.Cast<Transform>().First();
        Transform[] points = enemy.Cast<Transform>().Skip(1).ToArray();
        Vector3 offset = engine.position - enemy.position;
        Vector3[] laid = points.Select(p => p.position).ToArray();
        // The counter runs one past the number of points, so the enemy must also come back to its
        // first point. For the tank's two points the targets are 0, 1, then 0 again, and every
        // frame must bring it nearer.
        for (int reached = 0; reached <= points.Length;)
        {
            Vector3 target = laid[reached % points.Length];
            float before = (target - enemy.position).magnitude;
            PlayerLoop.Frame();
            float after = (target - enemy.position).magnitude;
            Assert.True(after < before);
            if (after <= 0.2f)
            {
                reached++;
            }
        }

        Assert.True((engine.position - enemy.position - offset).magnitude < 0.001f);
        // The points are children of the enemy, yet their world positions must be unchanged after
        // it moves.
        Assert.Equal(laid, points.Select(p => p.position));
    }

    [Fact]
    public void ClearingAWaveBringsOnTheNextUntilTheLast()
    {
        SceneManager.LoadScene("EvbelorScene");
        Destroy("Tank");
        Assert.NotNull(GameObject.Find("Wave1"));
        Assert.Null(GameObject.Find("Wave2"));
        Destroy("Sprayer");
        Assert.Null(GameObject.Find("Wave1"));
        Assert.Equal(2, GameObject.Find("Wave2").GetComponent<Wave>().level);
        Destroy("Tank2");
        Assert.Null(Object.FindAnyObjectByType<Wave>());
    }

    private static void Destroy(string name)
    {
        // One frame runs first so the scripts have started. After the destroy, the next frame
        // removes the object, and the one after it runs Update without it.
        PlayerLoop.Frame();
        Object.Destroy(GameObject.Find(name));
        PlayerLoop.Frame();
        PlayerLoop.Frame();
    }
}
