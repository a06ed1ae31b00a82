/*
 * Moves and animates the runner while MainScript reports GameRunning. Swipes from SwipeScript
 * switch among three lanes or start a jump or roll, and a CharacterController carries the runner
 * forward at MainScript.playerSpeed under gravity. The playerAnimation value picks which clip
 * plays. Collisions are handled by tag: they end the run, smash obstacles or stomp enemies.
 * Triggers collect coins and pass power-ups to MainScript.SetPlayerState. Collision callbacks fire
 * inside controller.Move, so a death set there is played by ManageAnimations later in that same
 * Update, the last one before the running check stops it.
 */
using UnityEngine;
using System.Collections;

public class PlayerControllerScript : MonoBehaviour
{
	/* Camera Player Motion */
	private SwipeScript swipeScript;
	private Vector3 moveDirection;
	private float speed = 10.0f;
	public float jumpHeight = 8.0f;
	public float gravity = 20.0f;
	private int playerLane;
	/// <summary>
	/// X positions of the left, middle and right lanes, indexed by playerLane 0–2; the runner
	/// starts in lane 1 at x 0.
	/// </summary>
	private float[] _changePlayerPosX = new float[] { - 5.5f, 0.0f, 5.5f };

	/* Manage player animations */
	private GameObject gameMngr;
	private CharacterController controller;
	private PlayerAnimations playerAnimation;

	public float runAnimSpeed = 1.25f;
	public float jumpAnimSpeed = 0.9f;
	public float hitAnimSpeed = 1.3f;
	public float rollAnimSpeed = 1.7f;
	public float stepAnimSpeed = 1.0f;
	/// <summary>
	/// Clips are used by fixed index: 0 run, 1 roll, 2–4 jumps, 5 left step, 6 right step, 7 and 8
	/// deaths. The array therefore needs at least nine entries.
	/// </summary>
	public AnimationClip[] _animationClip;

	private Transform _character;
	private int jumpAnimIdx;
	private bool isJumping;
	private MainScript mainScript;

	private GameObject magnetDummy;
	private	Transform pointGO;

	private bool shiftPoint;

	private GameObject shieldPowerGO;

	private GameObject blobShadow;

	private AudioManager audioMngr;

	private bool lukaHitOnTop;

	public int charSelect;

	private void Start()
	{
		// Order matters here. _character must be found before SelectCharacterTexture,
		// InitializeAnimationSpeeds and the magnet bone lookup, because all three go through it.
		controller = GetComponent ("CharacterController") as CharacterController;
		moveDirection = Vector3.forward;
		gameMngr = GameObject.Find ("GameManager");
		speed = gameMngr.GetComponent<MainScript> ().playerSpeed;
		playerLane = 1;
		scoreManager = gameMngr.GetComponent<ScoreManager>();

		_character = transform.FindChild("Panda");
		SelectCharacterTexture ();

		playerAnimation = PlayerAnimations.None;
		mainScript = gameMngr.GetComponent<MainScript>();
		swipeScript = gameMngr.GetComponent<SwipeScript>();
		isJumping = false;
		InitializeAnimationSpeeds();

		magnetDummy = _character.Find("Ctrl_Master/Ctrl_Roll/Spine_Waist_Bone/Spine_Chest_Bone/R_Arm_UpperBone/R_Arm_LowerBone/R_Arm_WristBone/Mag").gameObject;
		magnetDummy.active = false;

		pointGO = transform.FindChild("Point");

		shieldPowerGO	= transform.FindChild("shield_power").gameObject;

		shiftPoint = false;

		blobShadow = transform.FindChild("Blob Shadow").gameObject;

		audioMngr = GameObject.Find("Main Camera/AudioManager").GetComponent<AudioManager>();

		lukaHitOnTop = false;
	}

	private void SelectCharacter()
	{	
		// The saved number 0 or 1 shows the animation model textured with charTextureArr at that
		// index. Any other number shows girlv2 without changing its texture.
		charSelect = scoreManager.GetCharacterNumber ();
		if (charSelect == 0) {
			_character = transform.FindChild ("animation");
			_character.FindChild ("low_poly3").gameObject.renderer.material.mainTexture = charTextureArr [charSelect];
			_character.gameObject.SetActiveRecursively (true);
		} else if (charSelect == 1) {
			_character = transform.FindChild ("animation");
			_character.FindChild ("low_poly3").gameObject.renderer.material.mainTexture = charTextureArr [charSelect];
			_character.gameObject.SetActiveRecursively (true);
		} else {
			_character = transform.FindChild ("girlv2");
			_character.gameObject.SetActiveRecursively (true);
		}
	}

