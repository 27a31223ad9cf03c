/*
 * Keeps two lookups for CivItem objects, one by the item's Key and one by its head's UniqueHandle,
 * so the same item can be found by either identifier. Add registers an item under each identifier
 * that is non-empty and not yet taken. Get tries handles first and then keys.
 */
using System.Collections.Generic;

namespace Autodesk.CVE.Data.Civil
{
  public class CivItemLookupTable
  {
    #region Member Variables

    private readonly Dictionary<string, CivItem> _handleCache = new Dictionary<string, CivItem>();
    private readonly Dictionary<string, CivItem> _keyCache    = new Dictionary<string, CivItem>();

    #endregion

    #region Accessor Properties

    public int NumCachedKeys    { get { return _keyCache.Count; } }
    public int NumCachedHandles { get { return _handleCache.Count; } }

    #endregion

    #region Methods

    public void Clear()
    {
      _handleCache.Clear();
      _keyCache.Clear();
    }

    public void Add(CivItem item)
    {
      // When two items share a key or handle, the first one added stays registered and later ones
      // are skipped without an error. Items with a null or empty identifier are not indexed under
      // that identifier.
      if (!string.IsNullOrEmpty(item.Key) && !_keyCache.ContainsKey(item.Key))
        _keyCache.Add(item.Key, item);

      if (!string.IsNullOrEmpty(item.Head.UniqueHandle) && !_handleCache.ContainsKey(item.Head.UniqueHandle))
        _handleCache.Add(item.Head.UniqueHandle, item);
    }

    public CivItem Get(string keyOrHandle)
    {
      // Handles are checked before keys, so if a string is the handle of one item and the key of
      // another, the handle's item is returned.
      if (_handleCache.ContainsKey(keyOrHandle))
        return _handleCache[keyOrHandle];

      if (_keyCache.ContainsKey(keyOrHandle))
        return _keyCache[keyOrHandle];

      return null;
    }

    public CivItem GetByKey(string key)
    {
      // A missing key gives null, not an exception.
      if (!_keyCache.ContainsKey(key))
        return null;

      return _keyCache[key];
    }

    public CivItem GetByHandle(string handle)
    {
      if (!_handleCache.ContainsKey(handle))
        return null;

      return _handleCache[handle];
    }

    #endregion
  }
}
