using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
public class MainMenuButtons : MonoBehaviour
{
    public GameControlScript gameControlScript;
    public Dropdown racetrackNumber;
    public Dropdown lapsNumber;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void StartGame()
    {

        // Dropdown indices are zero-based and build index 0 is the menu, so track option 0 loads
        // scene 1.
        Int32 n = racetrackNumber.value + 1;
        // Option 0 means one lap.
        Int32 m = lapsNumber.value + 1;
        PlayerPrefs.SetInt("Laps",m);
        SceneManager.LoadScene(n);
        // Runs on the menu's referenced object before the scene switch completes;
        // GameControlScript.Start sets the same flags.
        gameControlScript.isRunning = true;
        gameControlScript.isFinished = false;

    }
    public void Exit()
    {
        Application.Quit();
    }

}
