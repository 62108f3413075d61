using UnityEngine;

/// <summary>
/// The player motor on "p1" (beside p1 and its CharacterController). WASD moves at zjrp1Speed, which
/// p1 copies into p1.p1Speed every frame; Jump leaves the ground, and holding it jumps higher.
/// Other scripts drive it through the statics below, and those persist between scene loads, so
/// Awake puts them back to a fresh game's values.
/// </summary>
public class zjr : MonoBehaviour {

	public static float zjrp1Speed = 6.0f;//移动速度（p1.Start的初始值）
	public static bool P1MoveClose;//禁止移动
	public static bool toDie;//死亡，不能再移动
	public static bool canNoGRoom;//反重力房间，没有重力
	public static bool canBloodTX;//流血中（p1设置）
	public static bool isjump;//在房间之间的隧道里，空中也可以跳
	public static bool canToSynUI;//进入合成空间
	public static bool canOutSynUI;//离开合成空间
	public static AudioClip mc;//走出隧道的音效
	static float slowNum;//当前减速值
	static float slowTime;//减速剩余时间

	public AudioClip outMC;//走出隧道的音效（交给mc）
	public float jumpSpeed = 8.0f;//起跳速度
	public float gravity = 20.0f;//重力
	public float jumpHoldTime = 0.3f;//按住跳跃键可以跳得更高的时间
	private float vy;//竖直速度
	private float holdjs;//按住跳跃的计时
	private bool inSyn;//在合成空间里
	private CharacterController cc;

	void Awake()
	{
		zjrp1Speed = 6.0f;
		slowNum = 0;
		slowTime = 0;
		P1MoveClose = false;
		toDie = false;
		canNoGRoom = false;
		canBloodTX = false;
		isjump = false;
		canToSynUI = false;
		canOutSynUI = false;
		mc = outMC;
	}
	void Start()
	{
		cc = GetComponent<CharacterController>();
	}
	void Update()
	{
		float dt = Time.deltaTime;
		// A slow ends when its time runs out; a time of 0 ends it on the next frame.
		if(slowNum != 0)
		{
			slowTime -= dt;
			if(slowTime <= 0)
				p1canDeceleration(0, 0);
		}
		// FirstTX shows the item list only once the player is taken into the crafting space, and
		// lets him out on closing. In between he neither moves nor falls.
		if(canToSynUI)
		{
			inSyn = true;
			canToSynUI = false;
		}
		if(canOutSynUI)
		{
			inSyn = false;
			canOutSynUI = false;
		}
		if(inSyn || cc == null)
			return;
		Vector3 move = new Vector3(0, 0, 0);
		bool canMove = !P1MoveClose && !toDie;
		if(canMove)
		{
			float sp = zjrp1Speed > 0 ? zjrp1Speed : 0;
			move = (Input.GetAxis("Horizontal") * sp) * transform.right + (Input.GetAxis("Vertical") * sp) * transform.forward;
			// The same press p1 counts as a jump; in the tunnel between rooms the jump works in
			// the air too, so the player can climb.
			if((cc.isGrounded || isjump) && Input.GetButtonDown("Jump"))
			{
				vy = jumpSpeed;
				holdjs = jumpHoldTime;
			}
		}
		// Holding Jump while rising weakens gravity for a moment: a longer press jumps higher.
		if(holdjs > 0)
		{
			if(canMove && vy > 0 && Input.GetButton("Jump"))
				holdjs -= dt;
			else
				holdjs = 0;
		}
		if(canNoGRoom)
		{
			vy -= vy * dt;//反重力：慢慢漂浮停下
		}
		else
		{
			if(cc.isGrounded && vy < 0)
				vy = -1;//贴地
			vy -= (holdjs > 0 ? gravity * 0.3f : gravity) * dt;
		}
		cc.Move(dt * (move + new Vector3(0, vy, 0)));
	}
	/// <summary>
	/// Adds num to the speed (talents, shoes, analeptic; a negative num takes it back).
	/// </summary>
	public static void ChangeP1Speed(float num)
	{
		zjrp1Speed += num;
	}
	/// <summary>
	/// Slows by num for time seconds, then gives it back (a negative num speeds up). Slows do not
	/// stack: a new call, which hazards make every frame, replaces the current one, and (0, 0)
	/// ends it.
	/// </summary>
	public static void p1canDeceleration(float num, float time)
	{
		zjrp1Speed += slowNum - num;
		slowNum = num;
		slowTime = time;
	}
}
