/*
 * Builds HTML fragments that embed Google Maps JavaScript API pages: each public method returns a
 * string holding div elements, a loader script tag for the Maps API and an inline script that
 * draws a map, a driving distance or a driving route. Every method first reads the API key through
 * CNN.config and the stored start location through CNN.GeoLocation. When that location splits into
 * exactly two parts on '|', it is written into the script as a LatLng; otherwise the script works
 * from text addresses. The instance fields Width, Height, Zoom, Sensor and address are read at
 * call time, and the route methods may write StartAddr into address. Every address placed inside a
 * quoted JavaScript string passes through JsText, and each result is ordered div, loader, inline
 * script so the elements and the google.maps namespace exist when the inline code refers to them.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	/// <summary>
	/// GoogleMapV3 builds the HTML and script of Google map pages.
	/// </summary>
	public class GoogleMapV3
	{
		public double Long = 0;
		public double Lat = 0;
		/// <summary>
		/// Width and Height are written into the style of the generated divs as plain numbers; the
		/// route methods subtract 250 from Height for the map area and size the small 'mapmin' map
		/// from what remains.
		/// </summary>
		public double Width = 0;
		public double Height = 0;
		/// <summary>
		/// Initial zoom level written into the map options; the generated ZoomInMap and ZoomOutMap
		/// functions then keep the live zoom between 1 and 21.
		/// </summary>
		public int Zoom = 0;
		/// <summary>
		/// Value of the sensor query parameter in the loader URL for RenderContents and most route
		/// methods; getDistance and DirectionsDeliery always send false instead.
		/// </summary>
		public string Sensor = "false";
		/// <summary>
		/// Address geocoded in the browser when no stored coordinates are available; the route
		/// methods fill it from StartAddr when it is empty, and that value stays on the instance
		/// for later calls.
		/// </summary>
		public string address = "";
		/// <summary>
		/// Overwritten from configuration at the start of every render method, so a value assigned
		/// by the caller beforehand is replaced.
		/// </summary>
		public string Google_API_Key = "";
		
		// Writes text so that it can stand inside a quoted JavaScript string literal.
		private static string JsText(string value)
		{
			// A null input becomes an empty literal, so callers can pass unset addresses without a
			// check.
			if (value == null) return "";
			// The capacity is only a starting size; each escaped character grows the output by
			// five characters, since one character becomes six.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			// Characters are examined one UTF-16 unit at a time; anything outside the escape set
			// below, including non-ASCII text and surrogate halves, is copied unchanged.
			foreach (char ch in value)
			{
				if (ch < ' ' || ch == '\'' || ch == '"' || ch == '\\' || ch == '<' || ch == '>' || ch == '&' || ch == '\u2028' || ch == '\u2029')
					sb.Append("\\u").Append(((int)ch).ToString("x4"));
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Returns a single-map fragment: a 'map_canvas' div, the Maps loader and a script whose
		/// initialize function centres the map on the stored coordinates or on the geocoded address
		/// field and drops a draggable marker there. The global map and marker variables let
		/// ZoomInMap and ZoomOutMap reach the map after initialize has run.
		/// </summary>
		public string RenderContents()
		{
			// The key is read again from configuration on every call and trimmed.
			Google_API_Key = CNN.config("GoogleAPIKey").Trim();
			// An empty key leaves the key parameter out of the loader URL entirely rather than
			// sending an empty value.
			string strkey = Google_API_Key.Length > 0 ? "&key=" + Google_API_Key : "";
			
			//  map div
			string divmap = "<div id='map_canvas' style='width: " + this.Width.ToString() + "; height: " + this.Height.ToString() + "'></div>\r\n";
			// The loader is a plain synchronous script tag, which is why it sits after the div and
			// before the inline script that uses google.maps.
			string scriptfile = "<script src='https://maps.google.com/maps/api/js?sensor=" + this.Sensor + strkey + "' type='text/javascript'></script>\r\n";
			// initializeStart is a script fragment, not a function: it expects myLatlng to be set
			// before it runs, which is why both branches below splice it in only after assigning
			// myLatlng. It creates the map in 'map_canvas' and a draggable marker at the same
			// point, assigning the global map and marker.
			string initializeStart = "myOptions = {\r\n";
			initializeStart += "zoom: " + this.Zoom.ToString() + ",\r\n";
			initializeStart += "center:  myLatlng,\r\n";
			initializeStart += "disableDoubleClickZoom: false,\r\n";
			initializeStart += "scaleControl: true,\r\n";
			initializeStart += " mapTypeId: google.maps.MapTypeId.ROADMAP\r\n";
			initializeStart += " };\r\n";
			// The div id here must match the id emitted in divmap above, or the map has no element
			// to draw into.
			initializeStart += "map = new google.maps.Map(document.getElementById('map_canvas'), myOptions);\r\n";
			initializeStart += "marker = new google.maps.Marker({\r\n";
			initializeStart += "map: map,\r\n";
			initializeStart += "position: myLatlng,\r\n";
			initializeStart += "draggable: true \r\n";
			initializeStart += "});\r\n";

			// The zoom helpers step the current zoom by one and stop at the bounds: from 21
			// ZoomInMap does nothing and from 1 ZoomOutMap does nothing, so zoom 20 goes to 21 and
			// stays there on the next click.
			string funZoomIn = "function  ZoomInMap() { \r\n";
			funZoomIn += "var class1 = map.getZoom();\r\n";
			funZoomIn += "if (class1 < 21) {\r\n";
			funZoomIn += "class1 = class1 + 1;\r\n";
			funZoomIn += "map.setZoom(class1);\r\n";
			funZoomIn += "}\r\n";
			funZoomIn += "};\r\n";

			string funZoomOut = "function  ZoomOutMap() { \r\n";
			funZoomOut += "var class1 = map.getZoom();\r\n";
			funZoomOut += "if (class1  > 1) {\r\n";
			funZoomOut += "class1 = class1 - 1;\r\n";
			funZoomOut += "map.setZoom(class1);\r\n";
			funZoomOut += "}\r\n";
			funZoomOut += "};\r\n";
			
			// map and marker are declared at script level, outside initialize, so the zoom helpers
			// appended after initialize can use them.
			string scriptstr = "<script language='javascript'>\r\n";
			scriptstr += " var map ;\r\n";
			scriptstr += " var marker ;\r\n";
			scriptstr += "function initialize() {\r\n";
			scriptstr += " var myLatlng ;\r\n";
			
			// GeoLocation is trimmed and split on '|', dropping empty pieces; only exactly two
			// pieces count as coordinates. For example '40.7|-74.0' gives two pieces used as
			// latitude and longitude, while an empty value, '40.7|' or three pieces falls through
			// to geocoding.
			string[] coords = CNN.GeoLocation.Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			if (coords.Length == 2)
			{
				// The two pieces are written into the script as numeric literals without quotes,
				// latitude first.
				scriptstr += "   myLatlng = new google.maps.LatLng(" + coords[0] + "," + coords[1] + ");  ";
				scriptstr += initializeStart;
			}else{
				// Geocoding runs asynchronously in the browser, so the map creation code is placed
				// inside the callback; if the lookup fails, no map or marker is created and an
				// alert is shown instead.
				scriptstr += " var  geocoder = new google.maps.Geocoder();\r\n";
				scriptstr += " geocoder.geocode( {  \r\n";
				// The address field is the query here, not a parameter; JsText keeps any quotes in
				// it from ending the literal.
				scriptstr += " 'address':'" + JsText(this.address) + "'\r\n";
				scriptstr += " }, function(results, status) {  \r\n";
				scriptstr += "  if (status == google.maps.GeocoderStatus.OK) {  \r\n";
				// The first geocoder result is taken as the centre; other matches are ignored.
				scriptstr += "     myLatlng = results[0].geometry.location  ;  \r\n";
				scriptstr += initializeStart;
				scriptstr += "   } else {  \r\n";
				scriptstr += "     alert('Address Error.');  \r\n";
				scriptstr += "    }  \r\n";
				scriptstr += "}\r\n";
				scriptstr += ");\r\n";
			}

			// Closes initialize; the zoom functions are appended after it at script level so they
			// are globally callable.
			scriptstr += " }; \r\n";
			scriptstr += funZoomIn;
			scriptstr += funZoomOut ;

			// initialize is wired to window.onload, so it runs once the page and the loader script
			// have loaded; assigning onload replaces any handler already set there.
			scriptstr += "  window.onload= initialize ;\r\n";
			scriptstr += "  </script>\r\n";
			
			return divmap  + scriptfile + scriptstr;
		}
		
		// Calc Google Map distance
		public string getDistance(string StartAddr, string EndAddr)
		{
			// Returns a fragment that shows one driving distance: a 'dvDistance' div holding
			// placeholder text, the Maps loader with the places library, and a calcDistance
			// function run on window.onload.
			Google_API_Key = CNN.config("GoogleAPIKey").Trim();
			string strkey = Google_API_Key.Length > 0 ? "&key=" + Google_API_Key : "";
			
			string[] coords = CNN.GeoLocation.Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			string divmap = " <div id='dvDistance' >正在计算距离 ... ...</div> \r\n";
			
			// sensor is fixed to false here regardless of the Sensor field, and the places library
			// is requested alongside the core API.
			string scriptfile = "<script type=\"text/javascript\" src=\"https://maps.google.com/maps/api/js?sensor=false&libraries=places" + strkey + "\"></script>\r\n"; 
			string scriptstr = "<script  type=\"text/javascript\" >\r\n";
			scriptstr += "function  calcDistance() { \r\n";
			// With two stored coordinate parts the origin is a LatLng and StartAddr is not used;
			// otherwise StartAddr is sent as text.
			if (coords.Length == 2)
			{
				scriptstr += " var source =new google.maps.LatLng(" + coords[0] + "," + coords[1]  + ");  \r\n";			
			}else{
				scriptstr += "   var source = '" + JsText(StartAddr) + "';\r\n";
			}
			// The destination is always the text EndAddr; the Distance Matrix service resolves it.
			scriptstr += "   var destination = '" + JsText(EndAddr) + "';\r\n";

			scriptstr += "     var service = new google.maps.DistanceMatrixService();\r\n";
			// One origin and one destination give a one-by-one matrix, which is why the callback
			// reads only rows[0].elements[0].
			scriptstr += "   service.getDistanceMatrix({\r\n";
			scriptstr += "      origins: [source],\r\n";
			scriptstr += "      destinations: [destination],\r\n";
			scriptstr += "      travelMode: google.maps.TravelMode.DRIVING,   \r\n";
			// IMPERIAL units make the returned distance text read in miles.
			scriptstr += "      unitSystem: google.maps.UnitSystem.IMPERIAL   \r\n";
			scriptstr += "   }, function (response, status) {\r\n";
			// Both the overall status and the element status are checked, because the request can
			// succeed as a whole while the single pair has no route, reported as ZERO_RESULTS.
			scriptstr += "      if (status == google.maps.DistanceMatrixStatus.OK && response.rows[0].elements[0].status != 'ZERO_RESULTS') {\r\n";
			scriptstr += "          var distance = response.rows[0].elements[0].distance.text;  \r\n";
			scriptstr += "        var dvDistance = document.getElementById('dvDistance');\r\n";
			// The distance text replaces the placeholder; on failure the placeholder stays and an
			// alert is shown.
			scriptstr += "       dvDistance.innerHTML  =   distance ; \r\n";
			scriptstr += "   } else {  \r\n";
			scriptstr += "        alert('Unable to find the distance via road.');   \r\n";
			scriptstr += "    }  \r\n";
			scriptstr += "   });\r\n";
			scriptstr += "}\r\n";

			// calcDistance runs on window.onload, after the dvDistance div and the loader script
			// are in place.
			scriptstr += "  window.onload= calcDistance ;\r\n";
			scriptstr += "  </script>\r\n";
			return divmap  + scriptfile + scriptstr;
		}

		// route
		public string Directions(string StartAddr, string EndAddr)
		{
			// Returns a route fragment: a 250-high 'directionpanel' for turn-by-turn text, a large
			// 'map_canvas', a 'map_blank' div of the same size and a smaller 'mapmin' map. The
			// script has no initialize function or onload hook; its statements run at top level as
			// soon as the inline script is parsed, which needs the divs and loader earlier in the
			// returned string.
			Google_API_Key = CNN.config("GoogleAPIKey").Trim();
			string strkey = Google_API_Key.Length > 0 ? "&key=" + Google_API_Key : "";
			
			string[] coords = CNN.GeoLocation.Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			// End coordinates come from CNN.getGeoCoords for EndAddr and are used only when it
			// returns exactly two entries and the start location also has two parts.
			string[] coordsend = CNN.getGeoCoords(EndAddr);
			string divmap = " <div id='directionpanel' style='width: " +  this.Width + "; height:250;overflow: auto'></div> \r\n";
			// The map height is Height minus the 250 taken by the panel; Height 750 gives 500, and
			// a Height under 250 gives a negative value. Convert.ToInt32 rounds the double to the
			// nearest integer, halves to even.
			divmap = divmap + "  <div id='map_canvas' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height - 250).ToString() + "'></div> \r\n";
			divmap = divmap + "  <div id='map_blank' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height - 250).ToString() + "'></div> \r\n";
			// mapmin is two thirds of the main map in each direction; Width 600 and Height 750
			// give 400 by 333, since 500 * 2 / 3 = 333.33 rounds down.
			divmap = divmap + "  <div id='mapmin' style='width: " + Convert.ToInt32(this.Width * 2 / 3).ToString() + "; height: " + Convert.ToInt32((this.Height - 250) * 2 / 3).ToString() + "'></div> \r\n";
			
			string scriptfile = "<script src='https://maps.google.com/maps/api/js?sensor=" + this.Sensor + strkey + "' type='text/javascript'></script>\r\n";

			// Both maps are built from the same options object, so they start with the same centre
			// and zoom; the marker is placed on gmap only.
			string initializeStart = "var mapOptions  = {\r\n";
			initializeStart += "zoom: " + this.Zoom.ToString() + ",\r\n";
			initializeStart += "center:  myLatlng,\r\n";
			initializeStart += "mapTypeId: google.maps.MapTypeId.ROADMAP\r\n";
			initializeStart += " };\r\n";
			initializeStart += "gmap = new google.maps.Map(document.getElementById('map_canvas'), mapOptions);\r\n";
			initializeStart += "mapmin = new google.maps.Map(document.getElementById('mapmin'), mapOptions);\r\n";
			initializeStart += "marker = new google.maps.Marker({\r\n";
			initializeStart += "map: gmap,\r\n";
			initializeStart += "position: myLatlng,\r\n";
			initializeStart += "draggable: true \r\n";
			initializeStart += "});\r\n";

			// When start and end are equal no route is requested, so the renderer is not attached
			// to the panel or map and only the centred marker shows.
			if(StartAddr != EndAddr){
				initializeStart += "var directionpanel = document.getElementById('directionpanel');\r\n";
				initializeStart += "directionsDisplay.setPanel(directionpanel);\r\n";
				initializeStart += "directionsDisplay.setMap(gmap);\r\n";
			}

			// These zoom helpers keep gmap and mapmin at the same level, reading the current zoom
			// from gmap only.
			string funZoomIn = "function  ZoomInMap() { \r\n";
			funZoomIn += "var class1 = gmap.getZoom();\r\n";
			funZoomIn += "if (class1 < 21) {\r\n";
			funZoomIn += "class1 = class1 + 1;\r\n";
			funZoomIn += "gmap.setZoom(class1);\r\n";
			funZoomIn += "mapmin.setZoom(class1);\r\n";
			funZoomIn += "}\r\n";
			funZoomIn += "};\r\n";

			string funZoomOut = "function  ZoomOutMap() { \r\n";
			funZoomOut += "var class1 = gmap.getZoom();\r\n";
			funZoomOut += "if (class1  > 1) {\r\n";
			funZoomOut += "class1 = class1 - 1;\r\n";
			funZoomOut += "gmap.setZoom(class1);\r\n";
			funZoomOut += "mapmin.setZoom(class1);\r\n";
			funZoomOut += "}\r\n";
			funZoomOut += "};\r\n";

			// MapHide moves the rendered route onto mapmin and hides both the main map and the
			// blank div; MapUnHide moves it back to gmap and shows both again. Both rely on
			// directionsDisplay and the maps existing, so they are usable only after the map code
			// has run.
			string funMapHide = "function  MapHide() { \r\n";
			funMapHide += "directionsDisplay.setMap(mapmin);\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += "};\r\n";

			string funMapUnHide = "function  MapUnHide() { \r\n";
			funMapUnHide += "directionsDisplay.setMap(gmap);\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += "};\r\n";


			// funRoute is top-level code, not a function, so the route request is sent once,
			// immediately when the script is parsed.
			string funRoute = "   var start = '" + JsText(StartAddr) + "';\r\n";
			funRoute += "   var  end = '" + JsText(EndAddr) + "';\r\n";
			funRoute += "   var request = {\r\n";
			// The origin is the stored LatLng when available, otherwise StartAddr as text for the
			// service to resolve.
			if (coords.Length == 2)
			{
				funRoute += "  origin:new google.maps.LatLng(" + coords[0] + "," + coords[1]  + "),\r\n  ";			
			}else{
				funRoute += "      origin: start,\r\n";
			}
			// The destination switches to coordinates only when both the start location and the
			// end lookup have exactly two parts; a usable end lookup alone keeps the text address.
			if (coords.Length == 2 && coordsend.Length == 2)
			{
				funRoute += "  destination:new google.maps.LatLng(" + coordsend[0] + "," + coordsend[1]  + "),\r\n  ";			
			}else{
				funRoute += "      destination: end,\r\n";
			}
			funRoute += "      unitSystem: google.maps.UnitSystem.IMPERIAL,\r\n";
			funRoute += "      travelMode: google.maps.DirectionsTravelMode.DRIVING   \r\n";
			funRoute += "   };\r\n";
			// On success the renderer draws the route on the map it is attached to and fills the
			// panel; on failure the status string is written into the panel after a line break.
			funRoute += "   directionsService.route(request, function (response, status) {\r\n";
			funRoute += "      if (status == google.maps.DirectionsStatus.OK) {\r\n";
			funRoute += "         directionsDisplay.setDirections(response);\r\n";
			funRoute += "      }else{\r\n";
			funRoute += "      directionpanel.innerHTML='<br>'+status;\r\n";
			funRoute += "      }\r\n";
			funRoute += "   });\r\n";

			// getDate returns the panel's current HTML, so a caller reading it before the
			// asynchronous route response arrives gets whatever the panel held before.
			string fungetDate ="function  getDate() { \r\n";
			fungetDate += "var directionpanel = document.getElementById('directionpanel');\r\n";
			fungetDate += " return directionpanel.innerHTML   ;\r\n";
			fungetDate += "};\r\n";
			
			string scriptstr = "<script language='javascript'>\r\n";
			scriptstr += " var gmap;\r\n";
			scriptstr += " var mapmin;\r\n";
			scriptstr += " var directionsDisplay;\r\n";
			// directionsService and directionsDisplay are created at top level before the map
			// code, because initializeStart calls setPanel and setMap on the renderer.
			scriptstr += " var directionsService = new google.maps.DirectionsService();\r\n";
			scriptstr += " directionsDisplay = new google.maps.DirectionsRenderer();\r\n";
			scriptstr += " var myLatlng ;\r\n";
			if (coords.Length == 2)
			{
				// With stored coordinates the map code runs synchronously right here, before the
				// route request below is sent.
				scriptstr += "   myLatlng = new google.maps.LatLng(" + coords[0] + "," + coords[1] + ");\r\n  ";
				scriptstr += initializeStart;
			}else{
				// An empty address field is filled from StartAddr so there is always something to
				// geocode; the assignment stays on the instance across later calls.
				if (address == "") address = StartAddr;
				scriptstr += " var  geocoder = new google.maps.Geocoder();\r\n";
				scriptstr += " geocoder.geocode( {  \r\n";
				scriptstr += " 'address':'" + JsText(this.address) + "'\r\n";
				scriptstr += " }, function(results, status) {  \r\n";
				scriptstr += "  if (status == google.maps.GeocoderStatus.OK) {  \r\n";
				scriptstr += "     myLatlng = results[0].geometry.location  ;  \r\n";
				scriptstr += initializeStart;
				scriptstr += "   } else {  \r\n";
				scriptstr += "     alert('Address Error.');  \r\n";
				scriptstr += "    }  \r\n";
				scriptstr += "}\r\n";
				scriptstr += ");\r\n";
			}
			// The route code is appended only when the two addresses differ, the same test that
			// attached the renderer above.
			if(StartAddr != EndAddr )
				scriptstr += funRoute;

			scriptstr += funZoomIn;
			// The helpers follow the route code at script level and are only defined here, not
			// called.
			scriptstr += funZoomOut + funMapHide + funMapUnHide + fungetDate ;

			scriptstr += "  </script>\r\n";

			return divmap + scriptfile + scriptstr;
		}
		
		/// <summary>
		/// Builds the same route layout as Directions but inside an initialize function run on
		/// window.onload, and styles both maps with a custom road-atlas map type. The route request
		/// is wrapped in calcRoute, defined and called inside initialize after the map code, and
		/// its destination is always EndAddr as text.
		/// </summary>
		public string Directions_old(string StartAddr, string EndAddr)
		{
			Google_API_Key = CNN.config("GoogleAPIKey").Trim();
			string strkey = Google_API_Key.Length > 0 ? "&key=" + Google_API_Key : "";
			string divmap, scriptfile, roadAtlasStyles,  initializeStart, funZoomIn, funZoomOut, funMapHide, funMapUnHide, funRoute, fungetDate, scriptstr;
			
			string[] coords = CNN.GeoLocation.Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			// The panel and the three map divs use the same sizing as Directions: 250 for the
			// panel, the rest of Height for the main map and blank div, two thirds of that for
			// mapmin.
			divmap = " <div id='directionpanel' style='width: " +  this.Width + "; height:250;overflow: auto'></div> \r\n";
			divmap = divmap + "  <div id='map_canvas' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height - 250).ToString() + "'></div> \r\n";
			divmap = divmap + "  <div id='map_blank' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height - 250).ToString() + "'></div> \r\n";
			divmap = divmap + "  <div id='mapmin' style='width: " + Convert.ToInt32(this.Width * 2 / 3).ToString() + "; height: " + Convert.ToInt32((this.Height - 250) * 2 / 3).ToString() + "'></div> \r\n";

			scriptfile = "<script src='https://maps.google.com/maps/api/js?sensor=" + this.Sensor + strkey + "' type='text/javascript'></script>\r\n";

			// roadAtlasStyles is a script-level array of five style rules (local road stroke and
			// label fill, highway fill and label stroke, transit line fill); it is emitted before
			// initialize so the StyledMapType built there can read it.
			roadAtlasStyles = "var roadAtlasStyles = [\r\n";
			roadAtlasStyles += " {\r\n";
			roadAtlasStyles += " featureType:\"road.local\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.stroke\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#000000\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.local\",\r\n";
			roadAtlasStyles += " elementType:\"labels.text.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#000000\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.highway\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#ffffff\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.highway\",\r\n";
			roadAtlasStyles += " elementType:\"labels.text.stroke\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { visibility:\"simplified\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"transit.line\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#00ffff\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " }";
			roadAtlasStyles += " ];\r\n";

			initializeStart = "var mapOptions  = {\r\n";
			initializeStart += "zoom: " + this.Zoom.ToString() + ",\r\n";
			initializeStart += "center:  myLatlng,\r\n";
			initializeStart += "disableDoubleClickZoom: false,\r\n";
			initializeStart += "scaleControl: true,\r\n";
			// The map type control offers the standard road map and the custom id 'usroadatlas',
			// which is registered on each map below.
			initializeStart += "  mapTypeControlOptions: {    mapTypeIds: [google.maps.MapTypeId.ROADMAP, 'usroadatlas']    } \r\n";
			initializeStart += " };\r\n";
			// This variant names the main map 'map', so its helpers and callbacks refer to map
			// rather than gmap.
			initializeStart += "map = new google.maps.Map(document.getElementById('map_canvas'), mapOptions);\r\n";
			initializeStart += "mapmin = new google.maps.Map(document.getElementById('mapmin'), mapOptions);\r\n";
			initializeStart += "    var styledMapOptions = {\r\n";
			initializeStart += "    name: \"US Road Atlas\"\r\n";
			initializeStart += "    };\r\n";

			// One StyledMapType instance is registered on both maps under the same id and selected
			// at once, so both start with the custom style.
			initializeStart += "      var usRoadMapType = new google.maps.StyledMapType(\r\n";
			initializeStart += "      roadAtlasStyles, styledMapOptions);\r\n";

			initializeStart += "     map.mapTypes.set('usroadatlas', usRoadMapType);\r\n";
			initializeStart += "      map.setMapTypeId('usroadatlas');\r\n";
			initializeStart += "     mapmin.mapTypes.set('usroadatlas', usRoadMapType);\r\n";
			initializeStart += "      mapmin.setMapTypeId('usroadatlas');\r\n";

			// With equal addresses a draggable marker marks the centre; otherwise the renderer is
			// attached to the panel and main map and no marker is created.
			if(StartAddr == EndAddr)
			{
				initializeStart += "marker = new google.maps.Marker({\r\n";
				initializeStart += "map: map,\r\n";
				initializeStart += "position: myLatlng,\r\n";
				initializeStart += "draggable: true \r\n";
				initializeStart += "});\r\n";
			}else{
				initializeStart += "var directionpanel = document.getElementById('directionpanel');\r\n";
				initializeStart += "directionsDisplay.setPanel(directionpanel);\r\n";
				initializeStart += "directionsDisplay.setMap(map);\r\n";
			}
			funZoomIn = "function  ZoomInMap() { \r\n";
			funZoomIn += "var class1 = map.getZoom();\r\n";
			funZoomIn += "if (class1 < 21) {\r\n";
			funZoomIn += "class1 = class1 + 1;\r\n";
			funZoomIn += "map.setZoom(class1);\r\n";
			funZoomIn += "mapmin.setZoom(class1);\r\n";
			funZoomIn += "}\r\n";
			funZoomIn += "};\r\n";

			funZoomOut = "function  ZoomOutMap() { \r\n";
			funZoomOut += "var class1 = map.getZoom();\r\n";
			funZoomOut += "if (class1  > 1) {\r\n";
			funZoomOut += "class1 = class1 - 1;\r\n";
			funZoomOut += "map.setZoom(class1);\r\n";
			funZoomOut += "mapmin.setZoom(class1);\r\n";
			funZoomOut += "}\r\n";
			funZoomOut += "};\r\n";

			funMapHide = "function  MapHide() { \r\n";
			funMapHide += "directionsDisplay.setMap(mapmin);\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += "};\r\n";

			funMapUnHide = "function  MapUnHide() { \r\n";
			funMapUnHide += "directionsDisplay.setMap(map);\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += "};\r\n";


			// calcRoute becomes a function nested in initialize, so it can use myLatlng's scope
			// but is not callable from outside the page script.
			funRoute = "function  calcRoute() { \r\n";
			funRoute += "   var start = '" + JsText(StartAddr) + "';\r\n";
			funRoute += "   var  end = '" + JsText(EndAddr) + "';\r\n";
			funRoute += "   var request = {\r\n";
			// Coordinates replace only the origin; the destination stays the text EndAddr in this
			// variant.
			if (coords.Length == 2)
			{
				funRoute += "  origin:new google.maps.LatLng(" + coords[0] + "," + coords[1]  + "),  ";			
			}else{
				funRoute += "      origin: start,\r\n";
			}
			funRoute += "      destination: end,\r\n";
			funRoute += "      travelMode: google.maps.DirectionsTravelMode.DRIVING   \r\n";
			funRoute += "   };\r\n";
			funRoute += "   directionsService.route(request, function (response, status) {\r\n";
			funRoute += "      if (status == google.maps.DirectionsStatus.OK) {\r\n";
			funRoute += "         directionsDisplay.setDirections(response);\r\n";
			funRoute += "      }\r\n";
			funRoute += "   });\r\n";
			funRoute += "};\r\n";

			fungetDate ="function  getDate() { \r\n";
			fungetDate += "var directionpanel = document.getElementById('directionpanel');\r\n";
			fungetDate += " return directionpanel.innerHTML   ;\r\n";
			fungetDate += "};\r\n";
			
			scriptstr = "<script language='javascript'>\r\n";
			scriptstr += roadAtlasStyles;
			scriptstr += " var map;\r\n";
			scriptstr += " var mapmin;\r\n";
			scriptstr += " var directionsDisplay;\r\n";
			scriptstr += " var directionsService = new google.maps.DirectionsService();\r\n";
			scriptstr += "function initialize() {\r\n";
			scriptstr += " directionsDisplay = new google.maps.DirectionsRenderer();\r\n";
			scriptstr += " var myLatlng ;\r\n";
			if (coords.Length == 2)
			{
				scriptstr += "   myLatlng = new google.maps.LatLng(" + coords[0] + "," + coords[1]  + ");  ";
				scriptstr += initializeStart;
			}else{
				// As in Directions, an empty address is filled from StartAddr and kept on the
				// instance.
				if (address == "") address = StartAddr;
				scriptstr += " var  geocoder = new google.maps.Geocoder();\r\n";
				scriptstr += " geocoder.geocode( {  \r\n";
				scriptstr += " 'address':'" + JsText(this.address) + "'\r\n";
				scriptstr += " }, function(results, status) {  \r\n";
				scriptstr += "  if (status == google.maps.GeocoderStatus.OK) {  \r\n";
				scriptstr += "     myLatlng = results[0].geometry.location  ;  \r\n";
				scriptstr += initializeStart;
				scriptstr += "   } else {  \r\n";
				scriptstr += "     alert('Address Error.');  \r\n";
				scriptstr += "    }  \r\n";
				scriptstr += "}\r\n";
				scriptstr += ");\r\n";
			}
			// calcRoute is called inside initialize right after the map setup code; in the
			// geocoding branch that means the route is requested without waiting for the geocode
			// callback.
			if(StartAddr != EndAddr )
			{
				scriptstr += funRoute;
				scriptstr += "calcRoute();\r\n";
			}
			scriptstr += " }; \r\n";
			scriptstr += funZoomIn;
			scriptstr += funZoomOut + funMapHide + funMapUnHide + fungetDate ;

			// The zoom and show/hide helpers sit after initialize at script level; initialize
			// itself runs on window.onload.
			scriptstr += "  window.onload= initialize ;\r\n";
			scriptstr += "  </script>\r\n";

			return divmap + scriptfile + scriptstr;
		}
		/// <summary>
		/// Variant of the previous method with no directions panel: the main map and blank div take
		/// the full Height and mapmin is half of each dimension, e.g. 800 by 600 gives 400 by 300.
		/// No getDate function is emitted, and with differing addresses the renderer is attached to
		/// the map only.
		/// </summary>
		public string Directions1(string StartAddr, string EndAddr)
		{
			Google_API_Key = CNN.config("GoogleAPIKey").Trim();
			string strkey = Google_API_Key.Length > 0 ? "&key=" + Google_API_Key : "";
			string divmap, scriptfile, roadAtlasStyles,  initializeStart, funZoomIn, funZoomOut, funMapHide, funMapUnHide, funRoute, scriptstr;
			
			string[] coords = CNN.GeoLocation.Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			divmap = "";
			divmap = divmap + "  <div id='map_canvas' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height).ToString() + "'></div> \r\n";
			divmap = divmap + "  <div id='map_blank' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height).ToString() + "'></div> \r\n";
			// Width / 2 and Height / 2 are double divisions rounded by Convert.ToInt32, so a
			// Height of 601 gives 300 because 300.5 rounds to even.
			divmap = divmap + "  <div id='mapmin' style='width: " + Convert.ToInt32(this.Width / 2).ToString() + "; height: " + Convert.ToInt32(this.Height / 2).ToString() + "'></div> \r\n";

			scriptfile = "<script src='https://maps.google.com/maps/api/js?sensor=" + this.Sensor + strkey + "' type='text/javascript'></script>\r\n";

			roadAtlasStyles = "var roadAtlasStyles = [\r\n";
			roadAtlasStyles += " {\r\n";
			roadAtlasStyles += " featureType:\"road.local\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.stroke\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#000000\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.local\",\r\n";
			roadAtlasStyles += " elementType:\"labels.text.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#000000\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.highway\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#ffffff\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.highway\",\r\n";
			roadAtlasStyles += " elementType:\"labels.text.stroke\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { visibility:\"simplified\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"transit.line\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#00ffff\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " }";
			roadAtlasStyles += " ];\r\n";

			initializeStart = "var mapOptions  = {\r\n";
			initializeStart += "zoom: " + this.Zoom.ToString() + ",\r\n";
			initializeStart += "center:  myLatlng,\r\n";
			initializeStart += "disableDoubleClickZoom: false,\r\n";
			initializeStart += "scaleControl: true,\r\n";
			initializeStart += "  mapTypeControlOptions: {    mapTypeIds: [google.maps.MapTypeId.ROADMAP, 'usroadatlas']    } \r\n";
			initializeStart += " };\r\n";
			initializeStart += "map = new google.maps.Map(document.getElementById('map_canvas'), mapOptions);\r\n";
			initializeStart += "mapmin = new google.maps.Map(document.getElementById('mapmin'), mapOptions);\r\n";
			initializeStart += "    var styledMapOptions = {\r\n";
			initializeStart += "    name: \"US Road Atlas\"\r\n";
			initializeStart += "    };\r\n";

			initializeStart += "      var usRoadMapType = new google.maps.StyledMapType(\r\n";
			initializeStart += "      roadAtlasStyles, styledMapOptions);\r\n";

			initializeStart += "     map.mapTypes.set('usroadatlas', usRoadMapType);\r\n";
			initializeStart += "      map.setMapTypeId('usroadatlas');\r\n";
			initializeStart += "     mapmin.mapTypes.set('usroadatlas', usRoadMapType);\r\n";
			initializeStart += "      mapmin.setMapTypeId('usroadatlas');\r\n";

			if(StartAddr == EndAddr)
			{
				initializeStart += "marker = new google.maps.Marker({\r\n";
				initializeStart += "map: map,\r\n";
				initializeStart += "position: myLatlng,\r\n";
				initializeStart += "draggable: true \r\n";
				initializeStart += "});\r\n";
			}else{
				// setPanel is never called here, so the route is drawn on the map and no
				// turn-by-turn text is written out.
				initializeStart += "directionsDisplay.setMap(map);\r\n";
			}
			funZoomIn = "function  ZoomInMap() { \r\n";
			funZoomIn += "var class1 = map.getZoom();\r\n";
			funZoomIn += "if (class1 < 21) {\r\n";
			funZoomIn += "class1 = class1 + 1;\r\n";
			funZoomIn += "map.setZoom(class1);\r\n";
			funZoomIn += "mapmin.setZoom(class1);\r\n";
			funZoomIn += "}\r\n";
			funZoomIn += "};\r\n";

			funZoomOut = "function  ZoomOutMap() { \r\n";
			funZoomOut += "var class1 = map.getZoom();\r\n";
			funZoomOut += "if (class1  > 1) {\r\n";
			funZoomOut += "class1 = class1 - 1;\r\n";
			funZoomOut += "map.setZoom(class1);\r\n";
			funZoomOut += "mapmin.setZoom(class1);\r\n";
			funZoomOut += "}\r\n";
			funZoomOut += "};\r\n";

			funMapHide = "function  MapHide() { \r\n";
			funMapHide += "directionsDisplay.setMap(mapmin);\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += "};\r\n";

			funMapUnHide = "function  MapUnHide() { \r\n";
			funMapUnHide += "directionsDisplay.setMap(map);\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += "};\r\n";


			// Same calcRoute body as the previous variant: coordinates for the origin when
			// available, text EndAddr for the destination, and no handling of a failed status.
			funRoute = "function  calcRoute() { \r\n";
			funRoute += "   var start = '" + JsText(StartAddr) + "';\r\n";
			funRoute += "   var  end = '" + JsText(EndAddr) + "';\r\n";
			funRoute += "   var request = {\r\n";
			if (coords.Length == 2)
			{
				funRoute += "  origin:new google.maps.LatLng(" + coords[0] + "," + coords[1]  + "), ";			
			}else{
				funRoute += "      origin: start,\r\n";
			}
			funRoute += "      destination: end,\r\n";
			funRoute += "      travelMode: google.maps.DirectionsTravelMode.DRIVING   \r\n";
			funRoute += "   };\r\n";
			funRoute += "   directionsService.route(request, function (response, status) {\r\n";
			funRoute += "      if (status == google.maps.DirectionsStatus.OK) {\r\n";
			funRoute += "         directionsDisplay.setDirections(response);\r\n";
			funRoute += "      }\r\n";
			funRoute += "   });\r\n";
			funRoute += "};\r\n";
			
			scriptstr = "<script language='javascript'>\r\n";
			scriptstr += roadAtlasStyles;
			scriptstr += " var map;\r\n";
			scriptstr += " var mapmin;\r\n";
			scriptstr += " var directionsDisplay;\r\n";
			scriptstr += " var directionsService = new google.maps.DirectionsService();\r\n";
			scriptstr += "function initialize() {\r\n";
			scriptstr += " directionsDisplay = new google.maps.DirectionsRenderer();\r\n";
			scriptstr += " var myLatlng ;\r\n";
			if (coords.Length == 2)
			{
				scriptstr += "   myLatlng = new google.maps.LatLng(" + coords[0] + "," + coords[1]  + ");  ";
				scriptstr += initializeStart;
			}else{
				if (address == "") address = StartAddr;
				scriptstr += " var  geocoder = new google.maps.Geocoder();\r\n";
				scriptstr += " geocoder.geocode( {  \r\n";
				scriptstr += " 'address':'" + JsText(this.address) + "'\r\n";
				scriptstr += " }, function(results, status) {  \r\n";
				scriptstr += "  if (status == google.maps.GeocoderStatus.OK) {  \r\n";
				scriptstr += "     myLatlng = results[0].geometry.location  ;  \r\n";
				scriptstr += initializeStart;
				scriptstr += "   } else {  \r\n";
				scriptstr += "     alert('Address Error.');  \r\n";
				scriptstr += "    }  \r\n";
				scriptstr += "}\r\n";
				scriptstr += ");\r\n";
			}
			if(StartAddr != EndAddr )
			{
				scriptstr += funRoute;
				scriptstr += "calcRoute();\r\n";
			}
			scriptstr += " }; \r\n";
			scriptstr += funZoomIn;
			// Only the zoom and show/hide helpers follow initialize; there is no getDate here.
			scriptstr += funZoomOut + funMapHide + funMapUnHide ;

			scriptstr += "  window.onload= initialize ;\r\n";
			scriptstr += "  </script>\r\n";

			return divmap + scriptfile + scriptstr;
		}

		/// <summary>
		/// Produces only a 'directionpanel' div sized to Width by Height with a script that asks
		/// for a driving route and lets the renderer write the step list into that panel. No map
		/// div is emitted and the script constructs no google.maps.Map; the route result is shown
		/// as text in the panel.
		/// </summary>
		public string Directions2(string StartAddr, string EndAddr)
		{
			Google_API_Key = CNN.config("GoogleAPIKey").Trim();
			string strkey = Google_API_Key.Length > 0 ? "&key=" + Google_API_Key : "";
			string divmap, scriptfile, roadAtlasStyles,  initializeStart, funRoute, scriptstr;
			
			string[] coords = CNN.GeoLocation.Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			// The panel takes the full Width and Height, with overflow set to auto so a long step
			// list scrolls inside it.
			divmap = "<div id='directionpanel' style='width: " + Width + "; height:" + Height + ";overflow: auto'></div> \r\n";
			
			scriptfile = "<script src='https://maps.google.com/maps/api/js?sensor=" + this.Sensor + strkey + "' type='text/javascript'></script>\r\n";

			roadAtlasStyles = "var roadAtlasStyles = [\r\n";
			roadAtlasStyles += " {\r\n";
			roadAtlasStyles += " featureType:\"road.local\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.stroke\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#000000\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.local\",\r\n";
			roadAtlasStyles += " elementType:\"labels.text.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#000000\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.highway\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#ffffff\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"road.highway\",\r\n";
			roadAtlasStyles += " elementType:\"labels.text.stroke\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { visibility:\"simplified\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " },{\r\n";
			roadAtlasStyles += " featureType:\"transit.line\",\r\n";
			roadAtlasStyles += " elementType:\"geometry.fill\",\r\n";
			roadAtlasStyles += " stylers:[\r\n";
			roadAtlasStyles += " { color:\"#00ffff\" }\r\n";
			roadAtlasStyles += " ]\r\n";
			roadAtlasStyles += " }";
			roadAtlasStyles += " ];\r\n";

			initializeStart = "var mapOptions  = {\r\n";
			initializeStart += "zoom: " + this.Zoom.ToString() + ",\r\n";
			initializeStart += "center:  myLatlng,\r\n";
			initializeStart += "disableDoubleClickZoom: false,\r\n";
			initializeStart += "scaleControl: true,\r\n";
			initializeStart += "  mapTypeControlOptions: {    mapTypeIds: [google.maps.MapTypeId.ROADMAP, 'usroadatlas']    } \r\n";
			initializeStart += " };\r\n";

			// The renderer is tied to the panel only when the addresses differ, the same test that
			// adds calcRoute below.
			if(StartAddr != EndAddr)
			{
				initializeStart += "var directionpanel = document.getElementById('directionpanel');";
				initializeStart += "directionsDisplay.setMap(map);\r\n";
				initializeStart += "directionsDisplay.setPanel(directionpanel);\r\n";
			}

			funRoute = "function  calcRoute() { \r\n";
			funRoute += "   var start = '" + JsText(StartAddr) + "';\r\n";
			funRoute += "   var  end = '" + JsText(EndAddr) + "';\r\n";
			funRoute += "   var request = {\r\n";
			// Coordinates replace only the origin; the destination is always the text EndAddr.
			if (coords.Length == 2)
			{
				funRoute += "  origin:new google.maps.LatLng(" + coords[0] + "," + coords[1]  + "), ";			
			}else{
				funRoute += "      origin: start,\r\n";
			}
			funRoute += "      destination: end,\r\n";
			funRoute += "      travelMode: google.maps.DirectionsTravelMode.DRIVING   \r\n";
			funRoute += "   };\r\n";
			funRoute += "   directionsService.route(request, function (response, status) {\r\n";
			funRoute += "      if (status == google.maps.DirectionsStatus.OK) {\r\n";
			funRoute += "         directionsDisplay.setDirections(response);\r\n";
			funRoute += "      }\r\n";
			funRoute += "   });\r\n";
			funRoute += "};\r\n";
			
			scriptstr = "<script language='javascript'>\r\n";
			scriptstr += roadAtlasStyles;
			scriptstr += " var map;\r\n";
			scriptstr += " var mapmin;\r\n";
			scriptstr += " var directionsDisplay;\r\n";
			scriptstr += " var directionsService = new google.maps.DirectionsService();\r\n";
			scriptstr += "function initialize() {\r\n";
			scriptstr += " directionsDisplay = new google.maps.DirectionsRenderer();\r\n";
			scriptstr += " var myLatlng ;\r\n";
			if (coords.Length == 2)
			{
				scriptstr += "   myLatlng = new google.maps.LatLng(" + coords[0] + "," + coords[1]  + ");  ";
				scriptstr += initializeStart;
			}else{
				if (address == "") address = StartAddr;
				scriptstr += " var  geocoder = new google.maps.Geocoder();\r\n";
				scriptstr += " geocoder.geocode( {  \r\n";
				scriptstr += " 'address':'" + JsText(this.address) + "'\r\n";
				scriptstr += " }, function(results, status) {  \r\n";
				scriptstr += "  if (status == google.maps.GeocoderStatus.OK) {  \r\n";
				scriptstr += "     myLatlng = results[0].geometry.location  ;  \r\n";
				scriptstr += initializeStart;
				scriptstr += "   } else {  \r\n";
				scriptstr += "     alert('Address Error.');  \r\n";
				scriptstr += "    }  \r\n";
				scriptstr += "}\r\n";
				scriptstr += ");\r\n";
			}
			// calcRoute is called inside initialize, so the request is sent on window.onload; in
			// the geocoding branch it goes out without waiting for the geocode callback.
			if(StartAddr != EndAddr )
			{
				scriptstr += funRoute;
				scriptstr += "calcRoute();\r\n";
			}

			scriptstr += " }; \r\n";

			scriptstr += "  window.onload= initialize ;\r\n";
			scriptstr += "  </script>\r\n";

			return divmap + scriptfile + scriptstr;
		}
		
		/// <summary>
		/// Delivery route variant of Directions with the same top-level script layout and helpers,
		/// plus intermediate stops taken from orderView. Each row supplies 'street', 'city' and
		/// 'zip' columns; the stops are sent as waypoints with optimizeWaypoints so the directions
		/// service may reorder them.
		/// </summary>
		public string DirectionsDeliery(string StartAddr, string EndAddr, DataRow[] orderView)
		{
			Google_API_Key = CNN.config("GoogleAPIKey").Trim();
			string strkey = Google_API_Key.Length > 0 ? "&key=" + Google_API_Key : "";
			
			string[] coords = CNN.GeoLocation.Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			// As in Directions, the end coordinates are used only if both this lookup and the
			// stored start location have exactly two parts.
			string[] coordsend = CNN.getGeoCoords(EndAddr);
			string divmap = " <div id='directionpanel' style='width: " +  this.Width + "; height:250;overflow: auto'></div> \r\n";
			divmap = divmap + "  <div id='map_canvas' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height - 250).ToString() + "'></div> \r\n";
			divmap = divmap + "  <div id='map_blank' style='width: " + this.Width.ToString() + "; height: " + Convert.ToInt32(this.Height - 250).ToString() + "'></div> \r\n";
			divmap = divmap + "  <div id='mapmin' style='width: " + Convert.ToInt32(this.Width * 2 / 3).ToString() + "; height: " + Convert.ToInt32((this.Height - 250) * 2 / 3).ToString() + "'></div> \r\n";
			
			// This loader uses the maps.googleapis.com host and always sends sensor=false, not the
			// Sensor field.
			string scriptfile = "<script src='https://maps.googleapis.com/maps/api/js?sensor=false" + strkey + "' type='text/javascript'></script>\r\n";

			string initializeStart = "var mapOptions  = {\r\n";
			initializeStart += "zoom: " + this.Zoom.ToString() + ",\r\n";
			initializeStart += "center:  myLatlng,\r\n";
			initializeStart += "mapTypeId: google.maps.MapTypeId.ROADMAP\r\n";
			initializeStart += " };\r\n";
			initializeStart += "gmap = new google.maps.Map(document.getElementById('map_canvas'), mapOptions);\r\n";
			initializeStart += "mapmin = new google.maps.Map(document.getElementById('mapmin'), mapOptions);\r\n";
			initializeStart += "marker = new google.maps.Marker({\r\n";
			initializeStart += "map: gmap,\r\n";
			initializeStart += "position: myLatlng,\r\n";
			initializeStart += "draggable: true \r\n";
			initializeStart += "});\r\n";

			if(StartAddr != EndAddr){
				initializeStart += "var directionpanel = document.getElementById('directionpanel');\r\n";
				initializeStart += "directionsDisplay.setPanel(directionpanel);\r\n";
				initializeStart += "directionsDisplay.setMap(gmap);\r\n";
			}

			string funZoomIn = "function  ZoomInMap() { \r\n";
			funZoomIn += "var class1 = gmap.getZoom();\r\n";
			funZoomIn += "if (class1 < 21) {\r\n";
			funZoomIn += "class1 = class1 + 1;\r\n";
			funZoomIn += "gmap.setZoom(class1);\r\n";
			funZoomIn += "mapmin.setZoom(class1);\r\n";
			funZoomIn += "}\r\n";
			funZoomIn += "};\r\n";

			string funZoomOut = "function  ZoomOutMap() { \r\n";
			funZoomOut += "var class1 = gmap.getZoom();\r\n";
			funZoomOut += "if (class1  > 1) {\r\n";
			funZoomOut += "class1 = class1 - 1;\r\n";
			funZoomOut += "gmap.setZoom(class1);\r\n";
			funZoomOut += "mapmin.setZoom(class1);\r\n";
			funZoomOut += "}\r\n";
			funZoomOut += "};\r\n";

			string funMapHide = "function  MapHide() { \r\n";
			funMapHide += "directionsDisplay.setMap(mapmin);\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapHide += " mapdiv.style.display = \"none\";\r\n";
			funMapHide += "};\r\n";

			string funMapUnHide = "function  MapUnHide() { \r\n";
			funMapUnHide += "directionsDisplay.setMap(gmap);\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_canvas');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += " var mapdiv = document.getElementById('map_blank');\r\n";
			funMapUnHide += " mapdiv.style.display = \"block\";\r\n";
			funMapUnHide += "};\r\n";


			// waypts is declared only when there are rows, and the request refers to it under the
			// same orderView.Length > 0 test, so the two must change together. An empty array
			// gives a plain start-to-end route; a null orderView throws at the Length read.
			string waypoints = "";
			if(orderView.Length > 0){
				waypoints += "var waypts = [];\r\n";
				for(int c=0; c<orderView.Length ;c++){
					// The stop is built as street,city,zip with no spaces, e.g. '12 Main St',
					// 'Springfield', '12345' gives '12 Main St,Springfield,12345'. A row whose
					// built text equals EndAddr exactly is left out so the destination is not also
					// a stop; if every row matches, an empty waypts array is still sent.
					string waypointaddress = orderView[c]["street"].ToString() + "," + orderView[c]["city"].ToString() + "," + orderView[c]["zip"].ToString();
					if(EndAddr != waypointaddress)
					{
				waypoints += "      waypts.push({\r\n";
				waypoints += "          location: '" + JsText(waypointaddress) + "',\r\n";
				waypoints += "          stopover: true\r\n";
				waypoints += "      });\r\n";
					}
				}
			}
			
			// The waypoint array is emitted first so it is defined before the request object that
			// uses it.
			string funRoute = waypoints + "   var start = '" + JsText(StartAddr) + "';\r\n";
			funRoute += "   var  end = '" + JsText(EndAddr) + "';\r\n";
			funRoute += "   var request = {\r\n";
			if (coords.Length == 2)
			{
				funRoute += "  origin:new google.maps.LatLng(" + coords[0] + "," + coords[1]  + "),\r\n  ";			
			}else{
				funRoute += "      origin: start,\r\n";
			}
			if (coords.Length == 2 && coordsend.Length == 2)
			{
				funRoute += "  destination:new google.maps.LatLng(" + coordsend[0] + "," + coordsend[1]  + "),\r\n  ";			
			}else{
				funRoute += "      destination: end,\r\n";
			}
			// optimizeWaypoints lets the service choose the stop order; each stop has stopover
			// true, so it ends its own leg of the route.
			if(orderView.Length > 0){
				funRoute += "waypoints: waypts,\r\n";
				funRoute += "optimizeWaypoints: true,\r\n";
			}
			funRoute += "      unitSystem: google.maps.UnitSystem.IMPERIAL,\r\n";
			funRoute += "      travelMode: google.maps.DirectionsTravelMode.DRIVING   \r\n";
			funRoute += "   };\r\n";
			funRoute += "   directionsService.route(request, function (response, status) {\r\n";
			funRoute += "      if (status == google.maps.DirectionsStatus.OK) {\r\n";
			// The renderer fills the panel with the legs in the order the service returns them.
			funRoute += "         directionsDisplay.setDirections(response);\r\n";
			funRoute += "      }else{\r\n";
			funRoute += "      directionpanel.innerHTML='<br>'+status;\r\n";
			funRoute += "      }\r\n";
			funRoute += "   });\r\n";

			string fungetDate ="function  getDate() { \r\n";
			fungetDate += "var directionpanel = document.getElementById('directionpanel');\r\n";
			fungetDate += " return directionpanel.innerHTML   ;\r\n";
			fungetDate += "};\r\n";
			
			string scriptstr = "<script language='javascript'>\r\n";
			scriptstr += " var gmap;\r\n";
			scriptstr += " var mapmin;\r\n";
			// Here directionsDisplay is created in its declaration; initializeStart calls setPanel
			// and setMap on it, so it must exist before that fragment runs.
			scriptstr += " var directionsService = new google.maps.DirectionsService();\r\n";
			scriptstr += " var directionsDisplay = new google.maps.DirectionsRenderer();\r\n";
			scriptstr += " var myLatlng ;\r\n";
			if (coords.Length == 2)
			{
				scriptstr += "   myLatlng = new google.maps.LatLng(" + coords[0] + "," + coords[1] + ");\r\n  ";
				scriptstr += initializeStart;
			}else{
				
				// An empty address field is filled from StartAddr for geocoding and keeps that
				// value on the instance.
				if (address == "") address = StartAddr;
				scriptstr += " var  geocoder = new google.maps.Geocoder();\r\n";
				scriptstr += " geocoder.geocode( {  \r\n";
				scriptstr += " 'address':'" + JsText(this.address) + "'\r\n";
				scriptstr += " }, function(results, status) {  \r\n";
				scriptstr += "  if (status == google.maps.GeocoderStatus.OK) {  \r\n";
				scriptstr += "     myLatlng = results[0].geometry.location  ;  \r\n";
				scriptstr += initializeStart;
				scriptstr += "   } else {  \r\n";
				scriptstr += "     alert('Address Error.');  \r\n";
				scriptstr += "    }  \r\n";
				scriptstr += "}\r\n";
				scriptstr += ");\r\n";
			}
			// The waypoint and route code runs only when start and end differ; with equal
			// addresses the orders are not routed at all.
			if(StartAddr != EndAddr )
				scriptstr += funRoute;

			// The helpers come after the route code at script level, matching the layout of
			// Directions.
			scriptstr += funZoomIn;
			scriptstr += funZoomOut + funMapHide + funMapUnHide + fungetDate ;

			scriptstr += "  </script>\r\n";

			return divmap + scriptfile + scriptstr;
		}
	}
}
