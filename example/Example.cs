// The project's start. The Unity engine, which can't run here, loads each scene, runs its frames and hands
// in clicks and hits; this plays its part on the stand-in in stubs/UnityEngine, building in code the objects
// that each scene holds and wiring their fields as the editor would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	public static void Main()
	{
		// The level-select menu as the screen opens, then level 1's button.
		var menu = Menu();
		Console.WriteLine("Menu: levels enabled " + Enabled(menu));
		menu.jugar(1);

		// Scene1: the player's sword hits the enemy until "YOU WIN" shows and Scene3 loads.
		var (player, enemies) = Fight(1);
		string shown = "";
		while (SceneManager.GetActiveScene().name == "Scene1")
		{
			Engine.Frame(0.5f);
			string health = $"player {player.valText.text}, enemy {enemies.Text1.text} {(enemies.texto_level.enabled ? enemies.texto_level.text : "")}";
			if (health != shown) Console.WriteLine("Scene1: " + (shown = health));
			Hit(enemies.ClassgameObj1, "Group1_normal", 5);
		}

		// Scene3, the menu again, now with level 2.
		Console.WriteLine("Scene3: levels enabled " + Enabled(Menu()));

		// The board: a white piece clicked, then a highlighted square.
		var board = Board();
		Click(0, 0);
		Click(0, 1);
		var cells = Enumerable.Range(0, 64).Select(i => (x: i / 8, y: i % 8));
		Console.WriteLine("Board: white pieces at " + string.Join(" ", cells.Where(c => board.pieces[c.x, c.y] != null))
			+ ", black piece at " + string.Join(" ", cells.Where(c => board.piecesBlack[c.x, c.y] != null)));
	}

	public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>The level-select menu, after inicio() and cambiaColor() as the screen opens.</summary>
	public static Menu Menu()
	{
		var menu = Add<Menu>("Canvas");
		menu.text2 = Add<Text>("text2"); menu.text3 = Add<Text>("text3"); menu.text4 = Add<Text>("text4");
		menu.text5 = Add<Text>("text5"); menu.text6 = Add<Text>("text6");
		menu.Button1 = Add<Button>("Button1"); menu.Button2 = Add<Button>("Button2"); menu.Button3 = Add<Button>("Button3");
		menu.Button4 = Add<Button>("Button4"); menu.Button5 = Add<Button>("Button5"); menu.Button6 = Add<Button>("Button6");
		menu.inicio();
		menu.cambiaColor();
		return menu;
	}

	public static bool[] Buttons(Menu menu) => new[] { menu.Button1, menu.Button2, menu.Button3, menu.Button4, menu.Button5, menu.Button6 }.Select(b => b.enabled).ToArray();
	static string Enabled(Menu menu) => string.Join(" ", Buttons(menu).Select((on, i) => on ? i + 1 : 0).Where(level => level > 0));

	/// <summary>A touch joystick: an Image with the knob's Image as its first child.</summary>
	public static VirtualJoystick Joystick()
	{
		var joystick = Add<Image>("Joystick").gameObject.AddComponent<VirtualJoystick>();
		Add<Image>("Knob").transform.SetParent(joystick.transform);
		return joystick;
	}

	/// <summary>Scene1: a camera, the joystick, the player and its health bar, one or two enemies and theirs.</summary>
	public static (Barra player, Barra_Enemy enemies) Fight(int enemyCount)
	{
		Add<Camera>("Main Camera").transform.position = new Vector3(0, 10, -10);
		var joystick = Joystick();
		var player = Add<Barra>("Player health");
		player.gameObj = Add<Mecanim_Control_melee>("Player");
		player.valText = Add<Text>("valText");
		player.texto_Game_Over = Add<Text>("texto_Game_Over");
		player.gameObj1 = player.gameObj.gameObject;
		player.gameObj2 = joystick.gameObject;
		var enemies = Add<Barra_Enemy>("Enemy health");
		enemies.ClassgameObj1 = Enemy("Enemy1", joystick);
		enemies.gameObj1 = enemies.ClassgameObj1.gameObject;
		enemies.Text1 = Add<Text>("Text1");
		enemies.texto_level = Add<Text>("texto_level");
		if (enemyCount > 1)
		{
			enemies.ClassgameObj2 = Enemy("Enemy2", joystick);
			enemies.gameObj2 = enemies.ClassgameObj2.gameObject;
			enemies.Text2 = Add<Text>("Text2");
		}
		return (player, enemies);
	}

	static Enemy_Mecanim_Control_melee Enemy(string name, VirtualJoystick joystick)
	{
		var enemy = Add<Enemy_Mecanim_Control_melee>(name);
		enemy.gameObject.AddComponent<Animator>();
		enemy.gameObject.AddComponent<CapsuleCollider>();
		enemy.gameObject.AddComponent<CharacterController>();
		enemy.gameObject.AddComponent<AudioSource>();
		enemy.puntoA = new GameObject("puntoA");
		enemy.puntoB = new GameObject("puntoB");
		enemy.espada = new GameObject("espada");
		enemy.escudo = new GameObject("escudo");
		enemy.escudo.transform.position = new Vector3(0, 0, 5);
		enemy.moveJoystick = joystick;
		enemy.audio_sword1 = new AudioClip { name = "sword1" };
		enemy.audio_sword_swish = new AudioClip { name = "swish" };
		enemy.audio_swordB6 = new AudioClip { name = "swordB6" };
		return enemy;
	}

	/// <summary>Hits target as the engine does: OnTriggerEnter from an object named from.</summary>
	public static void Hit(Component target, string from, int times = 1)
	{
		var weapon = Add<BoxCollider>(from);
		for (int i = 0; i < times; i++) target.gameObject.SendMessage("OnTriggerEnter", weapon);
	}

	/// <summary>The board on the layer "Boarder" with its prefabs and a camera above it, after its first frame.</summary>
	public static gameBoard Board()
	{
		var board = Add<gameBoard>("Board");
		board.gameObject.layer = LayerMask.NameToLayer("Boarder");
		board.gameObject.AddComponent<BoxCollider>().size = new Vector3(8, 0.1f, 8);
		board.whitePiecePrefab = Add<Piece>("White").gameObject;
		board.blackPiecePrefab = Add<PieceBlack>("Black").gameObject;
		board.highlightPrefab = new GameObject("Highlight");
		board.highlightPrefab.SetActive(false);
		Add<Camera>("Board Camera").transform.position = new Vector3(-4, 10, -4);
		Engine.Frame(0.5f);
		return board;
	}

	/// <summary>Clicks the centre of cell (x, y) in the next frame: the board's camera sees cell (0, 0) at screen (0.5, 0.5).</summary>
	public static void Click(float x, float y)
	{
		Input.Click(new Vector3(x + 0.5f, y + 0.5f));
		Engine.Frame(0.5f);
	}
}
