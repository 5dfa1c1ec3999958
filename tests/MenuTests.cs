/*
 * Checks the menu's level buttons and text colors against the saved Level, choosing a level and
 * quitting, and a decal's timed removal, re-running inicio and cambiaColor after each prefs
 * change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Example;

public class MenuTests : SceneTest
{
	static readonly Color Black = new Color(0f, 0f, 0f), Red = new Color(255f, 0f, 0f);

	static Color[] Colors(Menu menu) => new[] { menu.text2, menu.text3, menu.text4, menu.text5, menu.text6 }.Select(t => t.color).ToArray();

	[Fact]
	public void LevelButtonsFollowTheSavedLevel()
	{
		PlayerPrefs.SetInt("Level", 3);
		var menu = Menu();
		Assert.Equal(new[] { true, true, true, false, false, false }, Buttons(menu));
		// Here text2 to text6 go black up to the saved Level and red beyond it.
		Assert.Equal(new[] { Black, Black, Red, Red, Red }, Colors(menu));

		PlayerPrefs.DeleteAll();
		menu.inicio();
		menu.cambiaColor();
		// With nothing saved, inicio is expected to store Level 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(new[] { true, false, false, false, false, false }, Buttons(menu));
		Assert.Equal(new[] { Red, Red, Red, Red, Red }, Colors(menu));

		// Winning level 6 saves 7.
		PlayerPrefs.SetInt("Level", 7);
		menu.inicio();
		menu.cambiaColor();
		Assert.Equal(7, PlayerPrefs.GetInt("Level"));
		Assert.Equal(new[] { true, true, true, true, true, true }, Buttons(menu));
	}

	[Fact]
	public void ChoosingALevelAndQuitting()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		var menu = Menu();
		menu.jugar(4);
		Assert.Equal(4, PlayerPrefs.GetInt("Level_Select"));
		Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
		menu.salir();
		Assert.True(quit);
	}

	[Fact]
	public void ADecalRemovesItselfAfterItsLifeTime()
	{
		var decal = Add<DecalDestroyer>("Decal");
		decal.lifeTime = 5;
		// Nine half-second frames reach 4.5 s, short of lifeTime 5; two more pass it.
		Run(4.5f);
		Assert.True((bool)decal.gameObject);
		Run(1);
		Assert.False((bool)decal.gameObject);
	}
}
