// Stands in for Microsoft MapPoint (the MapPoint type library: Map, its page setup and Geo* enums)
// and its ActiveX wrapper AxMapPoint.AxMappointControl (ShowMap, MapPointDistance). MapPoint and
// its maps can't be had here: the control is a plain panel, the map keeps the settings it is
// given, and PrintOut prints the map's title page.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MapPoint
{
    public enum GeoPrintArea { geoPrintVisibleMapArea, geoPrintEntireRoute }
    public enum GeoPrintQuality { geoPrintBestQuality }
    public enum GeoPrintOrientation { geoPrintPortrait }
    public enum GeoDragBehavior { geoDragPan }
    public enum GeoPaperSize { geoPaperSizeLetter, geoPaperSizeCustom }
    public enum GeoPageBreakFrequency { geoPrintPageBreakOnRoutePage }
    public enum GeoMapStyle { geoMapStyleRoad }

    public class PageSetup
    {
        public GeoPaperSize PaperSize;
        public GeoPageBreakFrequency RoutePageBreakFrequency;
        public double TopMargin, LeftMargin, RightMargin, BottomMargin;
    }

    /// <summary>The area the user selected on the map, in pixels; all 0 when nothing is selected.</summary>
    public class SelectedArea
    {
        public int Left, Top, Width, Height;
    }

    public class Map
    {
        private Control view;
        internal int Zoom;
        public bool AllowEdgePan, Saved;
        public GeoDragBehavior DragBehavior;
        public GeoMapStyle MapStyle;
        public PageSetup PageSetup = new PageSetup();
        public SelectedArea SelectedArea = new SelectedArea();

        internal Map(Control view)
        {
            this.view = view;
        }

        public int Width { get { return view.Width; } }
        public int Height { get { return view.Height; } }

        public void ZoomIn() { Zoom++; }
        public void ZoomOut() { Zoom--; }

        public void PrintOut(string outputFileName, string title, int copies, GeoPrintArea area, GeoPrintQuality quality,
            GeoPrintOrientation orientation, bool collate, bool includeLegend, bool includeOverview, bool includeLocatorMap)
        {
            PrintDocument doc = new PrintDocument();
            doc.PrinterSettings.Copies = (short)copies;
            doc.PrinterSettings.Collate = collate;
            if (outputFileName.Length > 0) { doc.PrinterSettings.PrintToFile = true; doc.PrinterSettings.PrintFileName = outputFileName; }
            doc.PrintPage += (s, e) => e.Graphics.DrawString(title, SystemFonts.DefaultFont, Brushes.Black, e.MarginBounds);
            doc.Print();
        }
    }
}

namespace AxMapPoint
{
    public class AxMappointControl : Panel, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }
        public MapPoint.Map ActiveMap { get; private set; }

        // A new map from the template file; the file itself can't be read without MapPoint.
        public void NewMap(string template)
        {
            ActiveMap = new MapPoint.Map(this);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
