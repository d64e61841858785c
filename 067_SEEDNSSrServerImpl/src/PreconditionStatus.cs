/*
 * Two-valued outcome, Failure or Success, of a precondition check.
 */
namespace SEEDNSSrServerImpl
{
  public enum PreconditionStatus
  {
    Failure,
    Success
  }
}
