using SelmeNex.Shared.Enums.Attributes;

namespace SelmeNex.Shared.Enums;

/// <summary>
/// Éves előfizetéshez tartozó funkciók.
/// </summary>
public enum EFeature
{
    /// <summary>
    /// Tárhely.
    /// </summary>
    [AllowedUnit(EUnitCategory.DataSize)]
    Storage = 1,

    /// <summary>
    /// Mentés.
    /// </summary>
    [AllowedUnit(EUnitCategory.DataSize)]
    Backup = 2,

    /// <summary>
    /// Kettős hitelesítés SMS-en keresztüli ellenőrzéssel.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    TwoFactorSmsAuth = 3,

    /// <summary>
    /// Mesterséges intelligencia biztosítási funkció.
    /// </summary>
    [AllowedUnit]
    ArtificialIntelligenceBase = 4,

    /// <summary>
    /// Mesterséges intelligencia bemenet mennyiségének számolási funkciói.
    /// </summary>
    [AllowedUnit(EUnit.Token)]
    ArtificialIntelligenceInput = 5,

    /// <summary>
    /// Mesterséges intelligencia kimenet mennyiségének számolási funkciói.
    /// </summary>
    [AllowedUnit(EUnit.Token)]
    ArtificialIntelligenceOutput = 6,

    /// <summary>
    /// Mesterséges intelligencia gyorsítótár.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    ArtificialIntelligenceCache = 7,

    /// <summary>
    /// Arcfelismerés.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    FaceDetection = 8,

    /// <summary>
    /// Kimenő hívás.
    /// </summary>
    [AllowedUnit(EUnitCategory.Time)]
    OutgoingCall = 9,

    /// <summary>
    /// Hívóközpont.
    /// </summary>
    [AllowedUnit(EUnitCategory.Time)]
    CallCenter = 10,

    /// <summary>
    /// Fizetés létrehozása.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    Payment = 11,

    /// <summary>
    /// Számlázás.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    Invoice = 12,

    /// <summary>
    /// Tömeges számla-készítés.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    InvoiceBulk = 13,

    /// <summary>
    /// AI asszisztens.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    AiAssistant = 14,

    /// <summary>
    /// Beszédből szöveg.
    /// </summary>
    [AllowedUnit(EUnit.Second)]
    SpeechToText = 15,

    /// <summary>
    /// Szövegből beszéd.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    TextToSpeech = 16,

    /// <summary>
    /// Medassist válaszadó.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    MedAssist = 17,

    /// <summary>
    /// EmailPilot válaszadó.
    /// </summary>
    [AllowedUnit(EUnit.Piece)]
    AutoEmailReply = 18
}
