/*
 * Runs a turn-based fight between an RPGCharacter and an RPGEnemy, both created in Initialize, and
 * mirrors their vitals onto three bars and two text fields. On the player's turn, Update waits for
 * PlayerRPGInput to report a choice; on the enemy's turn it rolls a random action at once. After
 * each turn the Delay coroutine sets timeStopUtility, which holds off the next turn for about two
 * seconds. Messages come from the texts array, with "$" replaced by the amount dealt or healed.
 * When either side dies the music stops, and scene 10 loads if the character died, otherwise scene
 * 9.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RPGLevelManager : MonoBehaviour {

    RPGCharacter character;
    RPGEnemy dragon;

    public RPGHealthBar dragonBar;
    public RPGHealthBar pgHPBar;
    public RPGHealthBar pgMPBar;

    public AudioSource audioSource;

    bool playerTurn;
    bool timeStopUtility;

    IEnumerator turnDelay;

    public GameObject PlayerFrontEndObject;
    public GameObject EnemyFrontEndObject;

    public TextMeshProUGUI text;
    public string[] texts;

    public TextMeshProUGUI hp;
    public TextMeshProUGUI mp;

    PlayerRPGInput inputSystem;

    public AudioSource effectSource;

    public AudioClip DragonStare;
    public AudioClip DragonRoar;
    public AudioClip PlayerAttack;
    public AudioClip PlayerFireball;
    public AudioClip HealAudio;
    public AudioClip DragonBreath;

    void Start() {

        Initialize();

    }

    void Update() {

        // A turn runs only while both sides are alive and no Delay is running. The death checks
        // below still run every frame.
        if (!timeStopUtility && !character.IsDead && !dragon.IsDead) {
            Debug.Log($"{character.hp.GetVital()} vs {dragon.hp.GetVital()}");
            if (playerTurn) {
                InputOption c;
                if (inputSystem.MadeChoice(out c)) {
                    int damagePlayer = 0;
                    string d = "";
                    // This is cleared first so that every valid choice passes the next turn to the
                    // enemy. The branches for too little MP set it back.
                    playerTurn = false;
                    switch (c) {
                        
                        case InputOption.ATK:
                            damagePlayer = character.Attack(dragon);
                            d = damagePlayer.ToString();
                            dragonBar.AddHealth(-damagePlayer);
                            text.text = texts[0].Replace("$", d);
                            effectSource.PlayOneShot(PlayerAttack);
                            break;
                        case InputOption.DEF:
                            character.Defense();
                            text.text = texts[1];
                            break;
                        case InputOption.FRB:
                            // Fireball needs at least 2 MP, and the MP bar is lowered by the same
                            // 2.
                            if (character.mp.GetVital() >= 2) {
                                damagePlayer = character.Fireball(dragon);
                                d = damagePlayer.ToString();
                                dragonBar.AddHealth(-damagePlayer);
                                pgMPBar.AddHealth(-2);
                                text.text = texts[2].Replace("$", d);
                                effectSource.PlayOneShot(PlayerFireball);
                            } else {
                                // Have inputSystem react to invalid input and not switch to enemy turn
                                playerTurn = true;
                                inputSystem.Incorrect();
                            }
                            break;
                        case InputOption.HEL:
                            if (character.mp.GetVital() >= 1) {
                                damagePlayer = character.Heal();
                                d = damagePlayer.ToString();
                                pgHPBar.AddHealth(damagePlayer);
                                pgMPBar.AddHealth(-1);
                                text.text = texts[3].Replace("$", d);
                                effectSource.PlayOneShot(HealAudio);
                            } else {
                                playerTurn = true;
                                inputSystem.Incorrect();
                            }
                            break;
                    }
                    // This also runs after a rejected choice, so a failed Fireball or Heal still
                    // pauses input for the length of the delay.
                    StartCoroutine(turnDelay = Delay());
                    UpdateVitals();
                }
            }
            else {

                if (!dragon.GetIsCharged()) {
                    // The integer Range excludes 99, so val is 0 to 98. 0–29 is a stare (30 of
                    // 99), 30–79 an attack (50), 80–89 a firebolt (10), and 90–98 starts a charge
                    // (9).
                    int val = UnityEngine.Random.Range(0, 99);
                    if (val < 30) {
                        text.text = texts[4];
                        effectSource.PlayOneShot(DragonStare);
                    } else if (val < 80) {
                        int d = dragon.Attack(character);
                        pgHPBar.AddHealth(-d);
                        string s = d.ToString();
                        effectSource.PlayOneShot(DragonRoar);
                        text.text = texts[5].Replace("$", s);
                    } else if (val < 90) {
                        int d = dragon.Firebolt(character);
                        pgHPBar.AddHealth(-d);
                        string s = d.ToString();
                        effectSource.PlayOneShot(PlayerFireball);
                        text.text = texts[6].Replace("$", s);
                    } else {
                        // No damage is applied from this call. On a later enemy turn where
                        // GetIsCharged is true, the branch below calls Charge again and applies
                        // the damage it returns.
                        dragon.Charge(character);
                        text.text = texts[7];
                        effectSource.PlayOneShot(DragonBreath);
                    }
                } else {
                    int d = dragon.Charge(character);
                    pgHPBar.AddHealth(-d);
                    string s = d.ToString();
                    text.text = texts[8].Replace("$", s);
                    effectSource.PlayOneShot(DragonRoar);
                }
                // Defending lasts for one enemy turn only and is cleared whatever action the enemy
                // took.
                character.SetIsDefending(false);

                playerTurn = true;
                StartCoroutine(turnDelay = Delay());
                UpdateVitals();

                // Input reopens at once, but the next player turn still waits until Delay clears
                // timeStopUtility.
                inputSystem.OpenToChoice();

            }
        }
        // This check sits outside the turn guard so that a death ends the fight even during a
        // delay. The return stops a player death from also loading scene 9.
        if (character.IsDead) {
            audioSource.Stop();
            SceneManager.LoadScene(10);
            return;
        }
        if (dragon.IsDead) {
            audioSource.Stop();
            SceneManager.LoadScene(9);
        }

    }

    /// <summary>
    /// Blocks turns for 1.5 s, clears the message, then blocks for another 0.5 s before turns can
    /// run again.
    /// </summary>
    IEnumerator Delay() {
        timeStopUtility = true;

        Debug.Log("Player animation");
        yield return new WaitForSeconds(1.5f);
        text.text = "";

        Debug.Log("Dragon animation");
        yield return new WaitForSeconds(.5f);

        timeStopUtility = false;

        yield return null;
    }

    void Initialize() {
        character = new RPGCharacter();
        dragon = new RPGEnemy();

        dragonBar.maxHealth = dragon.hp.GetMaxVital();
        dragonBar.currentHealth = dragon.hp.GetVital();

        pgHPBar.maxHealth = character.hp.GetMaxVital();
        pgHPBar.currentHealth = character.hp.GetVital();
        pgMPBar.maxHealth = character.mp.GetMaxVital();
        pgMPBar.currentHealth = character.mp.GetVital();

        playerTurn = true;

        inputSystem = PlayerFrontEndObject.GetComponent<PlayerRPGInput>();
        inputSystem.OpenToChoice();

        // Holds an unstarted coroutine so turnDelay is not null before the first turn. Each turn
        // replaces it with the delay it starts.
        turnDelay = Delay();
        timeStopUtility = false;

        UpdateVitals();

    }

    void UpdateVitals() {
        hp.text = "HP\n" + character.hp.FormatVital();
        mp.text = "MP\n" + character.mp.FormatVital();
    }
}
public static class VitalExtension {

    /// <summary>
    /// Shows a vital as current/max, for example 7/10.
    /// </summary>
    public static string FormatVital(this Vital v) => $"{v.GetVital()}/{v.GetMaxVital()}";

}

public enum InputOption {
    ATK,
    DEF,
    FRB,
    HEL
}

enum Phase {
    One,
    Two,
    Three
}