	public Texture[] charTextureArr;
	public ClickManagerScript clickManagerScript;
	ScoreManager scoreManager;
	public void SelectCharacterTexture(){
		// PlayerPrefs.GetInt returns 0 when ME was never saved, so the first texture is the
		// default. The stored value must be a valid index into charTextureArr.
		_character.FindChild ("Panda_Mesh_V1").gameObject.renderer.material.mainTexture = charTextureArr [ PlayerPrefs.GetInt("ME")];
	}
	private void Update()
	{
		if (mainScript.gameState == GameState.GameRunning)
		{
			MovementBySwipe();
			UseCharacterControllerAccel();

			if (playerAnimation == PlayerAnimations.None)
			{
				playerAnimation = PlayerAnimations.Run;
			}

			ManageAnimations();

			// The held magnet model, shown on a magnet pickup, is hidden once neither slot holds
			// Magnetron.
			if (magnetDummy.active && mainScript.playerState != PlayerState.Magnetron && mainScript.playerStateTwo != PlayerState.Magnetron)
			{
				magnetDummy.active = false;
			}
		}

		// This runs even after game over, so after a DeadOne crash the Point child glides to (0,
		// 6, -6) at 30 units per second.
		if (shiftPoint)
		{
			pointGO.localPosition = Vector3.MoveTowards(pointGO.localPosition, new Vector3(0.0f, 6.0f, -6.0f), 30.0f * Time.deltaTime);
		}
	}

	private void UseCharacterControllerAccel()
	{
		// Speed is re-read every frame so MainScript's ramp and sprint take effect at once. On the
		// ground, gravity returns to 100 after a roll's fast fall, and only z and a jump's y are
		// set; lanes move the transform instead. An int Random.Range excludes 5, so jumpAnimIdx is
		// 2, 3 or 4, matching the jump clips.
		speed = mainScript.playerSpeed;
		if (controller.isGrounded)
		{
			gravity	= 100.0f;
			moveDirection = new Vector3(moveDirection.x, moveDirection.y, 1.0f * speed);

			if (Input.GetButton("Jump") || swipeScript.swipeDirection == SwipeDirection.UP || lukaHitOnTop)
			{
				moveDirection.y = jumpHeight;
				playerAnimation = PlayerAnimations.Jump;
				jumpAnimIdx = Random.Range(2, 5);
				isJumping = true;
				lukaHitOnTop = false;
			}
		}
		
		// Gravity is applied every frame and Move takes velocity times frame time. This Move call
		// is what raises OnControllerColliderHit.
		moveDirection.y -= gravity * Time.deltaTime;

		controller.Move(moveDirection * Time.deltaTime);
	}

	/// <summary>
	/// After the wait, the animation returns to None, which Update turns into Run. A jump started
	/// meanwhile is left alone.
	/// </summary>
	private IEnumerator ResetAnimation(float waitTime )
	{
		yield return new WaitForSeconds(waitTime);

		if (playerAnimation != PlayerAnimations.Jump)
		{
			playerAnimation = PlayerAnimations.None;
		}
	}

