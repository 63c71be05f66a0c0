/*
 * A Unity component that implements IEnemy; its Start is empty.
 */
using UnityEngine;

public class WarMachine : MonoBehaviour, IEnemy{
    void Start() {
		
    }
	
}
