/*
 * Enemy that shoots at the player and keeps its distance, driven by three child trigger ranges
 * whose callbacks set its in-range flags. Start builds the ranges, finds the player and its light
 * one frame later, and starts a loop that fires every fireRate seconds while the player is in
 * attack range and the enemy is visible. Update backs away inside flee range, hides and stops
 * firing inside disappear range, and snaps back to spawn after five seconds outside flee range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class RodeurScript : MonoBehaviour
{
    [SerializeField] private float dmg;
    [SerializeField] private float fireRate;
    [SerializeField] private float AttackRangeValue;
    /// <summary>
    /// Radii given to the flee and disappear triggers in Start; Update later recomputes both from
    /// the light radius.
    /// </summary>
    private float FleeRangeValue = 3f;
    private float DisapearRangeValue = 2.5f;
    [SerializeField] private float bulletSpeed;
    [SerializeField] private GameObject playerTarget;
    [SerializeField] private GameObject projectilePrefab;

    private bool playerInAttackRange;
    private bool playerInFleeRange;
    private bool playerInDisapearRange;
    private bool canAttack;

    private PlayerLight playerLight;

    /// <summary>
    /// Reset to 5 each frame in flee range and reduced every frame; at or below zero outside flee
    /// range the enemy returns to spawn.
    /// </summary>
    private float shouldReturnToSpawnTimer;
    private Vector3 spawnPosition;


    void Awake()
    {
        spawnPosition = this.transform.position;
    }

    void Start()
    {
        CreateAndAddRange("AttackRange", AttackRangeValue, setInAttackRange);
        CreateAndAddRange("FleeRange", FleeRangeValue, setInFleeRange);
        CreateAndAddRange("DisapearRange", DisapearRangeValue, setInDisapearRange);
        StartCoroutine(AfterStart());
        StartCoroutine(AttackLoop());

    }

    IEnumerator AfterStart()
    {
        yield return null;
        playerTarget = GameObject.FindGameObjectWithTag("Player");
        playerLight = GameObject.FindGameObjectWithTag("PlayerLight").GetComponent<PlayerLight>();
    }

    public void CreateAndAddRange(string name, float rangeValue, System.Action<bool> action)
    {
        GameObject rangeObject = new GameObject(name);
        rangeObject.transform.SetParent(this.transform);
        rangeObject.transform.localPosition = Vector3.zero;

        RangeScript range = rangeObject.AddComponent<RangeScript>();
        range.Init(rangeValue, action);
    }

    void Update()
    {
        if (playerLight != null)
        {
            // Example: a light radius of 6 gives a flee value of 5 and a disappear value of 4.
            FleeRangeValue = playerLight.getRadius() - 1f;
        }

        DisapearRangeValue = FleeRangeValue - 1f;

        if (playerInFleeRange)
        {
            // Moves half a unit per frame directly away from the player, since the direction is
            // unit length and negated.
            gameObject.transform.Translate(GetTargetDirection(playerTarget.transform.position) * -0.5f);
            shouldReturnToSpawnTimer = 5f;
        }
        else
        {
            if(shouldReturnToSpawnTimer <= 0)
            {
                goToSpawn();
            }
        }
        shouldReturnToSpawnTimer -=Time.deltaTime;


        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        sr.enabled = !playerInDisapearRange;
        canAttack = !playerInDisapearRange;

    }

    void goToSpawn()
    {
    if(!gameObject.transform.position.Equals(spawnPosition))
    {
        gameObject.transform.position = spawnPosition;
    }
    
    }

    IEnumerator AttackLoop()
    {
        while (true)
        {
            if (playerInAttackRange && canAttack)
            {

                attack();
            }

            // The range check repeats every fireRate seconds, so a player entering range may wait
            // up to that long for the first shot.
            yield return new WaitForSeconds(fireRate);
        }
    }

    public void attack() // Instantiate a projectile and Init it with the right parameters
    {
        AudioManagerScript.PlaySound("tirEnemi");
        GameObject newProjectile = Instantiate(projectilePrefab, transform.position, Quaternion.identity);
        Projectile projectileScript = newProjectile.GetComponent<Projectile>();
        projectileScript.initProjectile(bulletSpeed, this.GetTargetDirection(playerTarget.transform.position), dmg);
    }

    public Vector2 GetTargetDirection(Vector3 otherPosition) // Get the direction based on the enemy position and the player's position
    {
        // Only x and y are used; equal positions give a zero vector.
        Vector2 targetDirection = new Vector2(otherPosition.x - transform.position.x, otherPosition.y - transform.position.y).normalized;
        return targetDirection;
    }

    public void setInAttackRange(bool b)
    {
        playerInAttackRange = b;
    }

    public void setInFleeRange(bool b)
    {
        playerInFleeRange = b;
    }

    public void setInDisapearRange(bool b)
    {
        playerInDisapearRange = b;
    }
}
