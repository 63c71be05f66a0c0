/*
 * Stores one float in an asset created from the editor's Variable menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FloatVariable", menuName = "Variable")]
public class FloatVariable : ScriptableObject 
{
    public float value;
}
