namespace WindowsMobile
{
    /// <summary>
    /// The agent's functions: the code that a request to the agent carries.
    /// </summary>
    public enum Function
    {
        /// <summary>
        /// Values count up from 1, so their position is the code on the wire: FindAllAppointment is
        /// 27 and SetWallPaper 35. Add new functions only at the end, because inserting or
        /// reordering shifts every later code.
        /// </summary>
        GetAgentVersion = 1,
        GetInformation,
        FindAllSMS,
        SMSWork,
        FindAllContact,
        ContactWork,
        FindAllContactSIM,
        ContactSIMWork,
        CallWork,
        FindAllRegs,
        RegistryWork,
        FileWork,
        GetPhotoThumbnail,
        FindReaderHistory,
        ReaderWork,
        AddAutomateBooKMark,
        GetAllTheme,
        GetCurrentTheme,
        SetTheme,
        GetBacklightState,
        SetBacklightState,
        ScreenNotify,
        Reboot,
        PowerOFF,
        GetPandaReaderFont,
        SetPandaReaderFont,
        FindAllAppointment,
        AppointmentWork,
        FindAllTask,
        TaskWork,
        FindCallLog,
        CallLogWork,
        FindApps,
        GetWallPaper,
        SetWallPaper,
    }

    public enum SMSFunction
    {
        /// <summary>
        /// Numbered from 1: MOVE is 1 and CREATE is 7.
        /// </summary>
        MOVE = 1,
        DELETE,
        SETFLAGS,
        SEND,
        CREATEANDSEND,
        CREATEFOLDER,
        CREATE,
    }

    public enum SMSType
    {
        FOLDER = 1,
        SMS,
    }

    /// <summary>
    /// What a message folder holds; WindowsMobile and MobileSyncGuide name the same folders in two ways.
    /// </summary>
    public enum SMSFolderMask
    {
        /// <summary>
        /// The folder kinds are single bits 1, 2 and 4, and a user folder is 0. SentItems is
        /// another name for 2.
        /// </summary>
        USERFOLDER = 0,
        InBox = 1,
        SENTMAIL = 2,
        SentItems = SENTMAIL,
        Drafts = 4,
    }

    public enum Registry
    {
        LOCAL_MACHINE = 1,
        CurrentUser,
    }

    public enum RegistryType
    {
        Key = 1,
        Value,
        String,
    }

    public enum RegistryValueType
    {
        /// <summary>
        /// These match the Windows registry type codes, REG_SZ 1 and REG_DWORD 4.
        /// </summary>
        REG_SZ = 1,
        REG_DWORD = 4,
    }

    /// <summary>
    /// A contact's properties: ITEM_TYPE, OID and PICTURE are numbers and bytes, the others in
    /// 0x0080..0x101F are texts (SMARTPROP a number).
    /// </summary>
    public enum PIMPR_CONTACT
    {
        ITEM_TYPE = 1,
        OID = 2,
        PICTURE = 3,
        /// <summary>
        /// Each member after SMARTPROP is one more than the last: FILEAS is 0x81,
        /// MOBILE_TELEPHONE_NUMBER 0x98, SIM_PHONE 0xC0 and BODY_TEXT 0xC4. An insertion shifts
        /// every later id, including the values PIMTP_CONTACT takes from here.
        /// </summary>
        SMARTPROP = 0x80,
        FILEAS, TITLE, FIRST_NAME, MIDDLE_NAME, LAST_NAME, SUFFIX, NICKNAME, YOMI_FIRSTNAME, YOMI_LASTNAME,
        YOMI_COMPANY, YOMI_FILEAS, COMPANY_NAME, DEPARTMENT, JOB_TITLE, MANAGER, OFFICE_LOCATION,
        ASSISTANT_NAME, EMAIL1_ADDRESS, EMAIL2_ADDRESS, EMAIL3_ADDRESS, IM1_ADDRESS, IM2_ADDRESS, IM3_ADDRESS,
        MOBILE_TELEPHONE_NUMBER, BUSINESS_TELEPHONE_NUMBER, BUSINESS2_TELEPHONE_NUMBER, HOME_TELEPHONE_NUMBER,
        HOME2_TELEPHONE_NUMBER, BUSINESS_FAX_NUMBER, HOME_FAX_NUMBER, PAGER_NUMBER, CAR_TELEPHONE_NUMBER,
        RADIO_TELEPHONE_NUMBER, COMPANY_TELEPHONE_NUMBER, ASSISTANT_TELEPHONE_NUMBER, SMS, MMS, DISPLAY_NAME,
        SPOUSE, CHILDREN, WEB_PAGE, RINGTONE, CUSTOMERID, GOVERNMENTID, ACCOUNT_NAME,
        BUSINESS_ADDRESS, BUSINESS_ADDRESS_STREET, BUSINESS_ADDRESS_CITY, BUSINESS_ADDRESS_STATE,
        BUSINESS_ADDRESS_POSTAL_CODE, BUSINESS_ADDRESS_COUNTRY,
        HOME_ADDRESS, HOME_ADDRESS_STREET, HOME_ADDRESS_CITY, HOME_ADDRESS_STATE, HOME_ADDRESS_POSTAL_CODE,
        HOME_ADDRESS_COUNTRY,
        OTHER_ADDRESS, OTHER_ADDRESS_STREET, OTHER_ADDRESS_CITY, OTHER_ADDRESS_STATE, OTHER_ADDRESS_POSTAL_CODE,
        OTHER_ADDRESS_COUNTRY,
        SIM_PHONE, BIRTHDAY, ANNIVERSARY, CATEGORIES, BODY_TEXT,
    }

    /// <summary>
    /// The telephone properties of a contact, with the values of their PIMPR_CONTACT ids.
    /// </summary>
    public enum PIMTP_CONTACT
    {
        /// <summary>
        /// Taken from PIMPR_CONTACT, so a cast between the two enums names the same property, for
        /// example 0x98 for the mobile number.
        /// </summary>
        MOBILE_TELEPHONE_NUMBER = PIMPR_CONTACT.MOBILE_TELEPHONE_NUMBER,
        BUSINESS_TELEPHONE_NUMBER = PIMPR_CONTACT.BUSINESS_TELEPHONE_NUMBER,
        BUSINESS2_TELEPHONE_NUMBER = PIMPR_CONTACT.BUSINESS2_TELEPHONE_NUMBER,
        HOME_TELEPHONE_NUMBER = PIMPR_CONTACT.HOME_TELEPHONE_NUMBER,
        HOME2_TELEPHONE_NUMBER = PIMPR_CONTACT.HOME2_TELEPHONE_NUMBER,
        CAR_TELEPHONE_NUMBER = PIMPR_CONTACT.CAR_TELEPHONE_NUMBER,
        RADIO_TELEPHONE_NUMBER = PIMPR_CONTACT.RADIO_TELEPHONE_NUMBER,
        COMPANY_TELEPHONE_NUMBER = PIMPR_CONTACT.COMPANY_TELEPHONE_NUMBER,
        ASSISTANT_TELEPHONE_NUMBER = PIMPR_CONTACT.ASSISTANT_TELEPHONE_NUMBER,
        SIM_PHONE = PIMPR_CONTACT.SIM_PHONE,
    }
}
