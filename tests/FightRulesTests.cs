/*
 * Checks the fight's number rules on a bare player and dragon, with no scene. Defending halves
 * damage rounding down, a charge hits one turn after it is wound up, vitals stay between 0 and
 * their maximum, and fireball and heal cost mana. Each test builds fresh objects and reads the
 * returned damage and the hp and mp vitals.
 */
using Xunit;

public class FightRulesTests
{
    [Fact]
    public void DragonDamageIsHalvedRoundingDownAgainstADefendingPlayer()
    {
        RPGEnemy dragon = new RPGEnemy();
        RPGCharacter player = new RPGCharacter();
        Assert.Equal(3, dragon.DoDamage(player, 3));
        player.Defense();
        // With the player defending, 3 halves to 1 and 1 to 0, so the three hits take 3 + 1 + 0
        // and leave 20 - 4 = 16.
        Assert.Equal(1, dragon.DoDamage(player, 3));
        Assert.Equal(0, dragon.DoDamage(player, 1));
        Assert.Equal(16, player.hp.GetVital());
    }

    [Fact]
    public void ChargeWindsUpOnOneTurnAndHitsOnTheNext()
    {
        RPGEnemy dragon = new RPGEnemy();
        RPGCharacter player = new RPGCharacter();
        Assert.Equal(0, dragon.Charge(player));
        Assert.True(dragon.GetIsCharged());
        Assert.Equal(20, player.hp.GetVital());
        Assert.Equal(4, dragon.Charge(player));
        Assert.False(dragon.GetIsCharged());
        Assert.Equal(16, player.hp.GetVital());
    }

    [Fact]
    public void VitalStaysBetweenZeroAndItsMaximumAndDeathFollowsIt()
    {
        RPGCharacter player = new RPGCharacter();
        player.hp.AddVital(-5);
        player.hp.AddVital(10);
        Assert.Equal(20, player.hp.GetVital());
        Assert.False(player.IsDead);
        player.hp.AddVital(-25);
        Assert.Equal(0, player.hp.GetVital());
        Assert.True(player.IsDead);
    }

    [Fact]
    public void FireballCostsTwoManaAndHealOne()
    {
        RPGCharacter player = new RPGCharacter();
        RPGEnemy dragon = new RPGEnemy();
        // The fireball deals 5, taking the dragon from 50 to 45, and costs 2 of the player's 20
        // mana; the heal then costs 1 more and gives back 2.
        Assert.Equal(5, player.Fireball(dragon));
        Assert.Equal(45, dragon.hp.GetVital());
        Assert.Equal(18, player.mp.GetVital());
        player.hp.AddVital(-5);
        Assert.Equal(2, player.Heal());
        Assert.Equal(17, player.hp.GetVital());
        Assert.Equal(17, player.mp.GetVital());
    }
}
