using UnityEngine;

/// <summary>
/// Fails the level when a collider tagged "bikeBody" hits this object.
/// </summary>
public class GameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("bikeBody"))
        {
            GameEvents.Do(this,GameState.levelFail);
        }
    }
}
