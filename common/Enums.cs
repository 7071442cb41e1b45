/*
 * Serializable enums giving fixed integer values for document sorting, cheque-issue and request
 * workflow states, property states, receive kinds and roles; each member's number comes from its
 * explicit value, not its declaration order.
 */
namespace common
{
    using System;

    [Serializable]
    public enum DocSortType
    {
        Date = 1,
        DocNo = 2
    }

    [Serializable]
    public enum IssueChequeRequestStates
    {
        Accepted = 3,
        /// <summary>
        /// Being zero, RequestClient is the value a default-initialized field of this enum holds.
        /// </summary>
        RequestClient = 0,
        RequestServer = 1,
        Rejected = 4,
        View = 2
    }

    /// <summary>
    /// Members fill the contiguous range 0x3a99 to 0x3aad (15001 to 15021) once each, so zero is
    /// not a member.
    /// </summary>
    [Serializable]
    public enum PropertyStates
    {
        Boodje = 0x3aac,
        BoodjeCertificate = 0x3aa9,
        Destroy = 0x3aa6,
        DestroyCertificate = 0x3aa2,
        Normal = 0x3a99,
        NormalReturnRent = 0x3a9b,
        NormalTransfer = 0x3a9a,
        NormalTransferOstan = 0x3a9c,
        OstanTransferCertificate = 0x3a9e,
        Rent = 0x3aa7,
        RentCertificate = 0x3a9f,
        Sall = 0x3aa5,
        SallEsghatCertificate = 0x3aa1,
        SallMazadCertificate = 0x3aa0,
        Transfer = 0x3aa3,
        TransferCertificate = 0x3a9d,
        TransferOtherOstan = 0x3aa4,
        UnSalable = 0x3aad,
        UnSalableCertificate = 0x3aaa,
        Vijhe = 0x3aab,
        VijheCertificate = 0x3aa8
    }

    [Serializable]
    public enum RecieveType
    {
        Cheque = 2,
        Naghd = 1,
        Rent = 3
    }

    [Serializable]
    public enum RequestState
    {
        AcceptedFull = 3,
        AcceptedPart = 4,
        Done = 7,
        OnProgress = 5,
        Rejected = 6,
        Request = 1,
        /// <summary>
        /// RequestManual jumps past 8 and 9, and this enum has no zero member.
        /// </summary>
        RequestManual = 10,
        ViewByManager = 2
    }

    [Serializable]
    public enum Rules
    {
        AccountingManager = 2,
        PropertyManager = 3,
        RepositoryManager = 4,
        SchoolManager = 1
    }
}
