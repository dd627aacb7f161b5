/*
 * Holds the player's persistent state: health, stats, money, potion counts, blessings and equipped
 * gear are static, so every instance in every scene shares them. In the arena scene, Start refills
 * health, adds each owned blessing's buff, and falls back to default stats if character creation
 * never ran; in every scene it then shows the equipped weapon and shield sprites. Damage lowers
 * health and, at zero, starts waitandload, which removes the buffs, clears the blessings and
 * returns to the town scene after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class PlayerStats : MonoBehaviour 
{
    //health is static so it is the same object after every scene but singleton
    public static float maxHealth;
    public static float curHealth;
    //these are items that only need to be access in a singleton
    public static string playerName;
    //player stats
    public static int vitality;
    public static int strength;
    public static int defense;
    public static int agility;
    public static int luck;
    //player resources
    private static int money;
    public static int healthPotions;
    public static int strengthPotions;
    public static int defensePotions;
    public static int agilityPotions;
    //player blessings
    public static bool offenseBlessing;
    public static bool defenseBlessing;
    public static bool luckBlessing;

    /// <summary>
    /// Set by wasCreated once character creation has pushed its stats; checked in the arena Start.
    /// </summary>
    private static bool created;

    //default weapon and sheild for when the game starts
    public WeaponStats defaultWeapon;
    public ArmourStats defaultShield;
    //current weapon and shield objects
    private static ArmourStats currentShield;
    /// <summary>
    /// Static, so equipped gear survives scene loads; null until updateWeapon or updateShield fills
    /// it from the defaults.
    /// </summary>
    private static WeaponStats currentWeapon;

    //enter door
    private EnterDoor spawn;
	// Use this for initialization
	void Start () {

        if (SceneManager.GetActiveScene().name == "arena")
        {
            //heal the palyer each fight
            heal();
            //if the user owns the blessings then have to apply the buff
            if (getOffenseBlessing())
            {
                agility++;
                strength++;
            }

            if (getDefenseBlessing())
            {
                defense++;
                vitality++;
            }

            if (getLuckBlessing())
            {
                luck += 2;
            }

            if (!created)
            {
                setDefaultStats();
            }
        
        }

        Debug.Log("Bliessings:\noffense: " + offenseBlessing + "\ndefense: " + defenseBlessing + "\nluck: " + luckBlessing);

        // Runs in every scene, not only the arena; both need objects tagged currentWeapon and
        // currentShield.
        updateWeapon();
        updateShield();        
	}

    //applying damage to a player
    public void Damage(int amount)
    {
        // Damage is divided by defense as a float, e.g. 12 damage against defense 5 removes 2.4
        // health.
        curHealth -= (float)amount / defense;
        //if health is 0 then go back to town, but display
        if (curHealth <= 0)
        { 
            // The coroutine is started by name, so renaming waitandload breaks this call.
            StartCoroutine("waitandload");
        }
    }

    //calucating damage output
    public int getDamageOutput()
    {
        // Integer Random.Range excludes the upper bound, so the +1 makes damageMax reachable; e.g.
        // min 2, max 4 and strength 5 give 7 to 9.
        int damage = Random.Range(currentWeapon.damageMin, currentWeapon.damageMax + 1);
        damage += strength;
        return damage;
    }

    //wait before loading back into normal game
    IEnumerator waitandload()
    {

        if (SceneManager.GetActiveScene().name == "arena")
        {
            // Reverses the buffs Start added for each owned blessing and clears the flag, so the
            // buff is not added again next fight.
            if (getOffenseBlessing())
            {
                agility--;
                strength--;
                setOffenseBlessing(false);
            }

            if (getDefenseBlessing())
            {
                defense--;
                vitality--;
                setDefenseBlessing(false);
            }

            if (getLuckBlessing())
            {
                luck -= 2;
                setLuckBlessing(false);
            }
        }
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Town01"); //load main game again
    }

    //update health bar when player is attacked
    public void ChangeHealthBarp(int damage)
    {
        GameObject healthbar = GameObject.Find("healthbarFullp");
        // Shrinks the bar by the damage's share of max health scaled by 0.3; e.g. 6 damage with
        // max health 60 takes 0.03 off the x scale.
        float newScale = healthbar.transform.localScale.x - damage/maxHealth*0.3f;

        healthbar.transform.localScale = new Vector3(newScale, 0.3f, 1);

        if (curHealth <= 0)
        {
            healthbar.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    private void updateWeapon()
    {
        GameObject weapon = GameObject.FindWithTag("currentWeapon");
        SpriteRenderer userWeapon = weapon.GetComponent<SpriteRenderer>();
        // The default goes into the static slot only when nothing is equipped, so a weapon set
        // through setWeapon stays after later scene loads.
        if (currentWeapon != null)
        {
            userWeapon.sprite = currentWeapon.image;
        }
        else
        {
            currentWeapon = defaultWeapon;
            userWeapon.sprite = defaultWeapon.image;
        }
    }

    private void updateShield()
    {
        GameObject shield = GameObject.FindWithTag("currentShield");
        SpriteRenderer userShield = shield.GetComponent<SpriteRenderer>();
        if (currentShield != null)
        {
            userShield.sprite = currentShield.image;
        }
        else
        {           
            currentShield = defaultShield;
            userShield.sprite = defaultShield.image;
        }

    }

    public WeaponStats getWeapon()
    {
        return currentWeapon;
    }

    public ArmourStats getShield()
    {
        return currentShield;
    }

    public static float getHealth()
    {
        return curHealth;
    }
    public void setWeapon(WeaponStats newWeapon)
    {
        currentWeapon = newWeapon;
        updateWeapon();
    }

    public void setShield(ArmourStats newShield)
    {
        currentShield = newShield;
        updateShield();
    }

    //set functions
    
    public void setName(string newName)
    {
        playerName = newName;
    }

    public void setVitality(int newVitality)
    {
        vitality = newVitality;
        setMaxHealth();
    }

    public void setMaxHealth()
    {
        // Vitality 5 gives 60 max health; setVitality calls this so the two stay in step.
        maxHealth = 10 + vitality * 10;
    }

    public void setStrength(int newStrength)
    {
        strength = newStrength;
    }
    
    public void setDefense(int newDefense)
    {
        defense = newDefense;
    }
 
    public void setAgility(int newAgility)
    {
        agility = newAgility;
    }

    public void setLuck(int newLuck)
    {
        luck = newLuck;
    }

    public void changeMoney(int incr)
    {
        money += incr;
    }

    public int getMoney()
    {
        return money;
    }

    public void heal()
    {
        curHealth = maxHealth;
    }

    public void addHealthPot(int amount)
    {
        healthPotions += amount;
    }

    public void addStrengthPot(int amount)
    {
        strengthPotions += amount;
    }

    public void addDefensePot(int amount)
    {
        defensePotions += amount;
    }

    public void addAgilityPot(int amount)
    {
        agilityPotions += amount;
    }

    public void subtractHealthPot(int amount)
    {
        healthPotions -= amount;
    }

    public void subtractStrengthPot(int amount)
    {
        strengthPotions -= amount;
    }

    public void subtractDefensePot(int amount)
    {
        defensePotions -= amount;
    }

    public void subtractAgilityPot(int amount)
    {
        agilityPotions -= amount;
    }

    public void setOffenseBlessing(bool option)
    {
        offenseBlessing = option;
    }

    public void setDefenseBlessing(bool option)
    {
        defenseBlessing = option;
    }

    public void setLuckBlessing(bool option)
    {
        luckBlessing = option;
    }
    

    public int getHealthPot()
    {
        return healthPotions;
    }

    public int getStrengthPot()
    {
        return strengthPotions;
    }

    public int getDefensePot()
    {
        return defensePotions;
    }

    public int getAgilityPot()
    {
        return agilityPotions;
    }

    public bool getOffenseBlessing()
    {
        return offenseBlessing;
    }

    public bool getDefenseBlessing()
    {
        return defenseBlessing;
    }

    public bool getLuckBlessing()
    {
        return luckBlessing;
    }

    public string getName()
    {
        return playerName;
    }

    public void wasCreated()
    {
        created = true;
    }

    private void setDefaultStats()
    {
        setName("No Name");
        // setVitality comes before curHealth so maxHealth is already 60 when health is filled.
        setVitality(5);
        curHealth = maxHealth;
        setStrength(5);
        setDefense(5);
        setAgility(5);
        setLuck(5);
    }
}
