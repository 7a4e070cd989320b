namespace Ixdalin.Sybefen.Services
{
    /// <summary>
    /// Defines a mechanism for providing string to string cursor transformations.
    /// </summary>
    public interface ICursorTransform
    {
        /// <summary>
        /// Encodes a specified cursor.
        /// </summary>
        /// <param name="cursorObject">The cursor value to be encoded.</param>
        /// <returns>The encoded cursor value.</returns>
        string EncodeString(string cursorObject);
        
        /// <summary>
        /// Decodes a specified cursor.
        /// </summary>
        /// <param name="cursorValue">The cursor value to be decoded.</param>
        /// <returns>The decoded cursor value.</returns>
        string DecodeString(string cursorValue);
    }
}
