/*
 * Counts a per-level time limit down each frame, showing whole seconds in a label. Once it passes
 * zero, it raises a level-fail event a single time and deactivates its object.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeScript : MonoBehaviour
{
    public int[] starting_time;
    public float currentTime;
    public bool isTimeUp;

    public Text timeText;
    void Start()
    {
        isTimeUp = true;
    }

    private void Awake()
    {
        currentTime = starting_time[UGameManager.GameManager._instance.getCurrentLevel()];
        timeText.text = currentTime.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        currentTime -=  Time.deltaTime;
        timeText.text = ((int)currentTime).ToString();
        if (currentTime<0 && isTimeUp)
        {
            // Cleared before raising the event so the failure fires only once.
            isTimeUp = false;
            GameEvents.Do(this, GameState.levelFail);
            this.gameObject.SetActive(false);
        }
        
    }
}
