/*
 * Three filer errors of the Classes unit. Each one only passes its message to EFilerError, so they
 * differ by type alone, and a handler can catch one kind without the others.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EReadError : EFilerError
  {
    /// <summary>
    /// The message is the only state; nothing else is stored.
    /// </summary>
    public EReadError(string message) : base(message)
    {
    }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EWriteError : EFilerError
  {
    public EWriteError(string message) : base(message)
    {
    }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EInvalidImage : EFilerError
  {
    public EInvalidImage(string message) : base(message)
    {
    }
  }
}
