/*
 * Serializable pairing of an Item asset with how many are held.
 */
using System;

[Serializable]
public class InventorySlot
{
    public Item item;
    public int quantity;

    public InventorySlot()
    {
    }
}
