/*
 * Logs a message whenever another 2D collider enters this object's trigger.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("collision");
    }
}
