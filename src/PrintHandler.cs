namespace PPHelper
{
    /// <summary>
    /// FRForm's Print event: the report address that the dialog collected.
    /// </summary>
    public delegate void PrintHandler(object sender, string url);
}
