using System.Collections;

/// <summary>
/// A data asset that is filled element by element (Add, or Load from bytes) and told when it is complete.
/// </summary>
public interface IDataCollection
{
    void Add(object data);
    IEnumerable GetEnumerator();
    void OnLoaded();
    void Load(byte[] bytes);
}
