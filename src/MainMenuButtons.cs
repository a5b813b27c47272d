/*
 * Menu button handlers. StartGame turns the dropdown choices into a scene index and a lap count,
 * and stores the lap count in PlayerPrefs for GameControlScript to read during the race.
 */
using UnityEngine;
using UnityEngine.UI;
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

        // The dropdown index is offset by one because scene 0 is the menu that BackToMenu returns
        // to.
        int sceneIndex = racetrackNumber.value + 1;
        int lapCount = lapsNumber.value + 1;
        // Stored under the same "Laps" key that GameControlScript reads.
        PlayerPrefs.SetInt("Laps",lapCount);
        SceneManager.LoadScene(sceneIndex);
        gameControlScript.isRunning = true;
        gameControlScript.isFinished = false;

    }
    public void Exit()
    {
        Application.Quit();
    }

}
