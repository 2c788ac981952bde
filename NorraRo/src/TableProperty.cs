/*
 * Holds the settings for one table as independent get/set properties over private fields: its ID,
 * position, shape code, sizes, display name, font, status, section and number of persons. Nothing
 * is validated, and no change notification is raised. The strings and the font start as null and
 * the numbers as 0 until a caller sets them.
 */
using System.Data.SQLite;
using System.Windows.Forms; 
using MySql.Data.MySqlClient;

using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;

using Microsoft.Win32;

using Common;

using System.Net.Mail;
using Control = System.Windows.Forms.Control; 

namespace NorraRo
{
    public class TableProperty
    {
        private string _tableid;

        public string tableid
        {
            get { return _tableid; }
            set { _tableid = value; }
        }

        private int _x;

        /// <summary>
        /// x and y are stored apart from size, and nothing keeps them in step with any control the
        /// table is drawn on.
        /// </summary>
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;

        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _FigureType;

        public int Figuretype
        {
            get { return _FigureType; }
            set { _FigureType = value; }
        }

        private Size _size;

        /// <summary>
        /// The Size here and the separate Width and Height properties are independent, so setting
        /// one pair does not update the other.
        /// </summary>
        public Size size
        {
            get { return _size; }
            set { _size = value; }
        }

        private string _showname;

        public string showname
        {
            get { return _showname; }
            set { _showname = value; }
        }

        private float _FontSize;

        public float FontSize
        {
            get { return _FontSize; }
            set { _FontSize = value; }
        }

        private int _Status;

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private int _width;

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private int _height;

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        private int _sizeCode;

        public int SizeCode
        {
            get { return _sizeCode; }
            set { _sizeCode = value; }
        }

        private Font _font;

        /// <summary>
        /// Font is a reference type, so this property holds the same Font object the caller passed
        /// in.
        /// </summary>
        public Font font
        {
            get { return _font; }
            set { _font = value; }
        }

        private int _section;

        public int section
        {
            get { return _section; }
            set { _section = value; }
        }

        private int _numPerson;

        public int numPerson
        {
            get { return _numPerson; }
            set { _numPerson = value; }
        }

    }

} 
