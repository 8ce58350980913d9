/*
 * Trigger circle that reports the player entering or leaving it through a callback passed to Init,
 * which also adds the collider.
 */
using UnityEngine;

public class RangeScript : MonoBehaviour
{
    private float radius;
    private CircleCollider2D collider;
    private System.Action<bool> onPlayerInRange;
    /// <summary>
    /// Each call adds a new trigger collider, so call it once per object; before the call, no
    /// callback runs.
    /// </summary>
    public void Init(float range, System.Action<bool> action)
    {
        onPlayerInRange = action;
        radius = range;


        collider = gameObject.AddComponent<CircleCollider2D>();
        collider.isTrigger = true;
        collider.radius = radius;
    }


    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.CompareTag("Player"))
        {
            onPlayerInRange?.Invoke(true);

        }

    }



    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            onPlayerInRange?.Invoke(false);
        }
    }

    public void setRadius(int range)
    {
        radius = range;
    }

}
