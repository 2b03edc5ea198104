/*
 * Enemy combatant with 50 HP. Its moves all go through DoDamage, which halves the damage, rounding
 * down, when the target is defending.
 */
using UnityEngine;

public class RPGEnemy : RPGEntity
{
    const int MAX_HP = 50;
    private bool isCharged;

    public void SetIsCharged(bool value)
    {
        isCharged = value;
    }

    public bool GetIsCharged()
    {
        return isCharged;
    }

    public RPGEnemy()
    {
        Initialize();
    }


    public int Attack(RPGCharacter target)
    {
        // The integer overload of Random.Range excludes its top value, so Attack deals 1, Firebolt
        // 2, and a released Charge 4.
        return DoDamage(target, Random.Range(1, 2));
    }

    /// <summary>
    /// Alternates between two calls: the first only charges and returns 0, and the next releases
    /// the hit and clears the charge.
    /// </summary>
    public int Charge(RPGCharacter target)
    {
        if (isCharged == false)
        {
            isCharged = true;
            return 0;
        }
        else
        {
            isCharged = false;
            return DoDamage(target, Random.Range(4, 5));
        }
    }

    public int Firebolt(RPGCharacter target)
    {
        return DoDamage(target, Random.Range(2, 3));
    }

    public int DoDamage(RPGCharacter target, int value)
    {
        int damage = value;
        if(target.GetIsDefending())
        {
            // Integer division rounds down: 4 becomes 2, 2 becomes 1, and 1 becomes 0.
            damage = damage / 2;
        }
        target.hp.AddVital(-damage);
        return damage;
    }

    private void Initialize()
    {
        hp = new Vital(MAX_HP);
        isCharged = false;
    }
}
