/*
 * Message kind and send channel enums, with values starting at one.
 */
namespace Pelrovio.VALTAZA.Domain.Enumration.Messages
{
    public enum MessageType
        {
        OTP = 1
    }

    public enum SendType
    {
        SMS = 1,
    }
}
