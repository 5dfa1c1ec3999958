/*
 * Holds a pair of coordinates, which setCurrentXYBlack sets together and the two getters read back
 * separately.
 */
using UnityEngine;

public class PieceBlack : MonoBehaviour
{
    private int x_Black;
    private int y_Black;

  public void setCurrentXYBlack(int currentX, int currentY)
  {
    x_Black = currentX;
    y_Black = currentY;
  }

  public int getCurrentXBlack()
  {
    return x_Black;
  }

  public int getCurrentYBlack()
  {
    return y_Black;
  }
}
