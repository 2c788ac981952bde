/*
 * Collects printable lines and draws them as a vertical stack. Callers open a line with beginLine,
 * add text with printText and close it with endLine. endLine stores the line in the command list
 * and adds its height to the running body height that getHeight reports. draw then renders the
 * stored items top to bottom.
 */
#region using
using System.Drawing;
using System.Collections.Generic;
#endregion
namespace PrintModule
{
    public class GeneralDevice
    {
        /// <summary>
        /// print Command.
        /// </summary>
        private List<PrintItem> m_aCommands;
        /// <summary>
        /// The line being built between beginLine and endLine. It is null when no line is open, and
        /// then printText and endLine do nothing.
        /// </summary>
        private PrintItemLine pil;
        /// <summary>
        /// print Body height
        /// </summary>
        private float m_iBodyHeight = 0;
        private static PrinterConfig printerConfig = new PrinterConfig();
        public static string getResource(string pResourceKey) { return printerConfig.get(pResourceKey); }
        /// <summary>
        /// construct function
        /// </summary>
        public GeneralDevice()
        {
            m_aCommands = new List<PrintItem>();
            pil = null;
            m_iBodyHeight = 0;
        }
        /// <summary>
        /// 获得高度.
        /// </summary>
        /// <returns>高度</returns>
        public float getHeight()    
        {
            return m_iBodyHeight;
        }
        public void draw(Graphics g2d, float x, float y, int width)
        {
            float currentY = y;
            foreach (PrintItem item in m_aCommands)
            {
                item.draw(g2d, x, currentY, width);
                // Each item starts where the previous one ended. For example, items 12 and 15 high
                // drawn from y=100 land at 100 and 112.
                currentY += item.getHeight();
            }
        }
        public void printImage(string image) { }

        public void printBarCode(string sType, string sCode) { }

        public void beginLine(int iTextSize)
        {
            // This replaces any open line without storing it, so text added before a second
            // beginLine with no endLine in between is lost.
            pil = new PrintItemLine(iTextSize);
        }
        public void printText(int iSize, int iStyle, string sText)
        {
            if (pil != null)
            {
                pil.addText(iStyle, sText);
            }
        }
        public void endLine()
        {
            if (pil != null)
            {
                m_aCommands.Add(pil);
                // The body height only grows here, so it always equals the sum of the heights of
                // the lines ended so far.
                m_iBodyHeight += pil.getHeight();
                pil = null;
            }
        }
    }
}
