/*
 * Runs point-buy stat allocation for a new character: five stats start at 5 with 10 unallocated
 * points, and each increment or decrement button moves one point between a stat and the pool.
 * After every change the labels are rewritten and all values are pushed into PlayerStats on the
 * CharacterDisplay object, whose static fields carry them into later scenes. Randomizing
 * redistributes the same 35 points with none left over. The name and unallocated count are static
 * here as well.
 */
using UnityEngine;
using UnityEngine.UI;

//store stats created by player
public class ChooseCharStats : MonoBehaviour {

    //elements for stats and points
    public static string playerName;
    public Text vitText;
    public Text strText;
    public Text defText;
    public Text agiText;
    public Text lucText;
    public Text unalocText;
    //hold amount created by player
    private int vitality;
    private int strength;
    private int defense;
    private int agility;
    private int luck;
    public static int unallocated;
    private PlayerStats stats;

	// Use this for initialization
    //set everything up
	void Start () 
    {
        vitality = 5;
        strength = 5;
        defense = 5;
        agility = 5;
        luck = 5;
        unallocated = 10;
        stats = GameObject.Find("CharacterDisplay").GetComponent<PlayerStats>();

        updateScore();
        setStats();

	}

    //store into global variables to be used
    public void setStats()
    {
        stats.setName(playerName);
        stats.setVitality(vitality);
        stats.setStrength(strength);
        stats.setDefense(defense);
        stats.setAgility(agility);
        stats.setLuck(luck);
        // wasCreated marks the stats as set, so PlayerStats.Start does not replace them with its
        // defaults on entering the arena.
        stats.wasCreated();
    }

    /// <summary>
    /// Rebuilds every label from the current values; each change calls it before setStats.
    /// </summary>
    private void updateScore()
    {
        unalocText.text = "Unallocated: " + unallocated.ToString();
        vitText.text = "Vitality: " + vitality.ToString();
        strText.text = "Strength: " + strength.ToString();
        defText.text = "Defense: " + defense.ToString();
        agiText.text = "Agility: " + agility.ToString();
        lucText.text = "Luck: " + luck.ToString();
    }
    
    //randomize player stats
    public void randomStats()
    {
        // Each stat begins at 1 and 30 more points are dealt, keeping the 35-point total that
        // Start gives (5 times 5 plus 10).
        int total = 30;
        int nvitality = 1;
        int ndefense = 1;
        int nstrength = 1;
        int nagility = 1;
        int nluck = 1;
        int curstat = Random.Range(1, 6);
        
        // Each pass picks a random stat (1 to 5, upper bound excluded) and gives it 1 or 2 points
        // while more than 4 remain; at 4 or fewer it gives 1 up to what is left, so total never
        // goes below zero and the loop ends exactly at 0.
        while (total != 0)
        {
            int tempstat;
            if (curstat == 1)
            {
                if (total > 4)
                    tempstat = Random.Range(1, 3);
                else
                    tempstat = Random.Range(1, total+1);
                nvitality += tempstat;
                total -= tempstat;

            }

            if (curstat == 2)
            {
                if (total > 4)
                    tempstat = Random.Range(1, 3);
                else
                    tempstat = Random.Range(1, total+1);
                nstrength += tempstat;
                total -= tempstat;
            }

            if (curstat == 3)
            {
                if (total > 4)
                    tempstat = Random.Range(1, 3);
                else
                    tempstat = Random.Range(1, total+1);
                ndefense += tempstat;
                total -= tempstat;
            }

            if (curstat == 4)
            {
                if (total > 4)
                    tempstat = Random.Range(1, 3);
                else
                    tempstat = Random.Range(1, total+1);
                nagility += tempstat;
                total -= tempstat;
            }

            if (curstat == 5)
            {
                if (total > 4)
                    tempstat = Random.Range(1, 3);
                else
                    tempstat = Random.Range(1, total+1);
                nluck += tempstat;
                total -= tempstat;
            }
            curstat = Random.Range(1, 6);
        }
        vitality = nvitality;
        strength = nstrength;
        defense = ndefense;
        agility = nagility;
        luck = nluck;
        // total is always 0 here, so a randomized character has no unallocated points.
        unallocated = total;
        updateScore();
        setStats();  
    }

    //change name
    public void change_name(string newName)
    {
        // Only the name is pushed here; the stats in PlayerStats are left as they were.
        playerName = newName;
        stats.setName(playerName);
    }
    //when increment stat button is pressed...
    public void inc_vit()
    {
        // Spending stops once the pool is empty, so stats can only rise by points left over or
        // given back.
        if (unallocated > 0)
        {
            unallocated--;
            vitality++;
            updateScore();
            setStats();
        }
    }

    public void inc_str()
    {
        if (unallocated > 0)
        {
            unallocated--;
            strength++;
            updateScore();
            setStats();
        }
    }

    public void inc_def()
    {
        if (unallocated > 0)
        {
            unallocated--;
            defense++;
            updateScore();
            setStats();
        }
    }

    public void inc_agi()
    {
        if (unallocated > 0)
        {
            unallocated--;
            agility++;
            updateScore();
            setStats();
        }
    }

    public void inc_luc()
    {
        if (unallocated > 0)
        {
            unallocated--;
            luck++;
            updateScore();
            setStats();
        }
    }

    //when decrement button is pressed
    public void dec_str()
    {
        // A stat cannot drop below 1; each point removed goes back to the pool.
        if (strength > 1)
        {
            strength--;
            unallocated++;
            updateScore();
            setStats();
        }
    }

    public void dec_vit()
    {
        if (vitality > 1)
        {
            vitality--;
            unallocated++;
            updateScore();
            setStats();
        }
    }

    public void dec_def()
    {
        if (defense > 1)
        {
            defense--;
            unallocated++;
            updateScore();
            setStats();
        }
    }

    public void dec_agi()
    {
        if (agility > 1)
        {
            agility--;
            unallocated++;
            updateScore();
            setStats();
        }
    }

    public void dec_luc()
    {
        if (luck > 1)
        {
            luck--;
            unallocated++;
            updateScore();
            setStats();
        }
    }

}
