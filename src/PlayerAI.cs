/*
 * Replaces player input with a simple opponent. Each physics step, MoveAI picks a target x from
 * the current TypeMove state and sets axisX to ±1 toward it, and then the inherited MyFixUpdated
 * moves the body and swings the shoe. OnHeadAct and OnFootAct only set flags, which FixedUpdate
 * consumes to jump or kick. WhereBallFalling extrapolates the ball's path so the player aims for
 * where it comes down.
 */
using UnityEngine;

public class PlayerAI : Player
{
	public enum TypeMove
	{
		MOVE_FALL_TARGET, MOVE_NEXT_JUMP, MOVE_BACK_JUMP, MOVE_FIND_BALL, MOVE_STAY
	};

	public TypeMove statusMove = TypeMove.MOVE_FALL_TARGET;	

	Rigidbody2D rigBall;
	Ball ballObj;

	float pridict;
	
	bool headAct;
	float deltaTime = 0.2f;
	bool footAct;
	Vector3 lastMove;
	bool oneShot;
	bool lockFall;
	// Use this for initialization
	void Start ()
	{
		base.Start();

		rigBall = ball.GetComponent<Rigidbody2D> ();
		ballObj = ball.GetComponent<Ball> ();

		lastMove = ball.transform.localPosition;
		pridict = 40;
	}

	
	// Update is called once per frame
	void Update ()
	{
		SetStable();
		if (pause)
			return;
	}

	
	private void FixedUpdate ()
	{
		if (pause)
			return;
		MoveAI();
		MyFixUpdated();
		if (headAct) {
			OnJump ();
			headAct = false;
		}
		if (footAct) {
			OnShoot ();
			footAct = false;

		}
	}

	
	public void OnHeadAct()
	{
		headAct = true;
	}

	/// <summary>
	/// TYPE_FOOT_ACT starts a kick. TYPE_FOOT_AWAY jumps and switches to MOVE_BACK_JUMP. TYPE_JUMP_NEXT
	/// jumps only when the ball is more than 50 units left of the player.
	/// </summary>
	public void OnFootAct (int type)
	{
		switch (type) {
		case AIHandlerFoot.TYPE_FOOT_ACT:
			bShoot = true;
			break;
		case AIHandlerFoot.TYPE_FOOT_AWAY: //phung len
			if (bShoot) {
				ball.transform.localPosition += new Vector3 (-20, 0, 0);
			}
			headAct = true;
			SetStatusMove (TypeMove.MOVE_BACK_JUMP);
			break;
		case AIHandlerFoot.TYPE_JUMP_NEXT: //no o phia sau
			if (transform.localPosition.x - ball.transform.localPosition.x > 50) {
				headAct = true;
				SetStatusMove (TypeMove.MOVE_NEXT_JUMP);
			}
			
			break;
			
		default:
			break;
		}
	}

	public void SetStatusMove (TypeMove typeMove)
	{
		// Clearing oneShot lets MoveAI compute the new state's target again; MOVE_BACK_JUMP then
		// latches that target until the state changes.
		oneShot = false;
		statusMove = typeMove;
	}

	private void MoveAI ()
	{
		if (!oneShot) {
			
			switch (statusMove) {
			case TypeMove.MOVE_BACK_JUMP:
				lastMove = ball.transform.localPosition + new Vector3 (15, 0, 0);
			oneShot = true;
				break;
			case TypeMove.MOVE_FALL_TARGET:
				// Aims 5 units right of the predicted landing point, plus 25 more when the ball is
				// moving left faster than 0.5.
				lastMove = WhereBallFalling (ball.transform.localPosition).pos + new Vector3 (5, 0, 0);
			if (rigBall.velocity.x < -0.5f)
			    lastMove += new Vector3(25,0,0);
				break;
			case TypeMove.MOVE_FIND_BALL:
				break;
			case TypeMove.MOVE_NEXT_JUMP:
				lastMove = ball.transform.localPosition;
				break;
			case TypeMove.MOVE_STAY:
				break;
			}
		}
		// Caps the target at x 240 and then leaves a 1-unit dead zone where axisX is 0. For
		// example, a target of 120 with the player at 100 gives axisX 1.
		if (lastMove.x > 240)
			lastMove.x = 240;
		
		if (Mathf.Abs (lastMove.x - transform.localPosition.x) > 1f)
			axisX = Mathf.Sign (lastMove.x - transform.localPosition.x);
		else
			axisX = 0;
		
		if (ballObj.IsExit) {
			SetStatusMove (TypeMove.MOVE_FALL_TARGET);
		}
	}

	private FallDTO WhereBallFalling (Vector3 ballPos)
	{
		float dt2 = 0.05f;
		FallDTO f = new FallDTO ();
		Vector2 posTarget = new Vector2 (0, 0);
		// Samples up to 40 points 0.05 s apart using scaled velocity and gravity terms; at i = 10,
		// dt = 0.5 adds velocity × 80 and gravity × 2. It stops at the first point at or below y
		// -60, or at the last sample, dt 1.95.
		for (int i = 0; i < pridict; i++) {
			float dt = dt2 * i;
			posTarget = new Vector2 (ballPos.x, ballPos.y) + rigBall.velocity * dt * 160f + 8 * Physics2D.gravity * dt * dt;
			if (i == pridict - 1) {
				f.pos = new Vector3 (posTarget.x, posTarget.y, ballPos.z);
				break;
			}
			
			if (posTarget.y <= -60) {
				f.pos = new Vector3 (posTarget.x, posTarget.y, ballPos.z);
				break;
			}
		}
		return f;
	}

	public override void ResetAll ()
	{
		Debug.Log ("PlayerAI");
		
		base.ResetAll ();
		shoe.transform.eulerAngles = new Vector3 (0f, 180f, 82f);
		transform.localPosition = new Vector3 (169.65f, -47.6f, -6.1f);
	}

}
