/*
 * Fills the arena HUD. At start it copies the player's name, face, head sprite and colour, and the
 * enemy's portrait, into UI elements. Each frame it then shows both fighters' health as "current /
 * max" text and as a red fill bar, which is hidden once health reaches 0 or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaPortraits : MonoBehaviour
{
    // logic for showing player name and appearance in the arena
    private setAppearance appearance;
    private setEnemyAppearance enemyAppearance;
    private PlayerStats stats;
    public Text playerName;
    public Image playerFace;
    public Image playerHead;
    private Color playerColor;
    public Text healthBar;
    public Image healthBarRed;

    // logic for showing enemy name and appearance in the arena
    private EnemyAI enemy;
    public Text enemyName;
    public Image enemyFace;
    public Image enemyHead;
    private Color enemyColor;
    public Text enemyHealthBar;
    public Image enemyHealthBarRed;




    // Use this for initialization
    void Start()
    {
        // Scene objects are found by exact name, so renaming Player, Enemy, playerHealthBar or
        // enemyHealthBar breaks these lookups; the found health bar images replace whatever was
        // set in the inspector.
        stats      = GameObject.Find("Player").GetComponent<PlayerStats>();
        appearance = GameObject.Find("Player").GetComponent<setAppearance>();
        enemyAppearance = GameObject.Find("Enemy").GetComponent<setEnemyAppearance>();
        healthBarRed = GameObject.Find("playerHealthBar").GetComponent<Image>();
        enemyHealthBarRed = GameObject.Find("enemyHealthBar").GetComponent<Image>();
        enemy      = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        playerColor = appearance.getColor();

        playerName.text = stats.getName();
        playerFace.sprite = appearance.getFace();
        playerHead.sprite = appearance.getHead();
        playerHead.color  = playerColor;
        enemyPortrait();

    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerStats.curHealth <= 0) {
            healthBarRed.enabled = false;
        }
        else
        {
            healthBarRed.enabled = true;
        }
        healthBar.text = PlayerStats.curHealth.ToString() + " / " + PlayerStats.maxHealth.ToString();
        healthBarRed.fillAmount = PlayerStats.curHealth / PlayerStats.maxHealth;

        if(enemy.enemyHealth <= 0) {
            enemyHealthBarRed.enabled = false;
        }
        else
        {
            enemyHealthBarRed.enabled = true;
        }
        // Uses enemy.original as the enemy's maximum for both the text and the fill ratio.
        enemyHealthBar.text = enemy.enemyHealth.ToString() + " / " + enemy.original;
        enemyHealthBarRed.fillAmount = enemy.enemyHealth / enemy.original;
    }

    public void enemyPortrait()
    {
        // Reads the static sprites and colour on setEnemyAppearance, not the instance fetched in
        // Start.
        enemyFace.sprite = setEnemyAppearance.face;
        enemyHead.sprite = setEnemyAppearance.head;
        enemyHead.color = setEnemyAppearance.color;
    }
}
