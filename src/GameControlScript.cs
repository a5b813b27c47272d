/*
 * Runs one race: it times it, counts laps for two cars and shows a HUD, then a result box, then
 * returns to the menu. FinishLap reports each trigger entry to FinishedLap1 or FinishedLap2. These
 * update per-car counters and end the race the first time a car reaches the lap count stored under
 * "Laps" in PlayerPrefs. After that, isRunning and isFinished switch OnGUI from the live timer to
 * the final time and winner. BackToMenu loads scene 0 eight seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class GameControlScript : MonoBehaviour
{
    private float time;
    private int entryCount1 = 0;
    private int entryCount2 = 0;
    /// <summary>
    /// Lap counters start at 1, so they show the lap being driven, and lapCounter - 1 is the number
    /// of laps completed.
    /// </summary>
    private int lapCounter1 = 1;
    private int lapCounter2 = 1;
    private int laps = 1;
    public bool isRunning;
    public bool isFinished;
    private bool is1winner;
    private string winner = string.Empty;
    GUIStyle guiStyleFinish = new GUIStyle();
    GUIStyle guiStyle = new GUIStyle();
    public Transform spawnPoint;
    public GameObject player;
    void Start()
    {
        isRunning = true;
        isFinished = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isRunning)
        {
            // Time only builds up while running, so the finish screen shows a frozen total.
            time += Time.deltaTime;
        }
        
    }

    IEnumerator BackToMenu()
    {
        yield return new WaitForSeconds(8f);
        SceneManager.LoadScene(0);
    }
   
    public void FinishedGame(bool win)
    {
        isRunning = false;
        isFinished = true;
        is1winner = win;
        StartCoroutine(BackToMenu());
    }

    public void FinishedLap1()
    {
       
        entryCount1++;
        // Only every third trigger entry counts as a lap. For example, entries 3 and 6 raise the
        // counter to 2 and 3.
        if(entryCount1 % 3 == 0)
        {
            lapCounter1++;
        }
        
        laps = PlayerPrefs.GetInt("Laps");
        
        // The isFinished guard lets only the first car to finish set the winner. With laps = 2,
        // the sixth entry gives 3 - 1 >= 2 and ends the race.
        if (!isFinished && lapCounter1 - 1 >= laps)
        {   
            FinishedGame(true);
            // Set right after FinishedGame; OnGUI reads it when drawing the result box.
            winner = "Player 1 wins";
        }
        
    }
    public void FinishedLap2()
    {
        
        entryCount2++;
        if (entryCount2 % 3  ==  0)
        {
            lapCounter2++;
        }
        
            laps = PlayerPrefs.GetInt("Laps");

            // Same check as for Player 1; FinishedGame(false) records that Player 1 did not win.
            if (!isFinished && lapCounter2 - 1 >= laps)
            {
                FinishedGame(false);
                winner = "Player 2 wins";
            }
        
    }

   
    void OnGUI()
    {
        laps = PlayerPrefs.GetInt("Laps");

        guiStyle.fontSize = 25;
        guiStyle.alignment = TextAnchor.UpperCenter;
        guiStyle.normal.textColor = Color.white;

        guiStyleFinish.fontSize = 25;
        guiStyleFinish.alignment = TextAnchor.UpperCenter;
        guiStyleFinish.normal.textColor = Color.white;

        if (isFinished)
        {
            GUI.Box(new Rect(Screen.width / 2 - 80, Screen.height / 2 - 40, 160, 70), "Your Time Was");
            // The final time is shown to two decimals, the live timer below to one.
            GUI.Label(new Rect(Screen.width / 2 - 10, Screen.height / 2 - 25, 20, 33), Math.Round(time, 2).ToString("n2"),guiStyleFinish);
            GUI.Label(new Rect(Screen.width / 2 - 10, Screen.height / 2 , 20, 33), winner, guiStyleFinish);
        }
        else if (isRunning)
        {
            GUI.Box(new Rect(20,20,130 ,75), "Your Time Is");
            GUI.Label(new Rect(70, 35, 20, 33), Math.Round(time, 1, MidpointRounding.AwayFromZero).ToString("n1"), guiStyle);
            GUI.Label(new Rect(70, 55, 30, 33), "Lap");
            GUI.Label(new Rect(40, 70, 30, 33), lapCounter1.ToString()+"/"+laps.ToString(), guiStyle);
            GUI.Label(new Rect(90, 70, 30, 33), lapCounter2.ToString()+"/"+laps.ToString(), guiStyle);
        }
    }

}
