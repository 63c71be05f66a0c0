/*
 * Static broadcast point: Do forwards the sender and a GameState to the handlers subscribed to
 * _event.
 */
using UnityEngine;


public class GameEvents
{
    public delegate void GameEvent(MonoBehaviour monoBehaviour,GameState gameState);

    public static event GameEvent _event;

    public static void Do(MonoBehaviour monoBehaviour,GameState gameState)
    {
            
        _event(monoBehaviour,gameState);
    }
}
