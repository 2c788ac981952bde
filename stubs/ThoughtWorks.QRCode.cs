// Stands in for ThoughtWorks.QRCode (QRCodeEncoder), which no package serves: the encoder's
// settings and Encode(string) hand the work on to QRCoder, so the bitmap is a real QR code.
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }
        public enum ERROR_CORRECTION { L, M, Q, H }

        // QRCoder picks the densest mode that holds the text, so the mode is kept only as set.
        public ENCODE_MODE QRCodeEncodeMode = ENCODE_MODE.BYTE;
        public int QRCodeScale = 4;
        public int QRCodeVersion = 7;
        public ERROR_CORRECTION QRCodeErrorCorrect = ERROR_CORRECTION.M;

        public Bitmap Encode(string content)
        {
            QRCodeGenerator.ECCLevel ecc = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            // Version 0 lets the encoder choose the size; QRCoder takes -1 for that.
            QRCodeData data = new QRCodeGenerator().CreateQrCode(content, ecc, false, false,
                QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1);
            return new QRCoder.QRCode(data).GetGraphic(QRCodeScale, Color.Black, Color.White, false);
        }
    }
}
