/*
 * Drives an auto-running 2D character. While Life is true, Update forces a constant rightward
 * speed and reads touches on but1/but2 or the arrow keys to jump and throw a projectile, each
 * limited by its own countdown. FixedUpdate passes Life, ground contact and vertical speed to the
 * Animator. OnCollisionEnter2D ends Life on hazard tags or adds 5 to ochki for each coin. Cloud
 * reads movexspeed, moveyspeed and Life, and Finish reads ochki and disables this component.
 */
using UnityEngine;

public class CharacterControllerScript : MonoBehaviour {
	private float maxSpeed = 8f;
	private Animator anim; 
	public bool isGrounded;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	private float groundRadius = 0.2f;

	public float movexspeed;
	public float moveyspeed;

	/// <summary>
	/// TimerJ is the jump cooldown and Timer the throw cooldown in seconds; the matching *Down
	/// fields count down from them to 0.
	/// </summary>
	public float TimerJ = 0.4f;
	public float Timer = 0.4f;

	public float TimerJDown=0;
	public float TimerDown = 0;

	public GUITexture but1;
	public GUITexture but2;

	public int ochki = 0;

	public bool Life = true;

	private int bullOn=0;
	public int jumpOn=0;

	public int BulletForce = 1000;

	public AudioClip coinsound;
	public AudioClip knifesound;
	public AudioClip deadmonster;
	public AudioClip gameover;

	private bool deadsound=false;
	public bool monsdeadsound = false;

	public Transform bullet;
	public Transform pluscoin;

	/// <summary>
	/// Seconds the body may stand completely still before Life is lost.
	/// </summary>
	public float TimerFreez = 0.05f;

	bool connected = false;



	void Start(){
		anim = GetComponent<Animator>();
		TimerJDown=TimerJ;
		TimerDown=Timer;
		Life=true;


		string[] joystickNames = Input.GetJoystickNames();
		if (!connected && joystickNames.Length > 0)
		{
			
			connected = true;
			Debug.Log("Connected");
		}
	}

	/// <summary>
	/// Any of the three hazard tags sets Life false and knocks the body left at 7 units per second.
	/// The coin branch runs only if Life is still true after those checks, so a dead runner
	/// collects nothing.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision){

		if(collision.gameObject.tag=="trdead"){
			Life=false;
			rigidbody2D.velocity=new Vector2 (-7, 0);
			
		}

		if(collision.gameObject.tag=="monster"){
			Life=false;
			rigidbody2D.velocity=new Vector2 (-7, 0);
			
		}

		if(collision.gameObject.tag=="monster2"){
			Life=false;
			rigidbody2D.velocity=new Vector2 (-7, 0);
			
		}
		if (Life) {
			if (collision.gameObject.tag == "coin")
			{
				ochki=ochki+5;
				audio.PlayOneShot( coinsound );
				Instantiate(pluscoin, transform.position, Quaternion.identity);
				Destroy(collision.gameObject);
			} 	
		}


	}

	void FixedUpdate(){

		anim.SetBool ("Life",Life);

		isGrounded=Physics2D.OverlapCircle(groundCheck.position,groundRadius,whatIsGround);
		anim.SetBool("Ground",isGrounded);
		anim.SetFloat("vSpeed",rigidbody2D.velocity.y);
		// Speed is only refreshed while grounded and is always 1, so the run animation never
		// varies in speed.
		if (!isGrounded) return;

		anim.SetFloat("Speed",Mathf.Abs(1));
			
	}

	void Update(){
		// Both flags are cleared every frame, so a jump or throw happens only in a frame where
		// input sets them again.
		bullOn=0;
		jumpOn=0;

		if (monsdeadsound) {
			audio.PlayOneShot(deadmonster);
			monsdeadsound=false;
		}

		if (Life==false) {
			if(deadsound==false)
			{
				audio.PlayOneShot(gameover);
				deadsound=true;
			}
		}

		// Clamping to exactly 0 matters because the input checks below compare with == 0. For
		// example, 0.4 minus frame steps might land on -0.01, which would otherwise never equal 0.
		if (TimerDown>0){TimerDown=TimerDown-Time.deltaTime;};
		if (TimerDown<0) {TimerDown=0;}

		if (TimerJDown>0){TimerJDown=TimerJDown-Time.deltaTime;};
		if (TimerJDown<0) {TimerJDown=0;}

		moveyspeed=rigidbody2D.velocity.y;
		movexspeed=rigidbody2D.velocity.x;

		// Only exact zero velocity in both axes counts down. The timer is never reset, so about
		// 0.05 s of total standstill over the run ends Life.
		if(movexspeed==0&&moveyspeed==0)
		{
			TimerFreez=TimerFreez-Time.deltaTime;
		}
		if(TimerFreez<0)
		{
			Life=false;
		}

		if (Life){
			// Horizontal speed is reset to 8 each frame while alive, and vertical speed is kept so
			// jumps and falls work.
			rigidbody2D.velocity=new Vector2 (1*maxSpeed, rigidbody2D.velocity.y);
			}
		// A fall faster than 30 units per second ends Life.
		if (moveyspeed<-30){
			Life=false;
		}


		if (TimerJDown==0&&Life){
			for (var i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);
				
				if( isGrounded && but1.HitTest( touch.position ) )
				{
					
					jumpOn=1;
				}
			}
			// GetKeyDown jumps once per press, unlike the held-key check used for throwing.
			if( (Input.GetKeyDown (KeyCode.LeftArrow))&&isGrounded && TimerJDown==0 && Life){
				jumpOn=1;
			}
		}

		if (jumpOn==1){
			anim.SetBool("Ground",false);
			// Jump is a single impulse-like force of 600; CharacterControllerScript2 uses 650.
			rigidbody2D.AddForce(new Vector2 (0, 600));
			// Restarting the cooldown blocks another jump for TimerJ seconds, 0.4 by default.
			TimerJDown=TimerJ;
		}
		
		if (TimerDown==0&&Life){
			for (var i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);
				
				if( but2.HitTest( touch.position ) )
				{
										
					bullOn=1;
				}
			}
			
		}
		
		// This keyboard check repeats the cooldown and Life conditions itself, because it sits
		// outside the touch block above.
		if ((Input.GetKey (KeyCode.RightArrow))&&TimerDown==0&&Life){
			bullOn=1;
		}
		
		
		
		
		if (bullOn==1)
			
		{
			audio.PlayOneShot( knifesound );
			// The spawn point is looked up by the name "bulletpoint" on every throw, and the clone
			// is pushed right with BulletForce.
			Transform BulletClone = (Transform)Instantiate(bullet, GameObject.Find ("bulletpoint").transform.position, Quaternion.identity);
			BulletClone.rigidbody2D.AddForce(new Vector2 (1*BulletForce, 0));
			TimerDown=Timer;
		}
	}

}
