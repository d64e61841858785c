namespace ValdeZa.SpeechExec.Common.Enums
{
  /// <summary>
  /// 0 - AuthorUserName - match instefd by username
  /// 1 - AuthorDisplayedNameAsFirstNameLastName - match author insted of displayname FirstName + LastName;
  /// 2 - AuthorDisplayedNameAsLastNameFirstName - match author insted of displayname LastName + FirstName;
  /// </summary>
  public enum PendingFolderDisplayedUserNameMode
  {
    /// <summary>
    /// match account insted of username
    /// </summary>
    AuthorUserName,
    /// <summary>
    /// match account insted of displayname FirstName + LastName
    /// </summary>
    AuthorDisplayedNameAsFirstNameLastName,
    /// <summary>
    /// match account insted of displayname LastName + FirstName
    /// </summary>
    AuthorDisplayedNameAsLastNameFirstName,
  }
}
