namespace Zaltario.UBase
{
  /// Colour of node in red-black tree.
  public enum RedBlackColour { Red, Black}
}
