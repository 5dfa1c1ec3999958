/*
 * Builds Scene1 with Example.Fight, hits with named colliders, steps half-second frames and checks
 * the health and win texts, Game Over, scene changes, the saved Level and the enemy's animator
 * flags, point and sounds.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Example;

// Scene1 as Example.Fight wires it: the player, the enemies and their health bars.
public class FightTests : SceneTest
{
	static readonly string[] Attacks = { "boton1", "boton2", "boton3", "boton4", "boton6" };

	static string Active => SceneManager.GetActiveScene().name;

	[Fact]
	public void PlayerLosesHealthPerHitAndLosesAtZero()
	{
		var barra = Fight(1).player;
		var player = barra.gameObj;

		Hit(player, "Group1_normal", 10);
		Run(0.5f);
		Assert.Equal("80", barra.valText.text);
		Assert.False(barra.texto_Game_Over.enabled);
		Hit(player, "Group1_fire");
		Run(0.5f);
		// Each contact costs 2 between the expected texts: the fire hit's 3 contacts take 80 to
		// 74, and 37 more take 74 to 0.
		Assert.Equal("74", barra.valText.text);

		Hit(player, "Group1_normal", 37);
		Run(0.5f);
		Assert.Equal("0", barra.valText.text);
		Assert.False(barra.gameObj1.activeSelf || barra.gameObj2.activeSelf);
		Assert.True(barra.texto_Game_Over.enabled);
		// Run(8) is 16 frames; Scene3 is expected only in the frame after them.
		Run(8);
		Assert.NotEqual("Scene3", Active);
		Run(0.5f);
		Assert.Equal("Scene3", Active);
	}

	static Barra_Enemy Enemies(int levelSelect, int level)
	{
		// Set before Fight, so they are in place when Start runs in Run(0.5f)'s single frame.
		PlayerPrefs.SetInt("Level_Select", levelSelect);
		PlayerPrefs.SetInt("Level", level);
		var barra = Fight(2).enemies;
		Run(0.5f);
		return barra;
	}

	[Fact]
	public void BeatingTheEnemyWinsAndUnlocksTheNextLevel()
	{
		var barra = Enemies(1, 1);
		Hit(barra.ClassgameObj1, "Group1_normal", 50);
		Run(0.5f);
		Assert.Equal("0", barra.Text1.text);
		Assert.False(barra.gameObj1.activeSelf);
		Assert.True(barra.texto_level.enabled);
		Assert.Equal("YOU WIN", barra.texto_level.text);
		Run(7);
		Assert.NotEqual("Scene3", Active);
		Run(0.5f);
		Assert.Equal("Scene3", Active);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void FromLevel4BothEnemiesMustFall()
	{
		var barra = Enemies(4, 4);
		Hit(barra.ClassgameObj1, "Group1_normal", 50);
		Run(0.5f);
		Assert.False(barra.texto_level.enabled);
		Hit(barra.ClassgameObj2, "Group1_normal", 50);
		Run(0.5f);
		Assert.Equal("0", barra.Text2.text);
		Assert.Equal("YOU WIN", barra.texto_level.text);
		Run(8);
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		// Level_Select 2 lies below the saved Level 4, and winning it is expected to leave 4
		// saved.
		var barra = Enemies(2, 4);
		Hit(barra.ClassgameObj1, "Group1_normal", 50);
		Run(9);
		Assert.Equal("Scene3", Active);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
	}

	static bool Attacking(Enemy_Mecanim_Control_melee enemy) => Attacks.Any(enemy.animator.GetBool);

	[Fact]
	public void TheEnemyAttacksEveryThreeSeconds()
	{
		var enemy = Fight(1).enemies.ClassgameObj1;
		Run(0.5f);
		var punto = enemy.puntoA.transform.position;
		// puntoA is expected 2.5 to 4.5 units out on both x and z, at height 0.17.
		Assert.InRange(Math.Abs(punto.x), 2.5f, 4.5f);
		Assert.InRange(Math.Abs(punto.z), 2.5f, 4.5f);
		Assert.Equal(0.17f, punto.y);
		var attack = Assert.Single(Attacks, enemy.animator.GetBool);
		// Substring(5) drops "boton", so "boton3" gives 3, the number BotonActionStop takes.
		enemy.BotonActionStop(int.Parse(attack.Substring(5)));
		Assert.False(Attacking(enemy));
		Run(3);
		Assert.True(Attacking(enemy));
	}

	[Fact]
	public void BladesMeetingStopTheAttackAndJumpBack()
	{
		var enemy = Fight(1).enemies.ClassgameObj1;
		Run(0.5f);
		// escudo at (0, 0, 0.5) is expected to count as the blades meeting; back is 0.1 units
		// behind puntoA along its forward.
		enemy.escudo.transform.position = new Vector3(0, 0, 0.5f);
		var puntoA = enemy.puntoA.transform;
		var back = puntoA.position - puntoA.forward * 0.1f;
		Run(0.5f);
		Assert.False(Attacking(enemy));
		Assert.True(enemy.animator.GetBool("salto_atras"));
		Assert.Equal(new Vector3(back.x, 0.17f, back.z), puntoA.position);
		enemy.BotonActionStop(0);
		Assert.False(enemy.animator.GetBool("salto_atras"));
	}

	[Fact]
	public void SwordSoundsFollowTheBladesDistance()
	{
		var enemy = Fight(1).enemies.ClassgameObj1;
		var audio = enemy.GetComponent<AudioSource>();
		enemy.escudo.transform.position = new Vector3(0, 0, 1.0f);
		Run(0.5f);
		// Send finds audioSword even if it is private.
		enemy.gameObject.SendMessage("audioSword");
		Assert.Same(enemy.audio_sword1, audio.clip);
		Assert.True(audio.isPlaying);
		// escudo at 1.0 gives sword1 and at 1.3 the swish, so the distance limit lies between
		// them.
		enemy.escudo.transform.position = new Vector3(0, 0, 1.3f);
		Run(0.5f);
		enemy.gameObject.SendMessage("audioSword");
		Assert.Same(enemy.audio_sword_swish, audio.clip);
		enemy.gameObject.SendMessage("audioSwordB6");
		Assert.Same(enemy.audio_swordB6, audio.clip);
	}
}
