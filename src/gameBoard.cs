/*
 * Runs a small board game on an 8×8 grid: a row of white pieces against one black piece that
 * chases them. Each left click is resolved against the hovered cell. A click on a white piece
 * selects it and highlights the empty neighbouring cells it may step to. The next click elsewhere
 * tries to move it there. If that move succeeds, the black piece takes one king-like step toward
 * the nearest white piece. The arrays `pieces`, `piecesBlack` and the mask `r` are the shared
 * state that all these steps read and write.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class gameBoard : MonoBehaviour {
	public GameObject whitePiecePrefab;
	public GameObject blackPiecePrefab;
    public GameObject highlightPrefab;

    public BoardHighlights boardHigh;
	/// <summary>
	/// Cell under the cursor as integer board coordinates, or (-1,-1) when the ray misses the
	/// board.
	/// </summary>
	private Vector2 mouseOver;
    private bool[,] allowedMoves;

	public Piece[,] pieces = new Piece[8, 8];
	public PieceBlack[,] piecesBlack = new PieceBlack[8, 8];
	/// <summary>
	/// White piece chosen by the last click; it is cleared after every move attempt, successful or
	/// not.
	/// </summary>
	private Piece selection;
	private PieceBlack selectionBlack;
	/// <summary>
	/// Candidate targets for the black piece, kept as fields, so they hold their previous values
	/// until a later turn overwrites them.
	/// </summary>
	private int a1;
	private int a2;
	private int b1;
	private int b2;

	/// <summary>
	/// A cell (x,y) sits at world position (x,y) plus both offsets, so column 0 is centred at -3.5
	/// and column 7 at 3.5.
	/// </summary>
	public Vector3 boardoffset = new Vector3 (-4f, 0f, -4f);
	public Vector3 pieceoffset = new Vector3 (0.5f, 0f, 0.5f);
	/// <summary>
	/// Mask of cells the selected piece may enter, filled by avance and read by MovePieceNext and
	/// HighlightAllowedMoves.
	/// </summary>
	private bool [,] r = new bool[8, 8];

	List<GameObject> highlights = new List<GameObject>();

	void Start () {
		GenerateBoard ();
	}

	void resetR ()
	{
		for (int i = 0; i < 8; i++) {
			for (int j = 0; j < 8; j++) {
				r [i,j] = false;
			}
		}
	}   
	/// <summary>
	/// Marks the piece's own cell and every in-bounds neighbour in all eight directions that holds
	/// no white piece. The own cell is marked too, but MovePieceNext rejects it because it is
	/// occupied.
	/// </summary>
	void avance (int x, int y)
	{
		r [x, y] = true;
		if (x > 0 && SelectPiece (x - 1, y) == null) {
			r [x - 1, y] = true;
		}
		if (y > 0 && SelectPiece (x, y - 1) == null) {
			r [x, y - 1] = true;
		}
		if (x > 0 && y > 0 && SelectPiece (x - 1, y - 1) == null) {
			r [x - 1, y - 1] = true;
		}

		if (y < 7 && SelectPiece (x, y + 1) == null) {
			r [x, y + 1] = true;
		}
		if (x < 7 && SelectPiece (x + 1, y) == null) {
			r [x + 1, y] = true;
		}
		if (y < 7 && x < 7 && SelectPiece (x + 1, y + 1) == null) {
			r [x + 1, y + 1] = true;
		}

		if (x > 0 && y < 7 && SelectPiece (x - 1, y + 1) == null) {
			r [x - 1, y + 1] = true;
		}
		if (x < 7 && y > 0 && SelectPiece (x + 1, y - 1) == null) {
			r [x + 1, y - 1] = true;
		}
	}


	void Update () {
		UpdateMouseOver ();
		int x = (int)mouseOver.x;
		int y = (int)mouseOver.y;
		bool edit = false;
		bool end = false;

		if (Input.GetMouseButtonDown (0)) 
		{
			if (SelectPiece (x, y) != null) 
			{
                selection = SelectPiece(x, y);
                // Stores the grid position on the piece, because MovePieceNext reads it to clear
                // the old slot and never updates it itself.
                selection.setCurrentXY(x, y);
                Hidehighlights();
                resetR ();
                Debug.Log ("joer QUE SI");
                avance (x, y);
				edit = true;
                HighlightAllowedMoves(r);
			}

			// Runs only when this click did not land on a white piece, so a click on another white
			// piece reselects instead of moving. The black piece answers only a move that was made.
			if(selection!=null&&!edit){
                MovePieceNext(selection, x, y);
				// True only if MovePieceNext actually placed the piece at the clicked cell.
				end = SelectPiece(x, y) == selection;
                selection = null;
			}

			if (end) {
				int tempDeltaX;
				int tempDeltaY;
				int mindeltaX = 7;
				int mindeltaY = 7;
				int moveX = 0;
				int moveY = 0;
				int xx = 0;
				int yy = 0;
				int deltaXComplem=0;
				int deltaYComplem=0;

				// The last non-null entry in scan order becomes the mover; with the single black
				// piece from GenerateBoard, that is it.
				for(int i=0;i<8;i++){
					for(int j=0;j<8;j++){
						if (piecesBlack [i, j] != null) {
							selectionBlack = piecesBlack [i, j];
						}
					}
				}

				// Tracks two candidates: the piece with the smallest column gap (a1,a2) and the
				// one with the smallest row gap (b1,b2). Strict comparisons keep the first one
				// found on ties. Example: black at (3,7) and white moved (3,0)→(3,1): both
				// candidates end at (3,1) with gaps 0 and 6.
				for (int i = 0; i < 8; i++) {
					for (int j = 0; j < 8; j++) {
						if (pieces [i, j] != null && pieces[i,j] != selection) {
							tempDeltaX = Math.Abs (selectionBlack.getCurrentXBlack()- i);
							tempDeltaY = Math.Abs (selectionBlack.getCurrentYBlack()- j);
							if (tempDeltaX < mindeltaX) {
								mindeltaX = tempDeltaX;
								deltaYComplem = tempDeltaY;
								a1 = i;
								a2 = j;
							}
							if (tempDeltaY < mindeltaY) {
								mindeltaY = tempDeltaY;
								deltaXComplem = tempDeltaX;
								b1 = i;
								b2 = j;
							}
						}
					}
				}
				xx = a1;
				yy = a2;

				// Compares squared Euclidean distances of the two candidates; on equality the
				// row-gap candidate wins. In the example both give 36, so (3,1) is chosen.
				if (mindeltaX*mindeltaX+deltaYComplem*deltaYComplem < deltaXComplem*deltaXComplem+mindeltaY*mindeltaY) {
					xx = a1;
					yy = a2;
				} else {
					xx = b1;
					yy = b2;
				}

				// Each axis steps by the sign of the gap, so the black piece moves diagonally,
				// straight or not at all; the example gives moveX 0, moveY -1.
				if (xx - selectionBlack.getCurrentXBlack() > 0) {
					moveX = 1;
				}
				if (xx - selectionBlack.getCurrentXBlack() < 0) {
					moveX = -1;
				}
				if (yy - selectionBlack.getCurrentYBlack() > 0) {
					moveY = 1;
				}
				if (yy - selectionBlack.getCurrentYBlack() < 0) {
					moveY = -1;
				}

				Debug.Log("mindeltaX:"+mindeltaX+"deltaYComplem:"+deltaYComplem);
				Debug.Log("deltaXComplem:"+deltaXComplem+"mindeltaY:"+mindeltaY);
				Debug.Log("selection.getCurrentXBlack():"+selectionBlack.getCurrentXBlack());
				Debug.Log("selection.getCurrentYBlack():"+selectionBlack.getCurrentYBlack());
				Debug.Log("xx:"+xx);
				Debug.Log("yy:"+yy);
				Debug.Log("moveX:"+moveX);
				Debug.Log("moveY:"+moveY);

				int xxx = selectionBlack.getCurrentXBlack() + moveX;
				int yyy = selectionBlack.getCurrentYBlack() + moveY;
				// Drops a step that would leave the board.
				if(xxx >= 0 && xxx < 8 && yyy >= 0 && yyy < 8)
				{
					MovePieceNextBlack (selectionBlack, xxx, yyy);
				}

			}
				
			if (edit == false) {
				Hidehighlights ();
				Debug.Log ("joer la osti");
			}
		}
            
	}
	private void UpdateMouseOver()
	{
		if (!Camera.main)
		{
			Debug.Log ("Unable to find main Camera");
			return;
		}
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 25.0f, LayerMask.GetMask("Boarder")))
		{
			// Subtracting the board offset and truncating gives the cell, e.g. a hit at x=-3.7
			// becomes 0.3, then column 0.
			mouseOver.x = (int)(hit.point.x - boardoffset.x);
			mouseOver.y = (int)(hit.point.z - boardoffset.z);
		} 
		else {
			mouseOver.x = -1;
			mouseOver.y = -1;
		}
	}

	/// <summary>
	/// Looks only at white pieces; black pieces are not seen here, so they never block a white
	/// move.
	/// </summary>
	private Piece SelectPiece(int x,int y){
		if (x < 0 || x > 7 || y < 0 || y > 7) {
			return null;
		}
		Piece p = pieces [x, y];
		Debug.Log (mouseOver);
		return p;
	}

	/// <summary>
	/// Black starts at (3,7) and the white pieces fill row 0.
	/// </summary>
	private void GenerateBoard(){
		GeneratePieceBlack (3,7);
		int y = 0;
			for (int x = 0; x < 8; x++) {
  	           	GeneratePiece (x, y);
    		}
	}
		
	private void GeneratePiece(int x,int y){
		GameObject go = Instantiate (whitePiecePrefab);
		go.transform.SetParent (transform);
		Piece p = go.GetComponent<Piece> ();
		pieces [x, y] = p;
			MovePiece (p, x, y);
	}

	private void GeneratePieceBlack(int x,int y){
		GameObject go = Instantiate (blackPiecePrefab);
		go.transform.SetParent (transform);
		PieceBlack p = go.GetComponent<PieceBlack> ();
		piecesBlack [x, y] = p;
		piecesBlack [x, y].setCurrentXYBlack (x, y);
		MovePieceBlack (p, x, y);
	}

    public void Hidehighlights()
    {
        foreach (GameObject go in highlights)
            Destroy(go, 0.0f);
    }

    /// <summary>
    /// Places one marker per allowed cell, raised 0.1 above its centre.
    /// </summary>
    public void HighlightAllowedMoves(bool[,] moves)
    {
        for (int i = 0; i < 8; i++)
            for (int j = 0; j < 8; j++)
                if (moves[i, j])
                {
                    GameObject go = Instantiate(highlightPrefab);
                    go.transform.SetParent(transform);
                    go.SetActive(true);
                    highlights.Add(go);
                    go.transform.position = Vector3.right * i + Vector3.forward * j + Vector3.up * 0.1f+boardoffset+pieceoffset;
                }
    }

	private void MovePieceNext(Piece h, int x , int y){
		// Accepts only an in-bounds target that is marked in `r` and holds no white piece.
		if (x >= 0 && x < 8 && y >= 0 && y < 8 && r[x,y] && SelectPiece(x,y)==null) {
			pieces[h.getCurrentX(),h.getCurrentY()]=null;
			 Debug.Log (h.getCurrentX ());
			 Debug.Log (h.getCurrentY ());
			 h.transform.position = Vector3.right * x + Vector3.forward * y+
                               boardoffset + pieceoffset;
			pieces [x, y] = h;
			// Clears the mask so a stale selection cannot reuse it.
			resetR();
		}
	}

	private void MovePieceNextBlack(PieceBlack h, int x , int y){
			// Only white occupancy is checked before the black piece moves.
			if ( SelectPiece(x,y)==null) {
				piecesBlack[h.getCurrentXBlack(),h.getCurrentYBlack()]=null;
			h.transform.position = Vector3.right * x + Vector3.forward * y+
			boardoffset + pieceoffset;
			piecesBlack [x, y] = h;
			// Updates the stored coordinates so the next chase starts from the new cell.
			piecesBlack [x, y].setCurrentXYBlack (x, y);
			resetR();
		}
	}

	private void MovePieceBlack(PieceBlack h,int x,int y){
		h.transform.position = Vector3.right * x + Vector3.forward * y+
			boardoffset + pieceoffset;
		piecesBlack [x, y] = h;
		piecesBlack [x, y].setCurrentXYBlack (x, y);
	}
	/// <summary>
	/// Moves only the transform; GeneratePiece records the piece in `pieces` itself.
	/// </summary>
	private void MovePiece(Piece h,int x,int y){
		h.transform.position = Vector3.right * x + Vector3.forward * y+
			boardoffset + pieceoffset;
	}





}
