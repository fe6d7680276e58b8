/*
 * Drives the same auto-running character as CharacterControllerScript, with Cloud2 and Distance
 * reading its fields. It differs in three ways: the jump force is 650, holding LeftArrow jumps
 * whenever the cooldown allows, and TimerFreez counts down but never ends Life. As before, Update
 * handles running, input and cooldowns, FixedUpdate updates the Animator, and collisions end Life
 * or collect coins for 5 points each.
 */
using UnityEngine;

public class CharacterControllerScript2 : MonoBehaviour {
	private float maxSpeed = 8f;
	private Animator anim; 
	public bool isGrounded;
	public Transform groundCheck;
	public LayerMask whatIsGround;
	private float groundRadius = 0.2f;
	
	public float movexspeed;
	public float moveyspeed;
	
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
	
	public float TimerFreez = 0.05f;
	
	/// <summary>
	/// Set once in Start when at least one joystick name is reported; nothing else reads it.
	/// </summary>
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
	/// Hazard tags stop Life and push the body left at 7. Coins are collected only if Life survived
	/// those checks in this same call.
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
		if (!isGrounded) return;
		
		anim.SetFloat("Speed",Mathf.Abs(1));
		
	}
	
	void Update(){
		bullOn=0;
		jumpOn=0;
		
		// A true monsdeadsound plays the clip once and is cleared, so each setting plays it only
		// once.
		if (monsdeadsound) {
			audio.PlayOneShot(deadmonster);
			monsdeadsound=false;
		}
		
		// deadsound keeps the game-over clip from replaying every frame after death.
		if (Life==false) {
			if(deadsound==false)
			{
				audio.PlayOneShot(gameover);
				deadsound=true;
			}
		}
		
		// Countdowns stop at exactly 0, which the == 0 checks for jumping and throwing depend on.
		if (TimerDown>0){TimerDown=TimerDown-Time.deltaTime;};
		if (TimerDown<0) {TimerDown=0;}
		
		if (TimerJDown>0){TimerJDown=TimerJDown-Time.deltaTime;};
		if (TimerJDown<0) {TimerJDown=0;}
		
		moveyspeed=rigidbody2D.velocity.y;
		movexspeed=rigidbody2D.velocity.x;
		
		// TimerFreez is decremented while standing still, but in this class nothing compares it
		// afterwards.
		if(movexspeed==0&&moveyspeed==0)
		{
			TimerFreez=TimerFreez-Time.deltaTime;
		}

		if (Life){
			rigidbody2D.velocity=new Vector2 (1*maxSpeed, rigidbody2D.velocity.y);
			}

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
			// GetKey fires while LeftArrow is held, so holding it jumps again each time TimerJDown
			// returns to 0 on ground.
			if( (Input.GetKey (KeyCode.LeftArrow))&&isGrounded && TimerJDown==0 && Life){
				jumpOn=1;
			}
		}
		
		if (jumpOn==1){
			anim.SetBool("Ground",false);
			// A force of 650 is applied in one frame; TimerJDown then blocks the next jump for
			// TimerJ seconds.
			rigidbody2D.AddForce(new Vector2 (0, 650));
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
		
		if ((Input.GetKey (KeyCode.RightArrow))&&TimerDown==0&&Life){
			bullOn=1;
		}
		
		
		
		
		// A throw plays the knife sound, spawns the bullet at "bulletpoint", pushes it right and
		// restarts the Timer cooldown.
		if (bullOn==1)
			
		{
			audio.PlayOneShot( knifesound );
			Transform BulletClone = (Transform)Instantiate(bullet, GameObject.Find ("bulletpoint").transform.position, Quaternion.identity);
			BulletClone.rigidbody2D.AddForce(new Vector2 (1*BulletForce, 0));
			TimerDown=Timer;
		}
	}
	
}
