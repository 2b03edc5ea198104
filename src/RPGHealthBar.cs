/*
 * Keeps a UI health bar on its owner's position each frame and turns health changes into a slider
 * fill fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPGHealthBar : MonoBehaviour
{
    public Transform bar;
    public Slider fill;

    public float currentHealth;
    public float maxHealth;

    // Update is called once per frame
    void Update()
    {
        PositionHealthBar();
    }


    private void PositionHealthBar()
    {
        bar.position = transform.position;
    }

    public void AddHealth(int value)
    {
        Debug.Log(maxHealth);
        currentHealth += value;
        currentHealth = Mathf.Clamp(currentHealth, 0f, maxHealth);
        // Example: with max 50 and current 50, AddHealth(-4) gives 46 and a fill of 0.92.
        fill.value = currentHealth / maxHealth;
    }
}
