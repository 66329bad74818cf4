using Firebase.Auth;

/// <summary>
/// The signed-in player: the key of newacusers/<id> and acusers/<id>, and a room member's uid.
/// </summary>
public static class UIdb
{
    public static string FBUSERID
    {
        get { return FirebaseAuth.DefaultInstance.CurrentUser.UserId; }
    }
}
