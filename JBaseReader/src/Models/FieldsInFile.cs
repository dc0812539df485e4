using System.Collections.Generic;

namespace JBaseReader.Models
{  
  /// <summary>
  /// Model for storing of instance fields data
  /// </summary>
  public class FieldsInFile : FieldInFile
  {
    public List<FieldInFile> Fields;
    public FieldsInFile()
    {
      // Fields is always null at this point, so every instance starts with an empty list.
      if (Fields == null) Fields = new List<FieldInFile>();
    }
  }
}
