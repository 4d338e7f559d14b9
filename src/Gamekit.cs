/// <summary>
/// Value sets for matches, invites, players, photos and score queries. Several members carry
/// explicit numbers, such as GLOBAL 1 and FRIENDS 0, or TODAY 0 through ALL_TIME 2, and a cast to
/// int yields those numbers rather than the declaration order.
/// </summary>
public enum GK_CollectionType
{
    GLOBAL = 1,
    FRIENDS = 0
}
public enum GK_InviteRecipientResponse
{
    Accepted = 0,
    Declined = 1,
    Failed = 2,
    Incompatible = 3,
    UnableToConnect = 4,
    NoAnswer = 5
}
public enum GK_MatchSendDataMode
{
    RELIABLE,
    UNRELIABLE
}
public enum GK_MatchType
{
    TurnBased,
    RealTime
}
public enum GK_PhotoSize
{
    GKPhotoSizeSmall,
    GKPhotoSizeNormal
}
public enum GK_PlayerConnectionState
{
    Unknown,
    Connected,
    Disconnected
}
public enum GK_TimeSpan
{
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0,
}
public enum GK_TurnBasedMatchOutcome
{
    None,
    Quit,
    Won,
    Lost,
    Tied,
    TimeExpired,
    First,
    Second,
    Third,
    Fourth
}
public enum GK_TurnBasedMatchStatus
{
    Unknown,
    Open,
    Ended,
    Matching
}
