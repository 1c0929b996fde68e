using System;

namespace PriviZo.PDI.rfc2426
{
    /// <summary>
    /// Kinds of a telephone number; combine with |, e.g. WORK | FAX. Unspecified is 0.
    /// </summary>
    [Flags]
    public enum PhoneNumberType_enum
    {
        Unspecified = 0, CELL = 1, HOME = 2, WORK = 4, CAR = 8, PAGER = 16, FAX = 32,
        Assistant = 64, Company = 128, Business2 = 256, Home2 = 512, Radio = 1024
    }

    /// <summary>
    /// Kinds of a delivery address; 0 is an address of no kind.
    /// </summary>
    [Flags]
    public enum DeliveryAddressType_enum
    {
        DEFAULT = 1, HOME = 2, WORK = 4
    }

    /// <summary>
    /// Kinds of an e-mail address; 0 is an address of no kind.
    /// </summary>
    [Flags]
    public enum EmailAddressType_enum
    {
        INTERNET = 1, AOL = 2, HOME = 4, WORK = 8
    }
}
