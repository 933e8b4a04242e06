namespace Talrenix.Lpa.Interface
{
  public enum ProductId : byte
  {
    /// <summary>
    /// Represents the LPA 56b device.
    /// </summary>
    Lpa56b = 0
  }
}
