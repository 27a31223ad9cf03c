using System.Collections.Generic;
using System.Linq;

namespace Autodesk.CVE.Data.Civil
{
  /// <summary>
  /// This class represents a branch of subassemblies from a trunk (often the 'from' subassembly.
  /// Generally this class is used for configuration purposes.  It is not serialized into the database.
  /// </summary>
  public class CivSubassemblyGroup
  {
    #region Member Variables

    readonly List<CivSubassembly> _subassemblies = new List<CivSubassembly>();

    #endregion

    #region Properties

    public IList<CivSubassembly> Subassemblies { get { return _subassemblies; } }

    #endregion

    #region Constructor

    public CivSubassemblyGroup(CivSubassembly subAssembly)
    {
      AddRecursive(subAssembly);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Only empties the list. The subassemblies keep their Group reference to this group.
    /// </summary>
    public void Clear()
    {
      _subassemblies.Clear();
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Depth-first: a subassembly is added before the subassemblies hooked from it. Each added one
    /// gets its Group pointed at this group.
    /// </summary>
    private void AddRecursive(CivSubassembly subAssembly)
    {
      Add(subAssembly);
      if (subAssembly.SubassemblyHooksFrom.Count != 0)
        AddRecursive(subAssembly.SubassemblyHooksFrom);
    }

    private void AddRecursive(IEnumerable<CivSubassembly> subAssemblies)
    {
      foreach (var subassembly in subAssemblies)
        AddRecursive(subassembly);
    }

    private void Add(CivSubassembly subAssembly)
    {
      _subassemblies.Add(subAssembly);
      subAssembly.Group = this;
    }

    #endregion
  }
}
