using UnityEngine;

public class PlayerDiceTapHandler : MonoBehaviour {

	public int id; // Playerclass number 
	private int noOfPlayer;
	private int gameType; //2 player then noOfPlayer = 2

	// set the game as 2poayer with different config
	void Start () {
		// get settings
		this.noOfPlayer = PlayerPrefs.GetInt ("NoOfPlayers");
		this.gameType = PlayerPrefs.GetInt ("GameType");

		// THis is for 2 1 account system on left and right
		if (gameType == 1) 
		{
			// Game type 1 keeps only the die with id 0.
			if (id == 1 || id == 2 || id == 3) 
			{
				gameObject.SetActive (false);
			}
		} else if (gameType == 2) 
		{
			// With three players in game type 2, the die with id 3 is hidden.
			if (noOfPlayer == 3 && id == 3) 
			{
				gameObject.SetActive (false);
			} 

			// With two players, ids 1 and 2 are swapped, so the die set as 1 sends 2 to
			// PerformDiceThrowForPlayer1.
			if (noOfPlayer == 2 && id == 1) {
				this.id = 2;
			} else if (noOfPlayer == 2 && id == 2) {
				this.id = 1;
			}
		}
	}

	// Player dice tap to throw dice
	void OnMouseDown()
	{
        if (GameBoardManager.isPlayerDiceTappable)
        {
            GameBoardManager.instance.PerformDiceThrowForPlayer1(this.id);
        }
	}
}
