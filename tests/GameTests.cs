using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class GameTests
{
    static GameControlScript Race(int laps)
    {
        SceneManager.LoadScene(1);
        // Stored before Start is sent, so the race begins with this test's lap count.
        PlayerPrefs.SetInt("Laps", laps);
        GameControlScript race = new GameObject("RaceControl").AddComponent<GameControlScript>();
        race.gameObject.SendMessage("Start");
        return race;
    }

    static void Repeat(int times, Action action)
    {
        for (int i = 0; i < times; i++)
        {
            action();
        }
    }

    static string Gui(GameControlScript race)
    {
        StringWriter text = new StringWriter();
        // Each call swaps in a fresh writer, so the result holds only the lines from this one
        // OnGUI call.
        Console.SetOut(text);
        race.gameObject.SendMessage("OnGUI");
        return text.ToString();
    }

    [Fact]
    public void MenuStartLoadsTrackSetsLapsAndRunsRace()
    {
        MainMenuButtons menu = Program.Menu(new[] { 1f, 3f });
        // Set beforehand to show that StartGame clears it; dropdown indices 1 and 3 give build
        // index 2 and 4 laps.
        menu.gameControlScript.isFinished = true;
        menu.StartGame();
        Assert.Equal(2, SceneManager.loadedBuildIndex);
        Assert.Equal(4, PlayerPrefs.GetInt("Laps"));
        Assert.True(menu.gameControlScript.isRunning && !menu.gameControlScript.isFinished);
    }

    [Fact]
    public void MenuExitQuits()
    {
        Program.Menu(new float[2]).Exit();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void UpdateAddsTimeAndHudRoundsItHalfUp()
    {
        GameControlScript race = Race(3);
        // Two updates of 6.125 s give 12.25, which is shown as 12.3, so the midpoint rounds up
        // rather than to even.
        Time.deltaTime = 6.125f;
        Repeat(2, () => race.gameObject.SendMessage("Update"));
        Assert.Equal("Your Time Is\n12.3\nLap\n1/3\n1/3\n", Gui(race));
    }

    [Fact]
    public void LapCountsOnThirdEntryAndRaceEndsWhenCounterPassesLapsForGood()
    {
        GameControlScript race = Race(2);
        // Entries 3 and 6 each count a lap: five calls show player 2 on 2/2, the sixth takes
        // player 2 past two laps, and player 1's later laps leave the winner unchanged.
        Repeat(2, race.FinishedLap1);
        Repeat(5, race.FinishedLap2);
        Assert.EndsWith("1/2\n2/2\n", Gui(race));
        race.FinishedLap2();
        Repeat(6, race.FinishedLap1);
        Assert.EndsWith("Player 2 wins\n", Gui(race));
    }

    [Theory]
    [InlineData(4f, "Player 1 wins\n")]
    [InlineData(5f, "Player 2 wins\n")]
    public void FinishLineCreditsNearerCarAndTiesToPlayer2(float x, string winner)
    {
        GameControlScript race = Race(1);
        new GameObject("Car1");
        // With Car1 at the origin and Car2 at x 10, a collider at 4 is 4 and 6 away, crediting
        // Player 1; at 5 both are 5 away and the tie goes to Player 2.
        new GameObject("Car2").transform.position = new Vector3(10f, 0f, 0f);
        FinishLap finish = new GameObject("FinishLine").AddComponent<FinishLap>();
        finish.gameControlScript = race;
        Collider collider = new GameObject("Wheel").AddComponent<Collider>();
        collider.transform.position = new Vector3(x, 0f, 0f);
        Action enter = () => finish.gameObject.SendMessage("OnTriggerEnter", collider);
        Repeat(2, enter);
        Assert.False(race.isFinished);
        enter();
        Assert.EndsWith(winner, Gui(race));
    }

    [Fact]
    public void FinishedRaceShowsResultsStopsTimeAndReturnsToMenuEightSecondsLater()
    {
        GameControlScript race = Race(1);
        Time.deltaTime = 1.5f;
        race.gameObject.SendMessage("Update");
        Repeat(3, race.FinishedLap1);
        Repeat(3, race.FinishedLap2);
        Time.deltaTime = 1f;
        // The time stays at 1.50 despite seven more seconds, and the menu loads only on the eighth
        // one-second step.
        Repeat(7, () => { race.gameObject.SendMessage("Update"); MonoBehaviour.StepCoroutines(); });
        Assert.Equal(1, SceneManager.loadedBuildIndex);
        Assert.Equal("Your Time Was\n1.50\nPlayer 1 wins\n", Gui(race));
        MonoBehaviour.StepCoroutines();
        Assert.Equal(0, SceneManager.loadedBuildIndex);
    }

    [Fact]
    public void RespawnMovesWhatEntersToRespawnPoint()
    {
        RespawnScript respawn = new GameObject("Respawn").AddComponent<RespawnScript>();
        respawn.respawnPoint = new GameObject("RespawnPoint").transform;
        respawn.respawnPoint.position = new Vector3(1f, 2f, 3f);
        Collider car = new GameObject("Car1").AddComponent<Collider>();
        respawn.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal(respawn.respawnPoint.position, car.transform.position);
    }

    [Fact]
    public void Player2ControlsPassSecondAxesToCar()
    {
        GameObject car = new GameObject("Car2");
        CarController controller = car.AddComponent<CarController>();
        car.AddComponent<CarUserControl>();
        car.SendMessage("Awake");
        // Vertical2 drives both accel and footbrake, Horizontal2 drives steering and Jump drives
        // handbrake, as the final assertion lists.
        CrossPlatformInputManager.SetAxis("Horizontal2", 0.25f);
        CrossPlatformInputManager.SetAxis("Vertical2", -0.5f);
        CrossPlatformInputManager.SetAxis("Jump", 1f);
        car.SendMessage("FixedUpdate");
        Assert.Equal(new[] { 0.25f, -0.5f, -0.5f, 1f }, new[] { controller.steering, controller.accel, controller.footbrake, controller.handbrake });
    }
}
