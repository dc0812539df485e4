/*
 * Maps a property Name to the HeaderInFile column it is read from.
 */
namespace JBaseReader.Models
{
  public class FieldInFile
  {
    public string Name;
    public string HeaderInFile;
    public int FieldNoInFile;
  }
}
