using UnityEngine;
using System.Collections;

/// <summary>
/// A board token. Update drives its spin, its temporary full size and its tap collider from
/// isRotating alone.
/// </summary>
public class Player : MonoBehaviour {

	private int positionIndex;
	private Vector3 intialPosition;

	public Vector3 basePosition;

	public bool isOnSafePosition;
	public bool isOnFinalPos;

	public bool isMovable;
	public bool isOutOfStartBox;
	public bool isRotating;
	private GameObject chipToRotate;
	private GameObject colorDot;
	private bool isScaleChanged;

	public int playerClass;

	private bool wasScaleDown;
	private float pastScale;

	private BoxCollider2D playerCollider;
	private bool isColliderEnabled;

	void Awake()
	{
		// Child order matters: child 0 is the spinning chip and child 1 is the colour dot.
		this.chipToRotate = this.transform.GetChild (0).gameObject;
		this.colorDot = this.transform.GetChild (1).gameObject;

		this.playerCollider = GetComponent <BoxCollider2D> ();
		// The collider starts off so tokens that can't move get no taps. Update enables it only
		// while the token rotates.
		this.playerCollider.enabled = false;
	}

	// Use this for initialization
	void Start () {
	}

	// Tap on the chip to move forward chip
	void OnMouseDown()
	{
		// The shared flag is set before PerformMyTurn, so a second token tapped in the same turn
		// is ignored.
		if(this.isRotating && !GameBoardManager.isAnyPlayerTapped)
		{
			// make sure no other chipd are tapped
			GameBoardManager.isAnyPlayerTapped = true;

			// now move the player chip which was tapped
			GameBoardManager.instance.PerformMyTurn(this.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		if(this.isRotating)
		{
			this.chipToRotate.transform.Rotate (Vector3.forward * Time.deltaTime * 100);
		}

		// A shrunk token sharing a square is shown at full size while movable. Its old scale is
		// saved so it can be restored when rotation stops.
		if (this.isRotating && this.wasScaleDown == false) 
		{
			if (this.transform.localScale.x < 1f) 
			{
				this.wasScaleDown = true;
				this.pastScale = this.transform.localScale.x;
				this.transform.localScale = new Vector3 (1f, 1f, 1f);
			}
		}

		if (!this.isRotating && this.wasScaleDown) 
		{
			this.wasScaleDown = false;
			this.transform.localScale = new Vector3 (this.pastScale, this.pastScale, this.pastScale);
		}

		if (this.isRotating && !this.isColliderEnabled) 
		{
			this.isColliderEnabled = true;
			this.playerCollider.enabled = true;
		} 
		else if (!this.isRotating && this.isColliderEnabled) 
		{
			this.isColliderEnabled = false;
			this.playerCollider.enabled = false;
		}
	}

	// Set the dot color
	public void SetColor(Color dotscolor) {
		this.colorDot.GetComponent<SpriteRenderer> ().color = dotscolor;
	}

	// set the initial position
	public void SetIntialPosition(Vector3 initialposition){
		this.intialPosition = initialposition;
	}

	// reset the position to initial position
	public void ResetPosition() {
		this.transform.position = this.intialPosition;
		this.basePosition = this.intialPosition;
	}

	// when player is killled it index is set to 0
	public void SetPositionIndex(int positionindex) {
		this.positionIndex = positionindex;
	}

	// get the current position
	public int GetPositionIndex() {
		return this.positionIndex;
	}

	// get the new forecast position of the player
	public Vector3 ForecastPlayerPosition(int diceFace) {
		// Path lists are zero-based while positionIndex counts squares moved, hence the -1. For
		// example, index 3 with a 4 reads element 6.
		return GlobalStorage.instance.playersPathPositions [this.playerClass] [GetPositionIndex () - 1 + diceFace];
	}

	// movable chip rotates
	public void StartRotatingChip()
	{
		this.isRotating = true;
	}

	// stop the rotation
	public void StopRotatingChip()
	{
		this.isRotating = false;
	}
		
	// check whether chip is movable or not
	public bool GetMovableStatus(int currentdiceface){
		// 57 is the highest reachable index. For example, from 55 a 3 gives 58, so the token can't
		// move.
		if (this.positionIndex + currentdiceface > 57) {
			return false;
		}
		return true;
	}

	// set the base position after each move
	public void SetBasePosition()
	{
		this.basePosition = this.transform.position;
		this.isScaleChanged = false;
	}

	// set up base before forecasting the chip position
	public void SetBasePositionBeforeChange()
	{
		// The base is saved only once until SetBasePosition clears the flag, so repeated forecasts
		// keep the original square.
		if (!this.isScaleChanged) 
		{
			this.basePosition = this.transform.position;
			this.isScaleChanged = true;
		}
	}

	// when chip is killled back to initial statr
	public void ResetPlayer(int _playerIndex)
	{
		isOnSafePosition = false;
		isOnFinalPos = false;
		isOutOfStartBox = false;
		isRotating = false;

		SoundsManager.instance.PlayKillSound();
		// Flags are cleared first, so isRotating is false and the collider goes off while the
		// token walks home.
		StartCoroutine (MoveBackward (positionIndex, _playerIndex));
	}

	IEnumerator MoveBackward(int _positionCount, int currentPlayerTurnIndex) {
		if (this.gameObject.transform.localScale.x == 0.5f) 
		{
			this.gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		}

		// Steps back through every square already passed, 0.05 s apart, then jumps to the start.
		// For example, index 5 visits elements 4 down to 0.
		for (int i = _positionCount-1; i >= 0 ; i--) 
		{
			LeanTween.move (this.gameObject, GlobalStorage.instance.playersPathPositions [currentPlayerTurnIndex] [i], 0.1f).setEase (LeanTweenType.linear);
			yield return new WaitForSeconds (0.05f);
		}
		LeanTween.move (this.gameObject, this.intialPosition, 0.1f).setEase (LeanTweenType.linear);
		// The index is reset only after the walk, so GetPositionIndex returns the old value until
		// then.
		this.positionIndex = 0;
		this.basePosition = this.intialPosition;
	}

}
