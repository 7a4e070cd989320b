// Stand-in for the enums of the message-broker contracts package: only the members that src names.
namespace Ixdalin.MessageBroker.Contracts.Enums
{
    /// <summary>
    /// State of an OSS-SO card, as the card service reports it.
    /// </summary>
    public enum CardState
    {
        NotRegistered,
        Valid,
        Blacklist,
        Deleted,
        Invalid,
        NoCardholderAssigned,
        UnknownCardFormat,
        InvalidLicenseCategory,
        ProhibitedUserAccess,
        InvalidCardholderState,
        Outdated
    }

    /// <summary>
    /// Type of an OSS-SO card. The code names no member and carries the type as its number.
    /// </summary>
    public enum CardType
    {
    }
}
