using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;
using System.Reflection;
namespace CommonBase {
  /// <summary>Provides additional methods related to GDI+ imaging formats</summary>
  public sealed class ImageFormatUtils {
    /// <summary>Image codecs that are available on the local system</summary>
    private static ImageCodecInfo[] codecs;
    /// <summary>Image formats known to GDI+, keyed by their GUID</summary>
    private static Hashtable formats;
    static ImageFormatUtils() {
      #region Prepare the list of available image formats as fast, convenient map
      ImageCodecInfo[] codecs=ImageCodecInfo.GetImageEncoders();
      if(codecs == null) {
        codecs = new ImageCodecInfo[1];
      } //if

      ImageCodecInfo[] decoders = ImageCodecInfo.GetImageDecoders();
      if(decoders == null) {
        decoders = new ImageCodecInfo[1];
      } //if

      Hashtable foundCodecs = new Hashtable(codecs.Length+decoders.Length);
      int index = 0;
      for(index = 0; index <= codecs.Length-1; index++) {
        ImageCodecInfo codec = codecs[index];
        foundCodecs.Add(codec.Clsid, codec);
      } //for i
      for(index = 0; index <= decoders.Length-1; index++) {
        ImageCodecInfo decoder = decoders[index];
        // A codec that both encodes and decodes shares one Clsid. The encoder entry added first is
        // kept, and the key is never added twice, because Add throws on a duplicate.
        if(!foundCodecs.ContainsKey(decoder.Clsid)) {
          foundCodecs.Add(decoder.Clsid, decoder);
        } //if
      } //for i

      ImageFormatUtils.codecs = new ImageCodecInfo[foundCodecs.Count-1+1];
      // Hashtable value order is not defined. Lookups by MIME type or extension return the first
      // match in this order.
      foundCodecs.Values.CopyTo(ImageFormatUtils.codecs, 0);
      #endregion // Prepare the list of available image formats as fast, convenient map
      #region Reflect available image formats on the current system
      // If reflection fails, formats stays null or partly filled. FromID copes with that by
      // building a new ImageFormat from the GUID.
      try {
        Type imageFormatType = typeof(ImageFormat);
        PropertyInfo[] properties = imageFormatType.GetProperties(BindingFlags.Static | BindingFlags.Public);
        formats = new Hashtable(properties.Length);
        for(int formatIndex = 0; formatIndex <= properties.Length-1; formatIndex++) {
          PropertyInfo formatProperty = properties[formatIndex];
          // Only static properties of type ImageFormat, such as Png or Jpeg, are kept. Any other
          // static property is ignored.
          if(formatProperty.PropertyType == imageFormatType) {
            ImageFormat format = (ImageFormat) formatProperty.GetValue(null, null);
            formats.Add(format.Guid, format);
          } //if
        }
      }
      catch {}

      #endregion // Reflect available image formats on the current system
    }
    /// <summary>Transforms a GUID to an ImageFormat object</summary>
    /// <param name="formatID">GUID of the image format that will be returned</param>
    /// <returns>The image format representing the GUID</returns>
    public static ImageFormat FromID(System.Guid formatID) {
      // A GUID that is not a known property still yields an ImageFormat, so this never returns
      // null. Known GUIDs return the shared static instance, so a reference compare with
      // ImageFormat.Png can succeed.
      if(formats == null || !formats.ContainsKey(formatID)) {
        return new ImageFormat(formatID);
      } //if
      return (ImageFormat) formats[formatID];
    }
    /// <summary>Returns the image codec used for storing images with the specified MIME type</summary>
    /// <param name="mimeType">MIME type to look up the image codec for</param>
    /// <returns>The image codec associated with the MIME type or NULL if none was found</returns>
    public static ImageCodecInfo CodecFromMime(string mimeType) {
      #region Refuse invalid arguments
      // An empty string is refused the same way as null, both with ArgumentNullException.
      if(mimeType == null || 0 == mimeType.Length) {
        throw new ArgumentNullException("mimeType");
      } //if
      #endregion // Validate arguments
      for(int index = 0; index <= codecs.Length-1; ++index) {
        // The MIME compare ignores case, so "IMAGE/PNG" finds the PNG codec. Returns null when no
        // codec matches.
        if(string.Compare(codecs[index].MimeType, mimeType, true) == 0) {
          return codecs[index];
        } //if
      } //for i
      return null;
    }
    /// <summary>Returns the imaging format associated with a MIME type</summary>
    /// <param name="mimeType">MIME type to look up the image format for</param>
    /// <returns>The image format associated with the MIME type or NULL if none was found</returns>
    public static ImageFormat FromMime(string mimeType) {
      #region Refuse invalid arguments
      if(mimeType == null || 0 == mimeType.Length) {
        throw new ArgumentNullException("mimeType");
      } //if
      #endregion // Validate arguments
      // The result is null when no codec carries this MIME type.
      ImageCodecInfo codec = CodecFromMime(mimeType);
      if(codec == null) {
        return null;
      } //if
      return FromID(codec.FormatID);
    }
    /// <summary>Returns the codec used to store images according to their file name extension</summary>
    /// <param name="filename">File name extension to look up the image codec for</param>
    /// <returns>The image codec that will be used for the file name extension or NULL if none found</returns>
    public static ImageCodecInfo CodecFromExtension(string filename) {
      #region Refuse invalid arguments
      if(filename == null || 0 == filename.Length) {
        throw new ArgumentNullException("filename");
      } //if
      #endregion // Validate arguments
      // Only the text after the last dot counts, so "a.tar.gif" looks up "gif". A name with no dot
      // returns null rather than throwing.
      int lastDot = filename.LastIndexOf('.');
      if(-1 == lastDot) {
        return null;
      } //if
      // GDI+ lists extensions as wildcard patterns such as "*.JPG;*.JPEG", so "photo.jpg" becomes
      // "*.jpg" to match an entry exactly. A trailing dot gives "*.", which matches no entry.
      string extension = "*." + filename.Substring(lastDot+1);
      for(int index = 0; index <= codecs.Length-1; index++) {
        string codecExtensions = codecs[index].FilenameExtension;
        string[] extensions = codecExtensions.Split(';');
        for(int extensionIndex = 0; extensionIndex <= extensions.Length-1; extensionIndex++) {
          // The compare ignores case, so "*.jpg" matches "*.JPG". The first codec whose list holds
          // the extension wins.
          if(string.Compare(extensions[extensionIndex], extension, true) == 0) {
            return codecs[index];
          } //if
        } //for j
      } //for i
      return null;
    }
    /// <summary>Returns the imaging format associated with a filename extension</summary>
    /// <param name="filename">File name extension to look up the image format for</param>
    /// <returns>The image format associated with the file name or NULL if none was found</returns>
    public static ImageFormat FromExtension(string filename) {
      #region Refuse invalid arguments
      if(filename == null || 0 == filename.Length) {
        throw new ArgumentNullException("filename");
      } //if
      #endregion // Validate arguments
      // The result is null when no codec lists this extension.
      ImageCodecInfo codec = CodecFromExtension(filename);
      if(codec == null) {
        return null;
      } //if
      return FromID(codec.FormatID);
    }
    #region Class ImageFormatUtils
    /// <summary>
    /// All members are static, so the private constructor stops instances from being created.
    /// </summary>
    private ImageFormatUtils() { // Prevent from being instantiated
    }
    #endregion // Class ImageFormatUtils
  }
}
