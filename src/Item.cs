/*
 * Item asset, created from the editor asset menu, holding an id, name, icon and type.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Item/Create New Item")]
public class Item : ScriptableObject
{
    public int id;
    public string itemName;
    public Sprite icon;
    public enum ItemType
    {
        Resource,
        Trinket
    };
    public ItemType itemType;
}
