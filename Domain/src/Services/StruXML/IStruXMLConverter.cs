namespace Domain.Services.StruXML
{
    /// <summary>
    /// Starts a StruXML export: the path it writes to, then the results to write.
    /// </summary>
    public interface IStruXMLConverter
    {
        IStruXMLResultSelection SetPath(string path);
    }
}
