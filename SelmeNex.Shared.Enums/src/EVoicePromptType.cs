namespace SelmeNex.Shared.Enums;

/// <summary>
/// Hang prompt típusa.
/// </summary>
public enum EVoicePromptType
{
    /// <summary>
    /// Üdvözlés.
    /// </summary>
    Greeting = 0,

    /// <summary>
    /// Összekötés ügyintézővel.
    /// </summary>
    ConnectingAgent = 1,

    /// <summary>
    /// Filler szöveg.
    /// </summary>
    Filler = 2,

    /// <summary>
    /// Elköszönő üzenet.
    /// </summary>
    GoodbyeMessage = 3
}
