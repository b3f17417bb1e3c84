/*
 * Mail exchange modes, each given as a single bit so that modes can be combined bitwise.
 */
namespace LANBEREL.Edo.Repository.Enums
{
    using LANBEREL.Utility.Reflection;
    using LANBEREL.Edo.Repository.Resources;
    
    [FriendlyName(typeof(Text))]
    public enum MailExchangeMode
    {
        Send = 0x1,
        Receive = 0x2,
        CheckNew = 0x4,
        SendNoteOfClarification = 0x8,
        /// <summary>
        /// Both is 0x7, which is Send | Receive | CheckNew (1 + 2 + 4); it does not include
        /// SendNoteOfClarification (0x8).
        /// </summary>
        Both = 0x7,

        Api = 0x10,

        Emulation = 0x20,

        Reply = 0x40,

        SendOnly = 0x80,
        SendPacket = 0x100
    }
}
