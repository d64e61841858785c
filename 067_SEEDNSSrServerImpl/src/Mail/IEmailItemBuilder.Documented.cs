using System.Collections.Generic;

namespace SEEDNSSrServerImpl.Mail
{
  /// <summary>
  /// Represents an interface for building emails.
  /// </summary>
  public interface IEmailItemBuilder
  {
    /// <summary>
    /// Builds the emails and returns them as an enumerable list.
    /// </summary>
    IEnumerable<EmailItem> BuildEmails();
  }
}
