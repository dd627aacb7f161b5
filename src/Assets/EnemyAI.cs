/*
 * Drives an arena opponent by searching a decision tree whose inner nodes are the d_ tests
 * (distance, health, aggression, player input) and whose leaves are the a_ actions. Start
 * randomises health and cooldowns, caches the player and its own Rigidbody2D and Animator, then
 * builds the tree into root. Each frame Update copies the player's combat flags from
 * ArenaCombatControl and health from PlayerStats, handles knockback, ticks the cooldowns and then
 * searches the tree. Actions share state through the cooldown timers, the animator booleans and
 * the static LookRight, isEnemyKicking and isEnemyPushing flags.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

/// <summary>
/// Root node; BuildDecisionTree gives it d_inAttackRange as its decision and the two top subtrees
/// as children.
/// </summary>
public DecisionTree root;
	private float speed = 1f;
	/// <summary>
	/// Seconds between tree searches once actionDelay has been set.
	/// </summary>
	private float searchDelay = 0.2f;
	public GameObject bananaPrefab;
	/// <summary>
	/// Static, so it is shared by every EnemyAI; within this class only a_moveToPlayer sets it, and
	/// pushes and jumps read it to pick a direction relative to facing.
	/// </summary>
	public static bool LookRight = true;
	private Transform target;
	/// <summary>
	/// Attack cooldown; it starts at 0 so the first a_attack fires at once, then reloads from
	/// attackSpeed.
	/// </summary>
	private float coolDown;
	private float searchCoolDown;
	public float enemyHealth;
	public float original;
	public float playerHealth;
	public float playerHealthOriginal;
	private bool set;
	private float attackSpeed;
	private float randomSpeed;
	/// <summary>
	/// Space presses counted inside the current aggression window; d_isPlayerAggresive needs more
	/// than 15.
	/// </summary>
	private float spaceBarCounter;

	/// <summary>
	/// Once any action sets this, Update searches only every searchDelay seconds instead of every
	/// frame.
	/// </summary>
	private bool actionDelay;
	public static bool isEnemyKicking;
	public static bool isEnemyPushing;
	private float kickCoolDown;
	private float kickTimer;
	private float aggressiveTimer;
	private bool aggressiveCheck;
	private bool isAggressive;

	private bool isPlayerAttacking = false;
	private bool isPlayerBlocking = false;
	private bool isPlayerKicking = false;
	private bool isPlayerPushing = false;
	/// <summary>
	/// Delay from the second counted knockback to the counter-jump: 2 s at first, 1.5 s after each
	/// jump.
	/// </summary>
	private float playerPushingTimer;
	private	float throwCoolDown;
	private	float throwTimer;

	Rigidbody2D Player, Enemy;
	private	Animator myAnimator;
	private bool canJump;
	private int playerPushingCounter;

	/// <summary>
	/// Shared by a_randomAction, a_randomBlock and a_randomAttack, so a pick by any one of them
	/// also holds off the other two.
	/// </summary>
	private float randomActionCoolDown;
	private float randomAction;
	private float randomActionSpeed;




	// Use this for initialization
	void Start () {
		throwTimer = 2f;
		throwCoolDown = 1f;
		playerPushingTimer = 2f;
		aggressiveTimer = 3f;
		kickTimer = 5f;
		// Float Random.Range includes both ends, so the attack interval is between 0 and 1 s.
		randomSpeed = Random.Range(0f, 1f);
		attackSpeed = randomSpeed;

		randomActionSpeed = Random.Range (0f, 2f);
		randomAction = randomActionSpeed;

		// The int overload excludes the max, so health is 50 to 499; original keeps this start
		// value for d_isHpLow.
		enemyHealth = Random.Range(50,500);
		original = enemyHealth;
		playerHealth = PlayerStats.getHealth();
		playerHealthOriginal = playerHealth;
		// root must exist before BuildDecisionTree fills it in.
		root = new DecisionTree();
		target = GameObject.FindGameObjectWithTag("Player").transform;
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
		myAnimator = this.GetComponent<Animator>();
		Enemy = this.GetComponent<Rigidbody2D>();
		BuildDecisionTree();

	}

	// Update is called once per frame
	void Update () {
		// Input-derived state is refreshed first so this frame's search sees this frame's player
		// flags.
		AggressiveCoolDown();
		BlockCheck();
		AttackCheck();
		KickCheck();
		HpCheck();
		PushCheck ();
		getPushed();
		throwCoolDown -= Time.deltaTime;
		coolDown -= Time.deltaTime;
		kickCoolDown -=  Time.deltaTime;
		randomActionCoolDown -= Time.deltaTime;


		// Armed by getPushed after two counted pushes; the jump fires once this timer runs out.
		if (canJump) {
			playerPushingTimer -= Time.deltaTime;
			if (playerPushingTimer <= 0) {
				JumpPlayer ();
				playerPushingTimer = 1.5f;
				canJump = false;
			}
		}





		// While actionDelay is false the else branch searches every frame; after the first action
		// sets it, searches are throttled to one per searchDelay.
		if (actionDelay) {
			searchCoolDown -= Time.deltaTime;
			if(searchCoolDown <= 0) {
				searchCoolDown = searchDelay;
				root.search();
			}
		}
		else {
			root.search();
			actionDelay = false;
		}




	}


	/// <summary>
	/// Runs every frame the player's push flag stays set within 2.5 units, so each such frame adds
	/// force and raises the counter.
	/// </summary>
	public void getPushed() {
		if (Vector3.Distance (transform.position, target.position) < 2.5 && isPlayerPushing) {
			myAnimator.SetBool ("knockBack", true);
			myAnimator.SetBool ("kick", false);
			myAnimator.SetBool ("attack", false);
			myAnimator.SetBool ("block", false);
			playerPushingCounter += 1;
			Invoke ("StopKnockAnimation" ,0.5f);
			// The force points opposite the facing direction, knocking the enemy back.
			if (LookRight == true) {
				Enemy.AddForce (new Vector2 (-500, 0));
			} else {
				Enemy.AddForce (new Vector2 (500, 0));
			}
			// Two counted pushes arm canJump; Update then waits playerPushingTimer before calling
			// JumpPlayer.
			if (playerPushingCounter >= 2) {
				playerPushingCounter = 0;
				canJump = true;
			}

		}



	}
	public void StopKnockAnimation() {
		myAnimator.SetBool ("knockBack", false);

	}


	/// <summary>
	/// The jump happens only if the player is within 6 units when the timer ends; otherwise it is
	/// dropped, since Update clears canJump either way.
	/// </summary>
	public void JumpPlayer() {
		if (Vector3.Distance (transform.position, target.position) < 6) {
			if (LookRight == true) {
				Enemy.AddForce (new Vector2 (200, 1000));
			} else {
				Enemy.AddForce (new Vector2 (-200, 1000));}

		}


	}

	/// <summary>
	/// The first Space press opens a window timed by aggressiveTimer (3 s at first, 5 s after each
	/// reset); when it runs out, the count and flag clear. Example: 16 presses inside one window
	/// make d_isPlayerAggresive true.
	/// </summary>
	public void AggressiveCoolDown() {
		if (Input.GetKeyDown (KeyCode.Space)) {
			spaceBarCounter += 1;
			aggressiveCheck = true;

		}
		if (aggressiveCheck) {
			aggressiveTimer -= Time.deltaTime;
		}
		if (aggressiveTimer <= 0) {
			aggressiveCheck = false;
			spaceBarCounter = 0;
			aggressiveTimer = 5f;
		}
	}

	/// <summary>
	/// Also clears the kick animation whenever the player is not blocking.
	/// </summary>
	public void BlockCheck() {
		isPlayerBlocking = ArenaCombatControl.block;
		Debug.Log (isPlayerBlocking + "Enemy");
		if (isPlayerBlocking == false) {
			myAnimator.SetBool ("kick", false);

		}
	}
	public void AttackCheck() {
		isPlayerAttacking = ArenaCombatControl.attack;
	}

	public void KickCheck() {
		isPlayerKicking = ArenaCombatControl.kick;
	}

	public void HpCheck() {
		playerHealth = PlayerStats.curHealth;
	}
	public void PushCheck() {
		isPlayerPushing = ArenaCombatControl.push;
	}

	/// <summary>
	/// Removes the whole GameObject once health reaches 0 or below.
	/// </summary>
	public void Damage(int amount){
		enemyHealth -= amount;
		if (enemyHealth <= 0) {
			Destroy (this.gameObject);
		}
	}

	public int getDamageOutput() {
		return 20;
	}

	public bool d_isPlayerAttacking() {

		if (isPlayerAttacking == true) {
			return true;
		} 
		else {

			Debug.Log ("Player Not Attacking");
			return false;
		}
	}

	public bool d_isPlayerKicking() {
		if (isPlayerKicking == true) {
			return true;
		} else {

			return false;
		}
	}

	/// <summary>
	/// In range means strictly between 1 and 1.5 units: at 1.2 it stops the walk animation and
	/// returns true. Every call clears both static enemy flags, so a kick or push flag lasts only
	/// until the next search.
	/// </summary>
	public bool d_inAttackRange(){
		isEnemyKicking = false;
		isEnemyPushing = false;
		if(Vector3.Distance(transform.position, target.position) < 1.5 && Vector3.Distance(transform.position, target.position) > 1)
		{
			myAnimator.SetFloat("speed", 0);
			return true;
		}

		myAnimator.SetBool("kick", false);
		myAnimator.SetBool("attack", false);
		myAnimator.SetBool("block", false);
		myAnimator.SetBool ("push", false);
		return false;
	}

	/// <summary>
	/// Returns false, and sets the walk animation, only when the player is nearer than 1 unit;
	/// otherwise true.
	/// </summary>
	public bool d_isPlayerTooClose(){
		if(Vector3.Distance(transform.position, target.position) < 1)
		{
			myAnimator.SetFloat("speed", 1);
			return false;}
		return true;
	}

	/// <summary>
	/// True only in the 7.5 to 12 unit band; nearer or farther it is false.
	/// </summary>
	public bool d_isPlayerTooFar(){
		if(Vector3.Distance(transform.position, target.position) > 7.5f && Vector3.Distance(transform.position, target.position) < 12)
		{
			return true;}
		return false;
	}


	public bool d_isPlayerAggresive() {
		if (spaceBarCounter > 15 && aggressiveTimer > 0) {
			isAggressive = true;
			Debug.Log ("Aggressive");
			return true;
		} else {
			isAggressive = false;
			Debug.Log ("Not Aggresive");
			return false;
		}
	}

	public bool d_isPlayerBlocking(){
		if (isPlayerBlocking == true) {
			return true;
		} else {


			return false;	 	
		}


	}

	/// <summary>
	/// Compares with the health read in Start: if it started at 100, 49 counts as low but 50 does
	/// not.
	/// </summary>
	public bool d_isPlayerHpLow() {
		if (playerHealthOriginal / 2 > playerHealth) {
			Debug.Log ("Player Half Health");
			return true;
		} else {
			Debug.Log ("Player Full Health");
			return false;	}
	}

	public bool d_isHpLow(){
			if(original/2 > enemyHealth)
			{
				Debug.Log ("Enemy Half Health");
				return true;
			}
			else {
				Debug.Log ("Enemy Full Health");
				return false;
			}
	}

	public bool d_randomDecision75(){
		// The int overload excludes 4, so i is 1, 2 or 3 and the result is true two times in
		// three.
		int i = Random.Range(1,4);

		if (i == 1) {
			return false;
		} else {
			return true;}
	}


	//ACTIONS

	public void a_attack(){
		actionDelay = true;
		myAnimator.SetFloat ("speed", 0);
		// Not only the attack but also the stop of velocity waits on the cooldown; while it runs,
		// the attack animation is switched off.
		if (coolDown <= 0 ) {
			coolDown = attackSpeed;
			Debug.Log ("attacking");
			myAnimator.SetBool ("attack", true);
			Enemy.velocity = Vector2.zero;
		} else {myAnimator.SetBool ("attack", false);}
	}

	public void a_jumpOverPlayer(){
		actionDelay = true;
		if (LookRight == true) {
			Debug.Log ("Over Yo HEAD");
			Enemy.AddForce (new Vector2(100, 1000));
		} else {
			Debug.Log ("Over Yo HEAD");
			Enemy.AddForce (new Vector2(-100, 1000));
		}
		}

	public void a_push() {
		actionDelay = true;
		// Resetting the count and window ends the current aggressive streak; isEnemyPushing is
		// raised 0.1 s later through Invoke.
		aggressiveTimer = 5f;
		spaceBarCounter = 0;
		myAnimator.SetBool ("push", true);
		Debug.Log ("Pushing");
		Invoke ("enemyPushing", 0.1f);
	}

	public void enemyPushing() {
		isEnemyPushing = true;
	}
	/// <summary>
	/// Unlike a_attack, it ignores coolDown and does not set actionDelay.
	/// </summary>
	public void a_superAttack(){
		myAnimator.SetFloat ("speed", 0);
		Debug.Log ("attacking");
		myAnimator.SetBool ("attack", true);
	}

	public void a_jumpBack() {
		actionDelay = true;
		if (LookRight == true) {
			Enemy.AddForce (new Vector2 (-250, 500));} else {
			Enemy.AddForce (new Vector2 (250, 500));}
		}

	public void a_jump() {
		actionDelay = true;
		Enemy.AddForce (new Vector2 (0, 500));
	}

	public void a_block(){
		Debug.Log ("Block");
		actionDelay = true;
		myAnimator.SetBool ("attack", false);
		myAnimator.SetBool ("block", true);
		Enemy.velocity = Vector2.zero;
	}

	public void a_kick(){
		actionDelay = true;
		// Kicks at most every kickTimer (5 s); while the cooldown runs, it plays the attack
		// animation instead.
		if (kickCoolDown <= 0 ) {
			isEnemyKicking = true;
			kickCoolDown = kickTimer;
			Debug.Log("kicking");
			myAnimator.SetBool("kick", true);
			Enemy.velocity = Vector2.zero;
		}
		else {myAnimator.SetBool("kick", false);
			myAnimator.SetBool("attack", true);}
	}
	public void a_throw() {
		actionDelay = true;
		myAnimator.SetFloat ("speed", 0);
		// Throws at most every throwTimer (2 s); the first throw can come 1 s after Start, because
		// throwCoolDown starts at 1. The banana spawns 0.2 s later via Invoke.
		if(throwCoolDown <= 0) {
			throwCoolDown = throwTimer;
			Debug.Log ("throwing");
			myAnimator.SetBool ("throw", true);
			Invoke ("bananaToss", 0.2f);
		} else {myAnimator.SetBool("throw", false);}
		}

		public void bananaToss() {
			// The offset turns with the enemy, so the spawn point sits up and in front of the side
			// it faces.
			Vector3 fireDirection = transform.rotation * new Vector3 (0.5f, 0.5f, 0);
			Instantiate (bananaPrefab, transform.position + fireDirection, transform.rotation);
		}

	public void a_AttackOrRandom() {
		Debug.Log ("Action");
		// Both arguments are ints, so the int overload returns 1 or 2 and exactly one branch runs.
		float i = Random.Range(1, 3);
		actionDelay = true;

		if (i == 1) {
			a_attack();


		}


		if (i == 2) {
			a_randomAction ();



		}
	}

	public void a_randomAction() {
		Debug.Log ("Action");
		// i is 0 to 499: below 125 pushes, 125 to 225 attacks, 226 to 300 jumps back, 301 to 400
		// kicks, above 400 attacks; e.g. 260 jumps back.
		float i = Random.Range(0, 500);
		actionDelay = true;

		if (randomActionCoolDown <= 0 ) {
			randomActionCoolDown = randomAction;
			if (i < 125) {
				a_push ();
			} 
			if (i > 225 && i <= 300) {
				a_jumpBack ();
			}
			if (i >= 125 && i <= 225) {
				a_attack ();
			}
			if (i > 300 && i <= 400) {
				a_kick ();
			}
			if (i > 400) {
				a_attack ();
			}
		}
	}

	public void a_randomBlock() {
		// i is 0 to 349: below 125 jumps over, 125 to 200 jumps back, 201 to 249 pushes, above 250
		// blocks.
		float i = Random.Range(0, 350);
		actionDelay = true;

		if (randomActionCoolDown <= 0 ) {
			randomActionCoolDown = randomAction;
			if (i < 125) {
				a_jumpOverPlayer ();
			} 
			if (i >= 125 && i <= 200) {
				a_jumpBack ();
			}
			if (i > 200 && i < 250) {
				a_push ();
			}
			if (i > 250) {
				a_block ();
			}
		}

	}

	public void a_randomAttack(){
		// i is 0 to 249: below 125 attacks, 125 to 200 kicks, above 200 throws.
		float i = Random.Range (0, 250);
		actionDelay = true;


		if(randomActionCoolDown <= 0) {
			randomActionCoolDown = randomAction;

			if (i < 125) {
				a_attack ();
			}
			if (i >= 125 && i <= 200) {
				a_kick ();
			}
			if (i > 200) {
				a_throw ();
			}
		}

	}

	public void a_disarmSheild() {
		actionDelay = true;
		// i is 0, 1 or 2, so the direct kick is taken one time in three.
		float i = Random.Range(0,3);
			if (i == 1) {
				a_kick();
			}
			else {
				a_randomAttack();
				}
	}
	

	public void poison(){
		Debug.Log("Performing Poison Attack");
	}

	public void a_moveToPlayer() {
		Debug.Log("moving");
		myAnimator.SetFloat("speed", 1);


		// Moves at most speed × deltaTime per frame, then sets LookRight and the rotation to face
		// the player.
		transform.position = Vector2.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
		if (target.transform.position.x <= transform.position.x) {
			LookRight = false;
			transform.rotation = new Quaternion(0f,180f,0f,0f);
		} else if (target.transform.position.x >= transform.position.x) {
			LookRight = true;
			transform.rotation = Quaternion.identity;
		}
	}

	public void a_moveFromPlayer() {
		Debug.Log("movingAWAY");
		myAnimator.SetFloat("speed", 1);


		// A negative step makes MoveTowards move away from the target; facing is updated but
		// LookRight is not.
		transform.position = Vector2.MoveTowards (transform.position, target.position, speed * -Time.deltaTime);
		if (target.transform.position.x <= transform.position.x) {
			transform.rotation = new Quaternion(0f,180f,0f,0f);
		} else if (target.transform.position.x >= transform.position.x) {
			transform.rotation = Quaternion.identity;
		}
	}


	/// <summary>
	/// Leaves wrap an action through setAction; inner nodes wrap a d_ test through setDecision and
	/// get two children. Some leaves, such as attack_action, push and disarm_shield_action, hang
	/// under several parents.
	/// </summary>
	public void BuildDecisionTree(){
		DecisionTree kk_block_action = new DecisionTree();
		kk_block_action.setAction(a_randomAction);

		DecisionTree randomBlock_action = new DecisionTree();
		randomBlock_action.setAction(a_randomBlock);

		DecisionTree aa_block_action = new DecisionTree();
		aa_block_action.setAction(a_randomAction);

		DecisionTree super_a_a_action = new DecisionTree();
		super_a_a_action.setAction(a_AttackOrRandom);

		DecisionTree push = new DecisionTree();
		push.setAction(a_push);

		DecisionTree kick_action = new DecisionTree();
		kick_action.setAction(a_kick);

		DecisionTree disarm_shield_action = new DecisionTree();
		disarm_shield_action.setAction(a_disarmSheild);

		DecisionTree jumpBack_action = new DecisionTree();
		jumpBack_action.setAction(a_jumpBack);

		DecisionTree block_action = new DecisionTree();
		block_action.setAction(a_block);

		DecisionTree moveToPlayer_action = new DecisionTree();
		moveToPlayer_action.setAction(a_moveToPlayer);

		DecisionTree attack_action = new DecisionTree();
		attack_action.setAction(a_attack);

		DecisionTree moveFromPlayer_action = new DecisionTree();
		moveFromPlayer_action.setAction(a_moveFromPlayer);

		DecisionTree jumpOver_action = new DecisionTree();
		jumpOver_action.setAction(a_jumpOverPlayer);

		DecisionTree throw_action = new DecisionTree();
		throw_action.setAction(a_throw);


		


       

        // kk_block_tree and aa_block_tree both test blocking with the same left child; they differ
        // only on the right, a_randomAction versus push.
        DecisionTree kk_block_tree = new DecisionTree();
        kk_block_tree.setDecision(d_isPlayerBlocking);
        kk_block_tree.setLeft(disarm_shield_action);
		kk_block_tree.setRight(aa_block_action);

		DecisionTree aa_block_tree = new DecisionTree();
		aa_block_tree.setDecision(d_isPlayerBlocking);
		aa_block_tree.setLeft(disarm_shield_action);
		aa_block_tree.setRight(push);

		DecisionTree k_pab_TREE = new DecisionTree();
		k_pab_TREE.setDecision(d_isPlayerHpLow);
		k_pab_TREE.setLeft(attack_action);
		k_pab_TREE.setRight(aa_block_tree);

		DecisionTree pk_pab_TREE = new DecisionTree();
		pk_pab_TREE.setDecision(d_isPlayerHpLow);
		pk_pab_TREE.setLeft(attack_action);
		pk_pab_TREE.setRight(kk_block_tree);

		// Splits on the enemy's own health into two player-health subtrees.
		DecisionTree Chpl_TREE = new DecisionTree();
		Chpl_TREE.setDecision(d_isHpLow);
		Chpl_TREE.setLeft(k_pab_TREE);
		Chpl_TREE.setRight(pk_pab_TREE);

		DecisionTree pk_TREE = new DecisionTree();
		pk_TREE.setDecision(d_isPlayerAttacking);
		pk_TREE.setLeft(randomBlock_action);
		pk_TREE.setRight(Chpl_TREE);

		DecisionTree pa_TREE = new DecisionTree();
		pa_TREE.setDecision(d_isPlayerHpLow);
		pa_TREE.setLeft(attack_action);
		pa_TREE.setRight(push);

		DecisionTree pa_TREE2 = new DecisionTree();
		pa_TREE2.setDecision(d_isPlayerAttacking);
		pa_TREE2.setLeft(randomBlock_action);
		pa_TREE2.setRight(super_a_a_action);

		DecisionTree ppl75_TREE = new DecisionTree();
		ppl75_TREE.setDecision(d_randomDecision75);
		ppl75_TREE.setLeft(pa_TREE);
		ppl75_TREE.setRight(super_a_a_action);

		DecisionTree ppl75_TREE2 = new DecisionTree();
		ppl75_TREE2.setDecision(d_randomDecision75);
		ppl75_TREE2.setLeft(pa_TREE2);
		ppl75_TREE2.setRight(aa_block_action);

		// Chooses between the two random-75 subtrees.
		DecisionTree aggressive_TREE = new DecisionTree();
		aggressive_TREE.setDecision(d_isPlayerAggresive);
		aggressive_TREE.setLeft(ppl75_TREE);
		aggressive_TREE.setRight(ppl75_TREE2);

		DecisionTree far_TREE = new DecisionTree();
		far_TREE.setDecision(d_isPlayerTooFar);
		far_TREE.setLeft(throw_action);
		far_TREE.setRight(moveToPlayer_action);

		// close_TREE sits under root and holds far_TREE, which chooses between throwing and
		// walking in.
		DecisionTree close_TREE = new DecisionTree();
		close_TREE.setDecision(d_isPlayerTooClose);
		close_TREE.setLeft(far_TREE);
		close_TREE.setRight(moveFromPlayer_action);

		root.setDecision(d_inAttackRange);
		root.setLeft(aggressive_TREE);
		root.setRight(close_TREE);

	}
	
}
