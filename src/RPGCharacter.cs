/*
 * Player combatant with 20 HP and 20 MP. Fireball deals 5 for 2 MP, Heal restores 2 HP for 1 MP,
 * and Defense sets a flag that RPGEnemy halves its damage against.
 */
using UnityEngine;

public class RPGCharacter : RPGEntity
{
    const int MAX_HP = 20;
    const int MAX_MP = 20;
    private bool isDefending;
    public Vital mp;


    public void SetIsDefending(bool value)
    {
        isDefending = value;
    }

    public bool GetIsDefending()
    {
        return isDefending;
    }

    public RPGCharacter()
    {
        Initialize();
    }

    public int Attack(RPGEntity target)
    {
        // The integer overload of Random.Range excludes its upper bound, so this is always 2.
        int value = Random.Range(2, 3);
        target.hp.AddVital(-value);
        return value;
    }

    public void Defense()
    {
        isDefending = true;
    }

    public int Fireball(RPGEntity target)
    {
        int value = 5;
        // Vital clamps MP at 0, so the spell still deals its damage when MP has run out.
        mp.AddVital(-2);
        target.hp.AddVital(-value);
        return value;
    }

    public int Heal()
    {
        int value = 2;
        mp.AddVital(-1);
        hp.AddVital(value);
        return value;
    }


    private void Initialize()
    {
        hp = new Vital(MAX_HP);
        mp = new Vital(MAX_MP);
        isDefending = false;
    }
}
