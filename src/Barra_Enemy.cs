/*
 * Computes health for one or two enemies from their contact counters, shows each as a value from 0
 * to 100, and hides an enemy's object when its health reaches zero. The second enemy only takes
 * part when the stored Level_Select preference is 4 or more. Once every enemy in play is at zero,
 * it shows "YOU WIN" and waits eight seconds. It then raises the stored Level by one if the
 * selected level equals it, and loads Scene3.
 */
using UnityEngine;
using  UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Barra_Enemy : MonoBehaviour
{
    float valorMax=100;
	float valorMaxGame2=100;
	
    float valorAct1=100;
	float valorAct2=100;
	
    float valorEscalaVida=2;
	float vidaBarra;
	public Text	Text1;
	public Text	Text2;			
	public Enemy_Mecanim_Control_melee ClassgameObj1;
	public Enemy_Mecanim_Control_melee ClassgameObj2;
	float secondsCounter=0;
	float secondsToCount=8;
	public Text		texto_level;
	int level;
	public GameObject gameObj1;
	public GameObject gameObj2;
	int number;
	
    // Update is called once per frame
    void Update()
    {
		// This uses the same formula as the player bar: each contact removes 2 from 100, and the
		// result is clamped to 0 through 100.
		valorAct1=valorMax-ClassgameObj1.ContadorContactos*valorEscalaVida;
        if(valorAct1 >=valorMax)
		{
			valorAct1=valorMax;
		}

		if(valorAct1 <=0)
		{
			valorAct1=0;
		}
		Text1.text=valorAct1.ToString();
		texto_level.enabled=false;
		
		if(valorAct1 <=0)
		{
			gameObj1.SetActive(false);
		}
		// From level 4 on, a win needs both enemies at zero. Below level 4, only the first enemy
		// is checked, and Text2 and gameObj2 are left untouched.
		if(PlayerPrefs.GetInt("Level_Select")>=4)
		{
		valorAct2=valorMaxGame2-ClassgameObj2.ContadorContactos*valorEscalaVida;
        if(valorAct2 >=valorMax)
		{
			valorAct2=valorMax;
		}
		if(valorAct2 <=0)
		{
			valorAct2=0;
		}
		
		Text2.text=valorAct2.ToString();
		if(valorAct2 <=0)
		{
			gameObj2.SetActive(false);
		}
		
		
		// The timer only advances in frames where the win condition holds, so the 8 seconds are
		// counted from the moment the last enemy falls.
		if(valorAct1 <=0 && valorAct2<=0)
		{
		texto_level.enabled=true;
		texto_level.text="YOU WIN";
		secondsCounter += Time.deltaTime;
		 if(secondsCounter >= secondsToCount){
			 // Only beating the highest unlocked level unlocks the next one. For example,
			 // Level_Select 2 with a stored Level of 5 leaves Level at 5.
			 if(PlayerPrefs.GetInt("Level_Select")==PlayerPrefs.GetInt("Level"))
			 {
				
				PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
				
				
			 }
			
		 SceneManager.LoadScene("Scene3");}
		}
		 }
		 else{
			 
			 if(valorAct1 <=0)
		{
		texto_level.enabled=true;
		texto_level.text="YOU WIN";
		secondsCounter += Time.deltaTime;
		 if(secondsCounter >= secondsToCount){
			 if(PlayerPrefs.GetInt("Level_Select")==PlayerPrefs.GetInt("Level"))
			 {
						PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			 }
			
		 SceneManager.LoadScene("Scene3");}
		}				 
		 }
    }
}
