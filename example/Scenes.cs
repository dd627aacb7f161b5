/*
 * Builds every scene by hand. Register maps each scene name to a builder, and Engine.Load runs
 * that builder before waking the new objects. The builders create objects with Make, Label and
 * Picture and wire them straight into the scripts' public fields, or into private ones through
 * Set. The four item tables are static and built once, so the shops, the player's defaults and the
 * enemy looks all share the same instances. The order within each table is what the shop buttons'
 * numbers refer to.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds each scene's objects in code, as Unity loads them from its scene files: the objects, names, tags,
// children, components and inspector values that the scripts look up or are given. Art is a blank placeholder.
public static class Scenes
{
    /// <summary>
    /// The index into this table identifies each weapon elsewhere. Blacksmith gives button i
    /// weaponNumber i and puts indices 0 to 2 in AxePanel and the rest in SwordPanel. Index 0 is
    /// also the player's default weapon and the weapon of the InBetween player. Arguments are name,
    /// cost, the two damage bounds, attack speed and description.
    /// </summary>
    public static readonly WeaponStats[] weapons =
    {
        Weapon("Basic Axe", 10, 2, 4, 1.0f, "A plain axe for a new fighter."),
        Weapon("Medium Axe", 40, 4, 7, 1.2f, "A heavier head, a harder blow."),
        Weapon("Heavy Axe", 90, 7, 12, 1.5f, "Slow, and it splits shields."),
        Weapon("Short Sword", 30, 3, 5, 0.8f, "Quick and light."),
        Weapon("Long Sword", 70, 5, 9, 1.0f, "A knight's blade."),
        Weapon("Katana", 120, 8, 13, 0.7f, "Folded steel, sharp as the wind."),
    };

    /// <summary>
    /// Index i is shield button i's armourNumber in Armoury, and index 0 is every character's
    /// default shield. The third argument is the defense bonus.
    /// </summary>
    public static readonly ArmourStats[] shields =
    {
        Shield("Wood Shield", 10, 1, "Planks and a strap."),
        Shield("Round Shield", 30, 2, "Bound in iron."),
        Shield("Spider Shield", 50, 3, "Woven from giant silk."),
        Shield("Stone Shield", 70, 4, "Heavy, and hard to break."),
        Shield("Engraved Stone Shield", 100, 5, "Runes harden the stone."),
        Shield("Plate Shield", 150, 6, "Forged steel plate."),
    };

    /// <summary>
    /// Each potion names the stat it raises as a string, followed by the buff amount and the cost.
    /// Index i is potion button i's potionNumber in Church.
    /// </summary>
    public static readonly PotionObject[] potions =
    {
        Potion("Health Potion", "health", 20, 10, "Restores health."),
        Potion("Strength Potion", "strength", 2, 15, "Raises strength."),
        Potion("Defense Potion", "defense", 2, 15, "Raises defense."),
        Potion("Agility Potion", "agility", 2, 15, "Raises agility."),
    };

    /// <summary>
    /// A blessing carries two stat names and one buff amount, and Luck Blessing names luck in both
    /// places. Index i is blessing button i's blessingNumber.
    /// </summary>
    public static readonly BlessingObject[] blessings =
    {
        Blessing("Offense Blessing", "agility", "strength", 1, 25, "Agility and strength for the next fight."),
        Blessing("Defense Blessing", "defense", "vitality", 1, 25, "Defense and vitality for the next fight."),
        Blessing("Luck Blessing", "luck", "luck", 2, 25, "Luck for the next fight."),
    };

    /// <summary>
    /// The seven sprite children shared by the player, the character display and every enemy, so
    /// all figures have parts with the same names.
    /// </summary>
    private static readonly string[] bodyParts = { "face", "body", "head", "arm", "forearm", "legR", "legL" };

    /// <summary>
    /// Three arena names build the same Arena, and the two towns share Town, differing only in the
    /// desert flag. A scene absent from this list can't be loaded: Engine.Load logs an error and
    /// leaves the current objects in place.
    /// </summary>
    public static void Register()
    {
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("CharacterCreator", CharacterCreator);
        Engine.Register("Town01", () => Town(false));
        Engine.Register("Town02", () => Town(true));
        Engine.Register("Blacksmith", Blacksmith);
        Engine.Register("Armoury", Armoury);
        Engine.Register("Church", Church);
        Engine.Register("InBetween", InBetween);
        Engine.Register("Prefight", Prefight);
        Engine.Register("arena", Arena);
        Engine.Register("GrassyArena", Arena);
        Engine.Register("SandyArena", Arena);
    }

    private static void MainMenu()
    {
        // Named CharacterDisplay rather than Player, so Character leaves it untagged.
        Character("CharacterDisplay");
        Make("Play").AddComponent<MainMenu>();
    }

    private static void CharacterCreator()
    {
        Character("CharacterDisplay");
        Transform stats = Make("Stats").transform;
        ChooseCharStats choose = stats.gameObject.AddComponent<ChooseCharStats>();
        // Each label is a child of Stats, so 'show Stats/Vitality' prints it.
        choose.vitText = Label("Vitality", stats);
        choose.strText = Label("Strength", stats);
        choose.defText = Label("Defense", stats);
        choose.agiText = Label("Agility", stats);
        choose.lucText = Label("Luck", stats);
        choose.unalocText = Label("Unallocated", stats);
        ChooseCharLook looks = Make("Looks").AddComponent<ChooseCharLook>();
        // The sprites are blank and counted per part: two heads, seven faces and nine legs.
        // RandomAppearance in InBetween gets sets of the same sizes.
        looks.headOptions = Art("head", 2);
        looks.faceOptions = Art("face", 7);
        looks.legOptions = Art("legs", 9);
        // Done uses the same MainMenu script as the main menu's Play.
        Make("Done").AddComponent<MainMenu>();
    }

    private static void Town(bool desert)
    {
        GameObject player = Character("Player");
        // speed is a private serialized field, so it is set through Set rather than assigned.
        Set(player.AddComponent<PlayerMovement>(), "speed", 4f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        GameObject cam = Make("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraMovement>().follow = player.transform;
        Make("Floor", null, "ground").AddComponent<Collider2D>();

        // The nine spawn points lie in a row at y -2, four units apart, starting at x -16. For
        // example, spawnChurch is at -16, spawnMainSpawn (index 3) is at -4 and spawnDesertArena
        // is at 16. Both towns build all nine, and every door gets the same array in this order.
        string[] spawnNames = { "Church", "Blacksmith", "Arena", "MainSpawn", "NextTown", "Armoury", "DesertChurch", "DesertBlacksmith", "DesertArena" };
        var spawnPoints = new Transform[spawnNames.Length];
        for (int i = 0; i < spawnNames.Length; i++)
        {
            spawnPoints[i] = Make("spawn" + spawnNames[i]).transform;
            spawnPoints[i].position = new Vector3(i * 4 - 16, -2, 0);
        }
        Text doorText = Label("DoorText", null);
        // Pairs of a door name and the scene that door loads. The desert town has five doors and
        // no Armoury. Its DesertArena door leads to Prefight, as the plain town's Arena door does,
        // and both NextTown doors lead to InBetween.
        string[] doors = desert
            ? new[] { "DesertChurch", "Church", "DesertBlacksmith", "Blacksmith", "DesertArena", "Prefight", "NextTown", "InBetween", "MainSpawn", "" }
            : new[] { "Church", "Church", "Blacksmith", "Blacksmith", "Armoury", "Armoury", "Arena", "Prefight", "NextTown", "InBetween", "MainSpawn", "" };
        for (int i = 0; i < doors.Length; i += 2)
        {
            // The door's name doubles as its tag.
            GameObject door = Make(doors[i], null, doors[i]);
            door.AddComponent<Collider2D>();
            EnterDoor enter = door.AddComponent<EnterDoor>();
            enter.player = player;
            enter.spawnPoint = spawnPoints;
            enter.doorText = doorText;
            enter.sceneName = doors[i + 1];
        }

        // Money and the Text it writes to sit on one object, as in Coins, which the shop scenes
        // use instead.
        GameObject coins = Make("Text_ Coin Counter");
        coins.AddComponent<Money>().coinAmount = coins.AddComponent<Text>();
        Transform portraitButton = Make("portraitButton").transform;
        Portrait portrait = portraitButton.gameObject.AddComponent<Portrait>();
        portrait.playerName = Label("Name", portraitButton);
        portrait.healthBar = Label("Health", portraitButton);
        portrait.face = Picture("face", portraitButton);
        portrait.head = Picture("head", portraitButton);
        // The red health bar is a root object, not a child of portraitButton.
        portrait.healthBarRed = Picture("healthBarFullp", null);
        Transform inventory = Make("inventoryPanel").transform;
        inventory.gameObject.AddComponent<CanvasGroup>();
        portrait.vitality = Label("Vitality", inventory);
        portrait.strength = Label("Strength", inventory);
        portrait.defense = Label("Defense", inventory);
        portrait.agility = Label("Agility", inventory);
        portrait.luck = Label("Luck", inventory);
        portrait.unallocated = Label("Unallocated", inventory);
        portrait.healthPotCount = Label("HealthPotions", inventory);
        portrait.strengthPotCount = Label("StrengthPotions", inventory);
        portrait.defensePotCount = Label("DefensePotions", inventory);
        portrait.agilityPotCount = Label("AgilityPotions", inventory);
        portrait.offenseBlessing = Picture("OffenseBlessing", inventory);
        portrait.defenseBlessing = Picture("DefenseBlessing", inventory);
        portrait.luckBlessing = Picture("LuckBlessing", inventory);
        // The five increment buttons share the incrementStat tag and carry only a Button, with no
        // script of their own.
        foreach (string stat in new[] { "inc_vit", "inc_str", "inc_def", "inc_agi", "inc_luc" })
        {
            Make(stat, inventory, "incrementStat").AddComponent<Button>();
        }
        GameObject buy = Make("buyStatPoint", inventory);
        buy.AddComponent<Button>();
        buy.AddComponent<BuyStat>();
        Label("Cost", buy.transform);
    }

    private static void Blacksmith()
    {
        Character("Player");
        // Each shop scene puts ShopMenu and its item list on one Canvas object. The list holds the
        // same array instances that the buttons index into.
        Canvas().AddComponent<WeaponList>().weapons = weapons;
        Money money = Coins();
        Transform axes = Make("AxePanel").transform;
        axes.gameObject.AddComponent<CanvasGroup>();
        Transform swords = Make("SwordPanel").transform;
        swords.gameObject.AddComponent<CanvasGroup>();
        for (int i = 0; i < weapons.Length; i++)
        {
            // ShopButton names each button after its item without spaces, so Basic Axe becomes
            // BasicAxe. Weapons 0 to 2 go under AxePanel and 3 to 5 under SwordPanel.
            GameObject button = ShopButton(weapons[i].weaponName, i < 3 ? axes : swords);
            WeaponShopButton shop = button.AddComponent<WeaponShopButton>();
            shop.weaponNumber = i;
            shop.wepName = Label("name", button.transform);
            shop.description = Label("description", button.transform);
            shop.cost = Label("cost", button.transform);
            // The Image and Button that ShopButton added become the shop script's display and
            // button.
            shop.imageDisplay = button.GetComponent<Image>();
            shop.shopButton = button.GetComponent<Button>();
            // Every button shares the one Money made above.
            shop.money = money;
        }
        GameObject page = Make("PageButton");
        ShopPages pages = page.AddComponent<ShopPages>();
        // These strings equal the names of the two panels made above, in axe-then-sword order.
        pages.panelName = new[] { "AxePanel", "SwordPanel" };
        pages.buttonText = Label("text", page.transform);
    }

    private static void Armoury()
    {
        Character("Player");
        Canvas().AddComponent<ArmourList>().armours = shields;
        Money money = Coins();
        for (int i = 0; i < shields.Length; i++)
        {
            // Shield buttons have no parent panel.
            GameObject button = ShopButton(shields[i].armourName, null);
            ArmouryShopButton shop = button.AddComponent<ArmouryShopButton>();
            shop.armourNumber = i;
            shop.armourName = Label("name", button.transform);
            shop.description = Label("description", button.transform);
            shop.cost = Label("cost", button.transform);
            shop.imageDisplay = button.GetComponent<Image>();
            shop.shopButton = button.GetComponent<Button>();
            shop.money = money;
        }
    }

    private static void Church()
    {
        Character("Player");
        PotionList list = Canvas().AddComponent<PotionList>();
        list.potions = potions;
        list.blessings = blessings;
        Money money = Coins();
        for (int i = 0; i < potions.Length; i++)
        {
            GameObject button = ShopButton(potions[i].potionName, null);
            ChurchShopButton shop = button.AddComponent<ChurchShopButton>();
            shop.potionNumber = i;
            shop.potionName = Label("name", button.transform);
            shop.description = Label("description", button.transform);
            shop.cost = Label("cost", button.transform);
            // Only potion buttons get an inInventory label; the blessing buttons below do not.
            shop.inInventory = Label("inInventory", button.transform);
            shop.imageDisplay = button.GetComponent<Image>();
            shop.shopButton = button.GetComponent<Button>();
            shop.money = money;
        }
        for (int i = 0; i < blessings.Length; i++)
        {
            GameObject button = ShopButton(blessings[i].blessingName, null);
            BlessingShopButton shop = button.AddComponent<BlessingShopButton>();
            shop.blessingNumber = i;
            shop.blessingName = Label("name", button.transform);
            shop.description = Label("description", button.transform);
            shop.cost = Label("cost", button.transform);
            shop.imageDisplay = button.GetComponent<Image>();
            shop.shopButton = button.GetComponent<Button>();
            shop.money = money;
        }
    }

    private static void InBetween()
    {
        // The InBetween player is built without Character, so it has no PlayerStats, setAppearance
        // or body parts. It is tagged Player, moved by the InBetween script at speed 5, and holds
        // Basic Axe through CurrentWeapon.
        GameObject player = Make("Player", null, "Player");
        Set(player.AddComponent<InBetween>(), "speed", 5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        GameObject weapon = Make("weapon", player.transform);
        weapon.AddComponent<SpriteRenderer>();
        weapon.AddComponent<CurrentWeapon>().currentWeapon = weapons[0];
        GameObject cam = Make("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<InBetweenCamera>().follow = player.transform;
        Make("Floor", null, "ground").AddComponent<Collider2D>();
        // HalfWay is a bare marker at x 52.
        Make("HalfWay").transform.position = new Vector3(52, 0, 0);
        Make("platform").AddComponent<Collider2D>();

        GameObject enemy = Make("Enemy");
        enemy.transform.position = new Vector3(6, -1.4f, 0);
        enemy.AddComponent<InBetweenAI>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Collider2D>();
        enemy.AddComponent<setEnemyAppearance>();
        foreach (string part in bodyParts) Make(part, enemy.transform).AddComponent<SpriteRenderer>();
        Make("weapon", enemy.transform).AddComponent<SpriteRenderer>();
        Make("shield", enemy.transform).AddComponent<SpriteRenderer>();

        RandomAppearance looks = Make("Spawner").AddComponent<RandomAppearance>();
        looks.heads = Art("head", 2);
        looks.faces = Art("face", 7);
        looks.legs = Art("legs", 9);
        // ConvertAll keeps table order, so weapons[i] here is the sprite of Scenes.weapons[i], and
        // likewise for shields.
        looks.weapons = System.Array.ConvertAll(weapons, w => w.image);
        looks.shields = System.Array.ConvertAll(shields, s => s.image);
        looks.gameObject.AddComponent<RandomPlatforms>();
    }

    private static void Prefight()
    {
        // The Prefight scene holds a single object, with its time set to 60.
        Make("Prefight").AddComponent<Prefight>().time = 60;
    }

    private static void Arena()
    {
        GameObject player = Character("Player");
        player.transform.position = new Vector3(-3, 0, 0);
        ArenaCombatControl control = player.AddComponent<ArenaCombatControl>();
        Set(control, "speed", 4f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerCollision>();
        player.AddComponent<PlayerHealth>();
        Make("kick", player.transform, "playerKick").AddComponent<Collider2D>();

        GameObject enemy = Make("Enemy");
        // The player at x -3 and the enemy at x 3 start six units apart.
        enemy.transform.position = new Vector3(3, 0, 0);
        EnemyAI ai = enemy.AddComponent<EnemyAI>();
        enemy.AddComponent<setEnemyAppearance>();
        enemy.AddComponent<EnemyCollision>();
        enemy.AddComponent<EnemyHealth>();
        control.Enemy = enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Collider2D>();
        foreach (string part in bodyParts) Make(part, enemy.transform).AddComponent<SpriteRenderer>();
        GameObject weapon = Make("weapon", enemy.transform, "enemyWeapon");
        weapon.AddComponent<SpriteRenderer>();
        weapon.AddComponent<Collider2D>();
        // The enemy's kick is a child of its weapon, unlike the player's kick, which hangs from
        // the player.
        Make("kick", weapon.transform, "enemyKick").AddComponent<Collider2D>();
        Make("shield", enemy.transform).AddComponent<SpriteRenderer>();

        GameObject banana = Make("banana", null, "projectile");
        banana.AddComponent<BananaMovement>();
        banana.AddComponent<Collider2D>();
        // Engine.Prefab takes the banana out of the scene's objects, so it is never woken, started
        // or updated. It remains only as the template handed to the AI.
        Engine.Prefab(banana);
        ai.bananaPrefab = banana;

        Make("healthbarFullp").AddComponent<SpriteRenderer>();
        Make("Floor", null, "ground").AddComponent<Collider2D>();
        Transform canvas = Canvas().transform;
        ArenaPortraits portraits = canvas.gameObject.AddComponent<ArenaPortraits>();
        portraits.playerName = Label("playerName", canvas);
        portraits.playerFace = Picture("playerFace", canvas);
        portraits.playerHead = Picture("playerHead", canvas);
        portraits.healthBar = Label("playerHealth", canvas);
        portraits.enemyName = Label("enemyName", canvas);
        // The enemy's name label starts as Enemy when the scene is built, while the player's name
        // label starts empty.
        portraits.enemyName.text = "Enemy";
        portraits.enemyFace = Picture("enemyFace", canvas);
        portraits.enemyHead = Picture("enemyHead", canvas);
        portraits.enemyHealthBar = Label("enemyHealth", canvas);
        // These two bar images are made but not handed to any script.
        Picture("playerHealthBar", canvas);
        Picture("enemyHealthBar", canvas);
    }

    // The character, built the same way wherever it appears, and first in its scene.
    private static GameObject Character(string name)
    {
        // Only a character named Player gets the Player tag; CharacterDisplay stays Untagged.
        GameObject root = Make(name, null, name == "Player" ? "Player" : "Untagged");
        PlayerStats stats = root.AddComponent<PlayerStats>();
        // Basic Axe and Wood Shield are the defaults, taken from index 0 of their tables.
        stats.defaultWeapon = weapons[0];
        stats.defaultShield = shields[0];
        root.AddComponent<setAppearance>();
        root.AddComponent<Collider2D>();
        foreach (string part in bodyParts) Make(part, root.transform).AddComponent<SpriteRenderer>();
        // The weapon child carries the currentWeapon tag and a collider. The shield child is
        // tagged currentShield and has no collider.
        GameObject weapon = Make("weapon", root.transform, "currentWeapon");
        weapon.AddComponent<SpriteRenderer>();
        weapon.AddComponent<Collider2D>();
        Make("shield", root.transform, "currentShield").AddComponent<SpriteRenderer>();
        return root;
    }

    private static GameObject Canvas()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<ShopMenu>();
        return canvas;
    }

    private static Money Coins()
    {
        GameObject coins = Make("Text_ Coin Counter");
        Money money = coins.AddComponent<Money>();
        money.coinAmount = coins.AddComponent<Text>();
        return money;
    }

    private static GameObject ShopButton(string item, Transform parent)
    {
        // Spaces are dropped from the name, so Engraved Stone Shield becomes EngravedStoneShield.
        GameObject button = Make(item.Replace(" ", ""), parent);
        button.AddComponent<Button>();
        button.AddComponent<Image>();
        return button;
    }

    private static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        // Objects are Untagged and top-level unless a tag or parent is given.
        var o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.SetParent(parent);
        return o;
    }

    private static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    private static Image Picture(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Image>();
    }

    private static Sprite[] Art(string name, int count)
    {
        var sprites = new Sprite[count];
        // Sprites are named by part and index, so Art("face", 7) gives face0 to face6.
        for (int i = 0; i < count; i++) sprites[i] = new Sprite(name + i);
        return sprites;
    }

    // An inspector value on a script's private [SerializeField] field.
    private static void Set(object script, string field, object value)
    {
        // Private fields declared in a base class aren't found. A missing field makes GetField
        // return null and SetValue throw while the scene is being built.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    private static WeaponStats Weapon(string name, int cost, int min, int max, float speed, string description)
    {
        // Items are made in code as ScriptableObject instances. The object name and the display
        // name are the same string, and the sprite is a blank one named after the item.
        WeaponStats w = ScriptableObject.CreateInstance<WeaponStats>();
        w.name = w.weaponName = name;
        w.cost = cost;
        w.damageMin = min;
        w.damageMax = max;
        w.attackSpeed = speed;
        w.weaponDescription = description;
        w.image = new Sprite(name);
        return w;
    }

    private static ArmourStats Shield(string name, int cost, int defense, string description)
    {
        ArmourStats a = ScriptableObject.CreateInstance<ArmourStats>();
        a.name = a.armourName = name;
        a.cost = cost;
        a.defenseBonus = defense;
        a.armourDescription = description;
        a.image = new Sprite(name);
        return a;
    }

    private static PotionObject Potion(string name, string stat, int amount, int cost, string description)
    {
        PotionObject p = ScriptableObject.CreateInstance<PotionObject>();
        p.name = p.potionName = name;
        p.stat = stat;
        p.buffAmount = amount;
        p.cost = cost;
        p.potionDescription = description;
        p.image = new Sprite(name);
        return p;
    }

    private static BlessingObject Blessing(string name, string stat1, string stat2, int amount, int cost, string description)
    {
        BlessingObject b = ScriptableObject.CreateInstance<BlessingObject>();
        b.name = b.blessingName = name;
        b.stat1 = stat1;
        b.stat2 = stat2;
        b.buffAmount = amount;
        b.cost = cost;
        b.blessingDescription = description;
        b.image = new Sprite(name);
        return b;
    }
}
