using System;

namespace JBaseReader.Models
{

  /// <summary>
  /// Attribute to store number of field
  /// in text file
  /// </summary>
  public class IndexAttribute : Attribute
  {
    /// <summary>
    /// Values of 1 and up select a column by 1-based position; zero or a negative value means no
    /// index.
    /// </summary>
    public int Index;
    public IndexAttribute(int Value)
    {
      this.Index = Value;
    }
  }
}
