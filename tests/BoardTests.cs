/*
 * Presses and drags the touch joystick by hand, and clicks the board through Input so each click
 * lands in the next frame, then reads the knob and direction, the piece arrays, positions and
 * highlight copies.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Example;

public class JoystickTests : SceneTest
{
	[Fact]
	public void TheKnobFollowsThePressWithinRangeAndReturnsOnRelease()
	{
		var joystick = Joystick();
		var background = joystick.GetComponent<Image>().rectTransform;
		background.position = new Vector3(100, 100);
		background.sizeDelta = new Vector2(200, 100);
		var knob = joystick.transform.GetChild(0).GetComponent<Image>().rectTransform;
		Run(0.5f);

		// The press minus the background's position is (50, -25) here, and the expected direction
		// is that point over the size (200, 100), with y going to z.
		joystick.OnPointerDown(new PointerEventData { position = new Vector2(150, 75) });
		Assert.Equal(new Vector3(0.25f, 0, -0.25f), joystick.InputDirection);
		Assert.Equal(new Vector2(50, -25), knob.anchoredPosition);
		joystick.OnDrag(new PointerEventData { position = new Vector2(300, 100) });
		Assert.Equal(new Vector3(0.25f, 0, -0.25f), joystick.InputDirection);
		joystick.OnPointerUp(new PointerEventData { position = new Vector2(300, 100) });
		Assert.Equal(Vector3.zero, joystick.InputDirection);
		Assert.Equal(Vector2.zero, knob.anchoredPosition);
	}
}

// The board mini-game as Example.Board builds it, clicked through Input.
public class BoardTests : SceneTest
{
	readonly gameBoard board;

	public BoardTests() => board = Board();

	/// <summary>
	/// The board's 8-wide box is centred at the origin, so cell x spans x - 4 to x - 3 and
	/// Centre(0, 0) is (-3.5, 0, -3.5).
	/// </summary>
	static Vector3 Centre(int x, int y) => new Vector3(x - 3.5f, 0, y - 3.5f);

	/// <summary>
	/// Highlights are read as children of the board named with Instantiate's "(Clone)" suffix.
	/// </summary>
	Vector3[] Highlights() => Enumerable.Range(0, board.transform.childCount).Select(board.transform.GetChild)
		.Where(t => t.gameObject.name == "Highlight(Clone)").Select(t => t.position).ToArray();

	[Fact]
	public void TheBlackPieceStepsTowardTheWhitesAfterAMove()
	{
		for (int x = 0; x < 8; x++) Assert.Equal(Centre(x, 0), board.pieces[x, 0].transform.position);
		Assert.Equal(Centre(3, 7), board.piecesBlack[3, 7].transform.position);

		Click(0, 0);
		Assert.Equal(new[] { Centre(0, 0), Centre(0, 1), Centre(1, 1) }.Select(c => c + new Vector3(0, 0.1f, 0)), Highlights());

		var piece = board.pieces[0, 0];
		Click(0, 1);
		Assert.Same(piece, board.pieces[0, 1]);
		Assert.Null(board.pieces[0, 0]);
		Assert.Equal(Centre(0, 1), piece.transform.position);
		Assert.Empty(Highlights());
		Assert.Null(board.piecesBlack[3, 7]);
		// The black piece is expected to step one cell diagonally, from (3, 7) to (2, 6).
		Assert.Equal(Centre(2, 6), board.piecesBlack[2, 6].transform.position);
	}

	[Fact]
	public void AClickBesideTheBoardOrOnAFarSquareMovesNothing()
	{
		// The ray starts at x = -4 - 4.5 = -8.5, outside the box's -4 to 4, so nothing is hit.
		Click(-5, -5);
		Assert.Empty(Highlights());
		Click(0, 1);
		Assert.Null(board.pieces[0, 1]);

		// With a piece selected, the click drops the selection and the black piece waits.
		foreach (var (x, y) in new[] { (-5, -5), (3, 3) })
		{
			Click(0, 0);
			Click(x, y);
			Assert.Empty(Highlights());
			Click(0, 1);
			Assert.NotNull(board.pieces[0, 0]);
			Assert.Null(board.pieces[0, 1]);
			Assert.NotNull(board.piecesBlack[3, 7]);
		}
	}

	[Fact]
	public void APieceMarksOnlyItsOwnCell()
	{
		var moves = board.pieces[0, 0].PossibleMove(2, 3);
		Assert.True(moves[2, 3]);
		Assert.Equal(1, moves.Cast<bool>().Count(m => m));
	}
}
