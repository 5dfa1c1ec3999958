/*
 * Drives an enemy fighter's Animator without player input. A coroutine started from Start sets a
 * random attack bool every three seconds. Update clears the attacks and requests a back-jump
 * whenever the sword and shield objects come within 0.7 units. puntoA is placed in a random
 * quadrant at start, held at height 0.17, aimed at puntoB, and pushed back on close contact. Named
 * trigger hits raise ContadorContactos, and public methods clear animator bools or play sword
 * sounds picked by the last measured sword-to-shield distance.
 */
using UnityEngine;

using System.Collections;

public class Enemy_Mecanim_Control_melee: MonoBehaviour {
	
	public Animator animator;
	public bool canControl = true;
	public bool leftMouseClick;
	public bool rightMouseClick;
	int  salto_atras=110;
	int triggercount=310;
	int trigger_atras=101;
	float shift_axis_late;
	public float leftMouseClicks;
	
	float animLayer2;
	public float inputX;
	public float inputY;
	public float inputJump;
	public float speed = 6.0f;	
    public VirtualJoystick moveJoystick;
	public GameObject puntoA;//usado anteriormente para generar un random de ataque.
	public GameObject puntoB;// lugar x donde debería apuntar el enemigo.
	public AnimationClip clipJump;
	CapsuleCollider collider1;
	float startColliderHeight;
	CharacterController character;
	float startCharacterHeight;
	public GameObject espada;
	public GameObject escudo;
	/// <summary>
	/// Reset to 0 in Start and raised by named trigger hits. Barra_Enemy reads it every frame to
	/// derive this enemy's health.
	/// </summary>
	public int ContadorContactos;
	void Start() {
		animator = GetComponent<Animator>();
		collider1 = GetComponent<CapsuleCollider>();
		character = GetComponent<CharacterController>();
		audio = GetComponent<AudioSource>();
		startColliderHeight = collider1.height;
		startCharacterHeight = character.height;
		ContadorContactos=0;
		
		// With integer arguments, Random.Range excludes the upper bound, so each of these tests
		// picks the sign -1 or 1 with even odds.
		if(Random.Range(0,2)>0)//definir de forma aleatoria en que cuadrante colocara el punto de control
		{
			randomint=-1;
		}
		else
		{
			randomint=1;
		}
		if(Random.Range(0,2)>0)//definir de forma aleatoria en que cuadrante colocara el punto de control
		{
			randomint2=-1;
		}
		else
		{
			randomint2=1;
		}
		// randomint flips the x range and randomint2 flips the z range. For example, -1 and 1 give
		// x in 2.5 to 4.5 and z in 2.5 to 4.5, so puntoA lands in one of four corner regions. The
		// signs must be chosen before this line runs.
		puntoA.transform.position=new Vector3(Random.Range(-4.5f,-2.5f)*randomint,0.17f,Random.Range(2.5f,4.5f)*randomint2);
		RandomFunctionA();
	}

	/// <summary>
	/// Layer 1 is always at full weight, and layer 2 follows animLayer2.
	/// </summary>
	void OnAnimatorIK() {
		animator.SetLayerWeight(1, 1);
		animator.SetLayerWeight(2, animLayer2);

			if (canControl) 
			{
				Vector3 med = transform.position - Camera.main.transform.position;
				Vector3 lookat = transform.position + med;
				lookat.y = (transform.position.y - (Camera.main.transform.position.y - transform.position.y)) + 10;
			}
	}
	
