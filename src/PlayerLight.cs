/*
 * Holds a light radius set in the inspector and returns it unchanged.
 */
using UnityEngine;

public class PlayerLight : MonoBehaviour
{
    [SerializeField] float radius;

    public float getRadius()
    {
        return radius;
    }
}
