/*
 * Runs the player's portrait and inventory panel: Start caches the PlayerStats and setAppearance
 * components on the Player object, copies name, face, head and tint into the portrait, fills the
 * panel and hides it. Each frame Update redraws the health text and red bar from the static health
 * values and shows the stat-increment buttons only while unallocated points remain. OnClick
 * toggles the panel, refreshing its numbers just before it opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class Portrait : MonoBehaviour {

    //variables for each object
    private setAppearance appearance;
    private PlayerStats stats;

    //health and defense
    public Text healthBar;
    public Image healthBarRed;

    //charater looks
    public Text playerName;
    public Image face;
    public Image head;
    private Color characterColor;

    //player inventory
    private CanvasGroup inventory;
    private GameObject[] buttons;

    //character stats
    public Text vitality;
    public Text strength;
    public Text defense;
    public Text agility;
    public Text luck;
    //display for unallocated
    public Text unallocated;
    /// <summary>
    /// Static and shared; Update reads it every frame to show or hide the increment buttons.
    /// </summary>
    public static int unallocatedStats;

    public Text healthPotCount;
    public Text strengthPotCount;
    public Text defensePotCount;
    public Text agilityPotCount;

    public Image offenseBlessing;
    public Image defenseBlessing;
    public Image luckBlessing;

    // Use this for initialization
    void Start () {
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        appearance = GameObject.Find("Player").GetComponent<setAppearance>();
        inventory = GameObject.Find("inventoryPanel").GetComponent<CanvasGroup>();
        // FindGameObjectsWithTag returns only active objects, so the buttons must be active when
        // Start runs; the array is then kept while Update toggles them.
        buttons = GameObject.FindGameObjectsWithTag("incrementStat");
        // Replaces any image set in the inspector with the one found by name.
        healthBarRed = GameObject.Find("healthBarFullp").GetComponent<Image>();

        //set display for character creation
        characterColor = appearance.getColor();
        playerName.text = stats.getName();
        face.sprite = appearance.getFace();
        head.sprite = appearance.getHead();
        head.color = characterColor;

        offenseBlessing.color = Color.white;
        defenseBlessing.color = Color.white;
        luckBlessing.color = Color.white;

        setInventory();

        inventory.alpha = 0;
        inventory.interactable = false;
        inventory.blocksRaycasts = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerStats.curHealth <= 0)
        {
            healthBarRed.enabled = false;
        }
        else
        {
            healthBarRed.enabled = true;
        }
        healthBar.text = PlayerStats.curHealth.ToString() + " / " + PlayerStats.maxHealth.ToString();
        // Fill is the health fraction, e.g. 30 of 60 gives 0.5.
        healthBarRed.fillAmount = PlayerStats.curHealth / PlayerStats.maxHealth;

        //display buttons
        if (unallocatedStats > 0)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetActive(false);
            }
        }
	}

    public void setInventory()
    {
        vitality.text = PlayerStats.vitality.ToString();
        strength.text = PlayerStats.strength.ToString();
        defense.text = PlayerStats.defense.ToString();
        agility.text = PlayerStats.agility.ToString();
        luck.text = PlayerStats.luck.ToString();
        unallocated.text = unallocatedStats.ToString();

        // Recomputes max health from the current vitality so the health display follows stat
        // changes.
        stats.setMaxHealth();

        healthPotCount.text = PlayerStats.healthPotions.ToString();
        strengthPotCount.text = PlayerStats.strengthPotions.ToString();
        defensePotCount.text = PlayerStats.defensePotions.ToString();
        agilityPotCount.text = PlayerStats.agilityPotions.ToString();

        //display blessings
        if (PlayerStats.offenseBlessing)
        {
            // Icons only turn green here; they go back to white only in Start.
            offenseBlessing.color = Color.green;
        }
        if (PlayerStats.defenseBlessing)
        {
            defenseBlessing.color = Color.green;
        }
        if (PlayerStats.luckBlessing)
        {
            luckBlessing.color = Color.green;
        }
    }

    public void OnClick()
    {
        // Only exact alpha values 1 and 0 toggle; interactable and blocksRaycasts follow alpha so
        // a hidden panel takes no clicks.
        if (inventory.alpha == 1)
        {
            //close inventory
            inventory.alpha = 0;
            inventory.interactable = false;
            inventory.blocksRaycasts = false;
        }
        else if (inventory.alpha == 0)
        {
            setInventory();
            //open inventory
            inventory.alpha = 1;
            inventory.interactable = true;
            inventory.blocksRaycasts = true;
        }
               
    }
}