	void LateUpdate() 
	{
		
	}
	int randomint;
	int randomint2=1;
	AudioSource audio;
	public AudioClip audio_sword1;
	public AudioClip audio_sword_swish;
	public AudioClip audio_swordB6;
	Vector3 PuntoA;
	Vector3 PuntoB;
	private float distObject;
	void Update() 
	{
		
		Vector3 pos1=espada.transform.position;
		Vector3 pos2=escudo.transform.position;
		// Caches puntoB's position every frame so the attack coroutine's LookAt aims at a current
		// point.
		PuntoB=puntoB.transform.position;
		distObject=Vector3.Distance(pos1,pos2);
		
		// While sword and shield are closer than 0.7 units, every attack bool is cleared,
		// salto_atras is set, and puntoA moves 0.1 units backwards along its facing on each such
		// frame.
		if(distObject <0.7)
		{
		
		animator.SetBool("boton1",false);
		animator.SetBool("boton2",false);
        animator.SetBool("boton3",false);
        animator.SetBool("boton4",false);
		animator.SetBool("boton6",false);
		animator.SetBool("salto_atras",true);
		puntoA.transform.position-=puntoA.transform.forward*0.1f;
		}		
		// Pins puntoA to height 0.17 after any movement, so the backward nudge cannot lift or sink
		// it.
		puntoA.transform.position=new Vector3(puntoA.transform.position.x,0.17f,puntoA.transform.position.z);
			if (moveJoystick.InputDirection != Vector3.zero) 
			{
			}

	}
	void OnTriggerEnter(Collider other) {
		Debug.Log("Object Entered the trigger");
		Debug.Log("Object Entered the trigger");
		Debug.Log("Object Entered the trigger");
		Debug.Log("Object Entered the trigger");
		Debug.Log("Object Entered the trigger");
	Debug.Log(gameObject.name +" ha triggeado con "+other.gameObject.name);
	// A hit from Group1_normal adds 1 and a hit from Group1_fire adds 3. At 2 health per contact,
	// that costs 2 or 6 health on the enemy bar.
	if(other.gameObject.name =="Group1_normal")
	{
			ContadorContactos++;
	}
	if(other.gameObject.name =="Group1_fire")
	{		ContadorContactos=ContadorContactos+3;
	
	}


	if(other.gameObject.name =="Shield_low_")
	{
	}
}
void OnCollisionEnter(Collision col)
{
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 }
	    void OnCollisionStay(Collision col)
	{
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 Debug.Log(gameObject.name + " ha colisionado con " +  col.gameObject.name);
	 }
	void FightCombo()
	{
		// The animator receives the value before the reset, so successive calls send 1, 2 and 3,
		// and then the count starts over from 0.
		leftMouseClicks++;
		animator.SetFloat("LeftMouseClicks", leftMouseClicks);
		if(leftMouseClicks>2)
		{	
		leftMouseClicks=0;
		}
	}
	
IEnumerator TimerClickTime()
{
	
    while (true)
    {
		// Re-aims puntoA at the cached PuntoB every 0.1 seconds for as long as the coroutine runs.
		puntoA.transform.LookAt(PuntoB);
      yield return new WaitForSeconds(0.1f);
    }
	
}
	IEnumerator RandomFunctionACoroutine() 
{
    while (true) 
	{
		puntoA.transform.LookAt(PuntoB);
		// Values run from 0 to 8, so boton6 is chosen 4 times in 9, boton1 2 times in 9, and
		// boton2, boton3 and boton4 once in 9 each.
		int randomInt = Random.Range(0, 9);
		
		switch (randomInt)
		{
			case 0:
			animator.SetBool("boton1",true);
			break;
			case 1:
			animator.SetBool("boton3",true);
			break;
			case 2:
			animator.SetBool("boton4",true);
			break;
			case 3:
			animator.SetBool("boton1",true);
			break;
			case 4:
			animator.SetBool("boton2",true);
			break;
			case 5:
			animator.SetBool("boton6",true);
			break;
			case 6:
			animator.SetBool("boton6",true);
			break;
			case 7:
			animator.SetBool("boton6",true);
			break;
			case 8:
			animator.SetBool("boton6",true);
			break;
			default:
			animator.SetBool("boton6",true);			
			break;
		}
			// A bool set here stays true until BotonActionStop or the close-contact branch in
			// Update clears it.
			yield return new WaitForSeconds(3);
		}
	}
	
	public void RandomFunctionA() 
	{
		// No handle to the coroutine is kept, so each call starts another independent attack loop.
		StartCoroutine(RandomFunctionACoroutine());
	}

	/// <summary>
	/// Action numbers 1 to 8 clear boton1 to boton8. Action 0 and any other number clear
	/// salto_atras.
	/// </summary>
	public void BotonActionStop(int action)
	{
		switch (action)
		{
		case 0:
			animator.SetBool("salto_atras",false);
			break;
		case 1:
			animator.SetBool("boton1",false);
			break;
		case 2:
			animator.SetBool("boton2",false);
			break;
		case 3:
			animator.SetBool("boton3",false);
			break;
		case 4:
			animator.SetBool("boton4",false);
			break;
		case 5:
			animator.SetBool("boton5",false);
			break;
		case 6:
			animator.SetBool("boton6",false);
			break;	
		case 7:
			animator.SetBool("boton7",false);
			break;
		case 8:
			animator.SetBool("boton8",false);	
			break;

			default:
			animator.SetBool("salto_atras",false);	
			break;
		}
	}
public void audioSword()
{
	// Uses the distance measured in the latest Update. Under 1.2 units it plays the impact clip,
	// otherwise the swish clip.
	if(distObject <1.2)
	{
	audio.clip=audio_sword1;
	}
	else{
	audio.clip=audio_sword_swish;
	}
	audio.Play();
}
public void audioSwordB6()
{
	// This works like audioSword but uses a wider 1.5-unit threshold and its own impact clip.
	if(distObject <1.5)
	{
	audio.clip=audio_swordB6;
	}
	else{
	audio.clip=audio_sword_swish;
	}
	audio.Play();
}
}
