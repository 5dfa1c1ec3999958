/*
 * Drives a level-select menu. inicio resets every label to black and leaves only Button1 enabled.
 * cambiaColor then unlocks buttons and turns labels red according to the saved Level. jugar stores
 * the chosen level and loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
  public Text text2;
  public Text text3;
  public Text text4;
  public Text text5;
  public Text text6;

  public Button Button1;
  public Button Button2;
  public Button Button3;
  public Button Button4;
  public Button Button5;
  public Button Button6;

  public void inicio() {
    text2.color = new Color(0f, 0f, 0f);
    text3.color = new Color(0f, 0f, 0f);
    text4.color = new Color(0f, 0f, 0f);
    text5.color = new Color(0f, 0f, 0f);
    text6.color = new Color(0f, 0f, 0f);

    Button1.enabled = true;
    Button2.enabled = false;
    Button3.enabled = false;
    Button4.enabled = false;
    Button5.enabled = false;
    Button6.enabled = false;
  }

  /// <summary>
  /// The selected level is passed to Scene1 through PlayerPrefs under Level_Select, which is a
  /// different key from the unlocked Level key.
  /// </summary>
  public void jugar(int level) {
    PlayerPrefs.SetInt("Level_Select", level);
    SceneManager.LoadScene("Scene1");
  }

  /// <summary>
  /// This method only enables buttons and turns labels red, never the reverse, so it depends on
  /// inicio having set the black, mostly disabled baseline first.
  /// </summary>
  public void cambiaColor() {
    // A missing key reads as 0, so on a first run 1 is stored here.
    if (PlayerPrefs.GetInt("Level") <= 1) {
      PlayerPrefs.SetInt("Level", 1);
    }

    // For saved level N, buttons 2..N are enabled and labels N+1..6 turn red. Winning level 6
    // saves 7, which shows as 6.
    switch (Mathf.Min(PlayerPrefs.GetInt("Level"), 6)) {
      case 2:
      Button2.enabled = true;
      text3.color = new Color(255f, 0f, 0f);
      text4.color = new Color(255f, 0f, 0f);
      text5.color = new Color(255f, 0f, 0f);
      text6.color = new Color(255f, 0f, 0f);
      break;

      // Example: with a saved Level of 3, buttons 2 and 3 become enabled and labels 4 to 6 turn
      // red.
      case 3:
      Button2.enabled = true;
      Button3.enabled = true;
      text4.color = new Color(255f, 0f, 0f);
      text5.color = new Color(255f, 0f, 0f);
      text6.color = new Color(255f, 0f, 0f);
      break;

      case 4:
      Button2.enabled = true;
      Button3.enabled = true;
      Button4.enabled = true;
      text5.color = new Color(255f, 0f, 0f);
      text6.color = new Color(255f, 0f, 0f);
      break;

      case 5:
      Button2.enabled = true;
      Button3.enabled = true;
      Button4.enabled = true;
      Button5.enabled = true;
      text6.color = new Color(255f, 0f, 0f);
      break;

      case 6:
      Button2.enabled = true;
      Button3.enabled = true;
      Button4.enabled = true;
      Button5.enabled = true;
      Button6.enabled = true;
      break;

      // Reached for level 1.
      default:
      PlayerPrefs.SetInt("Level", 1);
      text2.color = new Color(255f, 0f, 0f);
      text3.color = new Color(255f, 0f, 0f);
      text4.color = new Color(255f, 0f, 0f);
      text5.color = new Color(255f, 0f, 0f);
      text6.color = new Color(255f, 0f, 0f);
      break;
    }  
  }

    /// <summary>
    /// Application.Quit has no effect when running inside the Unity editor.
    /// </summary>
    public void salir(){
        Application.Quit();
    }
}
