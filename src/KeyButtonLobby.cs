/// <summary>
/// ButtonConfig.EnableButton keys of the lobby's buttons. Agency and Shop are the keys of the
/// agency (EButtonConfig.Agency) and shop entries; Topic and Turn key the security and guide
/// buttons, so they take EButtonConfig.Security and EButtonConfig.Guide.
/// </summary>
public static class KeyButtonLobby
{
    public const int Agency = 500;
    public const int Shop = 111;
    public const int Topic = 300;
    public const int Turn = 503;
}
