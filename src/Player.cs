/*
 * Controls a player body through a Rigidbody2D. Update reads touch or keyboard jump and kick
 * presses, and FixedUpdate reads the horizontal axis and applies movement and the shoe swing
 * through MyFixUpdated. Collisions with objects tagged "background" or "ball" set the grounded
 * flag that gates jumping. Start sets the static pause flag, which every instance shares, so
 * nothing acts on input until it is cleared. SetStable runs each physics step, even while paused,
 * to hold the head and body at the rotations captured by ResetAll.
 */
using UnityEngine;
using TouchControlsKit;

public class Player : MyGame
{
	public static bool pause;
	bool bJump;
	public bool bShoot;
	bool onGround;


	public GameObject head;
	public GameObject shoe;
	public GameObject ball;

	Rigidbody2D rigBody;
	
	float defaultZHead = -0.18f;
	float defaultZPlayer;

	protected float axisX;


	public float shootSpeed = 20f;
	public float jumbSpeed = 100f;
	public float moveSpeed = 15f;
	public float maxZShoot = 160f;
	public float minZShoot = 82f;
	public float maxMoveSpeed = 1.2f;



	protected void Start ()
	{
		Debug.Log ("Player");
		pause = true;
		InitPlayer();
	}

	private void InitPlayer()
	{
		ResetAll();
		rigBody = GetComponent<Rigidbody2D> ();
		
		// The shoe may not push against its own player's box or circle collider, and the ball
		// ignores only the box collider.
		Physics2D.IgnoreCollision (shoe.GetComponent<Collider2D> (), GetComponent<BoxCollider2D> ());
		Physics2D.IgnoreCollision (shoe.GetComponent<Collider2D> (), GetComponent<CircleCollider2D> ());
		
		Physics2D.IgnoreCollision (ball.GetComponent<CircleCollider2D> (), GetComponent<BoxCollider2D> ());
	}

	void Update ()
	{
		if (pause)
			return;
		bJump = false;
		
		if (TCKInput.GetButtonDown ("Jump") || Input.GetKeyDown (KeyCode.J)) {
			OnJump ();
		}
		if (TCKInput.GetButtonDown ("Shoot") || Input.GetKeyDown(KeyCode.K)) {
			bShoot = true;
		}
	}

	protected void OnCollisionEnter2D (Collision2D col)
	{
		switch (col.gameObject.tag) {
		case "background":
			onGround = true;
			break;
		case "ball":
			SoundManager.playOneShot (SoundManager.Instance.touchBall);
			onGround = true;
			break;
		default :
			break;
		}
		
	}

	protected void OnCollisionExit2D (Collision2D coll)
	{
		switch (coll.gameObject.tag) {
		case "background":
			onGround = false;
			break;
		case "ball":
			onGround = false;
			break;
		default:
			break;
		}
	}

	private void FixedUpdate ()
	{
		SetStable();
		if (pause)
			return;
		axisX = TCKInput.GetAxis("DPad1", AxisType.X);
		if (Input.GetKey (KeyCode.A)) {
			axisX = -1;
		}
		if (Input.GetKey (KeyCode.D)) {
			axisX = 1;
		}
		MyFixUpdated();
		
	}
	
	protected void MyFixUpdated ()
	{
		if (axisX != 0) {
			OnMove (axisX);
		}
		if (bShoot)
			OnShoot ();
		else
			OffShoot ();
	}
	
	
	protected void SetStable ()
	{
		Vector3 v = head.transform.eulerAngles;
		v.z = defaultZHead;
		head.transform.eulerAngles = v;

		v = transform.eulerAngles;
		v.z = defaultZPlayer;
		transform.eulerAngles = v;
	}
	
	protected void OnMove (float axisX)
	{
		// Below the speed cap the axis adds force; at or above it, horizontal velocity is set
		// directly and vertical velocity is kept. For example, axisX 1 at speed 1.5 becomes 1.2.
		if (Mathf.Abs (rigBody.velocity.x) < maxMoveSpeed) {
			rigBody.AddForce (new Vector2 (axisX * moveSpeed, 0));
		} else {
			rigBody.velocity = new Vector2 (axisX * maxMoveSpeed, rigBody.velocity.y);
		}
	}
	
	protected void OnJump ()
	{
		if (onGround) {
			// Cleared at once so repeated presses cannot stack jumps before the next collision
			// enter.
			onGround = false;
			rigBody.AddForce (Vector2.up * jumbSpeed);
		}
	}
	
	
	protected void OnShoot ()
	{
		Vector3 v = shoe.transform.eulerAngles;
		// With the defaults the shoe goes 82 → 102 → … → 162 in four steps. The fifth step sees
		// 162 ≥ 160 and ends the kick, and OffShoot then lowers the shoe by 10 per step back to
		// 82.
		if (v.z < maxZShoot) {
			v.z = v.z + shootSpeed;
		} else {
			bShoot = false;
		}
		shoe.transform.eulerAngles = v;
	}
	
	protected void OffShoot ()
	{
		if (bShoot)
			return;
		Vector3 v = shoe.transform.eulerAngles;
		if (v.z > minZShoot) {
			v.z = v.z - shootSpeed / 2f;
		}
		shoe.transform.eulerAngles = v;
	}

	public override void ResetAll ()
	{
		bShoot = false;
		onGround = true;
		
		defaultZHead = head.transform.eulerAngles.z;
		defaultZPlayer = transform.eulerAngles.z;
		
		shoe.transform.eulerAngles = new Vector3 (0f, 0f, 82f);
		transform.localPosition = new Vector3 (-179.5f, -49.3f, -6.1f);
	}
}
