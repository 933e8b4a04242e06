/*
 * Carries the error code that a controller's Apply step reports through the ErrorCodeOnApply
 * event.
 */
using System;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controller
{
  public class ErrorCodeEventArgs : EventArgs
  {
    private ErrorCode _ec;

    public ErrorCode ErrorCode
    {
      get
      {
        return _ec;
      }
    }

    public ErrorCodeEventArgs(ErrorCode ec)
    {
      _ec = ec;
    }
  }
}
