/*
 * Base for combatants that hold an hp Vital. A Vital starts full and stays clamped to 0..max, and
 * IsDead is true once hp reaches 0.
 */
using UnityEngine;

public class RPGEntity
{
    protected int maxHP;
    public Vital hp;

    public bool IsDead
    {
        get { return hp.GetVital() == 0; }
    }
}

public class Vital
{
    private int maxVital;
    private int vital;

    public Vital(int max)
    {
        maxVital = max;
        vital = maxVital;
    }

    public int GetMaxVital()
    {
        return maxVital;
    }

    public int GetVital()
    {
        return vital;
    }

    public void AddVital(int value)
    {
        vital += value;
        // Example: with max 20 and value 3, AddVital(-5) gives -2, which is clamped to 0.
        vital = Mathf.Clamp(vital, 0, maxVital);
    }
}
