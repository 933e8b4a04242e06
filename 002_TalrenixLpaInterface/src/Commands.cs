/*
 * Two-letter command codes held as string constants; because they are const, their values are
 * compiled directly into any code that uses them.
 */
namespace Talrenix.Lpa.Interface
{
  public static class Commands
  {
    public const string PF = "PF";
    public const string LR = "LR";
    public const string DM = "DM";
    public const string ID = "ID";
    public const string LS = "LS";
    public const string FR = "FR";
    public const string CN = "CN";
    public const string SP = "SP";
    public const string DA = "DA";
    public const string SC = "SC";
  }
}
