using System;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Interface IInetEngine.
    /// </summary>
    public interface IInetEngine
    {
        /// <summary>
        /// Determines whether the specified sourceUrl is a valid URL or not.
        /// </summary>
        /// <param name="sourceUrl">The URL to check.</param>
        /// <returns>InetStatus informing whether the sourceUrl is valid or not.</returns>
        InetStatus IsValidUrl(Uri sourceUrl);

        /// <summary>
        /// Transfers the file using the credentials mentioned.
        /// </summary>
        /// <param name="sourceUrl">The URL to download the file from.</param>
        /// <param name="localFilename">The name of the file where content has been downloaded.</param>
        /// <param name="isASync">if set to <see langword="true"/> then downloading content asynchronously.</param>
        /// <param name="login">The proxy authentication login.</param>
        /// <param name="password">The proxy authentication password.</param>
        /// <returns>Status of the transfer.</returns>
        InetStatus TransferFileEx(Uri sourceUrl, out String localFilename, bool isASync, string login, string password);

        /// <summary>
        /// Transfers the file.
        /// </summary>
        /// <param name="sourceUrl">The URL to download the file from.</param>
        /// <param name="localFilename">The name of the file where content has been downloaded.</param>
        /// <param name="isASync">if set to <see langword="true"/> then downloading content asynchronously.</param>
        /// <returns>Status of the transfer.</returns>
        InetStatus TransferFile(Uri sourceUrl, out String localFilename, bool isASync);
    }
}
