/*
 * Event argument type that carries no data beyond EventArgs.
 */
using System;

namespace Nortenia.CyvoBex.Domain
{
  [Serializable]
  public class CyvoBexEventArgs : EventArgs
  {
    public CyvoBexEventArgs()
    {
    }
  }
}
