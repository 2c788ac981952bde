/*
 * Lays out one printed line made of styled text segments. addText queues the segments, and draw
 * renders them left to right in the order they were added. getHeight then reports how far the
 * caller should advance. Font name, size and spacing are read once from shared resource settings,
 * and each segment's font comes from that base font by its style.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Printing;

namespace PrintModule
{
    public class PrintItemLine : PrintItem
    {
        static int FONTSIZE = Convert.ToInt32(GeneralDevice.getResource("defaultfontsize"));
        static Font BASEFONT = new Font(GeneralDevice.getResource("defaultfontname"), FONTSIZE);
        static int FONTASCENT = Convert.ToInt32(GeneralDevice.getResource("defaultfontascent"));
        static int NUMSPACESPERCHAR = Convert.ToInt32(GeneralDevice.getResource("defaultnumspacesperchar"));

        class StyledText
        {
            public int style = 0;
            public String text = null;

            public StyledText(int style, String text)
            {
                this.style = style;
                this.text = text;
            }
        }

        int m_itextsize;
        List<StyledText> m_atext;
        float m_height;
        String m_spaces = " ";

        public PrintItemLine(int itextsize)
        {
            m_itextsize = itextsize;
            m_atext = new List<StyledText>();

            // Doubles the single starting space NUMSPACESPERCHAR - 1 times, so the string ends
            // with 2^(N-1) spaces; for N = 3 that is 4.
            for (int i = 1; i < NUMSPACESPERCHAR; ++i)
            {
                m_spaces += m_spaces;
            }
        }

        public void addText(int style, String text)
        {
            m_atext.Add(new StyledText(style, text));
        }

        public void draw(Graphics g, float x, float y, int width)
        {
            MyPrinterState ps = new MyPrinterState(m_itextsize);

            float ox = x;
            for (int i = 0; i < m_atext.Count; ++i)
            {
                StyledText pair = m_atext[i];

                Font font = ps.getFont(BASEFONT, pair.style);
                // m_height keeps the tallest segment font seen and is never reset, so repeated
                // draws keep the largest value.
                if (font.GetHeight(g) > m_height)
                {
                    m_height = font.GetHeight(g);
                }

                g.DrawString(pair.text, font, Brushes.Black, ox, y);

                // Advances the pen by the measured drawn width so the next segment starts where
                // this one ended.
                float off = Utils.getDrawLength(g, pair.text, font, Brushes.Black, ox, y);
                ox += off;
            }
        }


        /// <summary>
        /// Uses the height recorded by draw, scaled by the text size's line multiplier, so the
        /// result is 0 until draw has run.
        /// </summary>
        public float getHeight()
        {
            return m_height * MyPrinterState.getLineMult(m_itextsize);
        }
    }
}
