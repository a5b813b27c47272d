using UnityEngine;

/// <summary>
/// Trigger volume that moves any entering object to respawnPoint; velocity is untouched.
/// </summary>
public class RespawnScript : MonoBehaviour
{
    public Transform respawnPoint;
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
        other.gameObject.transform.position = respawnPoint.position;
    }
}
