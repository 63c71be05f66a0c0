/*
 * Asset holding an item's lock flag, detail text and coin value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ItemName", menuName = "InventryItem")]
public class ItemInfo : ScriptableObject
{
    public bool isLock;
    public string _Detail;
    public int coins;

}
