/*
 * Bullet that, once initialized, flies in a fixed direction while facing it, and damages and
 * destroys itself on touching a Player-tagged object with PlayerHealth; otherwise it is destroyed
 * after maxLifespan seconds.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{

    private float velocity;
    private float damage;
    private Vector2 direction;
    public const float maxLifespan = 3f; // Seconds before the bullet is destroyed


    public void initProjectile(float velocity, Vector2 direction, float damage)
    {
        this.direction = direction;
        this.velocity = velocity;
        this.damage = damage;
        Vector2 normalizedDirection = direction.normalized;


        // Subtracting 90 degrees turns the sprite's up axis to point along the direction; for
        // example, direction (0,1) gives an atan2 of 90 and a rotation of 0.
        float angle = Mathf.Atan2(normalizedDirection.y, normalizedDirection.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);


        gameObject.SetActive(true);
        Destroy(gameObject, maxLifespan);
    }


    void Update()
    {
        transform.position += (Vector3)direction * velocity * Time.deltaTime;
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
        {
            PlayerHealth playerHealth = collision.gameObject.GetComponent<PlayerHealth>();
            if (playerHealth != null)
            {
                playerHealth.takeDamage(damage); 
                Destroy(gameObject, 0f);
            }

        }



    }

}
