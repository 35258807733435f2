/// <summary>
/// Holds constants shared across the program: temporary zip file names, the CRLF line break, three
/// bucket names, custom window message ids, ShowWindow flags, licence field indexes and search
/// modes.
/// </summary>
static class Const
{
    public const string tempin = "IN_TMP.ZIP";
    public const string tempout = "OUT_TMP.ZIP";
    public const string nl = "\r\n";

    // bucket name MUST contain two '.'s
    public const string livebucket = "obneria.companies.data"; 

    public const string licencebucket = "obneria.pocket-survey.licence";

    public const string systembucket = "obneria.software.pocketsurvey";

    /// <summary>
    /// Every id sits above WM_USER (0x0400), in the range kept for private messages. Each received,
    /// sent and updated id is 262 higher than its receive, send or update counterpart.
    /// </summary>
    public const int wm_cloudreceive = (0x0400 + 1);        // WM_USER + 1
    public const int wm_cloudsend = (0x0400 + 2);           // WM_USER + 2
    public const int wm_cloudupdate = (0x0400 + 3);			// WM_USER + 3
    public const int wm_cloudreceived = (0x0400 + 263);        // WM_USER + 263
    public const int wm_cloudsent = (0x0400 + 264);           // WM_USER + 264
    public const int wm_cloudupdated = (0x0400 + 265);			// WM_USER + 265


    /// <summary>
    /// These are passed as nCmdShow to ShowWindow. In Win32, 0 means SW_HIDE and 1 means
    /// SW_SHOWNORMAL.
    /// </summary>
    public const int sw_hide = 0;
    public const int sw_show = 1;

    // LicenceIndex values

    public const int PLATFORM = 0;
    public const int ORGANISATION = 1;
    public const int PERSON = 2;
    public const int MACHINE = 3;
    public const int LEVEL = 4;
    public const int EXPIRY = 5;
    public const int MACHINE_ID = 6;

    // search criterion values

    public const int EXACT_MATCH = 0;
    public const int STARTS_WITH = 1;
}
