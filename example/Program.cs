// Plays the engine's part: builds the menu and track scenes in code and runs frames.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Car;

public static class Program
{
    /// <summary>
    /// Frames per simulated second: Time.deltaTime becomes 0.1 s, and frame / 10 gives elapsed
    /// seconds.
    /// </summary>
    const int framesPerSecond = 10;

    /// <summary>
    /// The dropdowns' selected indices come from options[0] and options[1]; the tests expect
    /// indices 1 and 3 to load build index 2 with 4 laps.
    /// </summary>
    public static MainMenuButtons Menu(float[] options)
    {
        MainMenuButtons menu = new GameObject("Menu").AddComponent<MainMenuButtons>();
        (menu.racetrackNumber = menu.gameObject.AddComponent<Dropdown>()).value = (int)options[0];
        (menu.lapsNumber = menu.gameObject.AddComponent<Dropdown>()).value = (int)options[1];
        menu.gameControlScript = menu.gameObject.AddComponent<GameControlScript>();
        return menu;
    }

    // Each of a car's three colliders enters the finish line as it crosses.
    static Collider[] Car(string name, float x)
    {
        GameObject car = new GameObject(name);
        car.transform.position = new Vector3(x, 0f, 0f);
        return new[] { car.AddComponent<Collider>(), car.AddComponent<Collider>(), car.AddComponent<Collider>() };
    }

    static void Main(string[] args)
    {
        // Seven numbers: the track and lap indices, Car1 and Car2 seconds per lap, then Player 2's
        // Horizontal2, Vertical2 and Jump axes; fewer throws IndexOutOfRangeException.
        float[] a = Array.ConvertAll(args, float.Parse);
        Menu(a).StartGame();
        Console.WriteLine("Loaded scene " + SceneManager.loadedBuildIndex + ", Laps " + PlayerPrefs.GetInt("Laps"));

        // Made after StartGame, since loading a scene clears the list that GameObject.Find
        // searches.
        GameObject race = new GameObject("RaceControl");
        Collider[][] cars = { Car("Car1", 0f), Car("Car2", 4f) };
        GameObject car2 = cars[1][0].gameObject;
        CarController controller = car2.AddComponent<CarController>();
        car2.AddComponent<CarUserControl>();
        GameObject finish = new GameObject("FinishLine");
        finish.AddComponent<FinishLap>().gameControlScript = race.AddComponent<GameControlScript>();
        GameObject respawn = new GameObject("Respawn");
        Transform respawnPoint = new GameObject("RespawnPoint").transform;
        respawnPoint.position = new Vector3(0f, 1f, -5f);
        respawn.AddComponent<RespawnScript>().respawnPoint = respawnPoint;
        // All objects get Awake before any gets Start, as in the engine; Car1 has only colliders,
        // so nothing receives its messages.
        foreach (string message in new[] { "Awake", "Start" })
        {
            Array.ForEach(new[] { race, cars[0][0].gameObject, car2, finish, respawn }, o => o.SendMessage(message));
        }

        CrossPlatformInputManager.SetAxis("Horizontal2", a[4]);
        CrossPlatformInputManager.SetAxis("Vertical2", a[5]);
        CrossPlatformInputManager.SetAxis("Jump", a[6]);
        Time.deltaTime = 1f / framesPerSecond;
        int[] laps = new int[2];
        // Ends when the menu, build index 0, is loaded again; the tests show this happens eight
        // simulated seconds after the race ends.
        for (int frame = 1; SceneManager.loadedBuildIndex != 0; frame++)
        {
            car2.SendMessage("FixedUpdate");
            if (frame == 1)
            {
                Console.WriteLine($"Car2 moves: {controller.steering}, {controller.accel}, {controller.footbrake}, {controller.handbrake}");
            }
            for (int i = 0; i < 2; i++)
            {
                // Crossing k happens at the first frame where frame / 10 ≥ k × lap seconds; with
                // 2.5 that is frames 25, 50 and 75, at most one per car per frame.
                if ((double)frame / framesPerSecond >= (laps[i] + 1) * a[2 + i])
                {
                    laps[i]++;
                    // One crossing gives the finish line the three entries it needs per lap.
                    Array.ForEach(cars[i], collider => finish.SendMessage("OnTriggerEnter", collider));
                }
            }
            if (frame == framesPerSecond)
            {
                Console.Write("Car1 respawns from " + cars[0][0].transform.position);
                respawn.SendMessage("OnTriggerEnter", cars[0][0]);
                Console.WriteLine(" to " + cars[0][0].transform.position);
            }
            race.SendMessage("Update");
            MonoBehaviour.StepCoroutines();
            // Once a simulated second, and not after the StepCoroutines call above has loaded the
            // menu.
            if (SceneManager.loadedBuildIndex != 0 && frame % framesPerSecond == 0)
            {
                race.SendMessage("OnGUI");
            }
        }

        Console.WriteLine("Loaded scene " + SceneManager.loadedBuildIndex);
        Menu(a).Exit();
        Console.WriteLine("Quit: " + Application.hasQuit);
    }
}
