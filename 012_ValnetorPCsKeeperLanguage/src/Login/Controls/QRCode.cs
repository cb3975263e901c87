/*
 * Holds the single text shown beside the login QR code.
 */
namespace Valnetor.PCsKeeper.Language.Login.Controls
{
    /// <summary>
    /// 左侧二维码
    /// </summary>
    public class QRCode
    {
        public string NoScavenging { get; set; }
    }
}
