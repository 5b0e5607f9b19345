using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class GameBoardManager : MonoBehaviour
{
	public static GameBoardManager instance;
	public GameObject playerPrefab;					// Player Prefabs for storing in 2D array

	public GameObject[] turnIndicator;				// Gameobjects for indicating which player will has its toss
	public GameObject[] tempTurnIndicator;			// For storing original values of Turn Indicator for multimode game

	public static bool isAnyPlayerTapped = false;	// This sets to true when any tapping is detected and sets to false after perform Movements
	public static bool isPlayerDiceTappable = false;// This only allows when player turn has arrived

	private static int currentDiceFace = 0;			// This stores the number when the dice is rolled

	private int noOfPlayer; 						// Storing Number Of players
	private int noOfKookri = 4;						// Stores 4
	private int gameType; 							// Storing the type of board

	private GameObject[][] players;					// For storing total players chips

	private int currentPlayerTurnIndex;				// For storing the current players

	private static GameObject highPosGo;			// The chip chosen to move by the computer player
	private List<GameObject> tempGO = new List<GameObject>();	// Chips that can move with the current dice face

	private static bool isBeatByCurrentPlayer = false;		// If the player beats the other player
	private static bool isReachedOnFinalPosition = false;	// If the player reaches to final pos

	private static int[] faceSixCounter = new int[4];		// For storing the number of face six sequences
	private static int[] diceSix = new int[4];				// For storing the continuation of six coming

	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		noOfPlayer = PlayerPrefs.GetInt ("NoOfPlayers");
		gameType = PlayerPrefs.GetInt ("GameType");

		// Static turn state outlives a scene load, so every game starts it afresh
		isAnyPlayerTapped = isPlayerDiceTappable = isBeatByCurrentPlayer = isReachedOnFinalPosition = false;
		faceSixCounter = new int[4];
		diceSix = new int[4];


		// For board type 2 with two players, the alternate indicators overwrite the first entries
		// of turnIndicator. This has to happen before StartGame reads turnIndicator.
		if (gameType == 2 && noOfPlayer == 2) 
			System.Array.Copy (tempTurnIndicator, turnIndicator, tempTurnIndicator.Length);


		InitializePlayerOnBoard ();

		// The first turn is delayed by one second, after the chips have been created in the same
		// frame.
		Invoke ("StartGame", 1.0f);
	}

	public void StartGame()
	{
		isPlayerDiceTappable = true;						// Set true for players turn

		UIManager.instance.PlayerHighlighter (currentPlayerTurnIndex);	// Highlight the players turns one by one

		turnIndicator [currentPlayerTurnIndex].SetActive (true);		// Activate the turn indicator
	}

	public void InitializePlayerOnBoard()
	{
		players = new GameObject[noOfPlayer][];								// For Storing Players With 4 (kookris) with variable total players from 2,3,4

		for (int playerCount = 0; playerCount < noOfPlayer; playerCount++) 		
		{
			players[playerCount] = new GameObject[noOfKookri];

			for (int kookriCount = 0; kookriCount < noOfKookri; kookriCount++) 
			{
				players [playerCount] [kookriCount] = Instantiate (playerPrefab, GlobalStorage.instance.playerPositions[playerCount][kookriCount], Quaternion.identity);

				players [playerCount] [kookriCount].GetComponent<Player> ().SetColor (GlobalStorage.instance.playerColors[playerCount]);
				players [playerCount] [kookriCount].GetComponent<Player> ().SetIntialPosition (GlobalStorage.instance.playerPositions[playerCount][kookriCount]);
				players [playerCount] [kookriCount].GetComponent<Player> ().playerClass = playerCount;
				players [playerCount] [kookriCount].name = "P" + playerCount + "K" + kookriCount;
			}
		}
	}

	public void PerformPlayersTurn()
	{
		tempGO.Clear ();															// Temporarities clears Tapped Players

		// The turn stays with the current player after a six, a capture or a chip reaching 57.
		// Both flags are cleared below, so each one grants exactly one extra throw.
		if (currentDiceFace != 6 && !isBeatByCurrentPlayer && !isReachedOnFinalPosition) 	// If player does not get face 6 and not beats other player and reach to final position
			ManagePlayerCounter ();

		if(isBeatByCurrentPlayer)													// If player beats other player changes to false
			isBeatByCurrentPlayer = false;

		if(isReachedOnFinalPosition)												// If player reaches to final position changes to false
			isReachedOnFinalPosition = false;

		// In board type 1 every index except 0 is a computer player and throws on its own. Index
		// 0, and every player in other board types, has to tap the dice.
		if (currentPlayerTurnIndex != 0 && gameType == 1) 							// Do this only if player 2 are in the turn and it is ludo normal board type
			StartCoroutine(ThrowDice ());
		else
		{																			// For multi test player Activates
			isPlayerDiceTappable = true;											//Player turns are arrived

			UIManager.instance.PlayerHighlighter (currentPlayerTurnIndex);

			turnIndicator[currentPlayerTurnIndex].SetActive (true);
		}
	}

	// For multiplayer 
	public void PerformDiceThrowForPlayer1 (int _index)
	{
		// Taps from any seat other than the current one are ignored. Dice tapping is disabled
		// before the throw so a second tap cannot start a second ThrowDice.
		if (_index == currentPlayerTurnIndex)
		{
			isPlayerDiceTappable = false;

			turnIndicator [currentPlayerTurnIndex].SetActive (false);

			StartCoroutine (ThrowDice ());
		}
	}

	public void ManagePlayerCounter()
	{
		if (gameType == 2 || gameType == 1) {
			if (currentPlayerTurnIndex < noOfPlayer - 1)
				currentPlayerTurnIndex++;						// Increment player count for 2, 3 ,4 players
			else if (currentPlayerTurnIndex == noOfPlayer - 1)
				currentPlayerTurnIndex = 0;						// Reset and assign to starting
			
			// A player whose four chips have all reached 57 is skipped. This recursion would never
			// end if every player had won, so the game is expected to be over before that happens.
			if (CheckIfAnyPlayerWon (currentPlayerTurnIndex)) 	// When any player wins that turn will Immediately passes over the next player
				ManagePlayerCounter ();
		}
	}

	IEnumerator ThrowDice()
	{
		currentDiceFace = Random.Range (1, 7);							// Generates the face

		if (currentDiceFace == 6)										// This stores the sequences of Faces
			diceSix [currentPlayerTurnIndex]++;
		else
			diceSix [currentPlayerTurnIndex] = 0;

		if (diceSix [currentPlayerTurnIndex] == 3) 						// When it reaches to three 6's
		{
			UIManager.instance.PlayDiceAnimation (currentPlayerTurnIndex, currentDiceFace);		// Plays the dice sound 6

			yield return new WaitForSeconds (1.2f);

			// After three sixes in a row the roll is not a six any more: the face becomes 5 and
			// the counter resets. The next PerformPlayersTurn then sees a non-six and passes the
			// turn on.
			currentDiceFace = 5;										// And changes the number to 5
			diceSix [currentPlayerTurnIndex] = 0;						// Restarts the sequences

			Invoke ("PerformPlayersTurn", 0.01f);	
		}
		else if(UIManager.instance.gameOver)							// Checks if the game is over
			yield return new WaitForSeconds (0.1f);
		else 
		{																// Here the face works through the faceSixes Algoritham
			if (CheckIfAnyPlayersKookriIsInsideBlock (currentPlayerTurnIndex)) 
			{
				// A six while every chip is in the box sets the counter to 5. This stops a further
				// forced six until the counter resets.
				if (currentDiceFace == 6 && faceSixCounter [currentPlayerTurnIndex] != 5)
					faceSixCounter [currentPlayerTurnIndex] = 5;	// This allows the  stopping of 6 line one kookri comes out
				else if (currentDiceFace != 6 && faceSixCounter [currentPlayerTurnIndex] < 2)
					faceSixCounter [currentPlayerTurnIndex]++;		// For number two faces
				else if (currentDiceFace != 6 && faceSixCounter [currentPlayerTurnIndex] == 2) 
				{ 
					// Once every chip is in the box, the third throw that is not a six is forced
					// to 6. Example: 3, 4, then 2 becomes 6. The counter value 5 marks that a six
					// has been given, so no more are forced until all chips are back in the box.
					currentDiceFace = 6;							// Force stop the face 6 but not on first throw
					faceSixCounter [currentPlayerTurnIndex] = 5;
				}	
			}
			else
				faceSixCounter [currentPlayerTurnIndex] = 0;		// If player has one kookri outside the base starts the faceSix program

			UIManager.instance.PlayDiceAnimation (currentPlayerTurnIndex, currentDiceFace);

			yield return new WaitForSeconds (1.2f);

			for (int i = 0; i < noOfKookri; i++) 					// Starts rotation, if those are "Box outside" and "Go able"
			{
				// A chip out of the box can be chosen only if Player reports it can move by this
				// face. A chip in the box can be chosen only on a six. Chips that can be chosen
				// start rotating and are gathered in tempGO.
				if (players [currentPlayerTurnIndex] [i].GetComponent<Player> ().isOutOfStartBox && 
					players [currentPlayerTurnIndex] [i].GetComponent<Player> ().GetMovableStatus (currentDiceFace))
				{
					players [currentPlayerTurnIndex] [i].GetComponent<Player> ().StartRotatingChip ();
					tempGO.Add (players [currentPlayerTurnIndex] [i]);
				}

				if (!players [currentPlayerTurnIndex] [i].GetComponent<Player> ().isOutOfStartBox  && 
					currentDiceFace == 6)							// Starts rotation, if those are "Box Inside" and "Face Six"
				{
					players [currentPlayerTurnIndex] [i].GetComponent<Player> ().StartRotatingChip ();
					tempGO.Add (players [currentPlayerTurnIndex] [i]);
				}
			}

			// With exactly one choice the move starts at once, even for a human player. With none,
			// the turn passes after a tiny delay.
			if (tempGO.Count == 1)									// If One player can move
				StartCoroutine (_MovePlayerBy (tempGO [0], currentDiceFace));
			else if (tempGO.Count == 0)								// If no player can move
				Invoke ("PerformPlayersTurn", 0.01f);
			else if (tempGO.Count >= 2 && currentPlayerTurnIndex != 0 && gameType == 1)		// Algoritham starts for 2, 3, 4 Player chips 
			{
				if (tempGO.Count == 2)								// If two player chips can move
				{
					// Priority 1 is a capture. The first chip, in list order, whose forecast
					// square holds an unprotected enemy is chosen.
					if (EnemyForecasting (tempGO [0], currentDiceFace))	// Priority 1 -- First it is checked that if no any enemies can be taken	
						highPosGo = tempGO [0];

					else if (EnemyForecasting (tempGO [1], currentDiceFace))
						highPosGo = tempGO [1];
					else {												// Priority 2 -- if No any enemies can be taken th following algoritham goes


						// Priority 2 picks the chip furthest along the path. On a tie the first in
						// the list wins. Example: indices 12 and 12 give tempGO[0].
						if (tempGO [0].GetComponent<Player> ().GetPositionIndex () > tempGO [1].GetComponent<Player> ().GetPositionIndex ()) // Highest in position from 0 - 57
							highPosGo = tempGO [0];
						else if (tempGO [1].GetComponent<Player> ().GetPositionIndex () > tempGO [0].GetComponent<Player> ().GetPositionIndex ())
							highPosGo = tempGO [1];
						else
							highPosGo = tempGO [0];


						// Priority 3 is that a chip still in the box, able to leave it on a six,
						// overrides the furthest chip. If several are in the box, the last one in
						// the list wins.
						for (int i = 0; i < tempGO.Count; i++) {			// Priority 3 --	Last one in a box movement
							if (!tempGO [i].GetComponent<Player> ().isOutOfStartBox)
								highPosGo = tempGO [i];
						}

						// Priority 4: if the chosen chip already sits on a protected square or in
						// the goal lane (index 52 or more), another chip may be preferred, so that
						// the protected one stays put.
						if (highPosGo.GetComponent<Player> ().GetPositionIndex () == 9 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 22
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 35 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 48
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 14 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 27
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions(highPosGo))						// Priority 4 -- While slide or Scrambling it chooses the safe position if found
							highPosGo = CanMoveOnSafePosition (highPosGo, tempGO, currentDiceFace);

					}

				}
				else if (tempGO.Count == 3) 							// If three player chips can move
				{
					if (EnemyForecasting (tempGO [0], currentDiceFace))	// Priority 1 -- First it is checked that if no any enemies can be taken	
						highPosGo = tempGO [0];

					else if (EnemyForecasting (tempGO [1], currentDiceFace))
						highPosGo = tempGO [1];
					else if (EnemyForecasting (tempGO [2], currentDiceFace))
						highPosGo = tempGO [2];
					else {
						// Strict comparisons are used, so a tie for the furthest chip falls back
						// to tempGO[0].
						if (tempGO [0].GetComponent<Player> ().GetPositionIndex () > tempGO [1].GetComponent<Player> ().GetPositionIndex () &&  // Priority 2 -- if No any enemies can be taken th following algoritham goes
							tempGO [0].GetComponent<Player> ().GetPositionIndex () > tempGO [2].GetComponent<Player> ().GetPositionIndex ())	// Highest in position from 0 - 57
							highPosGo = tempGO [0];
						else if (tempGO [1].GetComponent<Player> ().GetPositionIndex () > tempGO [0].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [1].GetComponent<Player> ().GetPositionIndex () > tempGO [2].GetComponent<Player> ().GetPositionIndex ())
							highPosGo = tempGO [1];
						else if (tempGO [2].GetComponent<Player> ().GetPositionIndex () > tempGO [0].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [2].GetComponent<Player> ().GetPositionIndex () > tempGO [1].GetComponent<Player> ().GetPositionIndex ())
							highPosGo = tempGO [2];
						else
							highPosGo = tempGO [0];


						for (int i = 0; i < tempGO.Count; i++) {	// Priority 3 --	Last one in a box movement
							if (!tempGO [i].GetComponent<Player> ().isOutOfStartBox)
								highPosGo = tempGO [i];
						}

						if (highPosGo.GetComponent<Player> ().GetPositionIndex () == 9 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 22
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 35 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 48
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 14 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 27
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions(highPosGo))		// Priority 4 -- While slide or Scrambling it chooses the safe position if found
							highPosGo = CanMoveOnSafePosition (highPosGo, tempGO, currentDiceFace);
					}
				} 
				else if (tempGO.Count == 4) 							// If four player chips can move
				{
					if (EnemyForecasting (tempGO [0], currentDiceFace)) // Priority 1 -- First it is checked that if no any enemies can be taken	
						highPosGo = tempGO [0];

					else if (EnemyForecasting (tempGO [1], currentDiceFace))
						highPosGo = tempGO [1];
					else if (EnemyForecasting (tempGO [2], currentDiceFace))
						highPosGo = tempGO [2];
					else if (EnemyForecasting (tempGO [3], currentDiceFace))
						highPosGo = tempGO [3];
					else {
						// The same pattern applies with four chips. Any tie for the highest index
						// falls back to tempGO[0].
						if (tempGO [0].GetComponent<Player> ().GetPositionIndex () > tempGO [1].GetComponent<Player> ().GetPositionIndex () &&		// Priority 2 -- if No any enemies can be taken th following algoritham goes
							tempGO [0].GetComponent<Player> ().GetPositionIndex () > tempGO [2].GetComponent<Player> ().GetPositionIndex () && 	// Highest in position from 0 - 57
							tempGO [0].GetComponent<Player> ().GetPositionIndex () > tempGO [3].GetComponent<Player> ().GetPositionIndex ())
							highPosGo = tempGO [0];
						else if (tempGO [1].GetComponent<Player> ().GetPositionIndex () > tempGO [0].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [1].GetComponent<Player> ().GetPositionIndex () > tempGO [2].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [1].GetComponent<Player> ().GetPositionIndex () > tempGO [3].GetComponent<Player> ().GetPositionIndex ())
							highPosGo = tempGO [1];
						else if (tempGO [2].GetComponent<Player> ().GetPositionIndex () > tempGO [0].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [2].GetComponent<Player> ().GetPositionIndex () > tempGO [1].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [2].GetComponent<Player> ().GetPositionIndex () > tempGO [3].GetComponent<Player> ().GetPositionIndex ())
							highPosGo = tempGO [2];
						else if (tempGO [3].GetComponent<Player> ().GetPositionIndex () > tempGO [0].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [3].GetComponent<Player> ().GetPositionIndex () > tempGO [1].GetComponent<Player> ().GetPositionIndex () &&
							tempGO [3].GetComponent<Player> ().GetPositionIndex () > tempGO [2].GetComponent<Player> ().GetPositionIndex ())
							highPosGo = tempGO [3];
						else
							highPosGo = tempGO [0];

						for (int i = 0; i < tempGO.Count; i++) {			// Priority 3 --	Last one in a box movement
							if (!tempGO [i].GetComponent<Player> ().isOutOfStartBox)
								highPosGo = tempGO [i];
						}

						if (highPosGo.GetComponent<Player> ().GetPositionIndex () == 9 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 22
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 35 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 48
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 14 || highPosGo.GetComponent<Player> ().GetPositionIndex () == 27
							|| highPosGo.GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions(highPosGo))	// Priority 4 -- While slide or Scrambling it chooses the safe position if found
							highPosGo = CanMoveOnSafePosition (highPosGo, tempGO, currentDiceFace);
					}
				}

				// highPosGo is static and is always assigned above in this branch before it is
				// used.
				StartCoroutine (_MovePlayerBy (highPosGo, currentDiceFace));		// Starts The movements
			}
		}

	}

	public void PerformMyTurn(GameObject callingGO)							// Use for player chips selection on tap of player
	{
		StartCoroutine (_MovePlayerBy (callingGO, currentDiceFace));		// This coroutine starts the movement of the tap player selected
	}

	IEnumerator _MovePlayerBy(GameObject _gameObject, int _positionCount)	// Can you move a step by step only
	{																		// But dynamicly moves to the no of steps by taking/starting coroutine until loop is finished
		StopRotatingAllChips ();											// Stops all chips rotation

		// A chip leaving the box on a six moves only one step, onto its start square, whatever the
		// face value.
		if (! _gameObject.GetComponent<Player>().isOutOfStartBox && currentDiceFace == 6)	// If some player out of the box and face is 6
			_positionCount = 1;												// The movement counter sets to 1	

		for (int i = 0; i < _positionCount; i++) 	// For Each Step 
													// This following loop is for the step and the smoothness of the movement from each single steps
		{
			// The tween target is the path square at the chip's current index, and the index is
			// raised after the tween starts. So the chip ends one tween behind the index it
			// reports; SetBasePosition below settles the final spot.
			LeanTween.move (_gameObject, GlobalStorage.instance.playersPathPositions [currentPlayerTurnIndex] [_gameObject.GetComponent<Player> ().GetPositionIndex ()], 
				0.1f).setEase (LeanTweenType.linear); 							//Set  Each steps on the path
			
			Anim (_gameObject);												// Zoom in and zoom out effects

			SoundsManager.instance.PlayPlayerStepSound ();					// Players Step Sounds

			// At index 0 there is no previous square to show a step effect on, so it is skipped.
			if (_gameObject.GetComponent<Player> ().GetPositionIndex () != 0) // Step Chip Effect
				EffectsManager.instance.PlayPlayerStepEffect (
					GlobalStorage.instance.playerColors [currentPlayerTurnIndex],
					GlobalStorage.instance.playersPathPositions [currentPlayerTurnIndex] [_gameObject.GetComponent<Player> ().GetPositionIndex () - 1]
				);
			
			_gameObject.GetComponent<Player> ().SetPositionIndex (_gameObject.GetComponent<Player> ().GetPositionIndex () + 1);	// Increment index by each steps

			// Each step takes 0.2 s, longer than the 0.1 s tween, so each step finishes before the
			// next begins. Example: a throw of 4 takes about 0.8 s.
			yield return new WaitForSeconds (0.2f);							// Time Calculation for each steps
		}

		_gameObject.GetComponent<Player> ().SetBasePosition ();				// Sets the Position of each steps (or sets the pivot position of the movement)

		// The scale of every chip is restored before the moved chip is stacked, so chips left
		// alone on a square by this move go back to full size.
		ResetScaleOfAlonePlayers ();										// Reset the scale of the chips (0.5f to 1.0f) when they no longer share their spot

		// Index 57 is the finish. Reaching it grants an extra throw and may end the game for this
		// player.
		if (_gameObject.GetComponent<Player> ().GetPositionIndex () == 57) 	// When the index reaches to the end (means chip has comes to the finish point)
		{
			EffectsManager.instance.PlayPlayerWinEffect (_gameObject.transform.position);		// Play win Particle effect
			SoundsManager.instance.PlayTokenEnterSound ();									// Play win sounds
			_gameObject.GetComponent<Player> ().isOnFinalPos = true;							// Sets the player states as won it
			isReachedOnFinalPosition = true;													// Sets the bool isReachedOnFinalPosition as true
			WinChecking ();																		// Checks if all chips has won it
		}

		// Out-of-box is set only after the move, so the one-step rule above has already been
		// applied.
		if (!_gameObject.GetComponent<Player> ().isOutOfStartBox && currentDiceFace == 6)		// If some player inside the box and face six arrives
			_gameObject.GetComponent<Player> ().isOutOfStartBox = true;							// Set player state as out of box

		SafePositionAlgoritham (_gameObject, _gameObject.GetComponent<Player> ().GetPositionIndex ());		// When each steps are end the safe position algoritham starts

		// Tapping is released only after the safe-square and capture handling has been scheduled.
		isAnyPlayerTapped = false;
	}

	public void StopRotatingAllChips()										// Stops all Player Chips's Rotation
	{
		for (int i = 0; i < noOfPlayer; i++) 
		{
			for (int j = 0; j < noOfKookri; j++) 
			{
				players [i] [j].GetComponent<Player> ().StopRotatingChip ();
			}
		}
	}

	public void Anim(GameObject goAnim)										// Zoom In and Zoom out effects
	{
		var anim = goAnim.GetComponent<Animation>();						// Gets Animation Component

		var clip = new AnimationClip ();									// Create new animation clip
		clip.legacy = true;
		var keyframes = new Keyframe[3];
		keyframes [0] = new Keyframe (0.0f, 1.0f);							// Initialize AnimationCurse
		keyframes [1] = new Keyframe (0.05f, 1.3f);
		keyframes [2] = new Keyframe (0.1f, 1.0f);
		var curve = new AnimationCurve (keyframes);

		clip.SetCurve (string.Empty, typeof(Transform), "localScale.x", curve);		// Set animation curve
		clip.SetCurve (string.Empty, typeof(Transform), "localScale.y", curve);		// Set animation curve

		anim.AddClip(clip, clip.name);										// Add Clip
		anim.Play(clip.name);												// Play animation
	}

	/// <summary>
	/// On a protected square (9, 22, 35, 48, 1, 14, 27, 40 or 57), chips of any colour share the
	/// spot and only get resized and spread out. On any other square, enemy chips on the same base
	/// position are sent home and own chips are stacked. The next turn is always scheduled from
	/// here.
	/// </summary>
	public void SafePositionAlgoritham(GameObject currentGO, int currentPositionIndex)		// Resets the player's movement on the player's attack and 
	{																						// Also do for standing in safe box as color mix it up this
		List<GameObject>	vsGO_List 			= new List<GameObject>();					// Stores virtual standing player's countered on the spot 
		Vector3 			hitPositionTemp 	= currentGO.transform.position;				// Stores the position of the calling player
		float				graceTimeTemp		= 0f;										// This is for the procrastination of time till the chip scrambles up
																							// Grace time is for the opponent's player to view the attack times

		if(currentPositionIndex == 9 || currentPositionIndex == 22 || currentPositionIndex == 35 						// Enlist the safe points (starting positions of players excluding Player[0])
			|| currentPositionIndex == 48 || currentPositionIndex == 1 || currentPositionIndex == 14 
			|| currentPositionIndex == 27 || currentPositionIndex == 40 || currentPositionIndex == 57)
		{
			for (int i = 0; i < noOfPlayer; i++) 
			{				
				for (int j = 0; j < noOfKookri; j++) 
				{							
					// Chips are matched by name, so the "P#K#" names set in
					// InitializePlayerOnBoard must stay unique.
					if(players[i][j].name != currentGO.name && 
						players[i][j].GetComponent<Player>().isOutOfStartBox &&
						players[i][j].GetComponent<Player>().basePosition == currentGO.transform.position)		// Checking the condition when player reaches the safe point and Resizes the chips and sets the position according to the found chips amount at the same point
					{
						vsGO_List.Add(players[i][j]);														// those chips are added in the list
					}
				}
			}

			// The count excludes the arriving chip. So case 1 is two chips on the square and case
			// 4 is five. Five or more other chips match no case and nothing is resized.
			switch (vsGO_List.Count) {																		// List count and set the match out 

			case 1: 																						// In this case two (Player and VS) chips are standing together with reduces size
				vsGO_List[0].transform.localScale = new Vector3(0.5f,0.5f,0.5f);
				currentGO.transform.localScale = new Vector3(0.5f,0.5f,0.5f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				// The offsets are symmetric around the hit point. Example: two chips sit at x ±
				// 0.07.
				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.07f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x - 0.07f, hitPositionTemp.y, hitPositionTemp.z);

				break;
			case 2:																							// In this case three (Player and VS) chips are standing together with reduces size

				vsGO_List [0].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				vsGO_List [1].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				currentGO.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[1].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.1f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[1].transform.position = new Vector3(hitPositionTemp.x - 0.1f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x, hitPositionTemp.y, hitPositionTemp.z);

				break;
			case 3:																							// In this case four (Player and VS) chips are standing together with reduces size

				vsGO_List [0].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				vsGO_List [1].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				vsGO_List [2].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				currentGO.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[1].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[2].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.05f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[1].transform.position = new Vector3(hitPositionTemp.x - 0.05f, hitPositionTemp.y, hitPositionTemp.z);
				// Four chips spread at ±0.05 and ±0.14 so they do not overlap at half scale.
				vsGO_List[2].transform.position = new Vector3(hitPositionTemp.x + 0.14f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x - 0.14f, hitPositionTemp.y, hitPositionTemp.z);

				break;
			case 4:																							// In this case five (Player and VS) chips are standing together with reduces size

				// Five chips use 0.4 scale instead of 0.5 to fit at ±0.07 and ±0.17 with one in
				// the centre.
				vsGO_List [0].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				vsGO_List [1].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				vsGO_List [2].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				vsGO_List [3].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				currentGO.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[1].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[2].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[3].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.07f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[1].transform.position = new Vector3(hitPositionTemp.x - 0.07f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[2].transform.position = new Vector3(hitPositionTemp.x + 0.17f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[3].transform.position = new Vector3(hitPositionTemp.x - 0.17f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x, hitPositionTemp.y, hitPositionTemp.z);

				break;
			}
		} 
		else 																// From Here the attack starts
		{
			for (int i = 0; i < noOfPlayer; i++) 
			{				
				for (int j = 0; j < noOfKookri; j++) 						// Loops Through each chips from each player 
				{							
					if(players[i][j].name != currentGO.name) 				// Neglect the current players attacking chip
					{
						// A capture is any enemy chip whose base position equals where the moved
						// chip landed. Every such enemy on the square is sent home.
						if(players[i][j].GetComponent<Player>().basePosition == hitPositionTemp
							&& players[i][j].GetComponent<Player>().playerClass != currentGO.GetComponent<Player>().playerClass)	// Checking the conditions while attack performs on standing enemies
						{
							// The delay before the next turn grows with how far the captured chip
							// had travelled. Example: index 20 gives 20 × 0.15 × 0.5 = 1.5 s. If
							// several are captured, only the last one's delay counts.
							graceTimeTemp = players[i][j].GetComponent<Player>().GetPositionIndex() * 0.15f * 0.5f;					// Calculates how much time opponent has to take till it backs to box
							players[i][j].GetComponent<Player>().ResetPlayer(i);													// Reseting  player to box

							isBeatByCurrentPlayer = true;			// Sets the bool of isBeatByCurrentPlayer for the false for retain time for facesix.
						}

						else if(players[i][j].GetComponent<Player>().playerClass == currentGO.GetComponent<Player>().playerClass && // Searching for "Safe" chips Locations when our player out of box
							players[i][j].GetComponent<Player>().isOutOfStartBox &&
							players[i][j].GetComponent<Player>().basePosition == currentGO.transform.position)						// when player reaches at the safe chips of own, resizes and adjust the location of the chips
						{
							vsGO_List.Add(players[i][j]);																			// Adding into the list for safe chips
						}
					}
				}
			}

			switch (vsGO_List.Count) 															// Same like safe box algoritham
			{

			case 1: 
				vsGO_List[0].transform.localScale = new Vector3(0.5f,0.5f,0.5f);
				currentGO.transform.localScale = new Vector3(0.5f,0.5f,0.5f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.07f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x - 0.07f, hitPositionTemp.y, hitPositionTemp.z);

				break;
			case 2:

				vsGO_List [0].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				vsGO_List [1].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				currentGO.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[1].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.1f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[1].transform.position = new Vector3(hitPositionTemp.x - 0.1f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x, hitPositionTemp.y, hitPositionTemp.z);

				break;
			case 3:

				vsGO_List [0].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				vsGO_List [1].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				vsGO_List [2].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				currentGO.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[1].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[2].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.05f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[1].transform.position = new Vector3(hitPositionTemp.x - 0.05f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[2].transform.position = new Vector3(hitPositionTemp.x + 0.14f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x - 0.14f, hitPositionTemp.y, hitPositionTemp.z);

				break;
			case 4:

				vsGO_List [0].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				vsGO_List [1].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				vsGO_List [2].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				vsGO_List [3].transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				currentGO.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);

				vsGO_List[0].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[1].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[2].GetComponent<Player>().SetBasePositionBeforeChange ();
				vsGO_List[3].GetComponent<Player>().SetBasePositionBeforeChange ();
				currentGO.GetComponent<Player>().SetBasePositionBeforeChange ();

				vsGO_List[0].transform.position = new Vector3(hitPositionTemp.x + 0.07f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[1].transform.position = new Vector3(hitPositionTemp.x - 0.07f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[2].transform.position = new Vector3(hitPositionTemp.x + 0.17f, hitPositionTemp.y, hitPositionTemp.z);
				vsGO_List[3].transform.position = new Vector3(hitPositionTemp.x - 0.17f, hitPositionTemp.y, hitPositionTemp.z);
				currentGO.transform.position = new Vector3(hitPositionTemp.x, hitPositionTemp.y, hitPositionTemp.z);

				break;
			}

		}

		// Without a capture the next turn follows after 0.1 s.
		if(graceTimeTemp == 0f)
			Invoke ("PerformPlayersTurn", 0.1f);
		else
			Invoke ("PerformPlayersTurn", graceTimeTemp);
	}

	/// <summary>
	/// This checks only the current player, because only their chip can have just reached 57.
	/// </summary>
	public void WinChecking()
	{
		int winnerCount = 0;

		for (int i = 0; i < noOfKookri; i++) 
		{
			if (players [currentPlayerTurnIndex] [i].GetComponent<Player> ().isOnFinalPos)
				winnerCount++; 
		}	

		if (winnerCount == noOfKookri)
			UIManager.instance.Win (currentPlayerTurnIndex);
	}

	public bool CheckIfAnyPlayerWon(int playerIndex)
	{
		int winnerCount = 0;

		for (int i = 0; i < noOfKookri; i++) 
		{
			if (players [playerIndex] [i].GetComponent<Player> ().isOnFinalPos)
				winnerCount++; 
		}	

		if (winnerCount == noOfKookri)
			return true;
		else
			return false;
	}

	/// <summary>
	/// This returns true only when all four chips are still in the box. It is false as soon as one
	/// has left.
	/// </summary>
	public bool CheckIfAnyPlayersKookriIsInsideBlock(int playerIndex)
	{
		int boxInsideCount = 0;

		for (int i = 0; i < noOfKookri; i++) 
		{
			if (!players [playerIndex] [i].GetComponent<Player> ().isOutOfStartBox)
				boxInsideCount++; 
		}	

		if (boxInsideCount == noOfKookri)
			return true;
		else
			return false;
	}

	public void ResetScaleOfAlonePlayers()				// Resets the all chips from 0.5 to 1.0 if requires
	{
		for (int i = 0; i < noOfPlayer; i++) 
		{				
			for (int j = 0; j < noOfKookri; j++) 
			{							
				ScaleBackGameObjects(players[i][j], players[i][j].GetComponent<Player>().GetPositionIndex ());
			}
		}
	}

	/// <summary>
	/// A chip at 0.5 scale that no longer shares its square goes back to full size and to its base
	/// position. On protected squares chips of any colour count as sharing, elsewhere only
	/// same-colour chips count. Chips at 0.4 scale are not matched by this check.
	/// </summary>
	public void ScaleBackGameObjects(GameObject currentGO, int currentPositionIndex)  // Reset scale of each player
	{
		List<GameObject>	vsGO_List 			= new List<GameObject>();				// Temporarities stores the gameobject
		Vector3 			hitPositionTemp 	= currentGO.transform.position;

		if(currentPositionIndex == 9 || currentPositionIndex == 22 || currentPositionIndex == 35 						// Same Like safepositon algoritham
			|| currentPositionIndex == 48 || currentPositionIndex == 1 || currentPositionIndex == 14 
			|| currentPositionIndex == 27 || currentPositionIndex == 40)
		{
			for (int i = 0; i < noOfPlayer; i++) 
			{				
				for (int j = 0; j < noOfKookri; j++) 
				{							
					if(players[i][j].name != currentGO.name && 
						players[i][j].GetComponent<Player>().isOutOfStartBox &&
						players[i][j].GetComponent<Player>().basePosition == currentGO.GetComponent<Player>().basePosition)
					{
						vsGO_List.Add(players[i][j]);
					}
				}
			}

			if (vsGO_List.Count == 0) {
				// The z scale is set to 0 here, while stacking sets it to 0.5.
				if (currentGO.transform.localScale.x == 0.5f) {
					currentGO.transform.localScale = new Vector3 (1f, 1f, 0f);
					currentGO.transform.position = currentGO.GetComponent<Player> ().basePosition;
				}
			}
		}
		else
		{
			for (int i = 0; i < noOfPlayer; i++) 
			{				
				for (int j = 0; j < noOfKookri; j++) 
				{							
					if(players[i][j].name != currentGO.name && 
						players[i][j].GetComponent<Player>().playerClass == currentGO.GetComponent<Player>().playerClass &&
						players[i][j].GetComponent<Player>().isOutOfStartBox &&
						players[i][j].GetComponent<Player>().basePosition == currentGO.GetComponent<Player>().basePosition)
						vsGO_List.Add(players[i][j]);
				}
			}

			if (vsGO_List.Count == 0) {
				if (currentGO.transform.localScale.x == 0.5f) {
					currentGO.transform.localScale = new Vector3 (1f, 1f, 0f);
					currentGO.transform.position = currentGO.GetComponent<Player> ().basePosition;
				}
			}
		}
	}

	/// <summary>
	/// This returns true if moving the chip by diceFace lands on the exact world position of an
	/// enemy chip that is not on a protected square or at 57. Matching is by transform position, so
	/// a stacked chip that has been offset is not found.
	/// </summary>
	public bool EnemyForecasting(GameObject _gameObject, int diceFace)	// For forecasting the opponents places
	{
		for (int i = 0; i < noOfPlayer; i++) 
		{				
			for (int j = 0; j < noOfKookri; j++) 
			{							
				if (players [i] [j].name != _gameObject.name && 
					players[i][j].GetComponent<Player>().playerClass != _gameObject.GetComponent<Player>().playerClass)
				{
					if (players [i] [j].GetComponent<Player> ().GetPositionIndex () == 9 || players [i] [j].GetComponent<Player> ().GetPositionIndex () == 22
						|| players [i] [j].GetComponent<Player> ().GetPositionIndex () == 35 || players [i] [j].GetComponent<Player> ().GetPositionIndex () == 48
						|| players [i] [j].GetComponent<Player> ().GetPositionIndex () == 1 || players [i] [j].GetComponent<Player> ().GetPositionIndex () == 14
						|| players [i] [j].GetComponent<Player> ().GetPositionIndex () == 27 || players [i] [j].GetComponent<Player> ().GetPositionIndex () == 40
						|| players [i] [j].GetComponent<Player> ().GetPositionIndex () == 57)
						continue;
					if (_gameObject.GetComponent<Player> ().ForecastPlayerPosition (diceFace) == players[i][j].transform.position)
						return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// This returns a better chip than _highPosGO, when one exists. First it looks for another
	/// candidate whose index plus diceFace lands on a protected square. Otherwise it picks the
	/// furthest remaining candidate that is not itself protected. If all of them are protected,
	/// _highPosGO is kept.
	/// </summary>
	public GameObject CanMoveOnSafePosition(GameObject _highPosGO, List<GameObject> goList, int diceFace)	// This function is accounted for finding the safe position from the list
	{
		Debug.Log ("CanMoveOnSafePositionCalled");

		for (int i = 0; i < goList.Count; i++) {
			if (_highPosGO.name != goList [i].name) {
				// Index 1 is left out of the landing check, while it is counted as protected in
				// the checks below.
				if (goList [i].GetComponent<Player> ().GetPositionIndex () + diceFace == 9 || goList [i].GetComponent<Player> ().GetPositionIndex () + diceFace == 22
				    || goList [i].GetComponent<Player> ().GetPositionIndex () + diceFace == 35 || goList [i].GetComponent<Player> ().GetPositionIndex () + diceFace == 48
				    || goList [i].GetComponent<Player> ().GetPositionIndex () + diceFace == 14 || goList [i].GetComponent<Player> ().GetPositionIndex () + diceFace == 27
				    || goList [i].GetComponent<Player> ().GetPositionIndex () + diceFace == 40) {
					Debug.Log ("MATCH");
					return goList [i];
				}
			}
		}

		if (goList.Count == 2) {
			Debug.Log ("2");
			// This removes _highPosGO from the caller's tempGO list itself. Callers must not rely
			// on tempGO after this returns, which holds here because tempGO is only read again
			// after being cleared.
			goList.Remove (_highPosGO);

			if (goList [0].GetComponent<Player> ().GetPositionIndex () == 1 || goList [0].GetComponent<Player> ().GetPositionIndex () == 9
			    || goList [0].GetComponent<Player> ().GetPositionIndex () == 22 || goList [0].GetComponent<Player> ().GetPositionIndex () == 35
			    || goList [0].GetComponent<Player> ().GetPositionIndex () == 48 || goList [0].GetComponent<Player> ().GetPositionIndex () == 14
			    || goList [0].GetComponent<Player> ().GetPositionIndex () == 27 || goList [0].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [0]))
				return _highPosGO;
			else
				return goList [0];

		} 
		else if (goList.Count == 3) 																			// If list contains 3 counts then chooses one which from list first then checks its status safe or unsafe
		{
			Debug.Log ("3");

			goList.Remove (_highPosGO);
			// With equal indices neither branch matches, and the method falls through to the final
			// return of _highPosGO.
			if (goList [0].GetComponent<Player> ().GetPositionIndex () > goList [1].GetComponent<Player> ().GetPositionIndex ()) {
				if (goList [0].GetComponent<Player> ().GetPositionIndex () == 1 || goList [0].GetComponent<Player> ().GetPositionIndex () == 9
				    || goList [0].GetComponent<Player> ().GetPositionIndex () == 22 || goList [0].GetComponent<Player> ().GetPositionIndex () == 35
				    || goList [0].GetComponent<Player> ().GetPositionIndex () == 48 || goList [0].GetComponent<Player> ().GetPositionIndex () == 14
				    || goList [0].GetComponent<Player> ().GetPositionIndex () == 27 || goList [0].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [0])) {
					if (goList [1].GetComponent<Player> ().GetPositionIndex () == 1 || goList [1].GetComponent<Player> ().GetPositionIndex () == 9
					    || goList [1].GetComponent<Player> ().GetPositionIndex () == 22 || goList [1].GetComponent<Player> ().GetPositionIndex () == 35
					    || goList [1].GetComponent<Player> ().GetPositionIndex () == 48 || goList [1].GetComponent<Player> ().GetPositionIndex () == 14
					    || goList [1].GetComponent<Player> ().GetPositionIndex () == 27 || goList [1].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [1]))
						return _highPosGO;
					else
						return goList [1];
				} else
					return goList [0];
			} else if (goList [1].GetComponent<Player> ().GetPositionIndex () > goList [0].GetComponent<Player> ().GetPositionIndex ()) {
				if (goList [1].GetComponent<Player> ().GetPositionIndex () == 1 || goList [1].GetComponent<Player> ().GetPositionIndex () == 9
				    || goList [1].GetComponent<Player> ().GetPositionIndex () == 22 || goList [1].GetComponent<Player> ().GetPositionIndex () == 35
				    || goList [1].GetComponent<Player> ().GetPositionIndex () == 48 || goList [1].GetComponent<Player> ().GetPositionIndex () == 14
				    || goList [1].GetComponent<Player> ().GetPositionIndex () == 27 || goList [1].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [1])) {
					if (goList [0].GetComponent<Player> ().GetPositionIndex () == 1 || goList [0].GetComponent<Player> ().GetPositionIndex () == 9
					    || goList [0].GetComponent<Player> ().GetPositionIndex () == 22 || goList [0].GetComponent<Player> ().GetPositionIndex () == 35
					    || goList [0].GetComponent<Player> ().GetPositionIndex () == 48 || goList [0].GetComponent<Player> ().GetPositionIndex () == 14
					    || goList [0].GetComponent<Player> ().GetPositionIndex () == 27 || goList [0].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [0]))
						return _highPosGO;
					else
						return goList [0];
				} else
					return goList [1];
			}
		} 
		else if (goList.Count == 4) {																		// If list contains 4 counts then chooses one which from list first then checks its status safe or unsafe
			Debug.Log ("4");
			goList.Remove (_highPosGO);
			// Strict comparisons: any tie for the highest of the three falls to the last else and
			// keeps _highPosGO.
			if (goList [0].GetComponent<Player> ().GetPositionIndex () > goList [1].GetComponent<Player> ().GetPositionIndex ()
			    && goList [0].GetComponent<Player> ().GetPositionIndex () > goList [2].GetComponent<Player> ().GetPositionIndex ()) {
				if (goList [0].GetComponent<Player> ().GetPositionIndex () == 1 || goList [0].GetComponent<Player> ().GetPositionIndex () == 9
				    || goList [0].GetComponent<Player> ().GetPositionIndex () == 22 || goList [0].GetComponent<Player> ().GetPositionIndex () == 35
				    || goList [0].GetComponent<Player> ().GetPositionIndex () == 48 || goList [0].GetComponent<Player> ().GetPositionIndex () == 14
				    || goList [0].GetComponent<Player> ().GetPositionIndex () == 27 || goList [0].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [0])) {
					if (goList [1].GetComponent<Player> ().GetPositionIndex () == 1 || goList [1].GetComponent<Player> ().GetPositionIndex () == 9
					    || goList [1].GetComponent<Player> ().GetPositionIndex () == 22 || goList [1].GetComponent<Player> ().GetPositionIndex () == 35
					    || goList [1].GetComponent<Player> ().GetPositionIndex () == 48 || goList [1].GetComponent<Player> ().GetPositionIndex () == 14
					    || goList [1].GetComponent<Player> ().GetPositionIndex () == 27 || goList [1].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [1])) {
						if (goList [2].GetComponent<Player> ().GetPositionIndex () == 1 || goList [2].GetComponent<Player> ().GetPositionIndex () == 9
						    || goList [2].GetComponent<Player> ().GetPositionIndex () == 22 || goList [2].GetComponent<Player> ().GetPositionIndex () == 35
						    || goList [2].GetComponent<Player> ().GetPositionIndex () == 48 || goList [2].GetComponent<Player> ().GetPositionIndex () == 14
						    || goList [2].GetComponent<Player> ().GetPositionIndex () == 27 || goList [2].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [2]))
							return _highPosGO;
						else
							return goList [2];
					} else
						return goList [1];
				} else
					return goList [0];
			} else if (goList [1].GetComponent<Player> ().GetPositionIndex () > goList [0].GetComponent<Player> ().GetPositionIndex ()
			           && goList [1].GetComponent<Player> ().GetPositionIndex () > goList [2].GetComponent<Player> ().GetPositionIndex ()) {
				if (goList [1].GetComponent<Player> ().GetPositionIndex () == 1 || goList [1].GetComponent<Player> ().GetPositionIndex () == 9
				    || goList [1].GetComponent<Player> ().GetPositionIndex () == 22 || goList [1].GetComponent<Player> ().GetPositionIndex () == 35
				    || goList [1].GetComponent<Player> ().GetPositionIndex () == 48 || goList [1].GetComponent<Player> ().GetPositionIndex () == 14
				    || goList [1].GetComponent<Player> ().GetPositionIndex () == 27 || goList [1].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [1])) {
					if (goList [2].GetComponent<Player> ().GetPositionIndex () == 1 || goList [2].GetComponent<Player> ().GetPositionIndex () == 9
					    || goList [2].GetComponent<Player> ().GetPositionIndex () == 22 || goList [2].GetComponent<Player> ().GetPositionIndex () == 35
					    || goList [2].GetComponent<Player> ().GetPositionIndex () == 48 || goList [2].GetComponent<Player> ().GetPositionIndex () == 14
					    || goList [2].GetComponent<Player> ().GetPositionIndex () == 27 || goList [2].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [2])) {
						if (goList [0].GetComponent<Player> ().GetPositionIndex () == 1 || goList [0].GetComponent<Player> ().GetPositionIndex () == 9
						    || goList [0].GetComponent<Player> ().GetPositionIndex () == 22 || goList [0].GetComponent<Player> ().GetPositionIndex () == 35
						    || goList [0].GetComponent<Player> ().GetPositionIndex () == 48 || goList [0].GetComponent<Player> ().GetPositionIndex () == 14
						    || goList [0].GetComponent<Player> ().GetPositionIndex () == 27 || goList [0].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [0]))
							return _highPosGO;
						else
							return goList [0];
					} else
						return goList [2];
				} else
					return goList [1];

			} else if (goList [2].GetComponent<Player> ().GetPositionIndex () > goList [0].GetComponent<Player> ().GetPositionIndex ()
			           && goList [2].GetComponent<Player> ().GetPositionIndex () > goList [1].GetComponent<Player> ().GetPositionIndex ()) {
				if (goList [2].GetComponent<Player> ().GetPositionIndex () == 1 || goList [2].GetComponent<Player> ().GetPositionIndex () == 9
				    || goList [2].GetComponent<Player> ().GetPositionIndex () == 22 || goList [2].GetComponent<Player> ().GetPositionIndex () == 35
				    || goList [2].GetComponent<Player> ().GetPositionIndex () == 48 || goList [2].GetComponent<Player> ().GetPositionIndex () == 14
				    || goList [2].GetComponent<Player> ().GetPositionIndex () == 27 || goList [2].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [2])) {
					if (goList [0].GetComponent<Player> ().GetPositionIndex () == 1 || goList [0].GetComponent<Player> ().GetPositionIndex () == 9
					    || goList [0].GetComponent<Player> ().GetPositionIndex () == 22 || goList [0].GetComponent<Player> ().GetPositionIndex () == 35
					    || goList [0].GetComponent<Player> ().GetPositionIndex () == 48 || goList [0].GetComponent<Player> ().GetPositionIndex () == 14
					    || goList [0].GetComponent<Player> ().GetPositionIndex () == 27 || goList [0].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [0])) {
						if (goList [1].GetComponent<Player> ().GetPositionIndex () == 1 || goList [1].GetComponent<Player> ().GetPositionIndex () == 9
						    || goList [1].GetComponent<Player> ().GetPositionIndex () == 22 || goList [1].GetComponent<Player> ().GetPositionIndex () == 35
						    || goList [1].GetComponent<Player> ().GetPositionIndex () == 48 || goList [1].GetComponent<Player> ().GetPositionIndex () == 14
						    || goList [1].GetComponent<Player> ().GetPositionIndex () == 27 || goList [1].GetComponent<Player> ().GetPositionIndex () == 40 || IsOnGoalPositions (goList [1]))
							return _highPosGO;
						else
							return goList [1];
					} else
						return goList [0];
				} else
					return goList [2];
			} else
				return _highPosGO;
		} else
			return _highPosGO;

		return _highPosGO;
	}

	/// <summary>
	/// Indices 52 to 57 count as the goal lane, where an enemy cannot reach the chip.
	/// </summary>
	public bool IsOnGoalPositions(GameObject _go)							// Checks if Ludo play is playing on Goal Positions
	{
		if (_go.GetComponent<Player> ().GetPositionIndex () >= 52)
			return true;
		else
			return false;
	}
}
