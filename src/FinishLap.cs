/*
 * Credits a lap to whichever car is nearer the object that entered this trigger. It compares the
 * straight-line distance from that object to Car1 and to Car2, and calls the matching lap method
 * on the game controller.
 */
using UnityEngine;


public class FinishLap : MonoBehaviour
{
    public GameControlScript gameControlScript;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        Vector3 pos = other.gameObject.transform.position;
        Vector3 posA = GameObject.Find("Car1").transform.position;
        Vector3 posB = GameObject.Find("Car2").transform.position;
        // Euclidean distance; a tie goes to Car2 through the else branch.
        float distanceA = Mathf.Sqrt((pos.x - posA.x) * (pos.x - posA.x) + (pos.y - posA.y) * (pos.y - posA.y) + (pos.z - posA.z) * (pos.z - posA.z));
        float distanceB = Mathf.Sqrt((pos.x - posB.x) * (pos.x - posB.x) + (pos.y - posB.y) * (pos.y - posB.y) + (pos.z - posB.z) * (pos.z - posB.z));
        if (distanceA < distanceB) {
            gameControlScript.FinishedLap1();
        }
        else {
            gameControlScript.FinishedLap2();
        }
    }

}
