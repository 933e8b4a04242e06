using System;

namespace Talrenix.Lpa.Interface
{
  /// <summary>
  /// Used for both creation and deletion, so the Id alone does not say which of the two happened.
  /// </summary>
  public class CreateOrDeleteDeviceEventArgs : EventArgs
  {
    private int _id;


    /// <summary>
    /// Gets the id of the newly-created LPA.
    /// </summary>
    public int Id
    {
      get { return _id; }
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="CreateOrDeleteDeviceEventArgs"/> class.
    /// </summary>
    /// <param name="id">The device id.</param>
    internal CreateOrDeleteDeviceEventArgs(int id)
    {
      _id = id;
    }
  }
}
