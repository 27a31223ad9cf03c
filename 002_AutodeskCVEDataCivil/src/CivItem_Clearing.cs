/*
 * Gives every item one clearing path. The public Clear methods pass true, which empties the data
 * and then restores the initial state, while Dispose passes false, so overrides can release data
 * without resetting it.
 */
using System;

namespace Autodesk.CVE.Data.Civil
{
  public abstract partial class CivItem
  {
    #region Dispose/Clear

    public virtual void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Clear(false) runs only on the first disposing call; Disposed is set to true on every call,
      // whether or not disposing is true.
      if (disposing && !Disposed)
      {
        Clear(false);
      }

      Disposed = true;
    }

    public void Clear()
    {
      Clear(true);
    }

    public void ClearReconstructedData()
    {
      ClearReconstructedData(true);
    }

    public void ClearProcessData()
    {
      ClearProcessData(true);
    }

    public virtual void Clear(bool initialize)
    {
      ClearReconstructedData(initialize);
      ClearProcessData(initialize);

      if (initialize)
        Initialize();
    }

    public virtual void ClearReconstructedData(bool initialize)
    {
      if (initialize)
        InitializeReconstructedData();
    }

    public virtual void ClearProcessData(bool initialize)
    {
      if (initialize)
        InitializeProcessData();
    }

    #endregion
  }
}
