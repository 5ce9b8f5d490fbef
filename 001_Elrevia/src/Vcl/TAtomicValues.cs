namespace Elrevia.Vcl
{
  using System.Collections;

  /// <summary>
  /// A set of unique values: asking for a value gives the stored one equal to it (by Equals and
  /// GetHashCode), which is stored first when there is none. Enumerating yields entries whose key
  /// and value are the stored value.
  /// </summary>
  public class TAtomicValues : Hashtable
  {
    public object GetAtomicValueOf(object Value)
    {
      object result = this[Value];
      if (result == null)
      {
        result = Value;
        Add(result, result);
      }
      return result;
    }

    public void RemoveAtomicValueOf(object Value)
    {
      Remove(Value);
    }

    public object GetAtomicValueFromEntry(DictionaryEntry Entry)
    {
      return Entry.Value;
    }
  }
}
