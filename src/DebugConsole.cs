/*
 * Gates debug logging behind a per-asset switch. The MonoBehaviour overload can also overwrite the
 * global time scale with the configured value, but only while logging is enabled.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "debugLog",menuName ="Console/Log")]
public class DebugConsole:ScriptableObject
{
    public bool EnableLog;
    public bool setTimeScale;
    public float time;
    public void ShowLog( MonoBehaviour monoBehaviour, string log)
    {
        if(EnableLog)
        {
            Debug.Log("Name of caller" +monoBehaviour.name+"Log" + log);
            if(setTimeScale)
            {
                Time.timeScale = time;
            }
        }
    }
    /// <summary>
    /// Unlike the first overload, this one never changes Time.timeScale.
    /// </summary>
    public void ShowLog(string callerName,string log)
    {
        if (EnableLog)
        {
            Debug.Log("Name of caller =>" + callerName+" Log=>" + log);
        }
    }
}
