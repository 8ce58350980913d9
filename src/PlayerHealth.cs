using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField] float maxHP;
    [SerializeField] float currentHP;
    public GameObject healthBar;

    // Start is called before the first frame update
    void Start()
    {
        // Health resets to full at start, overriding any currentHP set in the inspector.
        currentHP = maxHP;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void updateHealthBar() 
    {
        healthBar.GetComponent<Slider>().value = currentHP;
    }

    public void takeDamage(float n)
    {
        // Damage leaving exactly 0 HP does not end the game; only going below 0 does, and then
        // health and bar are left unchanged.
        if (currentHP - n < 0)
        {
            GameManager.Instance.GameOver();
            return;
        }
        this.currentHP -=n;
        updateHealthBar();
    }

    /// <summary>
    /// Healing is capped at maxHP.
    /// </summary>
    public void heal(float n)
    {
        if (currentHP + n > maxHP)
        {
            this.currentHP = maxHP;
        }
        else
        {
            this.currentHP += n;
        }
        updateHealthBar();
    }
}
