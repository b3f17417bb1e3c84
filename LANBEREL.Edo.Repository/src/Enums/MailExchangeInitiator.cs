/*
 * Two mail exchange initiators: BackGround is 0 and User is 1.
 */
namespace LANBEREL.Edo.Repository.Enums
{
    public enum MailExchangeInitiator
    {
        BackGround = 0,
        User
    }
}
