/*
 * Declares only enums, with no behaviour. Most members carry explicit integer values, so the
 * numbers stay fixed across reordering, which matters wherever values are cast to or from int.
 */
using UnityEngine;

/// <summary>
/// Numbering starts at 1, so default(GADBannerSize), which is 0, matches no named member.
/// </summary>
public enum GADBannerSize {
  BANNER = 1,
  SMART_BANNER = 2,
  FULL_BANNER = 3,
  LEADERBOARD = 4,
  MEDIUM_RECTANGLE = 5,
}

/// <summary>
/// No explicit values, so members run 0 to 3 in declaration order and RESOLUTION_SUCCESS is the
/// default.
/// </summary>
public enum GADInAppResolution {
  RESOLUTION_SUCCESS,
  RESOLUTION_FAILURE,
  RESOLUTION_INVALID_PRODUCT,
  RESOLUTION_CANCELLED,
};

public enum GPAchievementState {
  STATE_UNLOCKED = 0,
  STATE_REVEALED = 1,
  STATE_HIDDEN = 2,
};

public enum GPAchievementType {
  TYPE_STANDARD = 0,
  TYPE_INCREMENTAL = 1,
};

public enum GPConnectionState {
  STATE_UNCONFIGURED = 0,
  STATE_DISCONNECTED = 1,
  STATE_CONNECTING = 2,
  STATE_CONNECTED = 3,
};

public enum GPGameRequestType {
  TYPE_GIFT = 1,
  TYPE_WISH = 2,
};

/// <summary>
/// Listed from largest to smallest, but the values match GK_TimeSpan: TODAY 0, WEEK 1, ALL_TIME 2.
/// </summary>
public enum GPBoardTimeSpan {
  ALL_TIME = 2,
  WEEK = 1,
  TODAY = 0,
};

public enum GPCollectionType {
  GLOBAL = 0,
  FRIENDS = 1,
};

public enum GPLogLevel {
  VERBOSE = 0,
  INFO,
  WARNING,
  ERROR,
};

/// <summary>
/// These values are the reverse of GPCollectionType: GLOBAL is 1 here but 0 there, so casting one
/// to the other through int swaps global and friends.
/// </summary>
public enum GK_CollectionType {
    GLOBAL = 1,
    FRIENDS = 0,
};

public enum GK_InviteRecipientResponse {
    Accepted = 0,
    Declined = 1,
    Failed = 2,
    Incompatible = 3,
    UnableToConnect = 4,
    NoAnswer = 5,
};

public enum GK_MatchSendDataMode {
    RELIABLE = 0,
    UNRELIABLE = 1,
};

public enum GK_PlayerConnectionState {
    Unknown = 0,
    Connected = 1,
    Disconnected = 2,
};

public enum GK_TimeSpan {
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0,
};

public enum GK_TurnBasedMatchOutcome {
    None = 0,
    Quit = 1,
    Won = 2,
    Lost = 3,
    Tied = 4,
    TimeExpired = 5,
    First = 6,
    Second = 7,
    Third = 8,
    Fourth = 9,
};

public enum GK_TurnBasedMatchStatus {
    Unknown = 0,
    Open = 1,
    Ended = 2,
    Matching = 3,
};

public enum GK_TurnBasedParticipantStatus {
    Unknown = 0,
    Invited = 1,
    Declined = 2,
    Matching = 3,
    Active = 4,
    Done = 5,
};

public enum GK_PhotoSize {
    GKPhotoSizeSmall = 0,
    GKPhotoSizeNormal = 1,
};

public enum GK_MatchType {
    TurnBased = 0,
    RealTime = 1,
};
