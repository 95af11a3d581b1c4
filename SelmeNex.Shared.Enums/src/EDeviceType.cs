namespace SelmeNex.Shared.Enums;

/// <summary>
/// A bejelentkezett eszköz típusa.
/// </summary>
public enum EDeviceType
{
    /// <summary>
    /// Asztali számítógép
    /// </summary>
    Desktop = 1,

    /// <summary>
    /// Laptop
    /// </summary>
    Laptop = 2,

    /// <summary>
    /// Tablet
    /// </summary>
    Tablet = 3,

    /// <summary>
    /// Mobiltelefon
    /// </summary>
    Mobile = 4,

    /// <summary>
    /// IP kamera
    /// </summary>
    IpCamera = 5,

    /// <summary>
    /// Okosotthon központi vezérlőegység (Smart Home Hub)
    /// </summary>
    SmartHomeHub = 6,

    /// <summary>
    /// Önkiszolgáló terminál (Kiosk)
    /// </summary>
    Kiosk = 7,

    /// <summary>
    /// WebChat API
    /// </summary>
    WebChat = 8,

    /// <summary>
    /// Telefonos Asszisztens API
    /// </summary>
    TelephoneAssistant = 9,

    /// <summary>
    /// MedAssist Console
    /// </summary>
    MedAssist = 10,

    /// <summary>
    /// EmailPilot Client
    /// </summary>
    EmailPilot = 11
}
