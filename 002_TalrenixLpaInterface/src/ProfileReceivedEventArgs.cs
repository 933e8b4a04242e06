using System;

namespace Talrenix.Lpa.Interface
{
  /// <summary>
  /// Defines the data associated with <see cref="LpaDevice.ProfileReceived"/> event.
  /// </summary>
  public class ProfileReceivedEventArgs : EventArgs
  {
    /// <summary>
    /// Both fields are set once in the constructor and never changed afterwards.
    /// </summary>
    private string _name;
    private Library.LpaSet _set;


    /// <summary>
    /// Gets the name of the profile.
    /// </summary>
    public string Name
    {
      get { return _name; }
    }

    /// <summary>
    /// Gets the measurements settings for current profile.
    /// </summary>
    public Library.LpaSet Set
    {
      get { return _set; }
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="ProfileReceivedEventArgs"/> class.
    /// </summary>
    /// <param name="set">The LPA settings.</param>
    /// <param name="name">The name of the profile.</param>
    public ProfileReceivedEventArgs(Library.LpaSet set, string name)
    {
      _set = set;
      _name = name;
    }
  }
}
