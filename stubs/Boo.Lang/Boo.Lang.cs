// Stand-in for Boo.Lang, which no registry serves: the two collections the scripts use.
namespace Boo.Lang {
    /// <summary>A hash table filled by {key, value}; its indexer gives null for a missing key.</summary>
    public class Hash : System.Collections.Hashtable { }

    /// <summary>A list of any objects, filled by Add and read by foreach.</summary>
    public class List : System.Collections.Generic.List<object> { }
}