	private void MovementBySwipe()
	{
		// Lane changes are clamped to 0–2. A step clip plays only when not jumping, and its reset
		// fires 0.3 seconds before the clip ends.
		if (swipeScript.swipeDirection == SwipeDirection.RIGHT && playerLane < 2)
		{
			playerLane++;

			if (!isJumping)
			{
				playerAnimation = PlayerAnimations.RightStep;
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[6].name].clip.length - 0.3f));
			}
		}
	
		if (swipeScript.swipeDirection == SwipeDirection.LEFT && playerLane > 0)
		{
			playerLane--;

			if (!isJumping)
			{
				playerAnimation = PlayerAnimations.LeftStep;
				StartCoroutine(ResetAnimation(_character.animation[_animationClip[5].name].clip.length - 0.3f));
			}
		}

		// A down swipe rolls unless the roll clip is already playing. In the air, gravity rises to
		// 500 to pull the runner down fast until the next grounded frame restores 100.
		if (swipeScript.swipeDirection == SwipeDirection.DOWN && !_character.animation.IsPlaying(_animationClip[1].name))
		{
			if (!controller.isGrounded)
			{
				gravity = 500.0f;
			}

			playerAnimation = PlayerAnimations.Roll;
			StartCoroutine(ResetAnimation(_character.animation[_animationClip[1].name].clip.length));
		}

		// The transform slides toward the lane's x at 40 units per second; moving from lane 1 to
		// lane 2 covers 5.5 units in about 0.14 seconds.
		transform.position = Vector3.MoveTowards (transform.position, new Vector3 (_changePlayerPosX [playerLane], transform.position.y, transform.position.z), 40.0f * Time.deltaTime);
	}

	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Normal Obstacles
		if (hit.collider.gameObject.tag == "Obstacles")
		{
			// If either slot holds Invincible or Sprinter, the obstacle's parent is hidden.
			// Otherwise the run ends and the crash is logged by the parent's name.
			if (mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else
			{
				mainScript.gameState = GameState.GameOver;
				playerAnimation = PlayerAnimations.DeadTwo;
				blobShadow.active = false;

				if(hit.transform.parent.name == "Drum"){
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by Drum",false);
				}
				else if(hit.transform.parent.name == "BarricadeSmall_1"){
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by small Barricade",false);
				}
				else{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by stone",false);
				}
			}	
		}

		// Touching any collider, the ground included, ends a jump in progress so Update resumes
		// Run. This check comes after the obstacle check, so a crash's DeadTwo is kept.
		if (playerAnimation == PlayerAnimations.Jump && isJumping)
		{
			playerAnimation = PlayerAnimations.None;
			isJumping = false;
		}

		// Slider Obstacles
		if (hit.collider.gameObject.tag == "SlideOb")
		{
			if (mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else if (playerAnimation == PlayerAnimations.Roll)
			{
				// While rolling, this obstacle's collider becomes a trigger and the runner passes
				// through it; the change stays on that collider.
				hit.collider.isTrigger = true;
			}
			else
			{
				mainScript.gameState = GameState.GameOver;
				blobShadow.active = false;
				playerAnimation = PlayerAnimations.DeadOne;
				shiftPoint = true;

				if(hit.transform.parent.name == "BarricadeBig"){
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle User Hit By Big baricade",false);
				}
				else{	
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle User Hit By Tree",false);
				}

			}
		}

		if (hit.collider.gameObject.tag == "Luka")
		{		
			// With a protecting power-up, the enemy plays Death and its parent is hidden half a
			// second later. Otherwise it plays Hit and the run ends.
			if (mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
			{ // play the luka death anim and after some time reset luka
				hit.collider.transform.GetChild(0).gameObject.animation.Play("Death");
				StartCoroutine ( DeactivateLukaGO ( hit.collider.transform.parent.gameObject));
			}
			else
			{
				mainScript.gameState = GameState.GameOver;
				blobShadow.active = false;
				playerAnimation = PlayerAnimations.DeadTwo;
				hit.collider.transform.GetChild(0).gameObject.animation.Play("Hit");
				clickManagerScript.mNerdFlurry.LogEvent("Luka Hits User ",false);
			}
		}

		if(hit.collider.gameObject.tag == "LukaTop")
		{
			// Landing on an enemy's top collider kills it and gives 50 coins. It also sets
			// lukaHitOnTop, so the next grounded frame bounces the runner.
			lukaHitOnTop = true;
			
			hit.collider.transform.parent.GetChild(0).gameObject.animation.Play("Death");
			StartCoroutine ( DeactivateLukaGO ( hit.collider.transform.parent.gameObject));
			scoreManager.CoinsCollected(50);
			clickManagerScript.mNerdFlurry.LogEvent("Luka  Top Hits User ",false);
		}
	}

	/// <summary>
	/// After some second deactivate the hit luka
	/// </summary>
	private IEnumerator DeactivateLukaGO( GameObject _lukaGO )
	{
		// The half-second delay lets the Death animation show before the enemy is hidden and the
		// kill is counted.
		yield return new WaitForSeconds (.5f);
		_lukaGO.SetActiveRecursively (false);
		scoreManager.LukaHit(1);
	}

	// for power - ups specified by the player
	private void OnTriggerEnter(Collider _collider)
	{
		if (_collider.gameObject.tag == "Multiplier")
		{
			// Each power-up is taken only if at least one slot is free; otherwise the pickup stays
			// active and is ignored.
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.DoubleScorer);
				audioMngr.PowerUpSound();
			}
		}

		if (_collider.gameObject.tag == "CoinDouble")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.CoinDoubler);
				audioMngr.PowerUpSound();
			}
		}

		if (_collider.gameObject.tag == "Magnet")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Magnetron);
				magnetDummy.active = true;
				audioMngr.PowerUpSound();
			}
		}

		if (_collider.gameObject.tag == "Sprinter")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Sprinter);
				// This is set after SetPlayerState so that the slot's ChangeState method saves the
				// pre-sprint speed first. The sprint then runs at 70, the cap of MainScript's
				// ramp.
				mainScript.playerSpeed = 70.0f;
				audioMngr.PowerUpSound();
				shieldPowerGO.GetComponent<PowerViewScript>().ChangeTexture(1);
				shieldPowerGO.active = true;
			}
		}

		if (_collider.gameObject.tag == "Shield")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Invincible);
				shieldPowerGO.GetComponent<PowerViewScript>().ChangeTexture(0);
				shieldPowerGO.active = true;
				audioMngr.PowerUpSound();
			}
		}

		// Coins tagged Coins are counted without being hidden here, while CoinPat coins are hidden
		// on pickup.
		if (_collider.gameObject.tag == "Coins")
		{
			audioMngr.CollectCoinSound();
			scoreManager.CoinsCollected(1);
		}
		if (_collider.gameObject.tag == "CoinPat")
		{
			_collider.gameObject.active = false;
			audioMngr.CollectCoinSound();
			scoreManager.CoinsCollected(1);
		}
		
		// These two tags only feed scoreManager counters and do not affect movement.
		if(_collider.gameObject.tag == "JumpObs")
		{
			scoreManager.BarricadeJump(1);
		}
		
		if(_collider.gameObject.tag == "RollObs")
		{	
			scoreManager.LargeBarricadeRoll(1);
		}

	}

	/// <summary>
	/// Plays the clip for the current playerAnimation each frame. None plays nothing, but Update
	/// replaces it with Run before this runs.
	/// </summary>
	private void ManageAnimations()
	{
		if (playerAnimation == PlayerAnimations.Run)
		{
			PlayRunAnimation();
		}
		else if (playerAnimation == PlayerAnimations.Jump)
		{
			PlayJumpAnimation();
		}
		else if (playerAnimation == PlayerAnimations.Roll)
		{
			PlayRollAnimation();
		}
		else if (playerAnimation == PlayerAnimations.DeadOne)
		{
			PlayDeathAnimation();
		}
		else if (playerAnimation == PlayerAnimations.DeadTwo)
		{
			PlayDeathAnimationTwo();
		}
		else if (playerAnimation == PlayerAnimations.LeftStep)
		{
			PlayStepLeftAnimation();
		}
		else if (playerAnimation == PlayerAnimations.RightStep)
		{
			PlayStepRightAnimation();
		}
	}

	private void InitializeAnimationSpeeds()
	{
		// Jumps, roll and steps hold their last frame until another clip starts, run loops, and
		// both deaths play once.
		for (int jump = 2; jump < 5; jump++)
		{
			_character.animation[_animationClip[jump].name].speed = jumpAnimSpeed;
			_character.animation[_animationClip[jump].name].wrapMode = WrapMode.ClampForever;
		}

		_character.animation[_animationClip[1].name].speed = rollAnimSpeed;
		_character.animation[_animationClip[1].name].wrapMode = WrapMode.ClampForever;

		_character.animation[_animationClip[0].name].speed = runAnimSpeed;
		_character.animation[_animationClip[0].name].wrapMode = WrapMode.Loop;

		_character.animation[_animationClip[7].name].speed = runAnimSpeed;
		_character.animation[_animationClip[7].name].wrapMode = WrapMode.Once;

		_character.animation[_animationClip[8].name].speed = runAnimSpeed;
		_character.animation[_animationClip[8].name].wrapMode = WrapMode.Once;

		_character.animation[_animationClip[6].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[6].name].wrapMode = WrapMode.ClampForever;

		_character.animation[_animationClip[5].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[5].name].wrapMode = WrapMode.ClampForever;
	}

	private void PlayJumpAnimation()
	{
		_character.animation.Play(_animationClip[jumpAnimIdx].name);
	}

	private void PlayRollAnimation()
	{
		_character.animation.CrossFade(_animationClip[1].name);
	}

	private void PlayRunAnimation()
	{
		_character.animation.CrossFade(_animationClip[0].name);
	}

	private void PlayDeathAnimation()
	{
		_character.animation.Play(_animationClip[7].name, PlayMode.StopAll);
	}

	private void PlayDeathAnimationTwo()
	{
		_character.animation.Play(_animationClip[8].name, PlayMode.StopAll);
	}

	private void PlayStepRightAnimation()
	{
		_character.animation.Play(_animationClip[6].name);
	}
	
	private void PlayStepLeftAnimation()
	{
		_character.animation.Play(_animationClip[5].name);
	}
}
