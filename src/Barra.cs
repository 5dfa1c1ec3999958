/*
 * Turns the hit counter read from gameObj into a health value from 0 to 100 and writes it to
 * valText every frame. When health reaches zero it hides two objects and shows the game-over text.
 * After nine seconds in that state it loads Scene3.
 */
using UnityEngine;
using  UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Barra : MonoBehaviour
{
    float valorMax=100;
    float valorAct=100;
    float valorEscalaVida=2;
	float vidaBarra;
	public Text	valText;		
	public Mecanim_Control_melee gameObj;
	public Text texto_Game_Over;
	float secondsCounter=0;
	float secondsToCount=9;
	public GameObject gameObj1;
	public GameObject gameObj2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// Each counted contact costs 2 points, so 15 contacts give 100 - 15 * 2 = 70. The two
		// clamps below keep the shown value within 0 to 100.
		valorAct=valorMax-gameObj.ContadorContactos*valorEscalaVida;
		texto_Game_Over.enabled=false;
        if(valorAct >=valorMax)
		{
			valorAct=valorMax;
		}

		if(valorAct <=0)
		{
			valorAct=0;
		}
		valText.text=valorAct.ToString();

		if(valorAct <=0)
		{
			gameObj2.SetActive(false);
			gameObj1.SetActive(false);
		
		texto_Game_Over.enabled=true;
		 // Time only accumulates in frames where health is zero, so the scene change waits for 9
		 // seconds of such frames.
		 secondsCounter += Time.deltaTime;
		 if(secondsCounter >= secondsToCount){
		 SceneManager.LoadScene("Scene3");}
		}
    }
}
