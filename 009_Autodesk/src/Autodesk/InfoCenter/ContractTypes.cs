namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The version stamp of an InfoCenter XML document.
    /// </summary>
    public class ICXmlVersionInfo
    {
    }

    /// <summary>
    /// One item of an InfoCenter XML item list.
    /// </summary>
    public class ICXmlItem
    {
    }

    /// <summary>
    /// What the product tells the communication center about itself.
    /// </summary>
    public class ProductProfile
    {
    }

    public enum InetStatus
    {
    }
}
