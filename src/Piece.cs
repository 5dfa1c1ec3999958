using UnityEngine;

public class Piece : MonoBehaviour
{
    private int x;
    private int y;

    /// <summary>
    /// Returns an 8x8 grid with only the given cell true. x or y outside 0..7 throws.
    /// </summary>
    public virtual bool[,] PossibleMove(int x, int y)
    {
        bool[,] r = new bool[8, 8];
        r[x, y] = true;
        return r;
    }

  public void setCurrentXY(int currentX, int currentY)
  {
    x = currentX;
    y = currentY;
  }

  public int getCurrentX()
  {
    return x;
  }

  public int getCurrentY()
  {
    return y;
  }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
