using System;

namespace Talrenix.Lpa.Interface
{
  /// <summary>
  /// Represents the error thrown when failing to retrieve data from an LPA device over the I/O port.
  /// </summary>
  public class RequestException : Exception
  {
    /// <summary>
    /// _text stays null unless the three-argument constructor is used.
    /// </summary>
    private RequestError _error;
    private Message _msg;
    private string _text;


    /// <summary>
    /// Gets the device's error.
    /// </summary>
    public RequestError RequestError
    {
      get { return _error; }
    }

    /// <summary>
    /// Gets the request message.
    /// </summary>
    /// <value>The request message.</value>
    public Message RequestMessage
    {
      get { return _msg; }
    }

    /// <summary>
    /// Gets the string sent in payload.
    /// </summary>
    public string RequestText
    {
      get { return _text; }
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="RequestException"/> class.
    /// </summary>
    /// <param name="msg">The message sent.</param>
    /// <param name="error">The device's response to the message.</param>
    public RequestException(Message msg, RequestError error)
    {
      _msg = msg;
      _error = error;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RequestException"/> class.
    /// </summary>
    /// <param name="msg">The message sent.</param>
    /// <param name="error">The device's response to the message.</param>
    /// <param name="text">The payload string sent to device.</param>
    public RequestException(Message msg, RequestError error, string text)
      : this(msg, error)
    {
      _text = text;
    }
  }
}
