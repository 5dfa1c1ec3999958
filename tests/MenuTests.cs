using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static readonly Color Black = new Color(0f, 0f, 0f), Red = new Color(255f, 0f, 0f);
	readonly Menu menu;

	public MenuTests()
	{
		menu = Add<Menu>("Canvas");
		menu.text2 = Add<Text>("text2"); menu.text3 = Add<Text>("text3"); menu.text4 = Add<Text>("text4");
		menu.text5 = Add<Text>("text5"); menu.text6 = Add<Text>("text6");
		menu.Button1 = Add<Button>("Button1"); menu.Button2 = Add<Button>("Button2"); menu.Button3 = Add<Button>("Button3");
		menu.Button4 = Add<Button>("Button4"); menu.Button5 = Add<Button>("Button5"); menu.Button6 = Add<Button>("Button6");
	}

	bool[] Enabled() => new[] { menu.Button1, menu.Button2, menu.Button3, menu.Button4, menu.Button5, menu.Button6 }.Select(b => b.enabled).ToArray();
	Color[] Colors() => new[] { menu.text2, menu.text3, menu.text4, menu.text5, menu.text6 }.Select(t => t.color).ToArray();

	[Fact]
	public void LevelButtonsFollowTheSavedLevel()
	{
		PlayerPrefs.SetInt("Level", 3);
		menu.inicio();
		menu.cambiaColor();
		Assert.Equal(new[] { true, true, true, false, false, false }, Enabled());
		Assert.Equal(new[] { Black, Black, Red, Red, Red }, Colors());

		PlayerPrefs.DeleteAll();
		menu.inicio();
		menu.cambiaColor();
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(new[] { true, false, false, false, false, false }, Enabled());
		Assert.Equal(new[] { Red, Red, Red, Red, Red }, Colors());
	}

	[Fact]
	public void ChoosingALevelAndQuitting()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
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
		Run(4.5f);
		Assert.True((bool)decal.gameObject);
		Run(1);
		Assert.False((bool)decal.gameObject);
	}
}
